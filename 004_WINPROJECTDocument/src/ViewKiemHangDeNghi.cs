/*
 * Holds one detail line of a document flattened together with its header: branch, number and date,
 * customer, the print line's material, size, quantity and area, completion status with the staff
 * member and time, printer type, who ordered and a delivery time. Id identifies the header and
 * IdDetails the line, so several rows can share one Id. Chon lets a grid mark rows for selection.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace WIN_PROJECT.Document
{
    public class ViewKiemHangDeNghi
    {
        /// <summary>
        /// Has no DisplayName, so PropertyDescriptor.DisplayName falls back to the property name
        /// Chon.
        /// </summary>
        public bool Chon { get; set; }
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

        public Guid Id { get; set; }
        public int LineNo { get; set; }
        public Guid IdDetails { get; set; }
        public int ChatLieu_Id { get; set; }
        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }
        [DisplayName("Ngày chứng từ")]
        public DateTime? NgayChungTu { get; set; }

        [DisplayName("Tên khách hàng")]
        public string TenKhachHang { get; set; }
        [DisplayName("In hoàn tất")]
        public bool IsInHoanTat { get; set; }
        public int NhanVienHoanTat_Id { get; set; }
        [DisplayName("NV hoàn tất")]
        public string TenNhanVienHoanTat { get; set; }
        /// <summary>
        /// Nullable and independent of IsInHoanTat: the class neither requires a time when that
        /// flag is true nor null when it is false.
        /// </summary>
        [DisplayName("Thời gian hoàn tất")]
        public DateTime? ThoiGianHoanTat { get; set; }
        [DisplayName("Nội dung in")]
        public string NoiDungIn { get; set; }
        [DisplayName("Gia công")]
        public string GiaCong { get; set; }
        public string MaChatLieu { get; set; }
        [DisplayName("Chất liệu")]
        public string TenChatLieu { get; set; }
        [DisplayName("Kích thước")]
        public decimal KhoIn { get; set; }
        [DisplayName("...")]
        public decimal ChieuDai { get; set; }
        /// <summary>
        /// Also uncaptioned; it travels with the row and shows under its own name if columns are
        /// generated automatically.
        /// </summary>
        public bool TinhDonGiaTheoM2 { get; set; }
        [DisplayName("Số lượng")]
        public decimal SoLuong { get; set; }
        [DisplayName("Diện tích")]
        public decimal SoM2 { get; set; }

        [DisplayName("Loại máy in")]
        public string TenLoaiMayIn { get; set; }
        [DisplayName("Người đặt hàng")]
        public string NguoiDatHang { get; set; }
        /// <summary>
        /// A string rather than a DateTime, so it is shown as entered and is not sorted or compared
        /// as a date.
        /// </summary>
        [DisplayName("Thời gian giao hàng")]
        public string ThoiGianGiaoHang { get; set; }
        [DisplayName("Ghi chú")]
        public string GhiChu { get; set; }
        #region Methods

        /// <summary>
        /// Equality uses the order Id and the detail line IdDetails. GetHashCode is
        /// not overridden.
        /// </summary>
        public override bool Equals(object obj)
        {
            ViewKiemHangDeNghi p = obj as ViewKiemHangDeNghi;
            if (p == null)
                return false;

            // Both keys must match: two lines of the same document (same Id, different IdDetails)
            // are not equal, and Chon and every other field play no part.
            return (Id == p.Id && IdDetails == p.IdDetails);
        }

        #endregion
    }
}
