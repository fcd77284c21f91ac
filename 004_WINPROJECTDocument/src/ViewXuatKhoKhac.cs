/*
 * Two grid row types. ViewXuatKhoKhac is a header with a Guid Id, SoChungTu, a nullable
 * NgayChungTu, TenNhanVien and DienGiai. ViewXuatKhoKhacChiTiet is a line carrying KhoHang,
 * HangHoa and DonViTinh ids beside their names, with HeSo and SoLuong but no prices.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewXuatKhoKhacChiTiet
    {
        /// <summary>
        /// LineNo has no header text and stays 0 unless set.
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
        [DisplayName("...")]
        public string GhiChu { get; set; }
    }

    public class ViewXuatKhoKhac
    {
        public Guid Id { get; set; }
        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }
        /// <summary>
        /// This is nullable, so an undated row shows an empty cell.
        /// </summary>
        [DisplayName("Ngày chứng từ")]
        public DateTime? NgayChungTu { get; set; }
        [DisplayName("Nhân viên")]
        public string TenNhanVien { get; set; }
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }
}
