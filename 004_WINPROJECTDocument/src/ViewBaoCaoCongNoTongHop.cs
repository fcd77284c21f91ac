using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    /// <summary>
    /// Báo cáo công nợ tổng hợp
    /// </summary>
    public class ViewBaoCaoCongNoTongHop
    {
        /// <summary>
        /// Summary debt report row. Every amount starts at zero, so a partner with no movement
        /// still shows as 0.
        /// </summary>
        public ViewBaoCaoCongNoTongHop()
        {
            CongNoDauKy = 0;
            MuaHang = 0;
            TraHang = 0;
            ThanhToan = 0;
            HoaHong = 0;
            HoaHongDaChi = 0;
            CongNoCuoiKy = 0;
        }

        /// <summary>
        /// Mã chi nhánh
        /// </summary>
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

        /// <summary>
        /// Id đối tượng
        /// </summary>
        public int DoiTuong_Id { get; set; }

        /// <summary>
        /// Mã đối tượng
        /// </summary>
        [DisplayName("Mã đối tượng")]
        public string MaDoiTuong { get; set; }

        /// <summary>
        /// Tên đối tượng
        /// </summary>
        [DisplayName("Tên đối tượng")]
        public string TenDoiTuong { get; set; }

        /// <summary>
        /// Raw phone fields, joined for display by SoDienThoai.
        /// </summary>
        public string DienThoai { get; set; }
        public string DienThoai2 { get; set; }

        /// <summary>
        /// Điện thoại
        /// </summary>
        [DisplayName("Điện thoại")]
        public string SoDienThoai { get { return string.Format("{0} - {1}", DienThoai, DienThoai2); } }

        /// <summary>
        /// Công nợ đầu kỳ
        /// </summary>
        [DisplayName("Công nợ đầu kỳ")]
        public decimal CongNoDauKy { get; set; }

        /// <summary>
        /// Mua hàng
        /// </summary>
        [DisplayName("Mua hàng")]
        public decimal MuaHang { get; set; }

        /// <summary>
        /// Trả hàng
        /// </summary>
        [DisplayName("Trả hàng")]
        public decimal TraHang { get; set; }

        /// <summary>
        /// Thanh toán
        /// </summary>
        [DisplayName("Thanh toán")]
        public decimal ThanhToan { get; set; }

        /// <summary>
        /// Hoa hồng phát sinh
        /// </summary>
        [DisplayName("Hoa hồng phát sinh")]
        public decimal HoaHong { get; set; }

        /// <summary>
        /// Số tiền hoa hồng đã nhận
        /// </summary>
        [DisplayName("Hoa hồng đã nhận")]
        public decimal HoaHongDaChi { get; set; }

        /// <summary>
        /// Công nợ cuối kỳ
        /// </summary>
        [DisplayName("Công nợ cuối kỳ")]
        public decimal CongNoCuoiKy { get; set; }

        /// <summary>
        /// Loại đối tượng
        /// Nội bộ, ngoài
        /// </summary>
        [DisplayName("Loại")]
        public string LoaiKhachHang { get; set; }

        /// <summary>
        /// Ghi chú
        /// </summary>
        [DisplayName(".")]
        public string GhiChu { get; set; }
    }

    /// <summary>
    /// Báo cáo công nợ lương nhân viên tổng hợp
    /// </summary>
    public class ViewBaoCaoCongNoLuongNhanVienTongHop
    {
        /// <summary>
        /// Id đối tượng
        /// </summary>
        public int DoiTuong_Id { get; set; }

        /// <summary>
        /// Chi nhánh
        /// </summary>
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

        /// <summary>
        /// Mã nhân viên
        /// </summary>
        [DisplayName("Mã nhân viên")]
        public string MaDoiTuong { get; set; }

        /// <summary>
        /// Tên nhân viên
        /// </summary>
        [DisplayName("Tên nhân viên")]
        public string TenDoiTuong { get; set; }

        /// <summary>
        /// Nợ lương đầu kỳ
        /// </summary>
        [DisplayName("Nợ lương đầu kỳ")]
        public decimal CongNoDauKy { get; set; }

        /// <summary>
        /// Lương phát sinh
        /// </summary>
        [DisplayName("Lương phát sinh")]
        public decimal LuongPhaiTra { get; set; }

        /// <summary>
        /// Đã tạm ứng
        /// </summary>
        [DisplayName("Đã tạm ứng")]
        public decimal TamUng { get; set; }

        /// <summary>
        /// Đã chi lương
        /// </summary>
        [DisplayName("Đã chi lương")]
        public decimal LuongDaChi { get; set; }

        /// <summary>
        /// Nợ lương cuối kỳ
        /// </summary>
        [DisplayName("Nợ lương cuối kỳ")]
        public decimal CongNoCuoiKy { get; set; }

        /// <summary>
        /// Ghi chú
        /// </summary>
        [DisplayName(".")]
        public string GhiChu { get; set; }
    }

    /// <summary>
    /// Request to change one partner's debt balance for the month of NgayChungTu. Type picks adding
    /// or subtracting; amounts left at 0 cause no change. Use positive figures and let Type set the
    /// direction, so a negative amount does not flip the sign twice.
    /// </summary>
    public class RequestUpdateCongNo
    {
        public RequestUpdateCongNo()
        {
            MuaHang = 0;
            ThanhToan = 0;
            TraHang = 0;
            LuongPhaiTra = 0;
            TamUng = 0;
            LuongDaChi = 0;
            HoaHong = 0;
            HoaHongDaChi = 0;
        }

        public DateTime NgayChungTu { get; set; }

        /// <summary>
        /// Add or Subtract
        /// </summary>
        public string Type { get; set; }
        public int ChiNhanh_Id { get; set; }
        public int DoiTuong_Id { get; set; }
        public decimal MuaHang { get; set; }
        public decimal TraHang { get; set; }
        public decimal ThanhToan { get; set; }
        public decimal LuongPhaiTra { get; set; }
        public decimal TamUng { get; set; }
        public decimal LuongDaChi { get; set; }
        public decimal HoaHong { get; set; }
        public decimal HoaHongDaChi { get; set; }
    }

    /// <summary>
    /// Request to change a cash or bank balance. Thu is money in and Chi is money out; both start
    /// at 0, and Type decides the direction.
    /// </summary>
    public class RequestUpdateTonQuy
    {
        public RequestUpdateTonQuy()
        {
            Thu = 0;
            Chi = 0;
        }

        public DateTime NgayChungTu { get; set; }

        /// <summary>
        /// Add or Subtract
        /// </summary>
        public string Type { get; set; }

        public LoaiTaiKhoanQuy LoaiTaiKhoan { get; set; }
        public int ChiNhanh_Id { get; set; }
        /// <summary>
        /// Bank id that goes with LoaiTaiKhoan; nothing here checks it is set only for bank
        /// accounts.
        /// </summary>
        public int NganHang_Id { get; set; }
        public decimal Thu { get; set; }
        public decimal Chi { get; set; }
    }
}
