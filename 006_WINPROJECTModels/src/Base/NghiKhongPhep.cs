/*
 * Data class keyed by a Guid. IsCoPhep is the only non-nullable member besides Id, so every other
 * value may be null.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class NghiKhongPhep
    {
        public Guid Id { get; set; }
        public string SoChungTu { get; set; }
        public DateTime? NgayChungTu { get; set; }
        public int? NhanVien_Id { get; set; }
        /// <summary>
        /// A decimal, so fractional values such as 0.5 can be stored, and nothing here bounds it.
        /// </summary>
        public decimal? SoNgayNghi { get; set; }
        public string GhiChu { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int? NguoiTao_Id { get; set; }
        public int? NguoiSua_Id { get; set; }
        public bool IsCoPhep { get; set; }
        public int? ChiNhanh_Id { get; set; }
    }
}
