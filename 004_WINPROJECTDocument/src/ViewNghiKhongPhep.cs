/*
 * Each instance lists one day-off record. It holds a branch code, document number, optional date,
 * employee fields, a decimal day count, a flag, the referencing pay-sheet number and a note.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewNghiKhongPhep
    {
        public Guid Id { get; set; }
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }
        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }
        [DisplayName("Ngày")]
        public DateTime? NgayChungTu { get; set; }
        public int NhanVien_Id { get; set; }
        [DisplayName("Mã nhân viên")]
        public string MaNhanVien { get; set; }
        [DisplayName("Tên nhân viên")]
        public string TenNhanVien { get; set; }
        /// <summary>
        /// The day count is a decimal, so fractional values such as 0.5 fit.
        /// </summary>
        [DisplayName("Số ngày nghỉ")]
        public decimal SoNgayNghi { get; set; }
        /// <summary>
        /// This flag is bool and defaults to false. Its caption is "Tính lương".
        /// </summary>
        [DisplayName("Tính lương")]
        public bool IsCoPhep { get; set; }
        /// <summary>
        /// Only the sheet's number string is kept, not a Guid link. A null value shows an empty
        /// cell.
        /// </summary>
        [DisplayName("Bảng lương tham chiếu")]
        public string SoBangLuong { get; set; }
        [DisplayName("Ghi chú")]
        public string GhiChu { get; set; }
    }
}
