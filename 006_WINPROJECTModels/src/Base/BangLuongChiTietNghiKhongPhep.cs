/*
 * Carries one row under a BangLuongChiTiet. It holds both BangLuongChiTiet_Id and BangLuong_Id as
 * nullable Guids, so it names its detail row and that row's header.
 */
namespace WIN_PROJECT.Models.Base
{
    using System;
    
    public partial class BangLuongChiTietNghiKhongPhep
    {
        public int LineNo { get; set; }
        public System.Guid Id { get; set; }
        public Nullable<System.Guid> BangLuong_Id { get; set; }
        public Nullable<System.Guid> BangLuongChiTiet_Id { get; set; }
        public Nullable<System.Guid> NghiKhongPhep_Id { get; set; }
        public Nullable<int> NhanVien_Id { get; set; }
        public Nullable<decimal> SoNgayNghi { get; set; }
        /// <summary>
        /// Nullable, so a row may be marked neither true nor false.
        /// </summary>
        public Nullable<bool> IsCoPhep { get; set; }
        public string GhiChu { get; set; }
        public Nullable<int> ChiNhanh_Id { get; set; }
    }
}
