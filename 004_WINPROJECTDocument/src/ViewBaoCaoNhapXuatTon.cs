namespace WIN_PROJECT.Document
{
    /// <summary>
    /// Opening stock, receipts, issues and closing stock of one item, warehouse and pack size
    /// (TonKhoService.GetNhapXuatTon); quantities are in packs.
    /// </summary>
    public class ViewBaoCaoNhapXuatTon
    {
        public int? ChiNhanh_Id { get; set; }
        public int HangHoa_Id { get; set; }
        public string Ma_HangHoa { get; set; }
        public string Ten_HangHoa { get; set; }
        public int? DonViTinh_Id { get; set; }
        public string Ten_DonViTinh { get; set; }
        public int KhoHang_Id { get; set; }
        public string Ten_KhoHang { get; set; }
        public int? QuyCach { get; set; }
        public decimal? DinhMuc { get; set; }
        public decimal? GiaBan { get; set; }
        public decimal? GiaVon { get; set; }
        public decimal? GiaMua { get; set; }
        public decimal? TonDau { get; set; }
        public decimal? Nhap { get; set; }
        public decimal? Xuat { get; set; }
        public decimal? TonCuoi { get; set; }
    }
}
