/*
 * Defines four list-row shapes around the CongViec records. ViewCongViec is a Guid-keyed document
 * header. ViewCongViecDuocGiao and ViewCongViecDaGui are the received and sent sides of an
 * assignment and have nearly the same columns. ViewXuLyCongViec is one handling entry, tied to a
 * note through GhiChuCongViec_Id. The received and sent rows differ mainly in naming the other
 * party, TenNguoiGui versus TenNguoiNhan, and in the sent row's Select flag. Status columns pair a
 * bool with a nullable date, such as IsDaXem with NgayXem, and nothing here keeps the two
 * consistent.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewXuLyCongViec
    {
        public int Id { get; set; }
        /// <summary>
        /// Integer links with no caption; the readable outcome is carried separately in
        /// TenKetQuaXuLy.
        /// </summary>
        public int GhiChuCongViec_Id { get; set; }
        public int KetQuaXuLy_Id { get; set; }

        [DisplayName("Ngày xử lý")]
        public Nullable<System.DateTime> NgayXuLy { get; set; }

        [DisplayName("Kết quả xử lý")]
        public string TenKetQuaXuLy { get; set; }

        [DisplayName("Nội dung xử lý")]
        public string NoiDungXuLy { get; set; }
    }

    public class ViewCongViecDuocGiao
    {
        public int Id { get; set; }
        public int LoaiGhiChuCongViec_Id { get; set; }
        public int KetQuaXuLy_Id { get; set; }

        /// <summary>
        /// Non-nullable, so a row where this is never set holds DateTime.MinValue rather than
        /// showing a blank cell.
        /// </summary>
        [DisplayName("Ngày nhận")]
        public System.DateTime NgayGui { get; set; }

        [DisplayName("Người giao")]
        public string TenNguoiGui { get; set; }

        [DisplayName("Loại")]
        public string TenLoaiGhiChu { get; set; }

        [DisplayName("Tiêu đề công việc")]
        public string TieuDeCongViec { get; set; }

        [DisplayName("Đã xem")]
        public bool IsDaXem { get; set; }

        [DisplayName("Ngày xem")]
        public Nullable<System.DateTime> NgayXem { get; set; }

        [DisplayName("Đã xử lý")]
        public bool IsDaXuLy { get; set; }

        [DisplayName("Kết quả xử lý")]
        public string TenKetQuaXuLy { get; set; }

        [DisplayName("Ngày xử lý")]
        public Nullable<System.DateTime> NgayXuLy { get; set; }

        [DisplayName(".")]
        public string GhiChu { get; set; }
    }

    public class ViewCongViecDaGui
    {
        [DisplayName("ID")]
        public int Id { get; set; }
        public int LoaiGhiChuCongViec_Id { get; set; }
        public int KetQuaXuLy_Id { get; set; }

        /// <summary>
        /// Writable bool with a caption, which bound grids commonly render as a check box that the
        /// user ticks to pick rows.
        /// </summary>
        [DisplayName("Chọn")]
        public bool Select { get; set; }

        [DisplayName("Ngày gửi")]
        public System.DateTime NgayGui { get; set; }

        [DisplayName("Người nhận")]
        public string TenNguoiNhan { get; set; }

        [DisplayName("Loại")]
        public string TenLoaiGhiChu { get; set; }

        [DisplayName("Tiêu đề công việc")]
        public string TieuDeCongViec { get; set; }

        [DisplayName("Đã xem")]
        public bool IsDaXem { get; set; }

        [DisplayName("Ngày xem")]
        public Nullable<System.DateTime> NgayXem { get; set; }

        [DisplayName("Đã xử lý")]
        public bool IsDaXuLy { get; set; }

        [DisplayName("Kết quả xử lý")]
        public string TenKetQuaXuLy { get; set; }

        [DisplayName("Ngày xử lý")]
        public Nullable<System.DateTime> NgayXuLy { get; set; }

        [DisplayName(".")]
        public string GhiChu { get; set; }
    }

    public class ViewCongViec
    {
        /// <summary>
        /// Guid key, unlike the integer Id of the three classes above.
        /// </summary>
        public Guid Id { get; set; }
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }
        [DisplayName("Mã số CV")]
        public string SoChungTu { get; set; }
        [DisplayName("Ngày lập")]
        public DateTime? NgayChungTu { get; set; }
        [DisplayName("Người lập")]
        public string TenNguoiLap { get; set; }
        [DisplayName("Tiêu đề công việc")]
        public string TieuDeCongViec { get; set; }
    }
}
