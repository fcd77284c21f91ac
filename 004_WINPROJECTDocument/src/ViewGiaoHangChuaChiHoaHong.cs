/*
 * Each instance is a selectable delivery document with a commission, the amount already paid and
 * the amount still owed.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewGiaoHangChuaChiHoaHong
    {
        public Guid Id { get; set; }
        /// <summary>
        /// Chon starts false. It is the only property meant to be toggled in a bound grid.
        /// </summary>
        [DisplayName("Chọn")]
        public bool Chon { get; set; }
        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }
        /// <summary>
        /// The date is nullable, so rows may have no date.
        /// </summary>
        [DisplayName("Ngày chứng từ")]
        public DateTime? NgayChungTu { get; set; }
        [DisplayName("Nhân viên xuất")]
        public string TenNhanVien { get; set; }
        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }
        [DisplayName("Hoa hồng")]
        public decimal HoaHong { get; set; }
        [DisplayName("Hoa hồng đã chi")]
        public decimal HoaHongDaChi { get; set; }
        /// <summary>
        /// ConNo is stored, not computed. With HoaHong 500 and HoaHongDaChi 200, it stays 0 until
        /// set.
        /// </summary>
        [DisplayName("Hoa hồng còn nợ")]
        public decimal ConNo { get; set; }
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }
}
