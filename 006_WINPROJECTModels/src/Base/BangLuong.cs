/*
 * Carries one BangLuong header row for the QUARIRELEntities context. It is keyed by a Guid that
 * BangLuongChiTiet and the three BangLuongChiTiet detail classes hold in their BangLuong_Id
 * fields. Every column except Id is nullable, so a header can be saved with only its Id set.
 */
namespace WIN_PROJECT.Models.Base
{
    using System;
    
    public partial class BangLuong
    {
        public System.Guid Id { get; set; }
        public Nullable<int> ChiNhanh_Id { get; set; }
        public string SoChungTu { get; set; }
        public Nullable<System.DateTime> NgayChungTu { get; set; }
        public string DienGiai { get; set; }
        public Nullable<int> NhanVienLap_Id { get; set; }
        public Nullable<decimal> SoNgayCongTieuChuan { get; set; }
        public Nullable<System.DateTime> NgayTao { get; set; }
        public Nullable<System.DateTime> NgaySua { get; set; }
        public Nullable<int> NguoiTao_Id { get; set; }
        public Nullable<int> NguoiSua_Id { get; set; }
        /// <summary>
        /// The totals are stored values and are not computed here, so they keep whatever was set
        /// even when detail rows change.
        /// </summary>
        public Nullable<decimal> TongThucLinh { get; set; }
        public Nullable<decimal> TongThuNhap { get; set; }
        public Nullable<decimal> TongTamUng { get; set; }
        public Nullable<decimal> TongDaChiLuong { get; set; }
        public Nullable<decimal> SoNgayCongDatChuyenCan { get; set; }
        public Nullable<decimal> HeSoCongChuNhat { get; set; }
        public Nullable<decimal> SoGioNgayCong { get; set; }
        public Nullable<decimal> TyLeBaoHiem_NhanVien { get; set; }
    }
}
