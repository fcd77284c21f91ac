/*
 * Carries one Guid-keyed ChamCong header, whose Id ChamCongChiTiet rows hold in a non-nullable
 * ChamCong_Id. Every other column here is nullable.
 */
namespace WIN_PROJECT.Models.Base
{
    using System;
    
    public partial class ChamCong
    {
        public System.Guid Id { get; set; }
        public string SoChungTu { get; set; }
        public Nullable<System.DateTime> NgayChungTu { get; set; }
        public Nullable<int> ChiNhanh_Id { get; set; }
        public string DienGiai { get; set; }
        public Nullable<System.DateTime> NgayTao { get; set; }
        public Nullable<System.DateTime> NgaySua { get; set; }
        public Nullable<int> NguoiTao_Id { get; set; }
        public Nullable<int> NguoiSua_Id { get; set; }
    }
}
