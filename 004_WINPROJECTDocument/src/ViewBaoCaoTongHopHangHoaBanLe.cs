using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    /// <summary>
    /// Báo cáo tổng hợp hàng hóa theo nhóm
    /// </summary>
    public class ViewBaoCaoTongHopHangHoaBanLe
    {
        /// <summary>
        /// Id nhóm hàng hóa
        /// </summary>
        public int NhomHangHoa_Id { get; set; }

        /// <summary>
        /// Tên nhóm hàng hóa
        /// </summary>
        [DisplayName("Tên nhóm hàng hóa")]
        public string TenNhomHangHoa { get; set; }

        /// <summary>
        /// Id hàng hóa
        /// </summary>
        public int HangHoa_Id { get; set; }

        /// <summary>
        /// Mã hàng hóa
        /// </summary>
        [DisplayName("Mã hàng hóa")]
        public string MaHangHoa { get; set; }

        /// <summary>
        /// Tên hàng hóa
        /// </summary>
        [DisplayName("Tên hàng hóa")]
        public string TenHangHoa { get; set; }

        /// <summary>
        /// Id của đơn vị tính
        /// </summary>
        public int DonViTinh_Id { get; set; }

        /// <summary>
        /// Tên đơn vị cơ sở
        /// </summary>
        [DisplayName("ĐVT")]
        public string TenDonViTinh { get; set; }

        /// <summary>
        /// SL bán hàng
        /// Lưu ý: bên khách hàng sửa "số lượng xuất bán hàng"
        /// </summary>
        [DisplayName("Số lượng")]
        public decimal SoLuong { get; set; }

        /// <summary>
        /// Hệ số quy đổi
        /// </summary>
        [DisplayName("Hệ số")]
        public int HeSo { get; set; }

        /// <summary>
        /// Đơn giá xuất bán
        /// </summary>
        [DisplayName("Đơn giá")]
        public decimal DonGia { get; set; }

        /// <summary>
        /// Tiền hàng
        /// </summary>
        [DisplayName("Tiền hàng")]
        public decimal TienHang { get; set; }

        /// <summary>
        /// Tỷ lệ chiết khấu
        /// Lưu ý: bên khách hàng sửa "số lượng xuất bán hàng"
        /// </summary>
        [DisplayName("% CK")]
        public decimal TyLeChietKhau { get; set; }

        /// <summary>
        /// Tiền chiết khấu
        /// Lưu ý: bên khách hàng sửa "số lượng xuất bán hàng"
        /// </summary>
        [DisplayName("Tiền CK")]
        public decimal TienChietKhau { get; set; }

        /// <summary>
        /// Thành tiền
        /// Lưu ý: bên khách hàng sửa "số lượng xuất bán hàng"
        /// </summary>
        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }

        /// <summary>
        /// Tỷ lệ thuế
        /// </summary>
        [DisplayName("% VAT")]
        public decimal TyLeThue { get; set; }

        /// <summary>
        /// Tiền thuế
        /// </summary>
        [DisplayName("Tiền thuế")]
        public decimal TienThue { get; set; }

        /// <summary>
        /// Ghi chú
        /// </summary>
        [DisplayName("...")]
        public string DienGiai { get; set; }
    }

    /// <summary>
    /// Báo cáo tổng hợp hàng hóa theo ngày
    /// </summary>
    public class ViewBaoCaoTongHopTheoNgay
    {
        /// <summary>
        /// Ngày
        /// </summary>
        [DisplayName("Ngày")]
        public int Ngay { get; set; }

        /// <summary>
        /// Tháng
        /// </summary>
        [DisplayName("Tháng")]
        public int Thang { get; set; }

        /// <summary>
        /// Năm
        /// </summary>
        [DisplayName("Năm")]
        public int Nam { get; set; }

        /// <summary>
        /// Ngày tháng
        /// </summary>
        [DisplayName("Ngày tháng")]
        public DateTime NgayThang { get { return new DateTime(Nam, Thang, Ngay); } }

        /// <summary>
        /// Số hóa đơn
        /// </summary>
        [DisplayName("Số hóa đơn")]
        public int SoHoaDon { get; set; }

        /// <summary>
        /// Thành tiền
        /// Lưu ý: bên khách hàng sửa "số lượng xuất bán hàng"
        /// </summary>
        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }

        /// <summary>
        /// Số tiền trả lại hàng
        /// </summary>
        [DisplayName("Đã trả hàng")]
        public decimal DaTraHang { get; set; }

        /// <summary>
        /// Thanh toán.
        /// Có thể bằng với số chưa VAT. nếu chạy mỗi VAT
        /// </summary>
        [DisplayName("Tổng thanh toán")]
        public decimal ThanhToan { get; set; }

        /// <summary>
        /// Ghi chú
        /// </summary>
        [DisplayName("...")]
        public string GhiChu { get; set; }
    }
}
