/*
 * One row keyed by ChiNhanh_Id, HangHoa_Id and KhoHang_Id, with KhoIn, ChieuDai and six decimal
 * totals.
 */
namespace WIN_PROJECT.Document
{
    public class ViewTonKho
    {
        public ViewTonKho()
        {
            // All eight decimals start at 0.0M with a scale of one, so an untouched value prints
            // 0.0 and 0.0M + 3M prints 3.0. Unlike ViewQuetTonKho, this also applies to KhoIn and
            // ChieuDai.
            KhoIn = 0.0M;
            ChieuDai = 0.0M;
            SoLuongTonDau = 0.0M;
            SoLuongNhap = 0.0M;
            SoLuongXuat = 0.0M;
            TriGiaTonDau = 0.0M;
            TriGiaNhap = 0.0M;
            TriGiaXuat = 0.0M;
        }

        public int ChiNhanh_Id { get; set; }
        public int HangHoa_Id { get; set; }
        public int KhoHang_Id { get; set; }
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
