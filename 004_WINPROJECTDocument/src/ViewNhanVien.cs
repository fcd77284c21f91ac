/*
 * Two grid row types. ViewNhanVien carries the full set of fields for listing. ViewChonNhanVien
 * keeps only Id, MaNhanVien, TenNhanVien and a bool Chon whose header is empty.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewNhanVien
    {
        public int Id { get; set; }
        [DisplayName("Mã nhân viên")]
        public string MaNhanVien { get; set; }
        [DisplayName("Tên nhân viên")]
        public string TenNhanVien { get; set; }
        /// <summary>
        /// NgaySinh is nullable, so a row with no date shows blank rather than DateTime.MinValue.
        /// </summary>
        [DisplayName("Ngày sinh")]
        public DateTime? NgaySinh { get; set; }
        [DisplayName("Điện thoại")]
        public string DienThoai { get; set; }
        [DisplayName("CMND")]
        public string CMND { get; set; }
        [DisplayName("Email")]
        public string Email { get; set; }
        [DisplayName("Địa chỉ")]
        public string DiaChi { get; set; }
        [DisplayName("Chức danh")]
        public string ChucDanh { get; set; }
        [DisplayName("Số tài khoản")]
        public string SoTaiKhoan { get; set; }
        [DisplayName("NVKD")]
        public bool IsNVKD { get; set; }
    }

    public class ViewChonNhanVien
    {
        public int Id { get; set; }
        /// <summary>
        /// An empty DisplayName leaves the Chon column header blank, and Chon starts false on every
        /// new object.
        /// </summary>
        [DisplayName("")]
        public bool Chon { get; set; }
        [DisplayName("Mã nhân viên")]
        public string MaNhanVien { get; set; }
        [DisplayName("Tên nhân viên")]
        public string TenNhanVien { get; set; }
    }
}
