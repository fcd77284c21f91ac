/*
 * Carries one stock-balance change for a branch, goods item and warehouse: the document date, a
 * Type string, and decimal incoming and outgoing quantities and values.
 */
using System;

namespace WIN_PROJECT.Document
{
    public class RequestUpdateTonKho
    {
        /// <summary>
        /// Only the decimal amounts are set here; NgayChungTu stays DateTime.MinValue and Type
        /// stays null until a caller assigns them.
        /// </summary>
        public RequestUpdateTonKho()
        {
            KhoIn = 0;
            ChieuDai = 0;
            SoLuongNhap = 0;
            TriGiaNhap = 0;
            SoLuongXuat = 0;
            TriGiaXuat = 0;
        }

        public DateTime NgayChungTu { get; set; }

        /// <summary>
        /// Add or Subtract
        /// </summary>
        public string Type { get; set; }
        public int ChiNhanh_Id { get; set; }
        public int HangHoa_Id { get; set; }
        public int KhoHang_Id { get; set; }
        public decimal KhoIn { get; set; }
        public decimal ChieuDai { get; set; }
        public decimal SoLuongNhap { get; set; }
        public decimal TriGiaNhap { get; set; }
        public decimal SoLuongXuat { get; set; }
        public decimal TriGiaXuat { get; set; }
    }
}
