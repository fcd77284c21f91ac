/*
 * Data class whose value members are all non-nullable, so unset dates read DateTime.MinValue and
 * unset ints read 0. Its string field is called Name, not Ten.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class NhomSanPhamSX
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public DateTime NgayThang { get; set; }
        public DateTime NgayTao { get; set; }
        public DateTime NgaySua { get; set; }
        public int NguoiTao_Id { get; set; }
        public int NguoiSua_Id { get; set; }
        public int KhachHang_Id { get; set; }
        public int DiaChi_Id { get; set; }
        public int ChiNhanh_Id { get; set; }
    }
}
