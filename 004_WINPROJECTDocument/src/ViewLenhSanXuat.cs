/*
 * Defines a header row, its detail line, and a flattened header-plus-line row for listing every
 * line at once. The header and the flattened row override Equals, so list searches such as
 * Contains, IndexOf or Remove match by key rather than by reference. ViewLenhSanXuat compares only
 * Id. ViewLenhSanXuatChiTietAll compares Id together with IdDetails, because many flattened rows
 * share one header Id. Detail rows keep integer ids for the material, the printer type and the two
 * staff steps next to their display names. Each finishing step pairs a bool with a staff id and a
 * nullable time.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewLenhSanXuat
    {
        public System.Guid Id { get; set; }

        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

        public int KhachHang_Id { get; set; }

        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }

        [DisplayName("Ngày chứng từ")]
        public Nullable<System.DateTime> NgayChungTu { get; set; }

        /// <summary>
        /// The captions differ from the property names here: DienGiai is shown as "Tên sản phẩm"
        /// and DiaChiGiaoHang as "Chi nhánh", so a search by caption will not find the property
        /// name.
        /// </summary>
        [DisplayName("Tên sản phẩm")]
        public string DienGiai { get; set; }

        [DisplayName("Tên khách hàng")]
        public string TenKhachHang { get; set; }

        [DisplayName("Chi nhánh")]
        public string DiaChiGiaoHang { get; set; }

        /// <summary>
        /// Integer status code; this class does not define what its values mean.
        /// </summary>
        [DisplayName("Tình trạng")]
        public int TinhTrang { get; set; }

        /// <summary>
        /// Returns false for null or for any object that is not a ViewLenhSanXuat. Otherwise it
        /// returns true exactly when the Guid Id values match, so two rows with the same Id but
        /// different other fields count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            ViewLenhSanXuat b = obj as ViewLenhSanXuat;
            if (b == null) return false;
            else return Id == b.Id;
        }
    }

    public class ViewLenhSanXuatChiTiet
    {
        public int LineNo { get; set; }
        public System.Guid Id { get; set; }

        [DisplayName("Nội dung in")]
        public string NoiDungIn { get; set; }

        [DisplayName("Gia công")]
        public string GiaCong { get; set; }

        public int ChatLieu_Id { get; set; }

        public string MaChatLieu { get; set; }

        [DisplayName("Chất liệu")]
        public string TenChatLieu { get; set; }

        [DisplayName("Kích thước")]
        public decimal KhoIn { get; set; }

        /// <summary>
        /// Captioned "...", so this column's header shows only dots, while KhoIn beside it carries
        /// the "Kích thước" caption.
        /// </summary>
        [DisplayName("...")]
        public decimal ChieuDai { get; set; }

        [DisplayName("Số lượng")]
        public decimal SoLuong { get; set; }

        /// <summary>
        /// Stored value; the class does not derive it from KhoIn, ChieuDai and SoLuong.
        /// </summary>
        [DisplayName("Số m2")]
        public decimal SoM2 { get; set; }

        public int LoaiMayIn_Id { get; set; }

        [DisplayName("Máy in")]
        public string TenLoaiMayIn { get; set; }

        [DisplayName("In hoàn tất")]
        public bool IsInHoanTat { get; set; }

        public int NhanVienHoanTat_Id { get; set; }

        [DisplayName("NV hoàn tất")]
        public string TenNhanVienHoanTat { get; set; }

        [DisplayName("Thời gian hoàn tất")]
        public Nullable<System.DateTime> ThoiGianHoanTat { get; set; }

        [DisplayName("Đã kiểm hàng")]
        public bool IsDaKiemHang { get; set; }

        public int NhanVienKiemHang_Id { get; set; }

        [DisplayName("NV kiểm hàng")]
        public string TenNhanVienKiemHang { get; set; }

        [DisplayName("Thời gian kiểm hàng")]
        public Nullable<System.DateTime> ThoiGianKiemHang { get; set; }

        [DisplayName("Ghi chú")]
        public string GhiChu { get; set; }
    }

    public class ViewLenhSanXuatChiTietAll
    {
        public System.Guid Id { get; set; }

        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }

        [DisplayName("Ngày chứng từ")]
        public Nullable<System.DateTime> NgayChungTu { get; set; }

        [DisplayName("Tên khách hàng")]
        public string TenKhachHang { get; set; }

        [DisplayName("Chi nhánh")]
        public string DiaChiGiaoHang { get; set; }

        [DisplayName("Tên sản phẩm")]
        public string DienGiai { get; set; }

        [DisplayName("Tình trạng")]
        public int TinhTrang { get; set; }

        public int LineNo { get; set; }
        /// <summary>
        /// Identifies the detail line within the header named by Id; the two together form the
        /// row's key.
        /// </summary>
        public System.Guid IdDetails { get; set; }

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
        public Nullable<System.DateTime> ThoiGianHoanTat { get; set; }

        [DisplayName("Đã kiểm hàng")]
        public bool IsDaKiemHang { get; set; }

        public int NhanVienKiemHang_Id { get; set; }

        [DisplayName("NV kiểm hàng")]
        public string TenNhanVienKiemHang { get; set; }

        [DisplayName("Thời gian kiểm hàng")]
        public Nullable<System.DateTime> ThoiGianKiemHang { get; set; }

        [DisplayName("Kích thước")]
        public decimal KhoIn { get; set; }

        [DisplayName("...")]
        public decimal ChieuDai { get; set; }

        [DisplayName("Diện tích")]
        public decimal SoM2 { get; set; }

        [DisplayName("Số lượng")]
        public decimal SoLuong { get; set; }

        [DisplayName("Ghi chú")]
        public string GhiChu { get; set; }

        /// <summary>
        /// Equal only when both Id and IdDetails match. For example, two lines of the same header
        /// share Id but differ in IdDetails, so they stay distinct in Contains or Remove.
        /// </summary>
        public override bool Equals(object obj)
        {
            ViewLenhSanXuatChiTietAll b = obj as ViewLenhSanXuatChiTietAll;
            if (b == null) return false;
            else return Id == b.Id && IdDetails == b.IdDetails;
        }
    }
}
