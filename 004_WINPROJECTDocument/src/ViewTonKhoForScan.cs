/*
 * Holds the KhoHang_Id and HangHoa_Id ids with four decimals, KhoIn, ChieuDai, SoLuong and TriGia,
 * and sets no DisplayName captions.
 */
namespace WIN_PROJECT.Document
{
    public class ViewTonKhoForScan
    {
        public int KhoHang_Id { get; set; }
        public int HangHoa_Id { get; set; }
        public decimal KhoIn { get; set; }
        public decimal ChieuDai { get; set; }
        public decimal SoLuong { get; set; }
        public decimal TriGia { get; set; }
    }
}
