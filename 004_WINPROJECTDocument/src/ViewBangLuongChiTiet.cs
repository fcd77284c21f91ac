/*
 * Carries one employee's line on a salary sheet, from base salary and allowance through
 * attendance, Sunday work, bonuses, deductions and insurance down to total income, advances, net
 * pay and the amount already paid. The three lists hold the records behind the line:
 * ViewBangLuongChiTietTamUng advance payments, plus ViewBangLuongChiTietPhuCapTangLuong and
 * ViewBangLuongChiTietNghiKhongPhep items. No property is computed from another, so every total is
 * only as right as the code that fills it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace WIN_PROJECT.Document
{
    public class ViewBangLuongChiTiet
    {
        /// <summary>
        /// No initializer, so all three lists are null until assigned; code that enumerates them
        /// must check for null or assign an empty list first.
        /// </summary>
        public List<ViewBangLuongChiTietTamUng> lstChiTietTamUng { get; set; }

        public List<ViewBangLuongChiTietPhuCapTangLuong> lstChiTietPhuCapTangLuong { get; set; }

        public List<ViewBangLuongChiTietNghiKhongPhep> lstChiTietNghiKhongPhep { get; set; }

        public int LineNo { get; set; }
        public Guid Id { get; set; }
        /// <summary>
        /// Nullable, so null means the line carries no sheet reference, while Id is a non-nullable
        /// Guid that reads as Guid.Empty when never set.
        /// </summary>
        public Guid? BangLuong_Id { get; set; }
        public int NhanVien_Id { get; set; }
        [DisplayName("Mã nhân viên")]
        public string MaNhanVien { get; set; }
        [DisplayName("Tên nhân viên")]
        public string TenNhanVien { get; set; }
        [DisplayName("Lương cơ bản")]
        public decimal LuongCoBan { get; set; }
        [DisplayName("Phụ cấp cố định")]
        public decimal PhuCap { get; set; }
        [DisplayName("Tổng lương")]
        public decimal TongLuong { get; set; }
        [DisplayName("Đơn giá công")]
        public decimal DonGiaCong { get; set; }
        [DisplayName("Nghỉ không lương")]
        public decimal SoNgayNghi { get; set; }
        [DisplayName("Nghỉ tính lương")]
        public decimal SoNgayNghiCoPhep { get; set; }
        /// <summary>
        /// The minute count here and the day count below are separate stored values; this class
        /// does no conversion between them.
        /// </summary>
        [DisplayName("Số phút VT+RS")]
        public decimal SoPhutVaoTreRaSom { get; set; }
        [DisplayName("Số công VT+RS")]
        public decimal SoCongVaoTreRaSom { get; set; }
        [DisplayName("Số ngày công")]
        public decimal NgayCong { get; set; }
        [DisplayName("Lương thực tế")]
        public decimal TienLuongThucTe { get; set; }
        [DisplayName("Công C.Nhật")]
        public decimal CongChuNhat { get; set; }
        [DisplayName("Lương C.Nhật")]
        public decimal TienCongChuNhat { get; set; }
        [DisplayName("Tiền chuyên cần")]
        public decimal TienChuyenCan { get; set; }
        [DisplayName("Thưởng, tăng ca")]
        public decimal PhuCapTangLuong { get; set; }
        [DisplayName("Giảm trừ")]
        public decimal GiamTru { get; set; }
        [DisplayName("Ghi chú giảm trừ")]
        public string GhiChuGiamTru { get; set; }
        [DisplayName("Tổng DS")]
        public decimal TongDoanhSo { get; set; }
        [DisplayName("TL thưởng")]
        public decimal TyLeThuong { get; set; }
        [DisplayName("Thưởng DS")]
        public decimal ThuongDoanhSo { get; set; }
        [DisplayName("Bảo hiểm")]
        public decimal TienBaoHiem { get; set; }
        /// <summary>
        /// Stored apart from TienBaoHiem, so the two insurance amounts can differ; neither is
        /// derived from the other.
        /// </summary>
        [DisplayName("BH NV đóng")]
        public decimal TienBaoHiem_NhanVien { get; set; }
        [DisplayName("Tổng thu nhập")]
        public decimal TongThuNhap { get; set; }
        [DisplayName("Tạm ứng")]
        public decimal TamUng { get; set; }
        [DisplayName("Thực lĩnh")]
        public decimal ThucLinh { get; set; }
        [DisplayName("Đã chi lương")]
        public decimal DaChiLuong { get; set; }
    }
}
