/*
 * Data class with both an int LineNo and a Guid Id. Every other value member is nullable,
 * including TamUng_Id.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class TamUngChiTiet
    {
        public int LineNo { get; set; }
        public Guid Id { get; set; }
        public DateTime? NgayChungTu { get; set; }
        public Guid? TamUng_Id { get; set; }
        public int? NhanVien_Id { get; set; }
        public decimal? SoTien { get; set; }
        public decimal? DaChi { get; set; }
        public int? ChiNhanh_Id { get; set; }
    }
}
