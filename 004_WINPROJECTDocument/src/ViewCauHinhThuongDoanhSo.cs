/*
 * Holds one configuration row that pairs an employee with a MucDoanhSo threshold and a TyLeThuong
 * rate, together with who last changed it and when.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewCauHinhThuongDoanhSo
    {
        public int Id { get; set; }

        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

        [DisplayName("Mã nhân viên")]
        public string MaNhanVien { get; set; }

        [DisplayName("Tên nhân viên")]
        public string TenNhanVien { get; set; }

        [DisplayName("Mức doanh số")]
        public decimal MucDoanhSo { get; set; }

        [DisplayName("Tỷ lệ thưởng")]
        public decimal TyLeThuong { get; set; }

        [DisplayName("Ngày cập nhật")]
        public System.DateTime NgayCapNhat { get; set; }

        /// <summary>
        /// Raw numeric id of the updater, with no caption; TenNguoiCapNhat beside it carries the
        /// readable name that the grid shows.
        /// </summary>
        public int NguoiCapNhat { get; set; }

        [DisplayName("Người cập nhật")]
        public string TenNguoiCapNhat { get; set; }

        [DisplayName("Ghi chú")]
        public string GhiChu { get; set; }
    }  
}
