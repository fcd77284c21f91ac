using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    /*
     1/ Danh sách chứng từ giao hàng chưa thanh toán, để thu chi tiền từ khách hàng
     2/ Các lần thanh toán của chứng từ giao hàng
     */

    public class ViewGiaoHangChuaThanhToan
    {
        /// <summary>
        /// Row of the unpaid-delivery grid used to collect money from the customer. Chon is the
        /// only editable flag; ConNo is shown as supplied and is not computed here from ThanhTien,
        /// DaTraHang and DaThanhToan.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Chọn
        /// </summary>
        [DisplayName("Chọn")]
        public bool Chon { get; set; }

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
        /// Nhân viên xuất
        /// </summary>
        [DisplayName("Nhân viên xuất")]
        public string TenNhanVien { get; set; }

        /// <summary>
        /// Thành tiền
        /// </summary>
        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }

        /// <summary>
        /// Đã trả hàng
        /// </summary>
        [DisplayName("Đã trả hàng")]
        public decimal DaTraHang { get; set; }

        /// <summary>
        /// Đã thanh toán
        /// </summary>
        [DisplayName("Đã thanh toán")]
        public decimal DaThanhToan { get; set; }

        /// <summary>
        /// Còn nợ
        /// </summary>
        [DisplayName("Còn nợ")]
        public decimal ConNo { get; set; }

        /// <summary>
        /// Diễn giải
        /// </summary>
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }

    /// <summary>
    /// One payment line against a single sales document, linked through XuatKho_Id. ThanhToan is
    /// the amount entered for this payment, while ConNo is the balance shown beside it for
    /// comparison; nothing here stops ThanhToan from exceeding ConNo.
    /// </summary>
    public class ViewKhachThanhToanChiTiet
    {
        /// <summary>
        /// Id chứng từ thanh toán chi tiết
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Id chứng từ xuất kho, bán hàng guid được
        /// </summary>
        public Guid XuatKho_Id { get; set; }

        /// <summary>
        /// Hóa đơn
        /// </summary>
        [DisplayName("Hóa đơn")]
        public string SoChungTuHDBH { get; set; }

        /// <summary>
        /// Ngày xuất
        /// </summary>
        [DisplayName("Ngày xuất")]
        public DateTime NgayChungTuHDBH { get; set; }

        /// <summary>
        /// Diễn giải hd
        /// </summary>
        [DisplayName("Diễn giải")]
        public string DienGiaiHDBH { get; set; }

        /// <summary>
        /// Trị giá hóa đơn
        /// </summary>
        [DisplayName("Trị giá hóa đơn")]
        public decimal ThanhTienHDBH { get; set; }

        /// <summary>
        /// Còn nợ
        /// </summary>
        [DisplayName("Còn nợ")]
        public decimal ConNo { get; set; }

        /// <summary>
        /// Thanh toán lần này
        /// </summary>
        [DisplayName("Thanh toán")]
        public decimal ThanhToan { get; set; }

        /// <summary>
        /// Ghi chú
        /// </summary>
        [DisplayName("...")]
        public string GhiChu { get; set; }
    }

    /// <summary>
    /// Header row of a customer payment. TongThanhToan is a stored total, so changing the detail
    /// lines does not update it by itself.
    /// </summary>
    public class ViewKhachThanhToan
    {
        public Guid Id { get; set; }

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
        /// Tên khách hàng
        /// </summary>
        [DisplayName("Tên khách hàng")]
        public string TenKhachHang { get; set; }

        /// <summary>
        /// Nhân viên xuất
        /// </summary>
        [DisplayName("Nhân viên xuất")]
        public string TenNhanVien { get; set; }

        /// <summary>
        /// Thanh toán
        /// </summary>
        [DisplayName("Thanh toán")]
        public decimal TongThanhToan { get; set; }

        /// <summary>
        /// Diễn giải
        /// </summary>
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }
}
