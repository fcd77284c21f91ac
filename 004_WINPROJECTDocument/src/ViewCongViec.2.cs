using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace WIN_PROJECT.Document
{
    /// <summary>
    /// Task list row. SoChungTu is shown as the task code.
    /// </summary>
    public class ViewCongViec
    {
        public Guid Id { get; set; }
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }
        [DisplayName("Mã số CV")]
        public string SoChungTu { get; set; }
        [DisplayName("Ngày lập")]
        public DateTime? NgayChungTu { get; set; }
        [DisplayName("Người lập")]
        public string TenNguoiLap { get; set; }
        [DisplayName("Tiêu đề công việc")]
        public string TieuDeCongViec { get; set; }
    }
}
