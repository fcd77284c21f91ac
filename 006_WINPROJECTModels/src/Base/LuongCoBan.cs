/*
 * Data class with an int Id whose other value members are all nullable. It carries only
 * modification fields, with no NgayTao or NguoiTao_Id.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class LuongCoBan
    {
        public int Id { get; set; }
        public decimal? Luong { get; set; }
        public decimal? PhuCap { get; set; }
        public string GhiChu { get; set; }
        public DateTime? NgaySua { get; set; }
        public int? NguoiSua_Id { get; set; }

        public decimal? TienBaoHiem { get; set; }
    }
}
