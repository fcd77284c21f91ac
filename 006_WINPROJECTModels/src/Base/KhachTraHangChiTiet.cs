/*
 * Data class keyed by a Guid, whose KhachTraHang_Id is typed to match KhachTraHang.Id. Every other
 * value member is nullable and nothing here computes with them.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class KhachTraHangChiTiet
    {
        public Guid Id { get; set; }
        public DateTime? NgayThang { get; set; }
        public Guid? KhachTraHang_Id { get; set; }
        public int? ChatLieu_Id { get; set; }
        public decimal? SoLuong { get; set; }
        public decimal? DonGia { get; set; }
        public decimal? TienHang { get; set; }
        public decimal? ThanhTien { get; set; }
        /// <summary>
        /// Nullable, so besides true and false it has a third, unset state.
        /// </summary>
        public bool? TinhDonGiaTheoM2 { get; set; }
        public decimal? SoM2 { get; set; }
        public Guid? GiaoHangChiTiet_Id { get; set; }
        public Guid? GiaoHang_Id { get; set; }
        public string GhiChu { get; set; }
        /// <summary>
        /// No code here relates KhoIn, ChieuDai, SoM2 or SoLuong; each value is stored exactly as
        /// set.
        /// </summary>
        public decimal? KhoIn { get; set; }
        public decimal? ChieuDai { get; set; }


        public int? ChiNhanh_Id { get; set; }
    }
}
