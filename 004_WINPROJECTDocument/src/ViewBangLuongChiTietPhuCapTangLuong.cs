/*
 * Each instance is one allowance or overtime record attached to a pay-sheet detail line. It
 * carries nullable Guid links to the sheet, the detail line and the source record, plus the
 * employee, times and money amounts. All values are stored auto-properties, so the caller must
 * supply every derived figure. Captioned properties surface as bound column headers.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewBangLuongChiTietPhuCapTangLuong
    {
        public int LineNo { get; set; }
        public Guid Id { get; set; }
        public Guid? BangLuong_Id { get; set; }
        /// <summary>
        /// The Guid type matches ViewBangLuongChiTietOfNhanVien.Id, so this field can tie the row
        /// under that parent's list. A null value means no such tie.
        /// </summary>
        public Guid? BangLuongChiTiet_Id { get; set; }
        public Guid? PhuCapTangLuong_Id { get; set; }
        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }
        [DisplayName("Ngày tháng")]
        public DateTime? NgayChungTu { get; set; }
        [DisplayName("Thứ")]
        public string Thu { get; set; }
        public int NhanVien_Id { get; set; }
        [DisplayName("Mã nhân viên")]
        public string MaNhanVien { get; set; }
        [DisplayName("Tên nhân viên")]
        public string TenNhanVien { get; set; }
        [DisplayName("Giờ vào")]
        public string GioVao { get; set; }
        [DisplayName("Giờ ra")]
        public string GioRa { get; set; }
        [DisplayName("Công C.nhật")]
        public decimal CongChuNhat { get; set; }
        /// <summary>
        /// The numeric code and the TenLoaiPhuCap label are set independently. Nothing keeps them
        /// in step.
        /// </summary>
        public int LoaiPhuCap { get; set; }
        [DisplayName("Loại phụ cấp")]
        public string TenLoaiPhuCap { get; set; }
        [DisplayName("Giờ tăng ca")]
        public decimal SoGioTangCa { get; set; }
        [DisplayName("Tiền tăng ca")]
        public decimal TienTangCa { get; set; }
        [DisplayName("Tiền ăn")]
        public decimal TienAn { get; set; }
        [DisplayName("Phút trễ")]
        public decimal SoPhutTre { get; set; }
        [DisplayName("Tiền trừ đi trễ")]
        public decimal TienTre { get; set; }
        [DisplayName("Phút về sớm")]
        public decimal SoPhutVeSom { get; set; }
        /// <summary>
        /// SoTien is stored, not computed from TienTangCa, TienAn or TienTre.
        /// </summary>
        [DisplayName("Số tiền")]
        public decimal SoTien { get; set; }
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }
}
