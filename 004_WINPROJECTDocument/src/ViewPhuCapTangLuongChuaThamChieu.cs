/*
 * Each instance is a selectable allowance record that a pay sheet does not yet reference. It
 * carries the source Guid, branch, number, optional date, employee, allowance type, amount and
 * description.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewPhuCapTangLuongChuaThamChieu
    {
		/// <summary>
		/// Chon defaults to false and is the selection mark.
		/// </summary>
		[DisplayName("Chọn")]
        public bool Chon { get; set; }
		/// <summary>
		/// This Guid is non-nullable and reads as Guid.Empty when unset. Its type matches
		/// ViewBangLuongChiTietPhuCapTangLuong.PhuCapTangLuong_Id.
		/// </summary>
		public Guid PhuCapTangLuong_Id { get; set; }
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }
        [DisplayName("Số phiếu")]
        public string SoChungTu { get; set; }
        [DisplayName("Ngày tháng")]
        public DateTime? NgayChungTu { get; set; }
        public int NhanVien_Id { get; set; }
        [DisplayName("Mã nhân viên")]
        public string MaNhanVien { get; set; }
        [DisplayName("Tên nhân viên")]
        public string TenNhanVien { get; set; }
        /// <summary>
        /// The numeric type code and the TenLoaiPhuCap label are set independently.
        /// </summary>
        public int LoaiPhuCap { get; set; }
        [DisplayName("Loại phụ cấp")]
        public string TenLoaiPhuCap { get; set; }
        [DisplayName("Số tiền")]
        public decimal SoTien { get; set; }
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }
}
