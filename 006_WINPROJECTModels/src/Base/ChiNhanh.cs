/*
 * Carries one int-keyed ChiNhanh row: contact strings, a non-nullable DonVi_Id, NguoiTao_Id and
 * NguoiSua_Id, and a set of nullable decimal rates and counts. Several of these, such as
 * SoNgayCongTieuChuan, SoNgayCongDatChuyenCan, HeSoCongChuNhat and TyLeBaoHiem_NhanVien, share
 * names and types with BangLuong columns, but nothing here copies them across.
 */
namespace WIN_PROJECT.Models.Base
{
    using System;
    
    public partial class ChiNhanh
    {
        public int Id { get; set; }
        public string Ma { get; set; }
        /// <summary>
        /// Name reads this value on every get, so setting Ten to "A" makes Name return "A". Name
        /// has no setter, so a binding that writes through Name cannot change Ten.
        /// </summary>
        public string Ten { get; set; }
        /// <summary>
        /// The branch name under another spelling; not a column.
        /// </summary>
        public string Name { get { return Ten; } }
        public string DiaChi { get; set; }
        public string DienThoai { get; set; }
        public string Fax { get; set; }
        public string MaSoThue { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public Nullable<System.DateTime> NgayTao { get; set; }
        public Nullable<System.DateTime> NgaySua { get; set; }
        public int DonVi_Id { get; set; }
        public int NguoiTao_Id { get; set; }
        public int NguoiSua_Id { get; set; }
        public string ThuMucGocChuaFile { get; set; }
        public Nullable<decimal> DonGiaTangCa { get; set; }
        public Nullable<decimal> HoTroTienAn { get; set; }
        public Nullable<decimal> DonGiaTangCaChuNhat { get; set; }
        public Nullable<decimal> DonGiaDiTre { get; set; }
        public string GiamDoc { get; set; }
        public string KeToanTruong { get; set; }
        public string ThuQuy { get; set; }
        public Nullable<decimal> DonGiaTangCa2 { get; set; }
        public Nullable<decimal> DonGiaTangCa3 { get; set; }
        public Nullable<decimal> HeSoTangCa { get; set; }
        public Nullable<decimal> HeSoTangCaChuNhat { get; set; }
        public Nullable<decimal> HeSoCongChuNhat { get; set; }
        public Nullable<decimal> SoNgayCongTieuChuan { get; set; }
        public Nullable<decimal> SoNgayCongDatChuyenCan { get; set; }
        public Nullable<decimal> TienChuyenCan { get; set; }
        public Nullable<decimal> TyLeBaoHiem_NhanVien { get; set; }
    }
}
