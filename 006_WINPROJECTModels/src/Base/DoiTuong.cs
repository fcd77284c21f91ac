/*
 * Plain data holder for one record with an int Id, a name, contact fields and audit fields.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class DoiTuong
    {
        public int Id { get; set; }
        public int LoaiDoiTuong { get; set; }
        public string MaDoiTuong { get; set; }
        public string Ten { get; set; }
        public string DiaChi { get; set; }
        /// <summary>
        /// The SMS form reads Ten, DienThoai and DienThoai2 of the customer it loads, skips blank
        /// numbers and trims the rest, so either phone may be null or empty.
        /// </summary>
        public string DienThoai { get; set; }
        public string DienThoai2 { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string MST { get; set; }
        public string CMND { get; set; }
        public string SoTaiKhoan { get; set; }
        public string ChucDanh { get; set; }
        public DateTime? NgaySinh { get; set; }
        /// <summary>
        /// IsGioiTinh is an int, not a bool; HienThi and IsKhachHangSanXuat read false until set.
        /// </summary>
        public int IsGioiTinh { get; set; }
        public int? LoaiKhachHang { get; set; }
        public int? LoaiNhanVien_Id { get; set; }
        public bool? IsNVKD { get; set; }
        public bool IsKhachHangSanXuat { get; set; }
        public decimal? HanMucNo { get; set; }
        public int? SoNgayCongNo { get; set; }
        public bool HienThi { get; set; }
        public int? ChiNhanh_Id { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int NguoiTao_Id { get; set; }
        public int NguoiSua_Id { get; set; }
    }
}
