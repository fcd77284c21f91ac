using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    /// <summary>
    /// Delivery detail line. The tax and commission amounts are stored values and are not
    /// recomputed from the rates and TienHang in this class.
    /// </summary>
    public class ViewGiaoHangChiTiet
    {
        /// <summary>
        /// STT
        /// </summary>
        public int LineNo { get; set; }

        /// <summary>
        /// Id of this delivery line; a return line points back to it through GiaoHangChiTiet_Id.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Số đề nghị gần nhất
        /// </summary>
        [DisplayName("Từ đề nghị")]
        public string SoDeNghi { get; set; }

        /// <summary>
        /// Nội dung in
        /// </summary>
        public string NoiDungIn { get; set; }

        /// <summary>
        /// Gia công
        /// </summary>
        [DisplayName("Gia công")]
        public string GiaCong { get; set; }

        /// <summary>
        /// Chất liệu
        /// </summary>
        public int ChatLieu_Id { get; set; }
        /// <summary>
        /// No DisplayName, so a bound grid shows the raw property name.
        /// </summary>
        public string MaChatLieu { get; set; }

        /// <summary>
        /// Tên chất liệu
        /// </summary>
        [DisplayName("Chất liệu")]
        public string TenChatLieu { get; set; }

        /// <summary>
        /// Khổ in.
        /// Lưu ý: Không biết dùng ở đâu.
        /// </summary>
        [DisplayName("Kích thước")]
        public decimal KhoIn { get; set; }

        /// <summary>
        /// Chiều dài
        /// </summary>
        [DisplayName("...")]
        public decimal ChieuDai { get; set; }

        /// <summary>
        /// Số lượng
        /// </summary>
        [DisplayName("Số lượng")]
        public decimal SoLuong { get; set; }

        /// <summary>
        /// Tính trên m2. sử dụng lại trường này.
        /// </summary>
        [DisplayName("Đgiá/m2")]
        public bool TinhDonGiaTheoM2 { get; set; }

        /// <summary>
        /// Số m2. sử dụng lại trường SoLuong
        /// </summary>
        [DisplayName("Số m2")]
        public decimal SoM2 { get; set; }

        /// <summary>
        /// Số lượng đã trả lại
        /// </summary>
        [DisplayName("SL đã trả")]
        public decimal SoLuongDaTraLai { get; set; }

        /// <summary>
        /// Đơn giá
        /// </summary>
        [DisplayName("Đơn giá")]
        public decimal DonGia { get; set; }

        /// <summary>
        /// Tiền hàng
        /// </summary>
        [DisplayName("Tiền hàng")]
        public decimal TienHang { get; set; }

        /// <summary>
        /// % thuế
        /// </summary>
        [DisplayName("% thuế")]
        public decimal TyLeThue { get; set; }

        /// <summary>
        /// Tiền thuế
        /// </summary>
        [DisplayName("Tiền thuế")]
        public decimal TienThue { get; set; }

        /// <summary>
        /// Thành tiền
        /// </summary>
        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }

        /// <summary>
        /// Tỷ lệ hoa hồng
        /// </summary>
        [DisplayName("% hoa hồng")]
        public decimal TyLeHoaHong { get; set; }

        /// <summary>
        /// Tiền hoa hồng
        /// </summary>
        [DisplayName("Tiền hoa hồng")]
        public decimal TienHoaHong { get; set; }

        /// <summary>
        /// Ghi chú
        /// </summary>
        [DisplayName("Ghi chú")]
        public string GhiChu { get; set; }

        /// <summary>
        /// Lưu lại vết
        /// </summary>
        public Guid DeNghi_Id { get; set; }
        /// <summary>
        /// DeNghi_Id and DeNghiChiTiet_Id record the request line this delivery came from, keeping
        /// the link back to its source.
        /// </summary>
        public Guid DeNghiChiTiet_Id { get; set; }
    }

    /// <summary>
    /// Delivery header row for the list grid. The delivery confirmation, invoice confirmation and
    /// outstanding-debt fields all travel together in this one row.
    /// </summary>
    public class ViewGiaoHang
    {
        public Guid Id { get; set; }
        /// <summary>
        /// KhachHangId and ChiNhanhId are kept for lookups and are not shown as columns.
        /// </summary>
        public int KhachHangId { get; set; }
        public int ChiNhanhId { get; set; }

        /// <summary>
        /// Chi nhánh
        /// </summary>
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

        /// <summary>
        /// Có gửi SMS không
        /// </summary>
        [DisplayName("SMS ?")]
        public bool IsSendSMS { get; set; }

        /// <summary>
        /// Số chứng từ
        /// </summary>
        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }

        /// <summary>
        /// Ngày chứng từ
        /// </summary>
        [DisplayName("Ngày chứng từ")]
        public DateTime? NgayChungTu { get; set; }

        /// <summary>
        /// Loại khách hàng
        /// </summary>
        [DisplayName("Loại khách hàng")]
        public string LoaiKhachHang { get; set; }

        /// <summary>
        /// Tên khách hàng
        /// </summary>
        [DisplayName("Tên khách hàng")]
        public string TenKhachHang { get; set; }
        public string DienThoai { get; set; }
        public string DienThoai2 { get; set; }

        /// <summary>
        /// Điện thoại
        /// </summary>
        [DisplayName("Điện thoại")]
        public string DienThoaiKhachHang { get { return string.Format("{0} - {1}", DienThoai, DienThoai2); } }

        /// <summary>
        /// Nhân viên xuất
        /// </summary>
        [DisplayName("Nhân viên xuất")]
        public string TenNhanVien { get; set; }

        /// <summary>
        /// Thời gian giao hàng
        /// </summary>
        [DisplayName("Thời gian giao hàng")]
        public string ThoiGianGiaoHang { get; set; }

        /// <summary>
        /// Khách đặt hàng
        /// </summary>
        [DisplayName("Người đặt hàng")]
        public string NguoiDatHang { get; set; }

        /// <summary>
        /// Có xuất hóa đơn
        /// </summary>
        [DisplayName("XHĐ ?")]
        public bool XuatHoaDon { get; set; }

        /// <summary>
        /// Xác nhận đã xuất hóa đơn
        /// </summary>
        [DisplayName("Đã XHĐ")]
        public bool IsDaXuatHoaDon { get; set; }

        /// <summary>
        /// Người xác nhận đã xuất hóa đơn
        /// </summary>
        [DisplayName("Người xác nhận")]
        public string TenNguoiXacNhanDaXuatHoaDon { get; set; }

        /// <summary>
        /// Thời gian xác nhận đã xuất hóa đơn
        /// </summary>
        [DisplayName("Thời gian xác nhận")]
        public DateTime? ThoiGianXacNhanXuatHoaDon { get; set; }

        /// <summary>
        /// Xác nhận đã giao hàng, show báo cáo công nợ khách hàng
        /// </summary>
        [DisplayName("Đã giao hàng")]
        public bool IsDaGiaoHang { get; set; }

        /// <summary>
        /// Người xác nhận đã giao hàng
        /// </summary>
        [DisplayName("Người xác nhận")]
        public string TenNguoiXacNhanDaGiaoHang { get; set; }

        /// <summary>
        /// Thời gian xác nhận đã giao hàng
        /// </summary>
        [DisplayName("Thời gian xác nhận")]
        public DateTime? ThoiGianXacNhanGiaoHang { get; set; }

        /// <summary>
        /// Tiền hàng
        /// </summary>
        [DisplayName("Tiền hàng")]
        public decimal TienHang { get; set; }

        /// <summary>
        /// Tiền thuế
        /// </summary>
        [DisplayName("Tiền thuế")]
        public decimal TienThue { get; set; }

        /// <summary>
        /// Thành tiền
        /// </summary>
        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }

        /// <summary>
        /// gia tri ke toan kiem tra lai
        /// </summary>
        [DisplayName("Đã trả hàng")]
        public decimal DaTraHang { get; set; }

        /// <summary>
        /// gia tri ke toan kiem tra lai
        /// </summary>
        [DisplayName("Đã thanh toán")]
        public decimal DaThanhToan { get; set; }

        /// <summary>
        /// gia tri ke toan kiem tra lai
        /// </summary>
        [DisplayName("Còn nợ")]
        public decimal ConNo { get; set; }

        /// <summary>
        /// Số ngày công nợ
        /// </summary>
        [DisplayName("Ngày công nợ")]
        public int SoNgayCongNo { get; set; }

        /// <summary>
        /// Hạn thanh toán
        /// </summary>
        [DisplayName("Hạn thanh toán")]
        public DateTime? HanThanhToan { get; set; }

        /// <summary>
        /// Số ngày còn hạn thanh toán
        /// </summary>
        [DisplayName("Số ngày còn lại")]
        public int? SoNgayConHanThanhToan { get; set; }

        /// <summary>
        /// Người thụ hưởng hoa hồng
        /// </summary>
        [DisplayName("Người thụ hưởng hoa hồng")]
        public string TenThuHuongHoaHong { get; set; }

        /// <summary>
        /// Tiền hoa hồng
        /// </summary>
        [DisplayName("Tiền hoa hồng")]
        public decimal TienHoaHong { get; set; }

        /// <summary>
        /// Hoa hồng đã chi
        /// </summary>
        [DisplayName("Hoa hồng đã chi")]
        public decimal TienHoaHongDaChi { get; set; }

        /// <summary>
        /// Diễn giải
        /// </summary>
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }
}
