/*
 * Plain data holder for one header record keyed by a Guid Id; the SMS form loads it by DeNghiId
 * and reads only SoChungTu and KhachHang_Id.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class DeNghi
    {
        public Guid Id { get; set; }
        public string MaCT { get; set; }
        public string SoChungTu { get; set; }
        public DateTime? NgayChungTu { get; set; }
        /// <summary>
        /// Nullable: when null, the SMS form looks up no customer and leaves the name and phones
        /// blank.
        /// </summary>
        public int? KhachHang_Id { get; set; }
        public int? NhanVien_Id { get; set; }
        public int? NhanVienKinhDoanh_Id { get; set; }
        public int? NhanVienThietKe_Id { get; set; }
        public string NguoiDatHang { get; set; }
        public string DiaChiGiaoHang { get; set; }
        /// <summary>
        /// A plain int that reads 0 when unset, kept beside the free-text DiaChiGiaoHang.
        /// </summary>
        public int DiaChiGiaoHang_Id { get; set; }
        public string ThoiGianGiaoHang { get; set; }
        public string GioGiaoHang { get; set; }
        public string NguoiGiaoHang { get; set; }
        public string NguoiNhanHang { get; set; }
        public string BoPhanGiaoHang { get; set; }
        public string DienGiai { get; set; }
        public bool? XuatHoaDon { get; set; }
        public string ThongTinXuatHoaDon { get; set; }
        public decimal? TienHang { get; set; }
        public decimal? TyLeThue { get; set; }
        public decimal? TienThue { get; set; }
        public decimal? ThanhTien { get; set; }
        public decimal? DatCoc { get; set; }
        public string DatCocTMCK { get; set; }
        /// <summary>
        /// TinhTrang, NguoiTao_Id and NguoiSua_Id are not nullable and read 0 until set, while the
        /// dates and money fields start null.
        /// </summary>
        public int TinhTrang { get; set; }
        public string GhiChuTinhTrang { get; set; }
        public string DuongDanThuMuc { get; set; }
        public bool? IsShowLSXChiTiet { get; set; }
        public int? ChiNhanh_Id { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int NguoiTao_Id { get; set; }
        public int NguoiSua_Id { get; set; }
    }
}
