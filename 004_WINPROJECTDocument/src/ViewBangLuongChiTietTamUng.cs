/*
 * Describes one advance payment linked to a salary sheet: the payment voucher's number and date,
 * the employee, the amount and a description. Four nullable Guid references tie the row to a
 * sheet, a sheet line, and a cash document with its detail line, and any of them may be null.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace WIN_PROJECT.Document
{
    public class ViewBangLuongChiTietTamUng
    {
        public int LineNo { get; set; }
        public Guid Id { get; set; }
        public Guid? BangLuong_Id { get; set; }
        public Guid? BangLuongChiTiet_Id { get; set; }
        public Guid? ChungTuQuy_Id { get; set; }
        public Guid? ChungTuQuyChiTiet_Id { get; set; }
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
