/*
 * Header row of a ViewHoaDonBanLe listing, keyed by a Guid Id, carrying display names and totals
 * but no detail lines.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewHoaDonBanLe
    {
        public Guid Id { get; set; }
        [DisplayName("Số hóa đơn")]
        public string SoHoaDon { get; set; }
        /// <summary>
        /// NgayHoaDon is nullable, so a row without a date shows an empty cell instead of
        /// DateTime.MinValue.
        /// </summary>
        [DisplayName("Ngày hóa đơn")]
        public DateTime? NgayHoaDon { get; set; }
        [DisplayName("Nhân viên")]
        public string TenNhanVien { get; set; }
        [DisplayName("Tên khách hàng")]
        public string TenKhachHang { get; set; }
        [DisplayName("Tiền hàng")]
        public decimal TienHang { get; set; }
        [DisplayName("Tiền chiết khấu")]
        public decimal TienChietKhau { get; set; }
        [DisplayName("Tổng thanh toán")]
        public decimal TongThanhToan { get; set; }
        [DisplayName(".")]
        public string DienGiai { get; set; }
    }
}
