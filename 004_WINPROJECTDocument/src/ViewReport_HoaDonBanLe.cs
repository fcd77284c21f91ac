/*
 * Report data in two levels: ViewReport_HoaDonBanLe holds header values, a ChiNhanh and totals,
 * and its HangHoaList holds one ViewReport_HoaDonBanLe_Details per line.
 */
using System.Collections.Generic;
using WIN_PROJECT.Models.Base;

namespace WIN_PROJECT.Document
{
    public class ViewReport_HoaDonBanLe
    {
        public ViewReport_HoaDonBanLe()
        {
            // Starting with an empty list lets callers Add lines straight away. The setter is
            // public, though, so a caller can still replace the list with null.
            HangHoaList = new List<ViewReport_HoaDonBanLe_Details>();
        }

        public string SoHoaDon { get; set; }
        /// <summary>
        /// NgayHoaDon is already a string, so date formatting is done by whoever fills it.
        /// </summary>
        public string NgayHoaDon { get; set; }
        public string MaNhanVien { get; set; }
        public int CaBanHang { get; set; }
        public string TenKhachHang { get; set; }
        public decimal TongCong { get; set; }
        public decimal KhachDua { get; set; }
        public decimal TienThua { get; set; }
        public ChiNhanh ChiNhanh { get; set; }
        public decimal SumVAT5 { get; set; }
        public decimal SumVAT10 { get; set; }
        public List<ViewReport_HoaDonBanLe_Details> HangHoaList { get; set; }
    }

    public class ViewReport_HoaDonBanLe_Details
    {
        public string TenHangHoa { get; set; }
        public string MaHangHoa { get; set; }
        public decimal ThueSuat { get; set; }
        public decimal SoLuong { get; set; }
        public string TenDonViTinh { get; set; }
        public decimal DonGia { get; set; }
        public decimal TienChietKhau { get; set; }
        public decimal ThanhTien { get; set; }
    }
}
