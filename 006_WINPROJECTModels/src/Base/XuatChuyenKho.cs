/*
 * Data class keyed by a Guid, which XuatChuyenKhoChiTiet.XuatChuyenKho_Id matches as a Guid?.
 * KhoXuat_Id and KhoNhap_Id are separate nullable ints, and nothing here checks that they differ.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class XuatChuyenKho
    {
        public Guid Id { get; set; }
        public string SoChungTu { get; set; }
        public DateTime? NgayChungTu { get; set; }
        public int? NhanVienXuat_Id { get; set; }
        public int? KhoXuat_Id { get; set; }
        public int? KhoNhap_Id { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int? NguoiTao_Id { get; set; }
        public int? NguoiSua_Id { get; set; }
        public string DienGiai { get; set; }
        public int? ChiNhanh_Id { get; set; }
    }
}
