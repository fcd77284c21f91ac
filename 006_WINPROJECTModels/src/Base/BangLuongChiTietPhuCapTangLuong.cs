/*
 * Carries one row under a BangLuongChiTiet. It holds both BangLuongChiTiet_Id and BangLuong_Id as
 * nullable Guids, along with its own LoaiPhuCap_Id.
 */
namespace WIN_PROJECT.Models.Base
{
    using System;
    
    public partial class BangLuongChiTietPhuCapTangLuong
    {
        public int LineNo { get; set; }
        public System.Guid Id { get; set; }
        public Nullable<System.Guid> BangLuong_Id { get; set; }
        public Nullable<System.Guid> BangLuongChiTiet_Id { get; set; }
        public Nullable<System.Guid> PhuCapTangLuong_Id { get; set; }
        public Nullable<int> NhanVien_Id { get; set; }
        public Nullable<int> LoaiPhuCap_Id { get; set; }
        public string DienGiai { get; set; }
        /// <summary>
        /// Null and zero are distinct here; a LINQ Sum over SoTien skips null rows.
        /// </summary>
        public Nullable<decimal> SoTien { get; set; }
        public Nullable<int> ChiNhanh_Id { get; set; }
    }
}
