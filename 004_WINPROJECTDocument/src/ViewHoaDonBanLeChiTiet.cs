/*
 * One detail line for a grid, carrying KhoHang, HangHoa and DonViTinh ids plus HeSo beside their
 * display names and money columns.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewHoaDonBanLeChiTiet
    {
        public int Id { get; set; }
        public int KhoHang_Id { get; set; }
        public int HangHoa_Id { get; set; }
        [DisplayName("Mã hàng")]
        public string MaHangHoa { get; set; }
        [DisplayName("Tên hàng")]
        public string TenHangHoa { get; set; }
        public int DonViTinh_Id { get; set; }
        public int HeSo { get; set; }
        [DisplayName("ĐVT")]
        public string TenDonViTinh { get; set; }
        [DisplayName("Số lượng")]
        public decimal SoLuong { get; set; }
        [DisplayName("Đơn giá")]
        public decimal DonGia { get; set; }
        [DisplayName("Tiền hàng")]
        public decimal TienHang { get; set; }
        public decimal TyLeThue { get; set; }
        public decimal TienThue { get; set; }
        [DisplayName("% CK")]
        public decimal TyLeChietKhau { get; set; }
        [DisplayName("Tiền CK")]
        public decimal TienChietKhau { get; set; }
        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }
        /// <summary>
        /// GhiChu is headed by the literal text "..." rather than a descriptive name in any grid
        /// that reads DisplayName.
        /// </summary>
        [DisplayName("...")]
        public string GhiChu { get; set; }
    }
}
