/*
 * Data class with no Id property. LoaiTaiKhoan and NganHang_Id are non-nullable ints, while SoTien
 * and ChiNhanh_Id may be null.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class SoDuDauKyTonQuy
    {
        public string NamThang { get; set; }
        public int LoaiTaiKhoan { get; set; }
        public int NganHang_Id { get; set; }
        public Nullable<decimal> SoTien { get; set; }
        public int? ChiNhanh_Id { get; set; }
    }
}
