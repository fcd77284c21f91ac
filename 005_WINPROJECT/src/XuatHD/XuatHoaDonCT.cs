/*
 * Holds one row of data: four strings and three decimal amounts in settable properties, with an
 * empty constructor so the row can be filled by property assignment.
 */
namespace WIN_PROJECT.XuatHD
{
    public class XuatHoaDonCT
    {
        public string Stt { get; set; }
        public string MaHang { get; set; }
        public string TenHang { get; set; }
        public string DonViTinh { get; set; }
        public decimal SoLuong { get; set; }
        public decimal DonGia { get; set; }
        public decimal ThanhTien { get; set; }

        public XuatHoaDonCT() { }
    }
}
