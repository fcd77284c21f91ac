/*
 * Defines two detail-row shapes. ViewTamUngChiTietAll copies the header's MaChiNhanh, SoChungTu
 * and NgayChungTu onto each line, so it can list lines across documents. ViewTamUngChiTiet holds
 * only the line itself. Both link to the header through a nullable TamUng_Id and keep SoTien and
 * DaChi as separate stored amounts.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewTamUngChiTietAll
    {
        public Nullable<System.Guid> TamUng_Id { get; set; }

        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }

        [DisplayName("Ngày chứng từ")]
        public Nullable<System.DateTime> NgayChungTu { get; set; }

        public System.Guid Id { get; set; }
        public int LineNo { get; set; }

        public int NhanVien_Id { get; set; }

        [DisplayName("Mã nhân viên")]
        public string MaNhanVien { get; set; }

        [DisplayName("Tên nhân viên")]
        public string TenNhanVien { get; set; }

        [DisplayName("Số tiền")]
        public decimal SoTien { get; set; }

        [DisplayName("Đã chi")]
        public decimal DaChi { get; set; }

        /// <summary>
        /// Captioned with a single dot, so the column header is nearly blank.
        /// </summary>
        [DisplayName(".")]
        public string GhiChu { get; set; }
    }

    public class ViewTamUngChiTiet
    {
        public int LineNo { get; set; }
        public System.Guid Id { get; set; }
        public Nullable<System.Guid> TamUng_Id { get; set; }

        public int NhanVien_Id { get; set; }

        [DisplayName("Mã nhân viên")]
        public string MaNhanVien { get; set; }

        [DisplayName("Tên nhân viên")]
        public string TenNhanVien { get; set; }

        /// <summary>
        /// Same SoTien as in the All variant, but shown under the caption "Tạm ứng" rather than "Số
        /// tiền".
        /// </summary>
        [DisplayName("Tạm ứng")]
        public decimal SoTien { get; set; }

        [DisplayName("Đã chi")]
        public decimal DaChi { get; set; }

        [DisplayName(".")]
        public string GhiChu { get; set; }
    }
}
