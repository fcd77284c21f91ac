/*
 * Plain data holder: auto-properties only, no logic, keyed by a Guid Id.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class ChungTuQuy
    {
        public Guid Id { get; set; }
        /// <summary>
        /// LoaiChungTuQuy is a non-nullable int that reads 0 until set, while the date, branch,
        /// bank and amount fields start null.
        /// </summary>
        public int LoaiChungTuQuy { get; set; }
        public string SoChungTu { get; set; }
        public DateTime? NgayChungTu { get; set; }
        public int? ChiNhanh_Id { get; set; }
        public int? NganHang_Id { get; set; }
        public decimal? SoTien { get; set; }
        public string DienGiai { get; set; }
        public string DiaChi { get; set; }
        public string NguoiDaiDien { get; set; }
        public string ChungTuDinhKem { get; set; }
    }
}
