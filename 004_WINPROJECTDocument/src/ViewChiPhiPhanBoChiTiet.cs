/*
 * Each instance is one numbered installment of a spread cost, with its date, amount and remaining
 * balance. Int ids link it to a branch and to the parent cost.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewChiPhiPhanBoChiTiet
    {
        public int Id { get; set; }
        public int ChiNhanh_Id { get; set; }
        /// <summary>
        /// Its int type matches ViewChiPhiPhanBo.Id.
        /// </summary>
        public int ChiPhiPhanBo_Id { get; set; }
        [DisplayName("STT")]
        public int ThuTu { get; set; }
        [DisplayName("Ngày phân bổ")]
        public DateTime NgayPhanBo { get; set; }
        [DisplayName("Số tiền PB")]
        public decimal SoTien { get; set; }
        /// <summary>
        /// ConLai is stored per row, not carried forward from the previous installment.
        /// </summary>
        [DisplayName("Còn lại")]
        public decimal ConLai { get; set; }
        [DisplayName(".")]
        public string GhiChu { get; set; }

    }
}
