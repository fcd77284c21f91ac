/*
 * Flattens a quotation header and one of its lines into a single row, so a list of these repeats
 * the customer, phone, address, ChanhXe and description on every line. There are no DisplayName
 * attributes, so properties appear under their own names.
 */
using System;
using System.Xml.Serialization;

namespace WIN_PROJECT.Document
{
    public class ViewReportPhieuBaoGia
    {
        public string SoChungTu { get; set; }
        /// <summary>
        /// A non-nullable DateTime, unlike the nullable NgayChungTu on the view rows, so an unset
        /// date reads as DateTime.MinValue.
        /// </summary>
        public DateTime NgayChungTu { get; set; }
        public string TenKhachHang { get; set; }
        public string DienThoaiKhachHang { get; set; }
        public string DiaChiKhachHang { get; set; }
        public string ChanhXe { get; set; }
        public string DienGiai { get; set; }

        public string MaCT { get; set; }
        public int LineNo { get; set; }
        public string TenChatLieu { get; set; }
        public string NguoiLap { get; set; }
        public decimal KhoIn { get; set; }
        public decimal ChieuDai { get; set; }
        public decimal SoM2 { get; set; }
        public decimal SoLuong { get; set; }
        public decimal DonGia { get; set; }
        public decimal ThanhTien { get; set; }
        public string NoiDungIn { get; set; }
        public string GiaCong { get; set; }
        public string BoPhan { get; set; }
    }
}
