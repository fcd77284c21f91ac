/*
 * Data class with no Id property. Its quantity fields are non-nullable decimals, while each TriGia
 * field and GiaVon is nullable.
 */
namespace WIN_PROJECT.Models.Base
{
    public class TonKho
    {
        public string NamThang { get; set; }
        public int ChiNhanh_Id { get; set; }
        public int KhoHang_Id { get; set; }
        public int HangHoa_Id { get; set; }
        public decimal KhoIn { get; set; }
        public decimal ChieuDai { get; set; }
        /// <summary>
        /// No code here computes an ending balance from SoLuongTonDau, SoLuongNhap and SoLuongXuat.
        /// </summary>
        public decimal SoLuongTonDau { get; set; }
        public decimal? TriGiaTonDau { get; set; }
        public decimal SoLuongNhap { get; set; }
        public decimal? TriGiaNhap { get; set; }
        public decimal SoLuongXuat { get; set; }
        public decimal? TriGiaXuat { get; set; }
        public decimal? GiaVon { get; set; }
    }
}
