/*
 * Plain data holder for one line of a GiaoHang.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class GiaoHangChiTiet
    {
        public Guid Id { get; set; }
        public int LineNo { get; set; }
        public DateTime NgayThang { get; set; }
        /// <summary>
        /// Nullable Guids of the same type as the Ids of GiaoHang, DeNghi and DeNghiChiTiet.
        /// </summary>
        public Guid? GiaoHang_Id { get; set; }
        public Guid? DeNghi_Id { get; set; }
        public Guid? DeNghiChiTiet_Id { get; set; }
        public int? ChatLieu_Id { get; set; }
        public string NoiDungIn { get; set; }
        public decimal? KhoIn { get; set; }
        public decimal? ChieuDai { get; set; }
        public string GiaCong { get; set; }
        public decimal? SoLuong { get; set; }
        public decimal? SoLuongDaTraLai { get; set; }
        public bool? TinhDonGiaTheoM2 { get; set; }
        public decimal? SoM2 { get; set; }
        public decimal? DonGia { get; set; }
        public decimal? TienHang { get; set; }
        public decimal? TyLeThue { get; set; }
        public decimal? TienThue { get; set; }
        public decimal? ThanhTien { get; set; }
        /// <summary>
        /// Non-nullable, so these read 0, while the other amounts start null.
        /// </summary>
        public decimal TyLeHoaHong { get; set; }
        public decimal TienHoaHong { get; set; }
        public string GhiChu { get; set; }
        public int? ChiNhanh_Id { get; set; }
    }
}
