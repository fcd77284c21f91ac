/*
 * Holds one row keyed by NamThang, ChiNhanh_Id, KhoHang_Id, HangHoa_Id, KhoIn and ChieuDai, with
 * six decimal totals.
 */
namespace WIN_PROJECT.Document
{
    public class ViewQuetTonKho
    {
        public ViewQuetTonKho()
        {
            // Writing 0.0M gives these six totals a scale of one, so they print as 0.0, and a sum
            // such as 0.0M + 5M prints as 5.0. KhoIn and ChieuDai keep the default 0.
            SoLuongTonDau = 0.0M;
            SoLuongNhap = 0.0M;
            SoLuongXuat = 0.0M;
            TriGiaTonDau = 0.0M;
            TriGiaNhap = 0.0M;
            TriGiaXuat = 0.0M;
        }

        public string NamThang { get; set; }
        public int ChiNhanh_Id { get; set; }
        public int KhoHang_Id { get; set; }
        public int HangHoa_Id { get; set; }
        public decimal KhoIn { get; set; }
        public decimal ChieuDai { get; set; }
        public decimal SoLuongTonDau { get; set; }
        public decimal TriGiaTonDau { get; set; }
        public decimal SoLuongNhap { get; set; }
        public decimal TriGiaNhap { get; set; }
        public decimal SoLuongXuat { get; set; }
        public decimal TriGiaXuat { get; set; }
    }
}
