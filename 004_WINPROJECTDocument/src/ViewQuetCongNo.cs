namespace WIN_PROJECT.Document
{
    /// <summary>
    /// Working row used when scanning balances for one month. It carries the same amount set as
    /// ViewCongNo plus the month key NamThang.
    /// </summary>
    public class ViewQuetCongNo
    {
        /// <summary>
        /// The three keys are required up front. Every amount starts at zero so that movements can
        /// be added to it straight away.
        /// </summary>
        public ViewQuetCongNo(string NamThang, int DoiTuong_Id, int ChiNhanh_Id)
        {
            this.NamThang = NamThang;
            this.DoiTuong_Id = DoiTuong_Id;
            this.ChiNhanh_Id = ChiNhanh_Id;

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
        /// Năm tháng
        /// </summary>
        public string NamThang { get; set; }
        public int DoiTuong_Id { get; set; }
        public int ChiNhanh_Id { get; set; }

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
        /// Tiền lương phải trả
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
        /// Số tiền đã chi hoa hồng
        /// </summary>
        public decimal HoaHongDaChi { get; set; }
    }
}
