/*
 * Flat row for the printed ViewReportPhieuGiaoHang. Header fields such as SoChungTu, NgayChungTu
 * and TenKhachHang sit on every row, beside the per-line LineNo, TenChatLieu, sizes and amounts.
 */
using System;

namespace WIN_PROJECT.Document
{
    public class ViewReportPhieuGiaoHang
    {
        public string SoChungTu { get; set; }
        /// <summary>
        /// NgayChungTu is non-nullable here, unlike the list views, so an unset date reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime NgayChungTu { get; set; }
        public string TenKhachHang { get; set; }
        public string DienThoaiKhachHang { get; set; }
        public string DiaChiKhachHang { get; set; }
        public string ChanhXe { get; set; }
        public string DienGiai { get; set; }
        public string NguoiDatHang { get; set; }
        public string MaCT { get; set; }
        /// <summary>
        /// ThoiGianGiaoHang is a string, not a DateTime, so whatever text the filler writes is
        /// printed as is.
        /// </summary>
        public string ThoiGianGiaoHang { get; set; }
        public int LineNo { get; set; }
        public string TenChatLieu { get; set; }
        public string DienThoaiNguoiLap { get; set; }
        public string NguoiLap { get; set; }
        public decimal KhoIn { get; set; }
        public decimal ChieuDai { get; set; }
        public decimal SoM2 { get; set; }
        public decimal SoLuong { get; set; }
        public decimal DonGia { get; set; }
        public decimal TienHang { get; set; }
        public decimal TyLeThue { get; set; }
        public decimal TienThue { get; set; }
        public decimal ThanhTien { get; set; }
        public decimal DaThanhToan { get; set; }
        public decimal DaTraHang { get; set; }
        public decimal ConLai { get; set; }
        public string NoiDungIn { get; set; }
        public string GiaCong { get; set; }
        public string BoPhan { get; set; }
    }
}
