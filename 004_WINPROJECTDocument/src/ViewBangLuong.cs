/*
 * Holds one summary row of a salary sheet: branch code, document number and date, the staff member
 * who drew it up, working-day figures and money totals. Nothing here derives TongThucLinh or ConNo
 * from the other totals; each holds whatever value is assigned. The captions are what
 * PropertyDescriptor.DisplayName returns, so data-bound grids that read it show them as headers.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace WIN_PROJECT.Document
{
    public class ViewBangLuong
    {
        public Guid Id { get; set; }
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }
        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }
        [DisplayName("Ngày chứng từ")]
        public DateTime? NgayChungTu { get; set; }
        [DisplayName("Nhân viên lập")]
        public string TenNhanVien { get; set; }
        [DisplayName("Công tiêu chuẩn")]
        public decimal SoNgayCongTieuChuan { get; set; }
        [DisplayName("Công đạt CC")]
        public decimal SoNgayCongDatChuyenCan { get; set; }
        [DisplayName("Hệ số Công CN")]
        public decimal HeSoCongChuNhat { get; set; }
        [DisplayName("Tổng thu nhập")]
        public decimal TongThuNhap { get; set; }
        [DisplayName("Tổng tạm ứng")]
        public decimal TongTamUng { get; set; }
        [DisplayName("Tổng thực lĩnh")]
        public decimal TongThucLinh { get; set; }
        [DisplayName("Tổng lương đã chi")]
        public decimal TongDaChiLuong { get; set; }
        [DisplayName("Còn nợ")]
        public decimal ConNo { get; set; }
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }
}
