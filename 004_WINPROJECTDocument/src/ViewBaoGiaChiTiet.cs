/*
 * Holds one line of a quotation: print content, processing, material, size figures KhoIn and
 * ChieuDai, quantity, area, unit price and amounts, with a note. TinhDonGiaTheoM2 records whether
 * the line is priced per square metre, but nothing here computes SoM2, TienHang or ThanhTien from
 * it.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace WIN_PROJECT.Document
{
    public class ViewBaoGiaChiTiet
    {
        public int LineNo { get; set; }
        public Guid Id { get; set; }
        [DisplayName("Nội dung in")]
        public string NoiDungIn { get; set; }
        [DisplayName("Gia công")]
        public string GiaCong { get; set; }
        public int ChatLieu_Id { get; set; }
        public string MaChatLieu { get; set; }
        [DisplayName("Chất liệu")]
        public string TenChatLieu { get; set; }
        [DisplayName("Kích thước")]
        public decimal KhoIn { get; set; }
        /// <summary>
        /// The caption is three dots, so a bound column header for ChieuDai shows "..." rather than
        /// a name.
        /// </summary>
        [DisplayName("...")]
        public decimal ChieuDai { get; set; }
        [DisplayName("Số lượng")]
        public decimal SoLuong { get; set; }
        [DisplayName("Đgiá/m2")]
        public bool TinhDonGiaTheoM2 { get; set; }
        [DisplayName("Số m2")]
        public decimal SoM2 { get; set; }
        [DisplayName("Đơn giá")]
        public decimal DonGia { get; set; }
        [DisplayName("Tiền hàng")]
        public decimal TienHang { get; set; }
        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }
        [DisplayName("Ghi chú")]
        public string GhiChu { get; set; }

    }
}
