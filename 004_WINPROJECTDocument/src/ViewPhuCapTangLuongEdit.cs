/*
 * Each instance is one allowance record in an editable form. It holds the Guid key, number,
 * optional date, employee, allowance type, amount and description.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewPhuCapTangLuongEdit
    {
        /// <summary>
        /// The key is a non-nullable Guid, so a new instance reads Guid.Empty until assigned.
        /// </summary>
        public Guid Id { get; set; }
        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }
        [DisplayName("Ngày lập")]
        public DateTime? NgayChungTu { get; set; }
        public int NhanVien_Id { get; set; }
        [DisplayName("Mã nhân viên")]
        public string MaNhanVien { get; set; }
        [DisplayName("Tên nhân viên")]
        public string TenNhanVien { get; set; }
        /// <summary>
        /// LoaiPhuCap has no caption, so only TenLoaiPhuCap shows a readable header.
        /// </summary>
        public int LoaiPhuCap { get; set; }
        [DisplayName("Loại phụ cấp")]
        public string TenLoaiPhuCap { get; set; }
        [DisplayName("Số tiền")]
        public decimal SoTien { get; set; }
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }
}
