/*
 * Data class keyed by a Guid, which NhapKhoChiTiet.NhapKho_Id is typed to match. Its money fields
 * are non-nullable decimals that default to 0.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class NhapKho
    {
        public Guid Id { get; set; }
        /// <summary>
        /// An int with no enum or constants here, so any value is accepted.
        /// </summary>
        public int LoaiNhap { get; set; }
        public string SoChungTu { get; set; }
        public DateTime? NgayChungTu { get; set; }
        public int NhaCungCap_Id { get; set; }
        public int NhanVien_Id { get; set; }
        /// <summary>
        /// No code here derives ThanhTien, DaTraHang or DaThanhToan from TienHang; each is stored
        /// as set.
        /// </summary>
        public decimal TienHang { get; set; }
        public decimal ThanhTien { get; set; }
        public decimal DaTraHang { get; set; }
        public decimal DaThanhToan { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int? NguoiTao_Id { get; set; }
        public int? NguoiSua_Id { get; set; }
        public string DienGiai { get; set; }
        public int? ChiNhanh_Id { get; set; }
    }
}
