/*
 * Summarises one quotation document for a list: branch code, customer id, type and name, staff
 * member, goods amount, final amount and description. Equality is by Id alone, so two instances
 * built separately for the same document compare equal.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace WIN_PROJECT.Document
{
    public class ViewBaoGia
    {
        public Guid Id { get; set; }
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }
        public int KhachHang_Id { get; set; }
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
        [DisplayName("Tiền hàng")]
        public decimal TienHang { get; set; }
        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }

        #region Methods

        /// <summary>
        /// Returns false both for null and for any object that is not a ViewBaoGia, since the as
        /// cast yields null in each case; all display fields are ignored in the comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            ViewBaoGia p = obj as ViewBaoGia;
            if (p == null)
                return false;

            return (Id == p.Id);
        }

        #endregion
    }
}
