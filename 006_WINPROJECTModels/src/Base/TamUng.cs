/*
 * Data class keyed by a Guid, which TamUngChiTiet.TamUng_Id matches. Its value members are
 * nullable, and no code here sums TongTamUng or TongDaChi from details.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class TamUng
    {
        public Guid Id { get; set; }
        public int? ChiNhanh_Id { get; set; }
        public string SoChungTu { get; set; }
        public DateTime? NgayChungTu { get; set; }
        public string DienGiai { get; set; }
        public int? NhanVienLap_Id { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int? NguoiTao_Id { get; set; }
        public int? NguoiSua_Id { get; set; }
        public decimal? TongTamUng { get; set; }
        public decimal? TongDaChi { get; set; }
    }
}
