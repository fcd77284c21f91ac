/*
 * Two grid row types. ViewXuatKhoBanLe is one header with a Guid Id, SoHoaDon, Ca and payment
 * totals. ViewXuatKhoBanLeChiTiet is one line with KhoHang, HangHoa and DonViTinh ids beside their
 * names. Each class only stores values, and neither computes totals, discounts or VAT splits from
 * its fields.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewXuatKhoBanLeChiTiet
    {
        /// <summary>
        /// LineNo has no DisplayName and defaults to 0, so a line keeps a number only if whoever
        /// builds it sets one.
        /// </summary>
        public int LineNo { get; set; }
        public Guid Id { get; set; }
        public int KhoHang_Id { get; set; }
        [DisplayName("Kho hàng")]
        public string TenKhoHang { get; set; }
        public int HangHoa_Id { get; set; }
        [DisplayName("Mã hàng")]
        public string MaHangHoa { get; set; }
        [DisplayName("Tên hàng")]
        public string TenHangHoa { get; set; }
        public int DonViTinh_Id { get; set; }
        [DisplayName("ĐVT")]
        public string TenDonViTinh { get; set; }
        [DisplayName("Hệ số")]
        public int HeSo { get; set; }
        [DisplayName("Số lượng")]
        public decimal SoLuong { get; set; }
        [DisplayName("Đơn giá")]
        public decimal DonGia { get; set; }
        [DisplayName("Tiền hàng")]
        public decimal TienHang { get; set; }
        [DisplayName("% CK")]
        public decimal TyLeChietKhau { get; set; }
        [DisplayName("Tiền chiết khấu")]
        public decimal TienChietKhau { get; set; }
        /// <summary>
        /// The line total is named TongThanhTien here, not ThanhTien as in ViewHoaDonBanLeChiTiet,
        /// so code copying between the two must map it explicitly.
        /// </summary>
        [DisplayName("Thành tiền")]
        public decimal TongThanhTien { get; set; }
        [DisplayName("...")]
        public string GhiChu { get; set; }
    }

    public class ViewXuatKhoBanLe
    {
        public Guid Id { get; set; }
        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }
        [DisplayName("Ngày chứng từ")]
        public DateTime? NgayChungTu { get; set; }
        [DisplayName("Số hóa đơn")]
        public string SoHoaDon { get; set; }
        [DisplayName("Ca")]
        public int Ca { get; set; }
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
        /// <summary>
        /// TongThanhToanVAT5 and TongThanhToanVAT10 are stored beside TongThanhToan, and nothing
        /// here ties their sum to it.
        /// </summary>
        [DisplayName("Tổng TT có VAT 5%")]
        public decimal TongThanhToanVAT5 { get; set; }
        [DisplayName("Tổng TT có VAT 10%")]
        public decimal TongThanhToanVAT10 { get; set; }
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }
}
