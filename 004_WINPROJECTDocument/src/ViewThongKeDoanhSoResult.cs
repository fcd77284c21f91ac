/*
 * Carries the same totals as ViewThongKeDoanhSo, but NgayThang is a string, so the date comes
 * already formatted and sorts as text.
 */
using System.Xml.Serialization;

namespace WIN_PROJECT.Document
{
    public class ViewThongKeDoanhSoResult
    {
        public string NgayThang { get; set; }

        public decimal TongPhieuDeNghi { get; set; }
        public decimal TongTienDeNghi { get; set; }

        public decimal TongPhieuGiaoHang { get; set; }
        public decimal TongTienGiaoHang { get; set; }
    }
}
