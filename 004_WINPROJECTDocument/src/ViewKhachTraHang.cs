using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    /// <summary>
    /// Candidate line offered for a customer return. Id refers to the stock-in detail row, not to
    /// the delivery line, so a return chosen here is tied back to stock through that key.
    /// </summary>
    public class ViewChatLieuChonTraLai
    {
        /// <summary>
        /// Tick box the user sets to include this line in the return; rows left unticked are simply
        /// not taken.
        /// </summary>
        [DisplayName("Chọn")]
        public bool Chon { get; set; }

        /// <summary>
        /// STT
        /// </summary>
        public int LineNo { get; set; }

        /// <summary>
        /// Id của bảng nhập kho chi tiết (NXTChiTiet.ReferenceId)
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Id chứng từ (lần mua hàng của khách hàng)
        /// </summary>
        public Guid GiaoHang_Id { get; set; }

        /// <summary>
        /// Số chứng từ giao hàng
        /// </summary>
        [DisplayName("Phiếu GH")]
        public string SoChungTuGiaoHang { get; set; }

        /// <summary>
        /// Nội dung in
        /// </summary>
        [DisplayName("Nội dung in")]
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
        /// Material code carries no DisplayName, so a grid bound by reflection shows the bare
        /// property name as its header.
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
        /// Số lượng
        /// </summary>
        [DisplayName("SL còn")]
        public decimal SoLuong { get; set; }

        /// <summary>
        /// Đơn giá
        /// </summary>
        [DisplayName("Đơn giá")]
        public decimal DonGia { get; set; }

        /// <summary>
        /// Ghi chú
        /// </summary>
        [DisplayName("Ghi chú")]
        public string GhiChu { get; set; }
    }

    /// <summary>
    /// Saved return line. It keeps both GiaoHang_Id and GiaoHangChiTiet_Id, so the return can be
    /// traced to the exact delivery line it reverses and not just to the delivery document.
    /// </summary>
    public class ViewKhachTraHangChiTiet
    {
        /// <summary>
        /// Id của bảng nhập kho chi tiết (NXTChiTiet)
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Id ChungTuKhachMuaHangChiTiet thuộc chứng từ mua hàng muốn trả lại hàng
        /// </summary>
        public Guid GiaoHangChiTiet_Id { get; set; }

        /// <summary>
        /// Id chứng từ (lần mua hàng của khách hàng)
        /// </summary>
        public Guid GiaoHang_Id { get; set; }

        /// <summary>
        /// Hóa đơn giao hàng
        /// </summary>
        [DisplayName("Hóa đơn")]
        public string SoChungTuGiaoHang { get; set; }

        /// <summary>
        /// Chất liệu
        /// </summary>
        public int ChatLieu_Id { get; set; }
        /// <summary>
        /// Shown with its raw property name, since it has no DisplayName.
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
        /// Số lượng
        /// </summary>
        [DisplayName("Số lượng")]
        public decimal SoLuong { get; set; }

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
        /// Thành tiền
        /// </summary>
        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }

        /// <summary>
        /// Ghi chú
        /// </summary>
        [DisplayName("...")]
        public string GhiChu { get; set; }
    }

    /// <summary>
    /// Header row of a customer return. TienHang and ThanhTien are stored separately; this class
    /// does not derive one from the other.
    /// </summary>
    public class ViewKhachTraHang
    {
        /// <summary>
        /// Id of the return document itself, not of the delivery it returns.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Cn
        /// </summary>
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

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
        /// Nhân viên lập
        /// </summary>
        [DisplayName("Nhân viên lập")]
        public string TenNhanVien { get; set; }

        /// <summary>
        /// Tiền hàng
        /// </summary>
        [DisplayName("Tiền hàng")]
        public decimal TienHang { get; set; }

        /// <summary>
        /// Thành tiền
        /// </summary>
        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }

        /// <summary>
        /// Diễn giải
        /// </summary>
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }
}
