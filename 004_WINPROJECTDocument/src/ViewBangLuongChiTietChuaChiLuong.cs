/*
 * Holds one salary-sheet line together with its sheet number and creation date, plus a Chon flag
 * so a grid can mark rows for selection. The money fields run from base salary through net pay to
 * DaChiLuong and ConNo, all stored values.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewBangLuongChiTietChuaChiLuong
    {
        [DisplayName("Chọn")]
        public bool Chon { get; set; }
        public int LineNo { get; set; }
        public Guid Id { get; set; }
        public Guid? BangLuong_Id { get; set; }
        [DisplayName("Số bảng lương")]
        public string SoChungTu { get; set; }
        [DisplayName("Ngày lập")]
        public DateTime? NgayChungTu { get; set; }
        public int NhanVien_Id { get; set; }
        [DisplayName("Mã nhân viên")]
        public string MaNhanVien { get; set; }
        [DisplayName("Tên nhân viên")]
        public string TenNhanVien { get; set; }
        [DisplayName("Lương cơ bản")]
        public decimal LuongCoBan { get; set; }
        [DisplayName("Phụ cấp")]
        public decimal PhuCap { get; set; }
        [DisplayName("Tổng lương")]
        public decimal TongLuong { get; set; }
        [DisplayName("Số ngày công")]
        public decimal NgayCong { get; set; }
        [DisplayName("Lương thực tế")]
        public decimal TienLuongThucTe { get; set; }
        [DisplayName("Giảm trừ")]
        public decimal GiamTru { get; set; }
        [DisplayName("Ghi chú giảm trừ")]
        public string GhiChuGiamTru { get; set; }
        [DisplayName("Tổng thu nhập")]
        public decimal TongThuNhap { get; set; }
        [DisplayName("Tạm ứng")]
        public decimal TamUng { get; set; }
        [DisplayName("Thực lĩnh")]
        public decimal ThucLinh { get; set; }
        [DisplayName("Đã chi lương")]
        public decimal DaChiLuong { get; set; }
        [DisplayName("Còn nợ")]
        public decimal ConNo { get; set; }
    }
}
