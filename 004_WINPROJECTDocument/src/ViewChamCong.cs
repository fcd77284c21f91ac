/*
 * Holds one header row keyed by a Guid Id; the detail classes such as ViewChamCongChiTiet carry a
 * nullable ChamCong_Id of the same Guid type.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewChamCong
    {
        public System.Guid Id { get; set; }

        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }

        [DisplayName("Ngày chứng từ")]
        public Nullable<System.DateTime> NgayChungTu { get; set; }  

        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }  
}
