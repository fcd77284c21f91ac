/*
 * Each instance describes a cost spread over months. It holds a code, name, original amount, month
 * count and start date for a branch. Nothing here splits the amount into installments; that is the
 * job of rows of ViewChiPhiPhanBoChiTiet.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewChiPhiPhanBo
    {
        public int Id { get; set; }
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }
        [DisplayName("Mã")]
        public string Ma { get; set; }
        [DisplayName("Tên chi phí")]
        public string Ten { get; set; }
        [DisplayName("Nguyên giá")]
        public decimal NguyenGia { get; set; }
        /// <summary>
        /// This is an int with no range check, so 0 or a negative count is accepted as is.
        /// </summary>
        [DisplayName("Số tháng PB")]
        public int SoThangPhanBo { get; set; }
        [DisplayName("Ngày bắt đầu")]
        public DateTime NgayBatDau { get; set; }
        /// <summary>
        /// The caption on DienGiai is "Ghi chú", the text other classes put on a property named
        /// GhiChu.
        /// </summary>
        [DisplayName("Ghi chú")]
        public string DienGiai { get; set; }
    }
}
