/*
 * Holds one cash-payment line for an advance, with a Chon flag for selection: branch, voucher
 * number and date, employee and amount. It has no Id of its own. ChungTuQuy_Id and
 * ChungTuQuyChiTiet_Id, both non-nullable here, locate the voucher and its line and match the
 * nullable fields of the same names on ViewBangLuongChiTietTamUng.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewPhieuChiTamUngChuaThamChieu
    {
        [DisplayName("Chọn")]
        public bool Chon { get; set; }
        public Guid ChungTuQuy_Id { get; set; }
        public Guid ChungTuQuyChiTiet_Id { get; set; }
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }
        [DisplayName("Số phiếu chi")]
        public string SoChungTu { get; set; }
        [DisplayName("Ngày chi")]
        public DateTime? NgayChungTu { get; set; }
        public int NhanVien_Id { get; set; }
        [DisplayName("Mã nhân viên")]
        public string MaNhanVien { get; set; }
        [DisplayName("Tên nhân viên")]
        public string TenNhanVien { get; set; }
        [DisplayName("Số tiền")]
        public decimal SoTien { get; set; }
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }
}
