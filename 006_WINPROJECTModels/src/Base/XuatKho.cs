/*
 * Plain data record with a Guid key and no logic. Unlike XuatHoaDon, its amounts and the
 * DoiTuong_Id and NhanVien_Id properties are non-nullable, so an unset value reads as 0.
 */
using System;
namespace WIN_PROJECT.Models.Base
{
    public class XuatKho
    {
        public Guid Id { get; set; }
        /// <summary>
        /// LoaiXuat is a plain int, and nothing here limits it to the 0 to 2 of the LoaiXuat enum.
        /// </summary>
        public int LoaiXuat { get; set; }
        public string SoChungTu { get; set; }
        public DateTime? NgayChungTu { get; set; }
        public int DoiTuong_Id { get; set; }
        public int NhanVien_Id { get; set; }
        public string DienGiai { get; set; }
        public decimal TienHang { get; set; }
        public decimal ThanhTien { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int? NguoiTao_Id { get; set; }
        public int? NguoiSua_Id { get; set; }
        public int? ChiNhanh_Id { get; set; }
        public decimal TienVon { get; set; }
    }
}
