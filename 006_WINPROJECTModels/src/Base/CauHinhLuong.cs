/*
 * Carries one Guid-keyed header whose Id is held by CauHinhLuongChiTiet rows in their non-nullable
 * CauHinhLuong_Id.
 */
namespace WIN_PROJECT.Models.Base
{
    using System;
    
    public partial class CauHinhLuong
    {
        public System.Guid Id { get; set; }
        public Nullable<int> ChiNhanh_Id { get; set; }
        public string SoChungTu { get; set; }
        public Nullable<System.DateTime> NgayChungTu { get; set; }
        public string DienGiai { get; set; }
    }
}
