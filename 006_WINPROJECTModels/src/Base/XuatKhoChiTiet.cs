/*
 * Plain data record for one line item, with no logic. XuatKho_Id has the same Guid type as
 * XuatKho.Id, while NhapKho_Id and NhapKhoChiTiet_Id are nullable Guids that can stay null.
 */
using System;
namespace WIN_PROJECT.Models.Base
{
    public class XuatKhoChiTiet
    {
        public Guid Id { get; set; }
        public int RowIndex { get; set; }
        /// <summary>
        /// NgayThang is a non-nullable DateTime, so an unset value is DateTime.MinValue.
        /// </summary>
        public DateTime NgayThang { get; set; }
        public Guid XuatKho_Id { get; set; }
        public int KhoHang_Id { get; set; }
        public int HangHoa_Id { get; set; }
        public int DonViTinh_Id { get; set; }
        /// <summary>
        /// TinhDonGiaTheoM2, HeSo, KhoIn and ChieuDai are stored as set, and nothing here computes
        /// TienHang, ThanhTien or TienVon from them.
        /// </summary>
        public bool TinhDonGiaTheoM2 { get; set; }
        public int HeSo { get; set; }
        public decimal KhoIn { get; set; }
        public decimal ChieuDai { get; set; }
        public decimal SoLuongNhap { get; set; }
        public decimal SoLuongXuat { get; set; }
        public decimal DonGia { get; set; }
        public decimal TienHang { get; set; }
        public decimal ThanhTien { get; set; }
        public string GhiChu { get; set; }
        public Guid? NhapKho_Id { get; set; }
        public Guid? NhapKhoChiTiet_Id { get; set; }
        public int? ChiNhanh_Id { get; set; }
        public decimal GiaVon { get; set; }
        public decimal TienVon { get; set; }
    }
}
