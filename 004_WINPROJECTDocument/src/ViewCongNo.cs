using System;

namespace WIN_PROJECT.Document
{
    /// <summary>
    /// Monthly debt balance for one partner at one branch, holding customer movements, salary and
    /// commission together. The constructor sets every amount to zero, so an unfilled amount reads
    /// as 0 and never as missing.
    /// </summary>
    public class ViewCongNo
    {
        public ViewCongNo()
        {
            DauKy = 0;
            MuaHang = 0;
            TraHang = 0;
            ThanhToan = 0;
            LuongPhaiTra = 0;
            TamUng = 0;
            LuongDaChi = 0;
            HoaHong = 0;
            HoaHongDaChi = 0;
        }

        /// <summary>
        /// ChiNhanh_Id and DoiTuong_Id together identify the balance row.
        /// </summary>
        public int ChiNhanh_Id { get; set; }
        public int DoiTuong_Id { get; set; }

        /// <summary>
        /// Công nợ đầu kỳ của tháng
        /// </summary>
        public decimal DauKy { get; set; }

        /// <summary>
        /// Mua hàng
        /// </summary>
        public decimal MuaHang { get; set; }

        /// <summary>
        /// Trả hàng
        /// </summary>
        public decimal TraHang { get; set; }

        /// <summary>
        /// Thanh toán
        /// </summary>
        public decimal ThanhToan { get; set; }

        /// <summary>
        /// Số lương phải trả
        /// </summary>
        public decimal LuongPhaiTra { get; set; }

        /// <summary>
        /// Số tạm ứng
        /// </summary>
        public decimal TamUng { get; set; }

        /// <summary>
        /// Số tiền đã chi lương
        /// </summary>
        public decimal LuongDaChi { get; set; }

        /// <summary>
        /// Hoa hồng phát sinh
        /// </summary>
        public decimal HoaHong { get; set; }

        /// <summary>
        /// Hoa hồng đã chi
        /// </summary>
        public decimal HoaHongDaChi { get; set; }

        
        /// <summary>
        /// Left null when the partner has no purchase on record.
        /// </summary>
        public DateTime? NgayMuaGanNhat { get; set; }
    }
}
