/*
 * Two grid row types: ViewNhapKho is one header with its money totals, and ViewNhapKhoChiTiet is
 * one line with sizes, quantities and prices. Both key on a Guid Id and keep KhoHang_Id beside the
 * display name TenKhoHang, so the id stays available while the grid shows only the name.
 */
using System;
using System.ComponentModel;
using WIN_PROJECT.Models.Base;

namespace WIN_PROJECT.Document
{
    public class ViewNhapKho
    {
        public Guid Id { get; set; }
        public int KhoHang_Id { get; set; }
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }
        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }
        [DisplayName("Ngày chứng từ")]
        public DateTime? NgayChungTu { get; set; }
        [DisplayName("Kho hàng")]
        public string TenKhoHang { get; set; }
        [DisplayName("Nhà cung cấp")]
        public string TenNCC { get; set; }
        [DisplayName("Nhân viên nhập")]
        public string TenNhanVien { get; set; }
        /// <summary>
        /// ThanhTien, DaTraHang, DaThanhToan and ConNo are separate stored values. Nothing in this
        /// class computes ConNo from the others, so whoever fills the row must keep them
        /// consistent.
        /// </summary>
        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }
        [DisplayName("Đã trả hàng")]
        public decimal DaTraHang { get; set; }
        [DisplayName("Đã thanh toán")]
        public decimal DaThanhToan { get; set; }
        [DisplayName("Còn nợ")]
        public decimal ConNo { get; set; }
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }

    public class ViewNhapKhoChiTiet
    {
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
        /// <summary>
        /// TinhDonGiaTheoM2 has no DisplayName and sits beside KhoIn, ChieuDai and SoM2. It is a
        /// plain flag, and this class derives none of these values from the others.
        /// </summary>
        public bool TinhDonGiaTheoM2 { get; set; }
        [DisplayName("Khổ")]
        public decimal KhoIn { get; set; }
        [DisplayName("Chiều dài")]
        public decimal ChieuDai { get; set; }
        [DisplayName("Số M2")]
        public decimal SoM2 { get; set; }
        [DisplayName("Số lượng")]
        public decimal SoLuong { get; set; }
        /// <summary>
        /// SoLuongDaTraLai is its own decimal, kept apart from SoLuong rather than subtracted from
        /// it.
        /// </summary>
        [DisplayName("SL đã trả")]
        public decimal SoLuongDaTraLai { get; set; }
        [DisplayName("Đơn giá")]
        public decimal DonGia { get; set; }
        [DisplayName("Tiền hàng")]
        public decimal TienHang { get; set; }
        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }
        [DisplayName("Ghi chú")]
        public string GhiChu { get; set; }
    }
}
