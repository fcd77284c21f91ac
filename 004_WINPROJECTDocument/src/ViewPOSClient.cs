/*
 * The Id, MaPOS, TenPOS and ViTri of one POS entry for grid display, with each string headed by
 * its DisplayName.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewPOSClient
    {
        public int Id { get; set; }
        [DisplayName("Mã POS")]
        public string MaPOS { get; set; }
        [DisplayName("Tên POS")]
        public string TenPOS { get; set; }
        [DisplayName("Vị trí đặt máy")]
        public string ViTri { get; set; }
    }
}
