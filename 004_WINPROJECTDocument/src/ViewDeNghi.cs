/*
 * Holds flat view models for request documents. ViewDeNghiChiTietAll puts a request's header
 * fields and the fields of one of its lines on a single row. RequestUpdateTinhTrangDonHang bundles
 * what an update of an order's state needs. ViewReportPhieuDeNghi carries the header and line
 * values a printed request form reads. The types only store values, apart from one Equals
 * override, so other code fills and reads them; the DisplayName attributes give the captions that
 * TypeDescriptor-based binding such as grids shows for each property.
 */
using System;
using System.ComponentModel;
using WIN_PROJECT.Models;
using WIN_PROJECT.Models.Base;

namespace WIN_PROJECT.Document
{
    /// <summary>
    /// Each instance is one request line joined with its request header, so the header properties
    /// above the line marker repeat on every row of the same request, and Id alone does not
    /// identify a row.
    /// </summary>
    public class ViewDeNghiChiTietAll
    {
        public Guid Id { get; set; }
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }
        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }
        [DisplayName("Ngày chứng từ")]
        public DateTime? NgayChungTu { get; set; }
        [DisplayName("Loại khách hàng")]
        public string LoaiKhachHang { get; set; }
        [DisplayName("Tên khách hàng")]
        public string TenKhachHang { get; set; }
        [DisplayName("Nhân viên")]
        public string TenNhanVien { get; set; }
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
        [DisplayName("Tình trạng")]
        public int TinhTrang { get; set; }
        [DisplayName("Thời gian giao hàng")]
        public string ThoiGianGiaoHang { get; set; }
        [DisplayName("Người đặt hàng")]
        public string NguoiDatHang { get; set; }

        //Chi Tiết
        public int LineNo { get; set; }
        public Guid IdDetails { get; set; }
        /// <summary>
        /// ChatLieu_Id and the other *_Id properties have no DisplayName, so a grid that lists
        /// every property captions them with the property name unless the column is hidden.
        /// </summary>
        public int ChatLieu_Id { get; set; }
        
        [DisplayName("Nội dung in")]
        public string NoiDungIn { get; set; }
        [DisplayName("Gia công")]
        public string GiaCong { get; set; }
        public string MaChatLieu { get; set; }
        [DisplayName("Chất liệu")]
        public string TenChatLieu { get; set; }
        [DisplayName("Loại máy in")]
        public string TenLoaiMayIn { get; set; }
        [DisplayName("In hoàn tất")]
        public bool IsInHoanTat { get; set; }
        public int NhanVienHoanTat_Id { get; set; }
        [DisplayName("NV hoàn tất")]
        public string TenNhanVienHoanTat { get; set; }
        [DisplayName("Thời gian hoàn tất")]
        public DateTime? ThoiGianHoanTat { get; set; }
        [DisplayName("Đã kiểm hàng")]
        public bool IsDaKiemHang { get; set; }
        public int NhanVienKiemHang_Id { get; set; }
        [DisplayName("NV kiểm hàng")]
        public string TenNhanVienKiemHang { get; set; }
        [DisplayName("Thời gian kiểm hàng")]
        public DateTime? ThoiGianKiemHang { get; set; }
        [DisplayName("Kích thước")]
        public decimal KhoIn { get; set; }
        [DisplayName("...")]
        public decimal ChieuDai { get; set; }
        public bool TinhDonGiaTheoM2 { get; set; }
        [DisplayName("Diện tích")]
        public decimal SoM2 { get; set; }
        [DisplayName("Số lượng")]
        public decimal SoLuong { get; set; }
        [DisplayName("Dơn giá")]
        public decimal DonGia { get; set; }
        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }
        [DisplayName("Số lượng xuất kho")]
        public decimal SoLuongXuatKho { get; set; }
        [DisplayName("Số lượng còn lại")]
        public decimal SoLuongConLai { get; set; }
        [DisplayName("Ghi chú")]
        public string GhiChu { get; set; }
        
        /// <summary>
        /// Equality compares the header Id and the line IdDetails, so different lines of one request
        /// are not equal. A row search with Equals finds the matching line.
        /// </summary>
        public override bool Equals(object obj)
        {
            ViewDeNghiChiTietAll donHang = obj as ViewDeNghiChiTietAll;
            if (donHang == null) return false;
            else return Id == donHang.Id && IdDetails == donHang.IdDetails;
        }
    }

    public class RequestUpdateTinhTrangDonHang
    {
        /// <summary>
        /// The request carries the entity context in db together with the keys and the quantity, so
        /// the code that handles it gets the context from the caller.
        /// </summary>
        public QUARIRELEntities db { get; set; }
        /// <summary>
        /// Type is free text; the values it may take and what each one selects are decided by the
        /// consumer, not here.
        /// </summary>
        public string Type { get; set; }
        public Guid Donhang_Id { get; set; }
        public Guid DonhangCT_Id { get; set; }
        public int HangHoa_Id { get; set; }
        public decimal SoLuongGiaoHang { get; set; }
    }
    
    /// <summary>
    /// Unlike the grid views, this report row has no DisplayName attributes, and its NgayChungTu is
    /// non-nullable, so it reads as DateTime.MinValue if never set.
    /// </summary>
    public class ViewReportPhieuDeNghi
    {
        public string SoChungTu { get; set; }
        public DateTime NgayChungTu { get; set; }
        public string TenKhachHang { get; set; }
        public string DienThoaiKhachHang { get; set; }
        public string DiaChiKhachHang { get; set; }
        public string DienGiai { get; set; }
        public string NguoiDatHang { get; set; }
        public string MaCT { get; set; }
        public string ThoiGianGiaoHang { get; set; }
        public string NguoiLap { get; set; }
        public string DienThoaiNguoiLap { get; set; }
        public string TenNVKD { get; set; }
        public string TenNVTK { get; set; }
        
        /// <summary>
        /// The fields from LineNo on describe one line, so a request with several lines yields
        /// several rows that share the header values above.
        /// </summary>
        public int LineNo { get; set; }
        public string TenChatLieu { get; set; }
        public decimal KhoIn { get; set; }
        public decimal ChieuDai { get; set; }
        public decimal SoM2 { get; set; }
        public decimal DonGia { get; set; }
        public decimal ThanhTien { get; set; }
        public decimal SoLuong { get; set; }
        public string NoiDungIn { get; set; }
        public string GiaCong { get; set; }
    }
}
