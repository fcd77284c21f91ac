/*
 * Header row of a ViewXuatChuyenKho listing, with a Guid Id, TenKhoXuat and TenKhoNhap as display
 * strings, and no line detail.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewXuatChuyenKho
    {
        public Guid Id { get; set; }
        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }
        /// <summary>
        /// NgayChungTu is nullable, so an undated row shows blank.
        /// </summary>
        [DisplayName("Ngày chứng từ")]
        public DateTime? NgayChungTu { get; set; }
        [DisplayName("Kho xuất")]
        public string TenKhoXuat { get; set; }
        [DisplayName("Kho nhập")]
        public string TenKhoNhap { get; set; }
        [DisplayName("Nhân viên xuất")]
        public string TenNhanVienXuat { get; set; }
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }
}
