/*
 * Carries one BaoGia header row keyed by a Guid, which BaoGiaChiTiet rows hold in their nullable
 * BaoGia_Id. DiaChi, BoPhan and ChanhXe are plain strings, while BoPhanKhachHang and
 * ChanhXeKhachHang rows are keyed by int, so these fields hold text rather than a link to such a
 * row.
 */
namespace WIN_PROJECT.Models.Base
{
    using System;
    
    public partial class BaoGia
    {
        public System.Guid Id { get; set; }
        public string SoChungTu { get; set; }
        public Nullable<System.DateTime> NgayChungTu { get; set; }
        public Nullable<int> ChiNhanh_Id { get; set; }
        public Nullable<int> KhachHang_Id { get; set; }
        public string DiaChi { get; set; }
        public string BoPhan { get; set; }
        public string ChanhXe { get; set; }
        public Nullable<int> NhanVien_Id { get; set; }
        public Nullable<decimal> TienHang { get; set; }
        public Nullable<decimal> ThanhTien { get; set; }
        public Nullable<System.DateTime> NgayTao { get; set; }
        public Nullable<System.DateTime> NgaySua { get; set; }
        public Nullable<int> NguoiTao_Id { get; set; }
        public Nullable<int> NguoiSua_Id { get; set; }
        public string DienGiai { get; set; }
    }
}
