using System;

namespace WIN_PROJECT.Models.View
{
    /// <summary>
    /// Row returned by the table-valued function vFN_TonKhoChiTiet: opening stock, receipts and
    /// issues over a date range for one branch, warehouse, item, print width and length.
    /// </summary>
    public class vFN_TonKhoChiTiet_Result
    {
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
