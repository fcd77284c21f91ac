/*
 * One ViewKhachHang row. The IdLoaiKhachHang/LoaiKhachHang pair comes first, then the record's own
 * Id, codes and contact fields, each tagged with its grid header text.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewKhachHang
    {
        public int IdLoaiKhachHang { get; set; }
        [DisplayName("Loại khách hàng")]
        public string LoaiKhachHang { get; set; }
        public int Id { get; set; }
        [DisplayName("Mã khách hàng")]
        public string MaKhachHang { get; set; }
        [DisplayName("Tên khách hàng")]
        public string TenKhachHang { get; set; }
        [DisplayName("Điện thoại")]
        public string DienThoai { get; set; }
        /// <summary>
        /// DienThoai2 is a separate free-text string beside DienThoai, and nothing here checks or
        /// formats either.
        /// </summary>
        [DisplayName("Điện thoại 2")]
        public string DienThoai2 { get; set; }
        [DisplayName("Email")]
        public string Email { get; set; }
        [DisplayName("Địa chỉ")]
        public string DiaChi { get; set; }
    }
}
