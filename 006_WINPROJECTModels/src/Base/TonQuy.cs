/*
 * Data class with no Id property whose TonDau, Thu and Chi are non-nullable decimals defaulting to
 * 0. Nothing here combines them.
 */
namespace WIN_PROJECT.Models.Base
{
    public class TonQuy
    {
        public string NamThang { get; set; }
        public int ChiNhanh_Id { get; set; }
        public int LoaiTaiKhoan { get; set; }
        public int NganHang_Id { get; set; }
        public decimal TonDau { get; set; }
        public decimal Thu { get; set; }
        public decimal Chi { get; set; }
    }
}
