/*
 * One ViewNhaCungCap row for a grid: an int Id with no header text, plus string contact fields,
 * each shown under its DisplayName.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewNhaCungCap
    {
        public int Id { get; set; }
        [DisplayName("Mã NCC")]
        public string MaNhaCungCap { get; set; }
        [DisplayName("Tên NCC")]
        public string TenNhaCungCap { get; set; }
        [DisplayName("Điện thoại")]
        public string DienThoai { get; set; }
        [DisplayName("Fax")]
        public string Fax { get; set; }
        [DisplayName("Website")]
        public string CMND { get; set; }
        [DisplayName("Địa chỉ")]
        public string DiaChi { get; set; }
        [DisplayName("Email")]
        public string Email { get; set; }
        /// <summary>
        /// GhiChu is free text, and no length limit is set here.
        /// </summary>
        [DisplayName("Ghi chú")]
        public string GhiChu { get; set; }
    }
}
