/*
 * Each instance is one input row for entering several day-off records at once. It has no Id or
 * document number, only a date, employee, day count, flag and note.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewNghiKhongPhepAddMulti
    {
        [DisplayName("Ngày")]
        public DateTime? NgayChungTu { get; set; }
        public int NhanVien_Id { get; set; }
        [DisplayName("Mã nhân viên")]
        public string MaNhanVien { get; set; }
        [DisplayName("Tên nhân viên")]
        public string TenNhanVien { get; set; }

        /// <summary>
        /// The day count is a decimal, so 0.5 is valid. Zero or negative values are not rejected
        /// here.
        /// </summary>
        [DisplayName("Số ngày nghỉ")]
        public decimal SoNgayNghi { get; set; }

        /// <summary>
        /// Its caption matches the same flag in ViewNghiKhongPhep.
        /// </summary>
        [DisplayName("Tính lương")]
        public bool IsCoPhep { get; set; }

        [DisplayName("Ghi chú")]
        public string GhiChu { get; set; }
    }
}
