/*
 * Holds one date's totals: the count and amount of PhieuDeNghi and of PhieuGiaoHang, with the
 * counts typed as decimal rather than int.
 */
using System;
using System.Xml.Serialization;

namespace WIN_PROJECT.Document
{
    public class ViewThongKeDoanhSo
    {
        public DateTime NgayThang { get; set; }

        public decimal TongPhieuDeNghi { get; set; }
        public decimal TongTienDeNghi { get; set; }

        public decimal TongPhieuGiaoHang { get; set; }
        public decimal TongTienGiaoHang { get; set; }
    }
}
