/*
 * Each instance is one employee's line in a pay sheet. It carries the parent sheet's number, date
 * and description, plus every pay amount as a decimal. Three detail lists nest the matching
 * per-record rows under it. No property computes another: totals, net pay and deductions are all
 * plain stored values, so whoever fills the object must keep them consistent. The DisplayName
 * captions become column headers when the row is bound. Uncaptioned ids and sheet fields show
 * under their property names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewBangLuongChiTietOfNhanVien
    {
        /// <summary>
        /// LineNo has no setter logic and defaults to 0. Any ordering number must be assigned by
        /// the caller.
        /// </summary>
        public int LineNo { get; set; }
        public Guid Id { get; set; }
        public Guid? BangLuong_Id { get; set; }
        public string BangLuong_SoChungTu { get; set; }
        /// <summary>
        /// Unlike the nullable dates in the other row types, this date is a plain DateTime. An
        /// unset value reads as DateTime.MinValue, not null.
        /// </summary>
        public DateTime BangLuong_NgayChungTu { get; set; }
        public string BangLuong_DienGiai { get; set; }
        /// <summary>
        /// This id is an int, while the row's own key and sheet link are Guids. Matches against
        /// other rows use NhanVien_Id.
        /// </summary>
        public int NhanVien_Id { get; set; }
        [DisplayName("Mã nhân viên")]
        public string MaNhanVien { get; set; }
        [DisplayName("Tên nhân viên")]
        public string TenNhanVien { get; set; }
        [DisplayName("Lương cơ bản")]
        public decimal LuongCoBan { get; set; }
        [DisplayName("Phụ cấp cố định")]
        public decimal PhuCap { get; set; }
        /// <summary>
        /// TongLuong is stored, not summed from LuongCoBan and PhuCap. If a caller sets 5000000 and
        /// 500000 but leaves TongLuong alone, it stays 0.
        /// </summary>
        [DisplayName("Tổng lương")]
        public decimal TongLuong { get; set; }
        [DisplayName("Đơn giá công")]
        public decimal DonGiaCong { get; set; }
        [DisplayName("Nghỉ không lương")]
        public decimal SoNgayNghi { get; set; }
        [DisplayName("Nghỉ tính lương")]
        public decimal SoNgayNghiCoPhep { get; set; }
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
        /// <summary>
        /// This is the only free-text field among the amounts. It can be null, and nothing ties it
        /// to GiamTru.
        /// </summary>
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
        [DisplayName("BH NV đóng")]
        public decimal TienBaoHiem_NhanVien { get; set; }
        [DisplayName("Tổng thu nhập")]
        public decimal TongThuNhap { get; set; }
        [DisplayName("Tạm ứng")]
        public decimal TamUng { get; set; }
        /// <summary>
        /// ThucLinh is likewise a stored value. Nothing here subtracts TamUng, GiamTru or insurance
        /// from TongThuNhap.
        /// </summary>
        [DisplayName("Thực lĩnh")]
        public decimal ThucLinh { get; set; }
        [DisplayName("Đã chi lương")]
        public decimal DaChiLuong { get; set; }
        // Chi tiết
        public List<ViewBangLuongChiTietTamUng> lstChiTietTamUng { get; set; }
        /// <summary>
        /// The lists have no initializer, so each one is null on a new instance. Enumerating them
        /// without assigning a list first throws NullReferenceException. The shown element types
        /// expose a nullable BangLuongChiTiet_Id whose Guid type matches this row's Id.
        /// </summary>
        public List<ViewBangLuongChiTietPhuCapTangLuong> lstChiTietPhuCapTangLuong { get; set; }
        public List<ViewBangLuongChiTietNghiKhongPhep> lstChiTietNghiKhongPhep { get; set; }
    }
}
