/*
 * Data class with a Guid Id. Every other value-type member is nullable, so any of them can be
 * absent, and no code here ties TienHang to ThanhTien or checks any value.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class KhachTraHang
    {
        /// <summary>
        /// Its type matches KhachTraHangChiTiet.KhachTraHang_Id.
        /// </summary>
        public Guid Id { get; set; }
        public string SoChungTu { get; set; }
        public DateTime? NgayChungTu { get; set; }
        public int? KhachHang_Id { get; set; }
        public int? NhanVien_Id { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int? NguoiTao_Id { get; set; }
        public int? NguoiSua_Id { get; set; }
        public string DienGiai { get; set; }
        public decimal? TienHang { get; set; }
        public decimal? ThanhTien { get; set; }
        public int? ChiNhanh_Id { get; set; }
    }
}
