/*
 * Carries one row under a ChamCong header, with a nullable NhanVien_Id, ChiNhanh_Id and Ngay. Thu,
 * Vao and Ra are strings, so whatever they hold is text that nothing here parses or checks. The
 * counts beside them are nullable decimals.
 */
namespace WIN_PROJECT.Models.Base
{
    using System;
    
    public partial class ChamCongChiTiet
    {
        public System.Guid Id { get; set; }
        public int LineNo { get; set; }
        public System.Guid ChamCong_Id { get; set; }
        public Nullable<int> ChiNhanh_Id { get; set; }
        public Nullable<int> NhanVien_Id { get; set; }
        public Nullable<System.DateTime> Ngay { get; set; }
        public string Thu { get; set; }
        public string Vao { get; set; }
        public string Ra { get; set; }
        public Nullable<decimal> Cong { get; set; }
        public Nullable<decimal> Gio { get; set; }
        public Nullable<decimal> CongPlus { get; set; }
        public Nullable<decimal> GioPlus { get; set; }
        public Nullable<decimal> VaoTre { get; set; }
        public Nullable<decimal> RaSom { get; set; }
        public Nullable<decimal> TangCa1 { get; set; }
        public Nullable<decimal> TangCa2 { get; set; }
        public Nullable<decimal> TangCa3 { get; set; }
    }
}
