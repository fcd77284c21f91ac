/*
 * Data class with an int Id. Every other value member is nullable, including the bool? KichHoat,
 * which can be true, false or unset.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class LoaiMayIn
    {
        public int Id { get; set; }
        public string Ten { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int? NguoiTao_Id { get; set; }
        public int? NguoiSua_Id { get; set; }
        public int? ChiNhanh_Id { get; set; }
        public bool? KichHoat { get; set; }

    }
}
