using System;

namespace WIN_PROJECT.Models.View
{
    /// <summary>
    /// Row of the database view ViewTonKho: the stock movement of one item, warehouse, branch and
    /// pack size at one time. TonCuoiNgay is the signed net movement of the row, in base units.
    /// </summary>
    public class ViewTonKho
    {
        /// <summary>
        /// Row number, the key of the view; the other columns repeat between rows.
        /// </summary>
        public int Id { get; set; }
        public int HangHoa_Id { get; set; }
        public string Ma_HangHoa { get; set; }
        public string Ten_HangHoa { get; set; }
        public int KhoHang_Id { get; set; }
        public string Ten_KhoHang { get; set; }
        public int? ChiNhanh_Id { get; set; }
        public int? DonViTinh_Id { get; set; }
        public string Ten_DonViTinh { get; set; }
        public int? QuyCach { get; set; }
        public DateTime ThoiGian { get; set; }
        public decimal? TonDauNgay { get; set; }
        public decimal? TonCuoiNgay { get; set; }
        public decimal? DinhMuc { get; set; }
        public decimal? GiaMua { get; set; }
        public decimal? GiaVon { get; set; }
        public decimal? GiaBan { get; set; }
    }
}
