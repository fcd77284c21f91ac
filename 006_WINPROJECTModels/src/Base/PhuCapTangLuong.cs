/*
 * Data class keyed by a Guid whose value members other than Id are all nullable. It holds rate,
 * count and amount fields side by side, but no code here computes any amount from the others, so
 * each is stored exactly as set.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class PhuCapTangLuong
    {
        public Guid Id { get; set; }
        public string SoChungTu { get; set; }
        public DateTime? NgayChungTu { get; set; }
        public int? NhanVien_Id { get; set; }
        /// <summary>
        /// An int? typed to match LoaiPhuCap.Id.
        /// </summary>
        public int? LoaiPhuCap { get; set; }
        public string DienGiai { get; set; }
        public decimal? SoTien { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int? NguoiTao_Id { get; set; }
        public int? NguoiSua_Id { get; set; }
        public string Thu { get; set; }
        /// <summary>
        /// These are strings, so no time format and no ordering between GioVao and GioRa is
        /// enforced here.
        /// </summary>
        public string GioVao { get; set; }
        public string GioRa { get; set; }
        public decimal? CongHanhChinh { get; set; }
        public decimal? CongHanhChinhChuNhat { get; set; }
        public decimal? HeSoTangCa { get; set; }
        public decimal? SoGioTangCa { get; set; }
        public decimal? DonGiaTangCa { get; set; }
        public decimal? TienTangCa { get; set; }
        public decimal? HoTroTienAn { get; set; }
        public decimal? TienAn { get; set; }
        public decimal? DonGiaTre { get; set; }
        public decimal? SoPhutTre { get; set; }
        public decimal? SoPhutVeSom { get; set; }
        public decimal? TienTre { get; set; }
        public int? ChiNhanh_Id { get; set; }
        /// <summary>
        /// The 2 and 3 variants sit beside SoGioTangCa and DonGiaTangCa with no logic joining them.
        /// </summary>
        public decimal? SoGioTangCa2 { get; set; }
        public decimal? DonGiaTangCa2 { get; set; }
        public decimal? SoGioTangCa3 { get; set; }
        public decimal? DonGiaTangCa3 { get; set; }
        public decimal? TienTangCa2 { get; set; }
        public decimal? TienTangCa3 { get; set; }
    }
}
