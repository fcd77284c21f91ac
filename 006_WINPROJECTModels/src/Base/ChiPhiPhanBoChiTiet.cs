/*
 * Carries one int-keyed row under a ChiPhiPhanBo, with a date and two nullable amounts, SoTien and
 * ConLai, stored as given.
 */
namespace WIN_PROJECT.Models.Base
{
    using System;
    
    public partial class ChiPhiPhanBoChiTiet
    {
        public int Id { get; set; }
        public Nullable<int> ChiNhanh_Id { get; set; }
        public Nullable<int> ChiPhiPhanBo_Id { get; set; }
        public Nullable<System.DateTime> NgayPhanBo { get; set; }
        public Nullable<decimal> SoTien { get; set; }
        public Nullable<decimal> ConLai { get; set; }
    }
}
