/*
 * Carries one detail row under a BangLuong header. BangLuong_Id is a nullable Guid of the same
 * type as BangLuong.Id, and NhanVien_Id and ChiNhanh_Id are nullable ints. LineNo is the only
 * non-nullable int and reads 0 until set. Every amount is a nullable decimal, so null stays
 * distinct from zero, and adding two of them gives null when either is null.
 */
namespace WIN_PROJECT.Models.Base
{
    using System;
    
    public partial class BangLuongChiTiet
    {
        public int LineNo { get; set; }
        /// <summary>
        /// This Guid is the value that the NghiKhongPhep, PhuCapTangLuong and TamUng detail classes
        /// store in BangLuongChiTiet_Id.
        /// </summary>
        public System.Guid Id { get; set; }
        public Nullable<System.DateTime> NgayChungTu { get; set; }
        public Nullable<System.Guid> BangLuong_Id { get; set; }
        public Nullable<int> NhanVien_Id { get; set; }
        public Nullable<decimal> LuongCoBan { get; set; }
        public Nullable<decimal> DonGiaCong { get; set; }
        public Nullable<decimal> PhuCap { get; set; }
        public Nullable<decimal> TongLuong { get; set; }
        public Nullable<decimal> SoNgayNghi { get; set; }
        public Nullable<decimal> SoPhutVaoTreRaSom { get; set; }
        public Nullable<decimal> SoCongVaoTreRaSom { get; set; }
        public Nullable<decimal> NgayCong { get; set; }
        public Nullable<decimal> TienLuongThucTe { get; set; }
        public Nullable<decimal> GiamTru { get; set; }
        public string GhiChuGiamTru { get; set; }
        public Nullable<decimal> TongThuNhap { get; set; }
        public Nullable<decimal> TamUng { get; set; }
        /// <summary>
        /// Stored as given; nothing here ties it to TongThuNhap or TamUng.
        /// </summary>
        public Nullable<decimal> ThucLinh { get; set; }
        public Nullable<decimal> DaChiLuong { get; set; }
        public Nullable<decimal> PhuCapTangLuong { get; set; }
        public Nullable<decimal> SoNgayNghiCoPhep { get; set; }
        public Nullable<int> ChiNhanh_Id { get; set; }
        public Nullable<decimal> TongDoanhSo { get; set; }
        public Nullable<decimal> TyLeThuong { get; set; }
        public Nullable<decimal> ThuongDoanhSo { get; set; }
        public Nullable<decimal> CongChuNhat { get; set; }
        public Nullable<decimal> TienCongChuNhat { get; set; }
        public Nullable<decimal> TienChuyenCan { get; set; }
        public Nullable<decimal> TienBaoHiem { get; set; }
        public Nullable<decimal> TienBaoHiem_NhanVien { get; set; }
    }
}
