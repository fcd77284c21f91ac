/*
 * Holds one employee's base pay record: branch code, employee code and name, base salary,
 * allowance, total pay, insurance amount, and who updated it and when. TongLuong is a stored
 * value; the class does not add LuongCoBan and PhuCap to produce it.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewLuongCoBan
    {
        /// <summary>
        /// An int key, unlike the Guid Id of the other row types in this namespace.
        /// </summary>
        public int Id { get; set; }
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }
        [DisplayName("Mã nhân viên")]
        public string MaNhanVien { get; set; }
        [DisplayName("Tên nhân viên")]
        public string TenNhanVien { get; set; }
        [DisplayName("Lương cơ bản")]
        public decimal LuongCoBan { get; set; }
        [DisplayName("Phụ cấp")]
        public decimal PhuCap { get; set; }
        [DisplayName("Tổng lương")]
        public decimal TongLuong { get; set; }
        [DisplayName("Tiền bảo hiểm")]
        public decimal TienBaoHiem { get; set; }
        [DisplayName("Ngày cập nhật")]
        public DateTime? NgayCapNhat { get; set; }
        /// <summary>
        /// Id of the updating user; TenNguoiCapNhat carries the name that is shown, and nothing
        /// here keeps the two in step.
        /// </summary>
        public int NguoiCapNhat { get; set; }
        [DisplayName("Người cập nhật")]
        public string TenNguoiCapNhat { get; set; }
        [DisplayName("Ghi chú")]
        public string GhiChu { get; set; }
    }
}
