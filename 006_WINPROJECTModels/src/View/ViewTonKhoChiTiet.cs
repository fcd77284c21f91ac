using System;

namespace WIN_PROJECT.Models.View
{
    /// <summary>
    /// Row of the database view ViewTonKhoChiTiet, the stock ledger: one row per stock-moving
    /// document line. Input and Output are the quantities in and out, TonCuoiNgay their signed net.
    /// </summary>
    public class ViewTonKhoChiTiet
    {
        /// <summary>
        /// Row number, the key of the view; the other columns repeat between rows.
        /// </summary>
        public int Id { get; set; }
        public int? ChiNhanh_Id { get; set; }
        public string Ten_ChiNhanh { get; set; }
        public int? HangHoa_Id { get; set; }
        public string Ma_HangHoa { get; set; }
        public string Ten_HangHoa { get; set; }
        public int Loai { get; set; }
        public int KhoHang_Id { get; set; }
        public string Ten_KhoHang { get; set; }
        public int DonViTinh_Id { get; set; }
        public string Ten_DonViTinh { get; set; }
        public LoaiHangHoaTypeEnum? DinhMuc_Loai { get; set; }
        public int? DinhMuc_DonViTinh_Id { get; set; }
        public decimal? DinhMuc { get; set; }
        public int? QuyCach { get; set; }
        public DateTime ThoiGian { get; set; }
        public DateTime? Ngay { get; set; }
        public string OrderType { get; set; }
        public string SoPhieu { get; set; }
        public Guid? ChungTu_Id { get; set; }
        public string Ten_DoiTac { get; set; }
        public int? KhuyenMai_Id { get; set; }
        public bool? ShowInReport { get; set; }
        public decimal? Input { get; set; }
        public decimal? Output { get; set; }
        public decimal? TonCuoiNgay { get; set; }
        public decimal? GiaMua { get; set; }
        public decimal? GiaVon { get; set; }
        public decimal? GiaBan { get; set; }
        /// <summary>
        /// Values worked out in memory by the stock ledger report; no view column holds them.
        /// </summary>
        public decimal Phaply_GiaMua { get; set; }
        public decimal Phaply_GiaVon { get; set; }
        public decimal Phaply_GiaBan { get; set; }
        public decimal NXT_GiaMua { get; set; }
        public decimal NXT_GiaVon { get; set; }
        public decimal NXT_GiaBan { get; set; }
    }
}
