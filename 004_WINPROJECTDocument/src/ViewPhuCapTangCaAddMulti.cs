/*
 * Each instance is one input row for entering allowance and overtime records in bulk. It holds the
 * date, weekday text, employee, allowance type, clock times and workday counts. It also holds
 * three overtime tiers, meal support, and late and early-leave figures. Every money amount is a
 * stored value, so the caller must compute it. TongPhutVaoTreRaSom is the only derived member.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewPhuCapTangCaAddMulti
    {
        [DisplayName("Ngày tháng")]
        public DateTime? NgayChungTu { get; set; }
        /// <summary>
        /// Thu is free text and does not follow NgayChungTu.
        /// </summary>
        [DisplayName("Thứ")]
        public string Thu { get; set; }
        public int NhanVien_Id { get; set; }
        [DisplayName("Mã nhân viên")]
        public string MaNhanVien { get; set; }
        [DisplayName("Tên nhân viên")]
        public string TenNhanVien { get; set; }
        /// <summary>
        /// The numeric type and its label are independent fields.
        /// </summary>
        public int LoaiPhuCap { get; set; }
        [DisplayName("Loại phụ cấp")]
        public string TenLoaiPhuCap { get; set; }
        [DisplayName("Giờ vào")]
        public string GioVao { get; set; }
        [DisplayName("Giờ ra")]
        public string GioRa { get; set; }
        [DisplayName("Công HC")]
        public decimal CongHanhChinh { get; set; }
        [DisplayName("Công HC CN")]
        public decimal CongHanhChinhChuNhat { get; set; }
        /// <summary>
        /// HeSoTangCa is stored only. No tier amount here multiplies by it.
        /// </summary>
        [DisplayName("Hệ số TC")]
        public decimal HeSoTangCa { get; set; }
        /// <summary>
        /// Each tier has hours, unit price and amount as separate stored values. Setting 2 hours at
        /// 50000 leaves TienTangCa at 0 unless it is assigned too.
        /// </summary>
        [DisplayName("Giờ TC 1")]
        public decimal SoGioTangCa { get; set; }
        [DisplayName("Đơn giá TC 1")]
        public decimal DonGiaTangCa { get; set; }
        [DisplayName("Tiền TC 1")]
        public decimal TienTangCa { get; set; }
        [DisplayName("Giờ TC 2")]
        public decimal SoGioTangCa2 { get; set; }
        [DisplayName("Đơn giá TC 2")]
        public decimal DonGiaTangCa2 { get; set; }
        [DisplayName("Tiền TC 2")]
        public decimal TienTangCa2 { get; set; }
        [DisplayName("Giờ TC 3")]
        public decimal SoGioTangCa3 { get; set; }
        [DisplayName("Đơn giá TC 3")]
        public decimal DonGiaTangCa3 { get; set; }
        [DisplayName("Tiền TC 3")]
        public decimal TienTangCa3 { get; set; }

        /// <summary>
        /// HoTroTienAn and TienAn are both stored, and neither is computed from the other.
        /// </summary>
        [DisplayName("Hỗ trợ tiền ăn")]
        public decimal HoTroTienAn { get; set; }
        [DisplayName("Tiền ăn")]
        public decimal TienAn { get; set; }

        [DisplayName("Phút trễ")]
        public decimal SoPhutTre { get; set; }
        /// <summary>
        /// TienTre is not derived from SoPhutTre times DonGiaTre.
        /// </summary>
        [DisplayName("Đơn giá trễ")]
        public decimal DonGiaTre { get; set; }
        [DisplayName("Tiền trừ đi trễ")]
        public decimal TienTre { get; set; }
        /// <summary>
        /// Early-leave minutes have no price or amount field of their own.
        /// </summary>
        [DisplayName("Phút về sớm")]
        public decimal SoPhutVeSom { get; set; }
        /// <summary>
        /// This getter has no setter and is recomputed on every read. With SoPhutTre 15 and
        /// SoPhutVeSom 10, it returns 25, and binding shows it as read-only.
        /// </summary>
        [DisplayName("Tổng vào trễ ra sớm")]
        public decimal TongPhutVaoTreRaSom { get { return SoPhutTre + SoPhutVeSom; } }

        /// <summary>
        /// SoTien is stored and is not summed from the tier, meal or late amounts.
        /// </summary>
        [DisplayName("Số tiền")]
        public decimal SoTien { get; set; }
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }
}
