/*
 * Links a HangHoa_Id to a DonViTinh_Id with its HeSo, Barcode and GiaBan for display. HeSo is an
 * int, so factors must be whole numbers.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewHangHoaDonViTinh
    {
        public int Id { get; set; }
        public int HangHoa_Id { get; set; }
        public int DonViTinh_Id { get; set; }
        [DisplayName("Đơn vị tính")]
        public string TenDonViTinh { get; set; }
        [DisplayName("Hệ số")]
        public int HeSo { get; set; }
        [DisplayName("Barcode")]
        public string Barcode { get; set; }
        [DisplayName("Giá bán")]
        public decimal GiaBan { get; set; }
    }
}
