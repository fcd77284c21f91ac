/*
 * Carries one row under a BangLuongChiTiet and its BangLuong header. It also holds two further
 * nullable Guids, ChungTuQuy_Id and ChungTuQuyChiTiet_Id, so each row can point into both sets of
 * rows at once.
 */
namespace WIN_PROJECT.Models.Base
{
    using System;
    
    public partial class BangLuongChiTietTamUng
    {
        public int LineNo { get; set; }
        public System.Guid Id { get; set; }
        public Nullable<System.Guid> BangLuong_Id { get; set; }
        public Nullable<System.Guid> BangLuongChiTiet_Id { get; set; }
        public Nullable<System.Guid> ChungTuQuy_Id { get; set; }
        public Nullable<System.Guid> ChungTuQuyChiTiet_Id { get; set; }
        public Nullable<int> NhanVien_Id { get; set; }
        public Nullable<decimal> SoTien { get; set; }
        public string DienGiai { get; set; }
        public Nullable<int> ChiNhanh_Id { get; set; }
    }
}
