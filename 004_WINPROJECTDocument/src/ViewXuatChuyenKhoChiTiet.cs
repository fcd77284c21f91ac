/*
 * One line of a ViewXuatChuyenKhoChiTiet grid. HangHoa_Id and DonViTinh_Id stay beside their
 * display names, with an int HeSo and a decimal SoLuong but no price fields.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewXuatChuyenKhoChiTiet
    {
        public int Id { get; set; }
        public int HangHoa_Id { get; set; }
        [DisplayName("Mã hàng")]
        public string MaHangHoa { get; set; }
        [DisplayName("Tên hàng")]
        public string TenHangHoa { get; set; }
        public int DonViTinh_Id { get; set; }
        [DisplayName("ĐVT")]
        public string TenDonViTinh { get; set; }
        [DisplayName("Hệ số")]
        public int HeSo { get; set; }
        [DisplayName("Số lượng")]
        public decimal SoLuong { get; set; }
        /// <summary>
        /// GhiChu is headed by the literal text "..." in any grid that reads DisplayName.
        /// </summary>
        [DisplayName("...")]
        public string GhiChu { get; set; }
    }
}
