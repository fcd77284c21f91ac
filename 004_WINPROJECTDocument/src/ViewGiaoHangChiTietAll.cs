/*
 * Holds ViewGiaoHangChiTietAll, a flat row that joins one delivery document's header fields with
 * the fields of one of its lines, captioned through DisplayName for grid display.
 */
using System;
using System.ComponentModel;
using WIN_PROJECT.Models;
using WIN_PROJECT.Models.Base;

namespace WIN_PROJECT.Document
{
    public class ViewGiaoHangChiTietAll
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
        [DisplayName("Mã khách hàng")]
        public string MaKhachHang { get; set; }
        [DisplayName("Tên khách hàng")]
        public string TenKhachHang { get; set; }
        [DisplayName("Nhân viên")]
        public string TenNhanVien { get; set; }
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
        [DisplayName("Người đặt hàng")]
        public string NguoiDatHang { get; set; }
        [DisplayName("Thời gian giao hàng")]
        public string ThoiGianGiaoHang { get; set; }
        /// <summary>
        /// IsDaGiaoHang, the confirming person's name and the nullable confirmation time are set
        /// independently; nothing here keeps them in step.
        /// </summary>
        [DisplayName("Đã giao hàng")]
        public bool IsDaGiaoHang { get; set; }
        [DisplayName("Người xác nhận")]
        public string TenNguoiXacNhanDaGiaoHang { get; set; }
        [DisplayName("Thời gian xác nhận")]
        public DateTime? ThoiGianXacNhanGiaoHang { get; set; }
        /// <summary>
        /// ThanhTien carries the document total, separate from the line amount in ThanhTienDetails;
        /// when rows of one delivery carry the same header total, summing ThanhTien over them
        /// counts it once per line, so a total of 300 on three rows sums to 900.
        /// </summary>
        [DisplayName("Tổng tiền")]
        public decimal ThanhTien { get; set; }

        //Chi Tiết
        public int LineNo { get; set; }
        public Guid IdDetails { get; set; }

        [DisplayName("Từ đề nghị")]
        public string SoDeNghi { get; set; }
        /// <summary>
        /// DeNghi_Id is nullable, unlike the other Guid keys, so a line can carry no request id;
        /// SoDeNghi beside it is a separate string and is not checked against it.
        /// </summary>
        public Guid? DeNghi_Id { get; set; }
        public int ChatLieu_Id { get; set; }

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
        /// TinhDonGiaTheoM2, SoM2, DonGia and ThanhTienDetails are all stored values, and this type
        /// computes none of them from the others.
        /// </summary>
        public bool TinhDonGiaTheoM2 { get; set; }
        [DisplayName("Diện tích")]
        public decimal SoM2 { get; set; }
        [DisplayName("Số lượng")]
        public decimal SoLuong { get; set; }
        [DisplayName("Đơn giá")]
        public decimal DonGia { get; set; }
        [DisplayName("Thành tiền")]
        public decimal ThanhTienDetails { get; set; }
        [DisplayName("Ghi chú")]
        public string GhiChu { get; set; }
        
        /// <summary>
        /// Equality compares the header Id and the line IdDetails, so different lines of one delivery
        /// are not equal. Code that looks rows up with Equals, such as IndexOf or Contains, finds
        /// the matching line.
        /// </summary>
        public override bool Equals(object obj)
        {
            ViewGiaoHangChiTietAll donHang = obj as ViewGiaoHangChiTietAll;
            if (donHang == null) return false;
            else return Id == donHang.Id && IdDetails == donHang.IdDetails;
        }
    }
}
