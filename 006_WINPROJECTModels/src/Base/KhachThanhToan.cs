/*
 * Plain data holder for one header record with a Guid Id.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class KhachThanhToan
    {
        public Guid Id { get; set; }
        public string SoChungTu { get; set; }
        public DateTime? NgayChungTu { get; set; }
        public int? KhachHang_Id { get; set; }
        /// <summary>
        /// Non-nullable, so it reads 0 until set, unlike the nullable KhachHang_Id.
        /// </summary>
        public int NhanVien_Id { get; set; }
        public decimal? TongThanhToan { get; set; }
        public string DienGiai { get; set; }
        public int? ChiNhanh_Id { get; set; }
    }
}
