using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    /// <summary>
    /// Internal stock-in header row for the list grid.
    /// </summary>
    public class ViewNhapKhoNoiBo
    {
        public Guid Id { get; set; }

        /// <summary>
        /// Số chứng từ
        /// </summary>
        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }

        /// <summary>
        /// Ngày chứng từ
        /// </summary>
        [DisplayName("Ngày chứng từ")]
        public DateTime? NgayChungTu { get; set; }

        /// <summary>
        /// Nhân viên nhập
        /// </summary>
        [DisplayName("Nhân viên nhập")]
        public string TenNhanVien { get; set; }

        /// <summary>
        /// Diễn giải
        /// </summary>
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }
}
