/*
 * Each instance is one document in a report of amounts still outstanding. It holds a branch code,
 * document number, optional date, customer name and a delivered flag, with stored totals for
 * goods, amount, returns, payments and remaining debt.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewBaoCaoPGHDenHanThanhToan
    {
        /// <summary>
        /// The Guid key has no caption, so bound views label it by its property name.
        /// </summary>
        public Guid Id { get; set; }
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }
        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }
        /// <summary>
        /// The date is nullable, so sorting or filtering on it must handle rows with no date.
        /// </summary>
        [DisplayName("Ngày chứng từ")]
        public DateTime? NgayChungTu { get; set; }
        [DisplayName("Tên khách hàng")]
        public string TenKhachHang { get; set; }
        [DisplayName("Đã giao hàng")]
        public bool IsDaGiaoHang { get; set; }
        [DisplayName("Tiền hàng")]
        public decimal TienHang { get; set; }
        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }
        [DisplayName("Đã trả hàng")]
        public decimal DaTraHang { get; set; }
        [DisplayName("Đã thanh toán")]
        public decimal DaThanhToan { get; set; }
        /// <summary>
        /// ConNo is stored, not derived. For example, ThanhTien 1000, DaTraHang 100 and DaThanhToan
        /// 600 still leave ConNo at 0 unless the caller sets it.
        /// </summary>
        [DisplayName("Còn nợ")]
        public decimal ConNo { get; set; }
    }
}
