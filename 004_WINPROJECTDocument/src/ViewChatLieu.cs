/*
 * One row of a ChatLieu list for a grid, with TinhDonGiaTheoM2 as a plain flag next to DonGia.
 * Each DisplayName supplies the header, and Id shows under its own name.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewChatLieu
    {
        public int Id { get; set; }
        [DisplayName("Mã")]
        public string Ma { get; set; }
        [DisplayName("Thuộc nhóm")]
        public string TenNhomChatLieu { get; set; }
        [DisplayName("Tên chất liệu")]
        public string Ten { get; set; }
        [DisplayName("Giá theo m2")]
        public bool TinhDonGiaTheoM2 { get; set; }
        [DisplayName("Đơn giá")]
        public decimal DonGia { get; set; }
    }
}
