/*
 * Each instance is a flat row with only auto-properties. It holds a Guid key, three nullable Guid
 * links to parent records, employee fields and a decimal day count. DisplayName captions replace
 * the property names wherever the row is shown through TypeDescriptor-based binding, such as grid
 * headers.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewBangLuongChiTietNghiKhongPhep
    {
        public int LineNo { get; set; }
        public Guid Id { get; set; }
        /// <summary>
        /// These links are nullable, so a row can exist with no parent. Code reading them must
        /// check HasValue before using Value.
        /// </summary>
        public Guid? BangLuong_Id { get; set; }
        public Guid? BangLuongChiTiet_Id { get; set; }
        public Guid? NghiKhongPhep_Id { get; set; }
        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }
        [DisplayName("Ngày tháng")]
        public DateTime? NgayChungTu { get; set; }
        public int NhanVien_Id { get; set; }
        [DisplayName("Mã nhân viên")]
        public string MaNhanVien { get; set; }
        [DisplayName("Tên nhân viên")]
        public string TenNhanVien { get; set; }
        [DisplayName("Số ngày nghỉ")]
        public decimal SoNgayNghi { get; set; }
        /// <summary>
        /// The caption is "Tính lương", so the header a user sees does not echo the property name
        /// IsCoPhep.
        /// </summary>
        [DisplayName("Tính lương")]
        public bool IsCoPhep { get; set; }
        [DisplayName("Diễn giải")]
        public string GhiChu { get; set; }
    }
}
