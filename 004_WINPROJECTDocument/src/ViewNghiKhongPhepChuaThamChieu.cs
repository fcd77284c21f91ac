/*
 * Each instance is a selectable day-off record that a pay sheet does not yet reference. It carries
 * the source Guid, branch, number, optional date, employee, day count, flag and note.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewNghiKhongPhepChuaThamChieu
    {
		/// <summary>
		/// Chon defaults to false and marks which rows the user picks.
		/// </summary>
		[DisplayName("Chọn")]
        public bool Chon { get; set; }
		/// <summary>
		/// This Guid is non-nullable and reads as Guid.Empty when unset. It has the same type as
		/// ViewBangLuongChiTietNghiKhongPhep.NghiKhongPhep_Id.
		/// </summary>
		public Guid NghiKhongPhep_Id { get; set; }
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
        [DisplayName("Số ngày nghỉ")]
        public decimal SoNgayNghi { get; set; }
        [DisplayName("Tính lương")]
        public bool IsCoPhep { get; set; }
        [DisplayName("Ghi chú")]
        public string GhiChu { get; set; }
    }
}
