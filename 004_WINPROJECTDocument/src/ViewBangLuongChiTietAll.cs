/*
 * Holds one flattened row that puts a header's MaChiNhanh, SoChungTu and NgayChungTu beside one
 * per-employee line's figures, so a single list can feed a grid without a join. Every value is a
 * plain auto-property, and nothing here computes one from another. Totals such as TongLuong,
 * TongThuNhap or ThucLinh therefore keep whatever the code that fills the object puts in them.
 * Each DisplayName sets the caption that a property-descriptor based binding shows, and a property
 * without one falls back to its own property name.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewBangLuongChiTietAll
    {
        /// <summary>
        /// Nullable link to the header's Guid, which is null when the row has no header; the line's
        /// own identity is the non-nullable Id below.
        /// </summary>
        public Nullable<System.Guid> BangLuong_Id { get; set; }

        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }

        [DisplayName("Ngày chứng từ")]
        public Nullable<System.DateTime> NgayChungTu { get; set; }

        /// <summary>
        /// Id, LineNo and NhanVien_Id carry no DisplayName, so a binding that reads captions shows
        /// their raw property names.
        /// </summary>
        public System.Guid Id { get; set; }
        public int LineNo { get; set; }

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
        /// This is the only free-text field among the money columns, and it is null unless set,
        /// whereas every decimal here defaults to zero.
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

        [DisplayName("Thực lĩnh")]
        public decimal ThucLinh { get; set; }

        [DisplayName("Đã chi lương")]
        public decimal DaChiLuong { get; set; }
    }
}
