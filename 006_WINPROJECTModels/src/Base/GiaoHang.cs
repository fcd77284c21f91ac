/*
 * Plain data holder for one header record keyed by a Guid Id; the SMS form loads it by GiaoHangId
 * and reads only SoChungTu and KhachHang_Id.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class GiaoHang
    {
        public Guid Id { get; set; }
        public string MaCT { get; set; }
        public string SoChungTu { get; set; }
        public DateTime? NgayChungTu { get; set; }
        /// <summary>
        /// A null value leaves the SMS form with no customer, so the name and phones stay blank.
        /// </summary>
        public int? KhachHang_Id { get; set; }
        public int? NhanVien_Id { get; set; }
        public int? NhanVienKinhDoanh_Id { get; set; }
        public int? NhanVienThietKe_Id { get; set; }
        public string NguoiDatHang { get; set; }
        public string DiaChiGiaoHang { get; set; }
        public string ThoiGianGiaoHang { get; set; }
        public string BoPhanGiaoHang { get; set; }
        public string ChanhXe { get; set; }
        public string DienGiai { get; set; }
        public decimal? TienHang { get; set; }
        public decimal? TyLeThue { get; set; }
        public decimal? TienThue { get; set; }
        public decimal? ThanhTien { get; set; }
        public decimal? DaThanhToan { get; set; }
        public decimal? DaTraHang { get; set; }
        /// <summary>
        /// SoNgayCongNo and HanThanhToan are separate fields; nothing here derives one from the
        /// other.
        /// </summary>
        public int? SoNgayCongNo { get; set; }
        public DateTime? HanThanhToan { get; set; }
        public bool? XuatHoaDon { get; set; }
        public string ThongTinXuatHoaDon { get; set; }
        /// <summary>
        /// Each confirmation is a nullable bool, a non-nullable int user field that reads 0 until
        /// set, and a nullable time.
        /// </summary>
        public bool? IsDaGiaoHang { get; set; }
        public int NguoiXacNhanDaGiaoHang { get; set; }
        public DateTime? ThoiGianXacNhanGiaoHang { get; set; }
        public bool? IsDaXuatHoaDon { get; set; }
        public int NguoiXacNhanDaXuatHoaDon { get; set; }
        public DateTime? ThoiGianXacNhanXuatHoaDon { get; set; }
        /// <summary>
        /// These three are nullable, unlike the non-nullable TyLeHoaHong and TienHoaHong of
        /// GiaoHangChiTiet.
        /// </summary>
        public int? ThuHuongHoaHong_Id { get; set; }
        public decimal? TienHoaHong { get; set; }
        public decimal? TienHoaHongDaChi { get; set; }
        public int? ChiNhanh_Id { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int NguoiTao_Id { get; set; }
        public int NguoiSua_Id { get; set; }
    }
}
