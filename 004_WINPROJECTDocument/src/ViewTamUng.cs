/*
 * Holds one header row keyed by a Guid Id, with three decimal totals.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewTamUng
    {
        public System.Guid Id { get; set; }

        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }

        [DisplayName("Ngày chứng từ")]
        public Nullable<System.DateTime> NgayChungTu { get; set; }

        [DisplayName("Nhân viên lập")]
        public string TenNhanVien { get; set; }

        [DisplayName("Tổng tạm ứng")]
        public decimal TongTamUng { get; set; }

        [DisplayName("Tổng đã chi")]
        public decimal TongDaChi { get; set; }

        /// <summary>
        /// Stored, not computed: the class never sets ConNo to TongTamUng minus TongDaChi. Whether
        /// the values agree, for example 500 minus 200 giving 300, depends on the code that fills
        /// the row.
        /// </summary>
        [DisplayName("Chưa chi")]
        public decimal ConNo { get; set; }

        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }  
}
