/*
 * Data class whose members are all non-nullable except GhiChu and ChiNhanh_Id. Unset numbers
 * therefore read 0 and NgayThang reads DateTime.MinValue.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class NhapKhoChiTiet
    {
        public Guid Id { get; set; }
        public int RowIndex { get; set; }
        public DateTime NgayThang { get; set; }
        /// <summary>
        /// Non-nullable Guid typed to match NhapKho.Id.
        /// </summary>
        public Guid NhapKho_Id { get; set; }
        public int KhoHang_Id { get; set; }
        public int HangHoa_Id { get; set; }
        public int DonViTinh_Id { get; set; }
        /// <summary>
        /// Unlike the bool? of the same name in KhachTraHangChiTiet, this can only be true or
        /// false.
        /// </summary>
        public bool TinhDonGiaTheoM2 { get; set; }
        public int HeSo { get; set; }
        public decimal KhoIn { get; set; }
        public decimal ChieuDai { get; set; }
        public decimal SoLuong { get; set; }
        public decimal SoLuongDaTraLai { get; set; }
        public decimal DonGia { get; set; }
        /// <summary>
        /// Stored as set; no code here multiplies SoLuong, DonGia, HeSo, KhoIn or ChieuDai to
        /// produce it.
        /// </summary>
        public decimal TienHang { get; set; }
        public decimal ThanhTien { get; set; }
        public string GhiChu { get; set; }
        public int? ChiNhanh_Id { get; set; }
    }
}
