/*
 * Each instance is one dated installment row of a cost spread for a report. Int ids link it to a
 * branch and to the spread cost, and it carries the cost's code and name plus the installment
 * amount and remaining balance.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewBaoCaoChiTietChiPhiPhanBo
    {
        public int Id { get; set; }
        public int ChiNhanh_Id { get; set; }
        /// <summary>
        /// Its int type matches ViewChiPhiPhanBo.Id.
        /// </summary>
        public int ChiPhiPhanBo_Id { get; set; }
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }
        [DisplayName("Ngày phân bổ")]
        public DateTime NgayPhanBo { get; set; }

        [DisplayName("Mã")]
        public string Ma { get; set; }
        [DisplayName("Tên chi phí")]
        public string Ten { get; set; }

        [DisplayName("Số tiền PB")]
        public decimal SoTien { get; set; }
        /// <summary>
        /// ConLai is a stored figure. It is not recomputed from SoTien here.
        /// </summary>
        [DisplayName("Còn lại")]
        public decimal ConLai { get; set; }
        /// <summary>
        /// The caption is a single dot, so the bound header is almost blank.
        /// </summary>
        [DisplayName(".")]
        public string GhiChu { get; set; }
    }
}
