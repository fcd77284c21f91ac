/*
 * Data class with an int Id. ChiNhanh_Id and the two DateTime fields are nullable, while
 * NguoiTao_Id and NguoiSua_Id default to 0.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class KhoHang
    {
        public int Id { get; set; }
        public string Ten { get; set; }
        public int? ChiNhanh_Id { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int NguoiTao_Id { get; set; }
        public int NguoiSua_Id { get; set; }
    }
}
