/*
 * Holds one row of a stock report for binding. The DisplayName-tagged properties supply the header
 * text that a bound grid shows. The untagged Id properties and the second block of columns appear
 * under their own property names. Each SoLuong* quantity has a TriGia* partner, and most amounts
 * are non-nullable decimals that read 0 when unset.
 */
using System;
using System.ComponentModel;
using WIN_PROJECT.Models.Base;

namespace WIN_PROJECT.Document
{
    public class ViewBaoCaoTonKho
    {
        /// <summary>
        /// The grid reads the header from the attribute, so renaming MaChiNhanh would leave its
        /// DLCN header unchanged.
        /// </summary>
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }
        public int KhoHang_Id { get; set; }
        [DisplayName("Kho hàng")]
        public string TenKhoHang { get; set; }
        public int HangHoa_Id { get; set; }
        [DisplayName("Mã hàng")]
        public string MaHangHoa { get; set; }
        [DisplayName("Tên hàng")]
        public string TenHangHoa { get; set; }
        public int? DonViTinh_Id { get; set; }
        [DisplayName("ĐVT")]
        public string TenDonViTinh { get; set; }
        [DisplayName("Khổ in")]
        public decimal KhoIn { get; set; }
        [DisplayName("Chiều dài")]
        public decimal ChieuDai { get; set; }
        [DisplayName("Tồn đầu")]
        public decimal SoLuongTonDau { get; set; }
        [DisplayName("TG tồn đầu")]
        public decimal TriGiaTonDau { get; set; }
        [DisplayName("Nhập")]
        public decimal SoLuongNhap { get; set; }
        [DisplayName("TG nhập")]
        public decimal TriGiaNhap { get; set; }
        [DisplayName("Xuất")]
        public decimal SoLuongXuat { get; set; }
        [DisplayName("TG xuất")]
        public decimal TriGiaXuat { get; set; }
        [DisplayName("Tồn cuối")]
        public decimal SoLuongTonCuoi { get; set; }
        [DisplayName("TG tồn cuối")]
        public decimal TriGiaTonCuoi { get; set; }
        /// <summary>
        /// GiaVon is nullable, so a row without a value stays null rather than 0, and any sum over
        /// this column must skip or coalesce nulls.
        /// </summary>
        [DisplayName("Giá vốn")]
        public decimal? GiaVon { get; set; }
        [DisplayName("...")]
        public string GhiChu { get; set; }

        /// <summary>
        /// Columns of the balance by pack size that TonKhoService.GetAll/GetAllV2 build from the
        /// stock views.
        /// </summary>
        public DateTime ThoiGian { get; set; }
        /// <summary>
        /// Ngay is nullable while ThoiGian is not, so an unset ThoiGian reads as DateTime.MinValue
        /// rather than as missing.
        /// </summary>
        public DateTime? Ngay { get; set; }
        public int ChiNhanh_Id { get; set; }
        public string Ten_ChiNhanh { get; set; }
        public string Ma_HangHoa { get; set; }
        public string Ten_HangHoa { get; set; }
        public string Ten_DonViTinh { get; set; }
        public string Ten_KhoHang { get; set; }
        /// <summary>
        /// QuyCach is an int, so only whole values fit, unlike the decimal DinhMuc beside it.
        /// </summary>
        public int QuyCach { get; set; }
        public decimal? DinhMuc { get; set; }
        public decimal? GiaBan { get; set; }
        public decimal? GiaMua { get; set; }
        public decimal? GiaBan_TonCuoi { get; set; }
        public decimal TonCuoiNgay { get; set; }
        public decimal? TonLuyKe { get; set; }
    }
}
