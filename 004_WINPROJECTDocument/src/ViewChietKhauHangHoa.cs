using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    /// <summary>
    /// Discount programme header. When IsDiscountAll is set, the programme covers every product
    /// rather than only its detail lines. Null start or end dates mean no bound on that side.
    /// </summary>
    public class ViewChietKhauHangHoa
    {
        /// <summary>
        /// Id chương trình
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Tên chương trình
        /// </summary>
        [DisplayName("Tên chương trình")]
        public string Ten { get; set; }

        /// <summary>
        /// Ngày bắt đầu
        /// </summary>
        [DisplayName("Ngày bắt đầu")]
        public DateTime? NgayBatDau { get; set; }

        /// <summary>
        /// Ngày kết thúc
        /// </summary>
        [DisplayName("Ngày kết thúc")]
        public DateTime? NgayKetThuc { get; set; }

        /// <summary>
        /// Giảm giá tất cả các loại mặt hàng
        /// </summary>
        [DisplayName("Tất cả mặt hàng")]
        public bool IsDiscountAll { get; set; }

        /// <summary>
        /// Chương trình còn hiệu lực
        /// </summary>
        [DisplayName("Có hiệu lực")]
        public bool IsHieuLuc { get; set; }

        /// <summary>
        /// Diễn giải
        /// </summary>
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }

    /// <summary>
    /// Discount value for one product inside a programme. Whether TriGia is an amount or a
    /// percentage cannot be told from this class.
    /// </summary>
    public class ViewChietKhauHangHoaChiTiet
    {
        public int Id { get; set; }

        /// <summary>
        /// Id hàng hóa (sản phẩm)
        /// </summary>
        public int HangHoa_Id { get; set; }

        /// <summary>
        /// Mã hàng hóa (sản phẩm)
        /// </summary>
        [DisplayName("Mã hàng")]
        public string MaHangHoa { get; set; }

        /// <summary>
        /// Tên hàng hóa (sản phẩm)
        /// </summary>
        [DisplayName("Tên hàng")]
        public string TenHangHoa { get; set; }

        /// <summary>
        /// Giá trị giảm giá tương ứng với sản phẩm
        /// </summary>
        [DisplayName("Giá trị giảm giá")]
        public decimal TriGia { get; set; }

        /// <summary>
        /// Ghi chú
        /// </summary>
        [DisplayName("...")]
        public string GhiChu { get; set; }
    }
}
