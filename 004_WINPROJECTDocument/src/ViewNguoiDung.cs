using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    /// <summary>
    /// User list row. Id is the user key, not the staff id.
    /// </summary>
    public class ViewNguoiDung
    {
        public int Id { get; set; }

        /// <summary>
        /// Tên đăng nhập
        /// </summary>
        [DisplayName("Tên đăng nhập")]
        public string TenDangNhap { get; set; }

        /// <summary>
        /// Tên nhóm người dùng
        /// </summary>
        [DisplayName("Thuộc nhóm người dùng")]
        public string TenNhomNguoiDung { get; set; }

        /// <summary>
        /// Tên nhân viên
        /// </summary>
        [DisplayName("Nhân viên")]
        public string TenNhanVien { get; set; }
    }
}
