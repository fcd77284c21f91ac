/*
 * Opens the QUARIRELEntities database through Entity Framework and exposes one DbSet per mapped
 * entity class, including the BangLuong, BaoGia, ChamCong, ChiNhanh and other row classes of this
 * namespace. The model comes from the mapping named in the connection string, not from these
 * classes, because OnModelCreating refuses the Code First path. Each instance tracks the entities
 * it loads or adds until it is disposed. Their changes reach the database only when SaveChanges is
 * called.
 */
namespace WIN_PROJECT.Models.Base
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class QUARIRELEntities : DbContext
    {
        /// <summary>
        /// Opens the connection string named QUARIRELEntities from the application config; the
        /// context cannot start if that entry is missing.
        /// </summary>
        public QUARIRELEntities()
            : base("name=QUARIRELEntities")
        {
        }
    
        /// <summary>
        /// Entity Framework calls this only when it builds the model by Code First, which happens
        /// when the connection string carries no mapping metadata. Throwing here stops that path,
        /// so the context works only with a connection string that points at its mapping.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // The exception surfaces at the first query or SaveChanges, not in the constructor,
            // because the model is built lazily.
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// DbContext fills each public DbSet property with a set bound to that entity type when the
        /// context is constructed, so none of them needs assigning here.
        /// </summary>
        public DbSet<ChanhXeKhachHang> ChanhXeKhachHangs { get; set; }
        public DbSet<AdminSetting> AdminSettings { get; set; }
        public DbSet<BangLuongChiTietNghiKhongPhep> BangLuongChiTietNghiKhongPheps { get; set; }
        public DbSet<BangLuongChiTietTamUng> BangLuongChiTietTamUngs { get; set; }
        /// <summary>
        /// BaoGias and BaoGiaChiTiets are linked by the Guid in BaoGiaChiTiet.BaoGia_Id. No
        /// navigation property joins them, so a query must match the ids itself.
        /// </summary>
        public DbSet<BaoGia> BaoGias { get; set; }
        public DbSet<BaoGiaChiTiet> BaoGiaChiTiets { get; set; }
        public DbSet<BoPhanKhachHang> BoPhanKhachHangs { get; set; }
        public DbSet<ChatLieu> ChatLieus { get; set; }
        public DbSet<ChietKhauHangHoa> ChietKhauHangHoas { get; set; }
        public DbSet<ChietKhauHangHoaChiTiet> ChietKhauHangHoaChiTiets { get; set; }
        public DbSet<ChucNang> ChucNangs { get; set; }
        public DbSet<ChungTuQuy> ChungTuQuys { get; set; }
        public DbSet<ChungTuQuyChiTiet> ChungTuQuyChiTiets { get; set; }
        public DbSet<CoGiayInBill> CoGiayInBills { get; set; }
        public DbSet<DeNghi> DeNghis { get; set; }
        public DbSet<DiaChiKhachHang> DiaChiKhachHangs { get; set; }
        public DbSet<DoiTuong> DoiTuongs { get; set; }
        public DbSet<DonViTinh> DonViTinhs { get; set; }
        public DbSet<GiaoHang> GiaoHangs { get; set; }
        public DbSet<GiaoHangChiTiet> GiaoHangChiTiets { get; set; }
        public DbSet<HangHoa> HangHoas { get; set; }
        public DbSet<HangHoaDonViTinh> HangHoaDonViTinhs { get; set; }
        public DbSet<HoaDonBanLe> HoaDonBanLes { get; set; }
        public DbSet<HoaDonBanLeChiTiet> HoaDonBanLeChiTiets { get; set; }
        public DbSet<KhachThanhToan> KhachThanhToans { get; set; }
        public DbSet<KhachThanhToanChiTiet> KhachThanhToanChiTiets { get; set; }
        public DbSet<KhachTraHang> KhachTraHangs { get; set; }
        public DbSet<KhachTraHangChiTiet> KhachTraHangChiTiets { get; set; }
        public DbSet<KhoHang> KhoHangs { get; set; }
        public DbSet<LoaiGhiChuThuChi> LoaiGhiChuThuChis { get; set; }
        public DbSet<LoaiKhachHang> LoaiKhachHangs { get; set; }
        public DbSet<LoaiPhuCap> LoaiPhuCaps { get; set; }
        public DbSet<LoaiThuChi> LoaiThuChis { get; set; }
        public DbSet<NganhHangHoa> NganhHangHoas { get; set; }
        public DbSet<NghiKhongPhep> NghiKhongPheps { get; set; }
        public DbSet<NguoiDungChucNang> NguoiDungChucNangs { get; set; }
        public DbSet<NhapKho> NhapKhoes { get; set; }
        public DbSet<NhapKhoChiTiet> NhapKhoChiTiets { get; set; }
        public DbSet<NhomChatLieu> NhomChatLieus { get; set; }
        public DbSet<NhomChucNang> NhomChucNangs { get; set; }
        public DbSet<NhomHangHoa> NhomHangHoas { get; set; }
        public DbSet<NhomNguoiDung> NhomNguoiDungs { get; set; }
        public DbSet<NhomNguoiDungChucNang> NhomNguoiDungChucNangs { get; set; }
        public DbSet<PhanHe> PhanHes { get; set; }
        public DbSet<PhuongXa> PhuongXas { get; set; }
        public DbSet<POSClient> POSClients { get; set; }
        public DbSet<QuanHuyen> QuanHuyens { get; set; }
        public DbSet<QuocGia> QuocGias { get; set; }
        public DbSet<SoDuDauKyCongNo> SoDuDauKyCongNoes { get; set; }
        public DbSet<SoDuDauKyLuongNhanVien> SoDuDauKyLuongNhanViens { get; set; }
        public DbSet<SoDuDauKyTonQuy> SoDuDauKyTonQuys { get; set; }
        public DbSet<ThaoTac> ThaoTacs { get; set; }
        public DbSet<ThaoTacChucNang> ThaoTacChucNangs { get; set; }
        public DbSet<TinhThanh> TinhThanhs { get; set; }
        public DbSet<XuatChuyenKho> XuatChuyenKhoes { get; set; }
        public DbSet<XuatHoaDon> XuatHoaDons { get; set; }
        public DbSet<XuatHoaDonChiTiet> XuatHoaDonChiTiets { get; set; }
        public DbSet<XuatKho> XuatKhoes { get; set; }
        public DbSet<XuatKhoChiTiet> XuatKhoChiTiets { get; set; }
        public DbSet<CongViec> CongViecs { get; set; }
        public DbSet<LoaiMayIn> LoaiMayIns { get; set; }
        public DbSet<NguoiDung> NguoiDungs { get; set; }
        public DbSet<XuatChuyenKhoChiTiet> XuatChuyenKhoChiTiets { get; set; }
        public DbSet<PELTETOConfig> PELTETOConfigs { get; set; }
        public DbSet<SMSMsg> SMSMsgs { get; set; }
        public DbSet<SMSMsgChiTiet> SMSMsgChiTiets { get; set; }
        /// <summary>
        /// These two sets link by the int ChiPhiPhanBo_Id, unlike the Guid links of the BangLuong
        /// and BaoGia sets.
        /// </summary>
        public DbSet<ChiPhiPhanBo> ChiPhiPhanBoes { get; set; }
        public DbSet<ChiPhiPhanBoChiTiet> ChiPhiPhanBoChiTiets { get; set; }
        public DbSet<NhomSanPhamSX> NhomSanPhamSXes { get; set; }
        public DbSet<KhoaSo> KhoaSoes { get; set; }
        public DbSet<GhiChuCongViec> GhiChuCongViecs { get; set; }
        public DbSet<KetQuaXuLy> KetQuaXuLies { get; set; }
        public DbSet<LoaiGhiChuCongViec> LoaiGhiChuCongViecs { get; set; }
        public DbSet<GhiChuCongViecXuLy> GhiChuCongViecXuLies { get; set; }
        public DbSet<CauHinhThuongDoanhSo> CauHinhThuongDoanhSoes { get; set; }
        public DbSet<TamUng> TamUngs { get; set; }
        public DbSet<TamUngChiTiet> TamUngChiTiets { get; set; }
        public DbSet<DeNghiChiTiet> DeNghiChiTiets { get; set; }
        public DbSet<DonVi> DonVis { get; set; }
        /// <summary>
        /// The detail set links to its header by a non-nullable Guid, so a detail row cannot hold
        /// null there.
        /// </summary>
        public DbSet<CauHinhLuong> CauHinhLuongs { get; set; }
        public DbSet<CauHinhLuongChiTiet> CauHinhLuongChiTiets { get; set; }
        public DbSet<CongNo> CongNoes { get; set; }
        public DbSet<DeNghiChiTiet_LSX> DeNghiChiTiet_LSX { get; set; }
        public DbSet<TonKho> TonKhoes { get; set; }
        public DbSet<TonQuy> TonQuys { get; set; }
        public DbSet<LoaiTangGiamLuong> LoaiTangGiamLuongs { get; set; }
        /// <summary>
        /// ChamCongChiTiets link to ChamCongs by the non-nullable Guid ChamCong_Id.
        /// </summary>
        public DbSet<ChamCong> ChamCongs { get; set; }
        public DbSet<ChamCongChiTiet> ChamCongChiTiets { get; set; }
        public DbSet<PhuCapTangLuong> PhuCapTangLuongs { get; set; }
        /// <summary>
        /// Rows in this set, BangLuongChiTietNghiKhongPheps and BangLuongChiTietTamUngs each carry
        /// BangLuong_Id as well as BangLuongChiTiet_Id. Filtering on BangLuong_Id alone therefore
        /// finds them without a join through BangLuongChiTiets.
        /// </summary>
        public DbSet<BangLuongChiTietPhuCapTangLuong> BangLuongChiTietPhuCapTangLuongs { get; set; }
        public DbSet<LoaiNhanVien> LoaiNhanViens { get; set; }
        public DbSet<LuongCoBan> LuongCoBans { get; set; }
        /// <summary>
        /// Name on ChiNhanh is not a column, so a LINQ query on this set that filters or sorts by
        /// Name cannot be translated to SQL; filter by Ten instead.
        /// </summary>
        public DbSet<ChiNhanh> ChiNhanhs { get; set; }
        /// <summary>
        /// Detail rows in BangLuongChiTiets hold this set's Guid Id in their nullable BangLuong_Id;
        /// a detail row with null there points at no header.
        /// </summary>
        public DbSet<BangLuong> BangLuongs { get; set; }
        public DbSet<BangLuongChiTiet> BangLuongChiTiets { get; set; }
    }
}
