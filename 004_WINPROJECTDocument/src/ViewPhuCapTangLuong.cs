/*
 * Holds one allowance record for an employee on a given day: the date and weekday, allowance type,
 * clock-in and clock-out times, HC work figures, late and early minutes with their rate and money,
 * three overtime tiers with hours, rate and money each, meal support, and a total SoTien.
 * SoBangLuong holds the number of the salary sheet that references the record, if any. Every
 * amount is stored rather than computed, so each one holds whatever was assigned to it.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace WIN_PROJECT.Document
{
    public class ViewPhuCapTangLuong
    {
        public Guid Id { get; set; }
        [DisplayName("Chọn")]
        public bool Chon { get; set; }
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }
        [DisplayName("Ngày lập")]
        public DateTime? NgayChungTu { get; set; }
        [DisplayName("Thứ")]
        public string Thu { get; set; }
        public int NhanVien_Id { get; set; }
        [DisplayName("Mã nhân viên")]
        public string MaNhanVien { get; set; }
        [DisplayName("Tên nhân viên")]
        public string TenNhanVien { get; set; }
        /// <summary>
        /// Numeric type code kept beside TenLoaiPhuCap, which is the text shown; the class attaches
        /// no meaning to its values.
        /// </summary>
        public int LoaiPhuCap { get; set; }
        [DisplayName("Loại phụ cấp")]
        public string TenLoaiPhuCap { get; set; }
        /// <summary>
        /// Clock times are strings, so they are shown as given and must be parsed before any time
        /// arithmetic.
        /// </summary>
        [DisplayName("Giờ vào")]
        public string GioVao { get; set; }
        [DisplayName("Giờ ra")]
        public string GioRa { get; set; }
        [DisplayName("Công HC")]
        public decimal CongHanhChinh { get; set; }
        [DisplayName("Công HC CN")]
        public decimal CongHanhChinhChuNhat { get; set; }
        [DisplayName("Hệ số TC")]
        public decimal HeSoTangCa { get; set; }
        /// <summary>
        /// Minutes late and early are stored next to DonGiaTre and TienTre, and TienTre is not
        /// recomputed when the minutes change.
        /// </summary>
        [DisplayName("Vào trễ")]
        public decimal SoPhutTre { get; set; }
        [DisplayName("Ra sớm")]
        public decimal SoPhutVeSom { get; set; }
        [DisplayName("Đơn giá trễ")]
        public decimal DonGiaTre { get; set; }
        [DisplayName("Tiền trễ")]
        public decimal TienTre { get; set; }
        /// <summary>
        /// Each overtime tier is an hours, rate and money triple; 2 hours at a rate of 30,000 gives
        /// 60,000 only if the code filling the row multiplies them, because the class does no
        /// arithmetic.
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
        [DisplayName("Hỗ trợ tiền ăn")]
        public decimal HoTroTienAn { get; set; }
        [DisplayName("Tiền ăn")]
        public decimal TienAn { get; set; }
        /// <summary>
        /// Total for the record; it is not summed here from the tiers, TienTre or TienAn.
        /// </summary>
        [DisplayName("Số tiền")]
        public decimal SoTien { get; set; }
        [DisplayName("Bảng lương tham chiếu")]
        public string SoBangLuong { get; set; }
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }
}
