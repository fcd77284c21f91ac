/*
 * Each instance is one report line pairing a caption with a revenue amount and a cost amount. The
 * amounts are stored decimals with no computed margin.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewBaoCaoDoanhThuChiPhi
    {
        public int Id { get; set; }
        [DisplayName("Hạng mục doanh thu, chi phí")]
        public string Name { get; set; }
        [DisplayName("Doanh thu")]
        public decimal DoanhThu { get; set; }
        [DisplayName("Chi phí")]
        public decimal ChiPhi { get; set; }
        /// <summary>
        /// The caption is a single dot, leaving this header nearly empty.
        /// </summary>
        [DisplayName(".")]
        public string GhiChu { get; set; }
    }
}
