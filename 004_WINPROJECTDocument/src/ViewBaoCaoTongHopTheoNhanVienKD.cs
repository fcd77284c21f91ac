/*
 * Holds one summary row keyed to a NhanVienKD_Id, with an integer invoice count and three decimal
 * money totals. ThanhToan is stored as given and is not computed here from ThanhTien and
 * DaTraHang.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewBaoCaoTongHopTheoNhanVienKD
    {
        public int NhanVienKD_Id { get; set; }

        [DisplayName("Mã NV")]
        public string MaNhanVien { get; set; }

        [DisplayName("Tên NV KD")]
        public string TenNhanVien { get; set; }

        [DisplayName("Số hóa đơn")]
        public int SoHoaDon { get; set; }

        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }

        [DisplayName("Đã trả hàng")]
        public decimal DaTraHang { get; set; }

        [DisplayName("Tổng thanh toán")]
        public decimal ThanhToan { get; set; }

        /// <summary>
        /// Captioned "...", so the grid header shows only the dots.
        /// </summary>
        [DisplayName("...")]
        public string GhiChu { get; set; }
    }  
}
