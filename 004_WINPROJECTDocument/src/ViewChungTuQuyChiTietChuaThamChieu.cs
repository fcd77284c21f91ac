/*
 * Each instance is a selectable row listing one detail line of a cash document. It carries the
 * header and detail Guids, a branch code, number, optional date, amount and description.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewChungTuQuyChiTietChuaThamChieu
    {
		/// <summary>
		/// Chon defaults to false. A bound checkbox column can toggle it to mark rows for
		/// selection.
		/// </summary>
		[DisplayName("Chọn")]
        public bool Chon { get; set; }
		/// <summary>
		/// Both Guids are non-nullable and read as Guid.Empty when unset.
		/// </summary>
		public Guid ChungTuQuy_Id { get; set; }
		public Guid ChungTuQuyChiTiet_Id { get; set; }
        [DisplayName("DLCN")]
		public string MaChiNhanh { get; set; }
        [DisplayName("Số phiếu")]
        public string SoChungTu { get; set; }
        [DisplayName("Ngày")]
		public DateTime? NgayChungTu { get; set; }
        [DisplayName("Số tiền")]
        public decimal SoTien { get; set; }
        [DisplayName("Diễn giải")]
		public string DienGiai { get; set; }
    }
}
