/*
 * Builds stock reports from the ViewTonKho and ViewTonKhoChiTiet database views. GetAll and
 * GetAllV2 load rows dated before tuNgay (up to and including it for GetAllV2), group them per
 * branch, product, unit, warehouse and QuyCach, sum TonCuoiNgay into a running balance, and drop
 * lines that net to zero. GetSoChiTiet lists the movements of one product in one warehouse,
 * converts quantities to packs, prices them, and can merge them per day. GetNhapXuatTon derives
 * opening, receipt, issue and closing figures for one product and warehouse from the balances
 * before tuNgay and up to denNgay. Each method reads through _context, which opens a new context
 * on every access, and no state is kept between calls.
 */
namespace WIN_PROJECT.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data.Entity;
    using WIN_PROJECT.Models;
    using WIN_PROJECT.Models.Base;
    using WIN_PROJECT.Document;
    using WIN_PROJECT.Common;
    using ViewTonKhoChiTiet = WIN_PROJECT.Models.View.ViewTonKhoChiTiet;

    public partial class TonKhoService
    {
        // Each use opens a new context, as the other services do per call, so a service kept by a
        // form never serves stock figures cached by an earlier report.
        private QUARIRELEntities _context { get { return new QUARIRELEntities(); } }

        /// <summary>
        /// Returns the carried-over balance of product and warehouse pairs that have stock rows
        /// before tuNgay but no ViewTonKho row at all from tuNgay through denNgay. There is one
        /// line per branch, product, unit, warehouse and QuyCach. nv is not read. The first query
        /// runs in the database, and everything after its ToList runs in memory against the given
        /// lists.
        /// </summary>
        public IEnumerable<ViewBaoCaoTonKho> GetAll(Employee nv, DateTime tuNgay, DateTime denNgay, bool xemGiaVon, IEnumerable<DonViTinh> dvtList, IEnumerable<ChiNhanh> cnList, IEnumerable<WIN_PROJECT.Models.Base.KhoHang> khList, IEnumerable<HangHoa> hangHoaList)
        {
            // A row is kept only when its product id is not -1, its opening or closing figure for
            // the day is nonzero, its QuyCach is positive, and it falls strictly before tuNgay, so
            // a row stamped exactly at tuNgay is left out. The Where after the projection below
            // reads _context once for each row, so each row opens its own context and runs its own
            // count query. A pair with even one row between tuNgay and denNgay then drops out
            // completely.
            var tonKho = _context.ViewTonKho.Where(p => p.HangHoa_Id != -1).Where(p => p.TonDauNgay != 0 || p.TonCuoiNgay != 0).Where(p => p.QuyCach > 0).Where(p => p.ThoiGian < tuNgay).ToList();

            #region filter

            // These are left joins, so rows whose product, warehouse, unit or branch is absent
            // from the given lists are still kept; the lists only supply names. If a product is
            // missing, an empty product stands in for p1 in the unit join.
            var data = (from p in tonKho
                        join jp1 in hangHoaList on p.HangHoa_Id equals jp1.Id into gp1
                        from p1 in gp1.DefaultIfEmpty(new HangHoa())
                        join jp2 in khList on p.KhoHang_Id equals jp2.Id into gp2
                        from p2 in gp2.DefaultIfEmpty()
                        join jp3 in dvtList on p1.DonViTinh_Id equals jp3.Id into gp3
                        from p3 in gp3.DefaultIfEmpty()
                        join jp4 in cnList on p.ChiNhanh_Id equals jp4.Id into gp4
                        from p4 in gp4.DefaultIfEmpty()
                        where p.ThoiGian < tuNgay
                        select new ViewBaoCaoTonKho
                        {
                            // Names come from the view row itself, except the branch name, which
                            // comes from the joined branch list. When xemGiaVon is set, GiaBan
                            // carries the cost price instead of the sale price.
                            ThoiGian = p.ThoiGian,
                            ChiNhanh_Id = p.ChiNhanh_Id.GetValueOrDefault(),
                            Ten_ChiNhanh = p4.Name,
                            GiaBan = xemGiaVon ? p.GiaVon : p.GiaBan,
                            GiaVon = p.GiaVon,
                            GiaMua = p.GiaMua,
                            Ma_HangHoa = p.Ma_HangHoa,
                            HangHoa_Id = p.HangHoa_Id,
                            Ten_HangHoa = p.Ten_HangHoa,
                            DonViTinh_Id = p.DonViTinh_Id.GetValueOrDefault(),
                            Ten_DonViTinh = p.Ten_DonViTinh,
                            KhoHang_Id = p.KhoHang_Id,
                            Ten_KhoHang = p.Ten_KhoHang,
                            DinhMuc = p.DinhMuc.GetValueOrDefault(),
                            QuyCach = p.QuyCach.GetValueOrDefault(),
                            TonCuoiNgay = p.TonCuoiNgay.GetValueOrDefault()
                        }).Where(p => _context.ViewTonKho.Where(v => v.HangHoa_Id == p.HangHoa_Id && v.KhoHang_Id == p.KhoHang_Id && v.ThoiGian >= tuNgay && v.ThoiGian <= denNgay).Count() == 0)
                       .ToList();

            #endregion
            // Rows of the same branch, product, unit, warehouse and QuyCach are summed in memory.
            // Prices, DinhMuc and the branch name come from the first row of the group in list
            // order. Example: TonCuoiNgay values 10 and -3 give TonLuyKe 7, while values 5 and -5
            // give 0 and the line is removed.
            var result = data.GroupBy(p => new { p.ChiNhanh_Id, p.HangHoa_Id, p.Ma_HangHoa, p.Ten_HangHoa, p.DonViTinh_Id, p.Ten_DonViTinh, p.KhoHang_Id, p.Ten_KhoHang, p.QuyCach })
                             .Select(p => new ViewBaoCaoTonKho
                             {
                                 ChiNhanh_Id = p.Key.ChiNhanh_Id,
                                 Ten_ChiNhanh = p.FirstOrDefault().Ten_ChiNhanh,
                                 Ma_HangHoa = p.Key.Ma_HangHoa,
                                 HangHoa_Id = p.Key.HangHoa_Id,
                                 Ten_HangHoa = p.Key.Ten_HangHoa,
                                 DonViTinh_Id = p.Key.DonViTinh_Id.GetValueOrDefault(),
                                 Ten_DonViTinh = p.Key.Ten_DonViTinh,
                                 KhoHang_Id = p.Key.KhoHang_Id,
                                 Ten_KhoHang = p.Key.Ten_KhoHang,
                                 DinhMuc = p.FirstOrDefault().DinhMuc,
                                 QuyCach = p.Key.QuyCach,
                                 GiaBan = p.FirstOrDefault().GiaBan,
                                 GiaMua = p.FirstOrDefault().GiaMua,
                                 GiaVon = p.FirstOrDefault().GiaVon,
                                 TonLuyKe = p.Sum(v => v.TonCuoiNgay)
                             })
                             .Where(p => p.TonLuyKe != 0)
                             .ToList();

            return result;
        }

        /// <summary>
        /// Returns the balance at tuNgay per branch, product, unit, warehouse and QuyCach from
        /// ViewTonKhoChiTiet. It filters in the database by whichever of the type, branch, unit and
        /// warehouse inputs are non-empty. Unlike GetAll, rows stamped exactly at tuNgay are
        /// included, and movement after tuNgay does not exclude a line. nv and denNgay are not
        /// read. Each line also gets the price and date of its most recent row by Ngay.
        /// </summary>
        public IEnumerable<ViewBaoCaoTonKho> GetAllV2(Employee nv, DateTime tuNgay, DateTime denNgay, bool xemGiaVon, IEnumerable<DonViTinh> dvtList, IEnumerable<ChiNhanh> cnList, IEnumerable<WIN_PROJECT.Models.Base.KhoHang> khList, IEnumerable<HangHoa> hangHoaList)
        {
            // Starts empty but is always replaced. The sixteen blocks below cover every
            // combination of the four flags, and exactly one of them matches.
            var data = new List<ViewTonKhoChiTiet>();
            #region filte



            // Only each product's Loai is taken from the product list. Product ids never filter
            // the query, so any non-empty product list turns the type filter on.
            var loai_hanghoa = hangHoaList.Select(p => p.Loai).ToList();
            // Ids are copied into plain lists so that Contains inside the queries below can be
            // sent to the database as IN tests.
            var doituong_chinhanh = cnList.Select(p => p.Id).ToList();
            var doituong_donvitinh = dvtList.Select(p => p.Id).ToList();
            var doituong_khohang = khList.Select(p => p.Id).ToList();
            // Each flag says whether its list takes part in filtering. An empty list means that
            // dimension is not filtered at all; it does not mean that nothing matches.
            var find_loai_hanghoa = true;
            var find_doituong_chinhanh = true;
            var find_doituong_donvitinh = true;
            var find_doituong_khohang = true;

            if (loai_hanghoa == null || loai_hanghoa.Count == 0)
            {
                find_loai_hanghoa = false;
            }
            if (doituong_chinhanh == null || doituong_chinhanh.Count == 0)
            {
                find_doituong_chinhanh = false;
            }
            if (doituong_donvitinh == null || doituong_donvitinh.Count == 0)
            {
                find_doituong_donvitinh = false;
            }
            if (doituong_khohang == null || doituong_khohang.Count == 0)
            {
                find_doituong_khohang = false;
            }

            // Every block repeats the same base conditions: product id not -1, ShowInReport set,
            // positive QuyCach, ThoiGian at or before tuNgay, and OrderType neither DeXuatNhapMua
            // nor DeNghiNhapKho. A change to this base rule must be made in all sixteen blocks.
            if (find_loai_hanghoa == false && find_doituong_chinhanh == false && find_doituong_donvitinh == false && find_doituong_khohang == false)
            {
                #region all

                // No list given, so only the base conditions apply.
                data = _context.ViewTonKhoChiTiet.Where(p =>
                                                p.HangHoa_Id != -1 &&
                                                p.ShowInReport == true &&
                                                p.QuyCach > 0 &&
                                                p.ThoiGian <= tuNgay &&
                                                p.OrderType != "DeXuatNhapMua" &&
                                                p.OrderType != "DeNghiNhapKho"
                                            ).ToList();
                #endregion
            }

            // Only warehouses given. The base conditions are combined with a warehouse IN test.
            if (find_loai_hanghoa == false && find_doituong_chinhanh == false && find_doituong_donvitinh == false && find_doituong_khohang == true)
            {
                #region filter by KhoHang
                data = _context.ViewTonKhoChiTiet.Where(p =>
                                                p.HangHoa_Id != -1 &&
                                                p.ShowInReport == true &&
                                                p.QuyCach > 0 &&
                                                p.ThoiGian <= tuNgay &&
                                                doituong_khohang.Contains(p.KhoHang_Id) &&
                                                p.OrderType != "DeXuatNhapMua" &&
                                                p.OrderType != "DeNghiNhapKho"
                                            ).ToList();
                #endregion
            }

            // Only units given.
            if (find_loai_hanghoa == false && find_doituong_chinhanh == false && find_doituong_donvitinh == true && find_doituong_khohang == false)
            {
                #region filter by donvitinh
                // The unit test uses DinhMuc_DonViTinh_Id when it has a value and falls back to
                // DonViTinh_Id otherwise. A row with DinhMuc_DonViTinh_Id 7 and DonViTinh_Id 3
                // therefore matches only if 7 is in the list.
                data = _context.ViewTonKhoChiTiet.Where(p =>
                                                p.HangHoa_Id != -1 &&
                                                p.ShowInReport == true &&
                                                p.QuyCach > 0 &&
                                                p.ThoiGian <= tuNgay &&
                                                doituong_donvitinh.Contains((p.DinhMuc_DonViTinh_Id.HasValue ? p.DinhMuc_DonViTinh_Id.Value : p.DonViTinh_Id)) &&
                                                p.OrderType != "DeXuatNhapMua" &&
                                                p.OrderType != "DeNghiNhapKho"
                                            ).ToList();
                #endregion
            }

            // Units and warehouses given. Both IN tests must pass, and the unit is chosen as in
            // the unit-only block.
            if (find_loai_hanghoa == false && find_doituong_chinhanh == false && find_doituong_donvitinh == true && find_doituong_khohang == true)
            {

                #region filter by donvitinh khohang
                data = _context.ViewTonKhoChiTiet.Where(p =>
                                                p.HangHoa_Id != -1 &&
                                                p.ShowInReport == true &&
                                                p.QuyCach > 0 &&
                                                p.ThoiGian <= tuNgay &&
                                                doituong_donvitinh.Contains((p.DinhMuc_DonViTinh_Id.HasValue ? p.DinhMuc_DonViTinh_Id.Value : p.DonViTinh_Id)) &&
                                                doituong_khohang.Contains(p.KhoHang_Id) &&
                                                p.OrderType != "DeXuatNhapMua" &&
                                                p.OrderType != "DeNghiNhapKho"
                                            ).ToList(); ;
                #endregion
            }

            // Only branches given. Rows pass when their branch id is in the branch list.
            if (find_loai_hanghoa == false && find_doituong_chinhanh == true && find_doituong_donvitinh == false && find_doituong_khohang == false)
            {
                #region filter by chinhanh
                data = _context.ViewTonKhoChiTiet.Where(p =>
                                                p.HangHoa_Id != -1 &&
                                                p.ShowInReport == true &&
                                                p.QuyCach > 0 &&
                                                p.ThoiGian <= tuNgay &&
                                                doituong_chinhanh.Contains(p.ChiNhanh_Id.Value) &&
                                                p.OrderType != "DeXuatNhapMua" &&
                                                p.OrderType != "DeNghiNhapKho"
                                            ).ToList();
                #endregion
            }

            // Branches and warehouses given.
            if (find_loai_hanghoa == false && find_doituong_chinhanh == true && find_doituong_donvitinh == false && find_doituong_khohang == true)
            {
                #region filter by chinhanh khoHang
                data = _context.ViewTonKhoChiTiet.Where(p =>
                                                p.HangHoa_Id != -1 &&
                                                p.ShowInReport == true &&
                                                p.QuyCach > 0 &&
                                                p.ThoiGian <= tuNgay &&
                                                doituong_chinhanh.Contains(p.ChiNhanh_Id.Value) &&
                                                doituong_khohang.Contains(p.KhoHang_Id) &&
                                                p.OrderType != "DeXuatNhapMua" &&
                                                p.OrderType != "DeNghiNhapKho"
                                            ).ToList();
                #endregion
            }

            // Branches and units given.
            if (find_loai_hanghoa == false && find_doituong_chinhanh == true && find_doituong_donvitinh == true && find_doituong_khohang == false)
            {
                #region filter by chinhanh donvitinh
                data = _context.ViewTonKhoChiTiet.Where(p =>
                                                p.HangHoa_Id != -1 &&
                                                p.ShowInReport == true &&
                                                p.QuyCach > 0 &&
                                                p.ThoiGian <= tuNgay &&
                                                doituong_chinhanh.Contains(p.ChiNhanh_Id.Value) &&
                                                doituong_donvitinh.Contains((p.DinhMuc_DonViTinh_Id.HasValue ? p.DinhMuc_DonViTinh_Id.Value : p.DonViTinh_Id)) &&
                                                p.OrderType != "DeXuatNhapMua" &&
                                                p.OrderType != "DeNghiNhapKho"
                                            ).ToList();
                #endregion
            }

            // Branches, units and warehouses given; the type list is empty.
            if (find_loai_hanghoa == false && find_doituong_chinhanh == true && find_doituong_donvitinh == true && find_doituong_khohang == true)
            {
                #region filter by chinhanh donvitinh khohang
                data = _context.ViewTonKhoChiTiet.Where(p =>
                                                p.HangHoa_Id != -1 &&
                                                p.ShowInReport == true &&
                                                p.QuyCach > 0 &&
                                                p.ThoiGian <= tuNgay &&
                                                doituong_chinhanh.Contains(p.ChiNhanh_Id.Value) &&
                                                doituong_donvitinh.Contains((p.DinhMuc_DonViTinh_Id.HasValue ? p.DinhMuc_DonViTinh_Id.Value : p.DonViTinh_Id)) &&
                                                doituong_khohang.Contains(p.KhoHang_Id) &&
                                                p.OrderType != "DeXuatNhapMua" &&
                                                p.OrderType != "DeNghiNhapKho"
                                            ).ToList();
                #endregion
            }

            // Only the type filter is on.
            if (find_loai_hanghoa == true && find_doituong_chinhanh == false && find_doituong_donvitinh == false && find_doituong_khohang == false)
            {
                #region filter by loai hanghoa
                // This test does not compare each row's Loai with the requested types. A row
                // passes if its own Loai is in stringIntegerExtension.ListIntegerID_LoaiHangHoaLP.
                // It also passes if the first requested type is in that list and the row's
                // DinhMuc_Loai is LapRap. When the first product passed has a type outside that
                // list, only the first clause can admit rows.
                data = _context.ViewTonKhoChiTiet.Where(p =>
                                                p.HangHoa_Id != -1 &&
                                                p.ShowInReport == true &&
                                                p.QuyCach > 0 &&
                                                p.ThoiGian <= tuNgay &&
                                                (stringIntegerExtension.ListIntegerID_LoaiHangHoaLP.Contains(p.Loai) ||
                                                (stringIntegerExtension.ListIntegerID_LoaiHangHoaLP.Contains(loai_hanghoa.FirstOrDefault()) && p.DinhMuc_Loai == LoaiHangHoaTypeEnum.LapRap)) &&
                                                p.OrderType != "DeXuatNhapMua" &&
                                                p.OrderType != "DeNghiNhapKho"
                                            ).ToList();
                #endregion
            }

            // Type and warehouse filters on; the type test works as in the type-only block.
            if (find_loai_hanghoa == true && find_doituong_chinhanh == false && find_doituong_donvitinh == false && find_doituong_khohang == true)
            {
                #region filter by loai hanghoa khohang
                data = _context.ViewTonKhoChiTiet.Where(p =>
                                                p.HangHoa_Id != -1 &&
                                                p.ShowInReport == true &&
                                                p.QuyCach > 0 &&
                                                p.ThoiGian <= tuNgay &&
                                                doituong_khohang.Contains(p.KhoHang_Id) &&
                                                (stringIntegerExtension.ListIntegerID_LoaiHangHoaLP.Contains(p.Loai) ||
                                                (stringIntegerExtension.ListIntegerID_LoaiHangHoaLP.Contains(loai_hanghoa.FirstOrDefault()) && p.DinhMuc_Loai == LoaiHangHoaTypeEnum.LapRap)) &&
                                                p.OrderType != "DeXuatNhapMua" &&
                                                p.OrderType != "DeNghiNhapKho"
                                            ).ToList();
                #endregion
            }

            // Type and unit filters on.
            if (find_loai_hanghoa == true && find_doituong_chinhanh == false && find_doituong_donvitinh == true && find_doituong_khohang == false)
            {
                #region filter by loai hanghoa donvitinh
                data = _context.ViewTonKhoChiTiet.Where(p =>
                                                p.HangHoa_Id != -1 &&
                                                p.ShowInReport == true &&
                                                p.QuyCach > 0 &&
                                                p.ThoiGian <= tuNgay &&
                                                doituong_donvitinh.Contains((p.DinhMuc_DonViTinh_Id.HasValue ? p.DinhMuc_DonViTinh_Id.Value : p.DonViTinh_Id)) &&
                                                (stringIntegerExtension.ListIntegerID_LoaiHangHoaLP.Contains(p.Loai) ||
                                                (stringIntegerExtension.ListIntegerID_LoaiHangHoaLP.Contains(loai_hanghoa.FirstOrDefault()) && p.DinhMuc_Loai == LoaiHangHoaTypeEnum.LapRap)) &&
                                                p.OrderType != "DeXuatNhapMua" &&
                                                p.OrderType != "DeNghiNhapKho"
                                            ).ToList();
                #endregion
            }

            // Type, unit and warehouse filters on.
            if (find_loai_hanghoa == true && find_doituong_chinhanh == false && find_doituong_donvitinh == true && find_doituong_khohang == true)
            {
                #region filter by loai hanghoa donvitinh khohang
                data = _context.ViewTonKhoChiTiet.Where(p =>
                                                p.HangHoa_Id != -1 &&
                                                p.ShowInReport == true &&
                                                p.QuyCach > 0 &&
                                                p.ThoiGian <= tuNgay &&
                                                (stringIntegerExtension.ListIntegerID_LoaiHangHoaLP.Contains(p.Loai) ||
                                                (stringIntegerExtension.ListIntegerID_LoaiHangHoaLP.Contains(loai_hanghoa.FirstOrDefault()) && p.DinhMuc_Loai == LoaiHangHoaTypeEnum.LapRap)) &&
                                                doituong_donvitinh.Contains((p.DinhMuc_DonViTinh_Id.HasValue ? p.DinhMuc_DonViTinh_Id.Value : p.DonViTinh_Id)) &&
                                                doituong_khohang.Contains(p.KhoHang_Id) &&
                                                p.OrderType != "DeXuatNhapMua" &&
                                                p.OrderType != "DeNghiNhapKho"
                                            ).ToList();
                #endregion
            }

            // Type and branch filters on.
            if (find_loai_hanghoa == true && find_doituong_chinhanh == true && find_doituong_donvitinh == false && find_doituong_khohang == false)
            {
                #region filter by loai hanghoa chinhanh
                data = _context.ViewTonKhoChiTiet.Where(p =>
                                                p.HangHoa_Id != -1 &&
                                                p.ShowInReport == true &&
                                                p.QuyCach > 0 &&
                                                p.ThoiGian <= tuNgay &&
                                                (stringIntegerExtension.ListIntegerID_LoaiHangHoaLP.Contains(p.Loai) ||
                                                (stringIntegerExtension.ListIntegerID_LoaiHangHoaLP.Contains(loai_hanghoa.FirstOrDefault()) && p.DinhMuc_Loai == LoaiHangHoaTypeEnum.LapRap)) &&
                                                doituong_chinhanh.Contains(p.ChiNhanh_Id.Value) &&
                                                p.OrderType != "DeXuatNhapMua" &&
                                                p.OrderType != "DeNghiNhapKho"
                                            ).ToList();
                #endregion

            }

            // Type, branch and warehouse filters on.
            if (find_loai_hanghoa == true && find_doituong_chinhanh == true && find_doituong_donvitinh == false && find_doituong_khohang == true)
            {
                #region filter by loai hanghoa chinhanh khohang
                data = _context.ViewTonKhoChiTiet.Where(p =>
                                                p.HangHoa_Id != -1 &&
                                                p.ShowInReport == true &&
                                                p.QuyCach > 0 &&
                                                p.ThoiGian <= tuNgay &&
                                                doituong_khohang.Contains(p.KhoHang_Id) &&
                                                (stringIntegerExtension.ListIntegerID_LoaiHangHoaLP.Contains(p.Loai) ||
                                                (stringIntegerExtension.ListIntegerID_LoaiHangHoaLP.Contains(loai_hanghoa.FirstOrDefault()) && p.DinhMuc_Loai == LoaiHangHoaTypeEnum.LapRap)) &&
                                                doituong_chinhanh.Contains(p.ChiNhanh_Id.Value) &&
                                                p.OrderType != "DeXuatNhapMua" &&
                                                p.OrderType != "DeNghiNhapKho"
                                            ).ToList();
                #endregion
            }

            // Type, branch and unit filters on.
            if (find_loai_hanghoa == true && find_doituong_chinhanh == true && find_doituong_donvitinh == true && find_doituong_khohang == false)
            {
                #region filter by loai hanghoa chinhanh donvitinh
                data = _context.ViewTonKhoChiTiet.Where(p =>
                                                p.HangHoa_Id != -1 &&
                                                p.ShowInReport == true &&
                                                p.QuyCach > 0 &&
                                                p.ThoiGian <= tuNgay &&
                                                (stringIntegerExtension.ListIntegerID_LoaiHangHoaLP.Contains(p.Loai) ||
                                                (stringIntegerExtension.ListIntegerID_LoaiHangHoaLP.Contains(loai_hanghoa.FirstOrDefault()) && p.DinhMuc_Loai == LoaiHangHoaTypeEnum.LapRap)) &&
                                                doituong_donvitinh.Contains((p.DinhMuc_DonViTinh_Id.HasValue ? p.DinhMuc_DonViTinh_Id.Value : p.DonViTinh_Id)) &&
                                                doituong_chinhanh.Contains(p.ChiNhanh_Id.Value) &&
                                                p.OrderType != "DeXuatNhapMua" &&
                                                p.OrderType != "DeNghiNhapKho"
                                            ).ToList();
                #endregion
            }

            // All four lists given, so every condition applies together.
            if (find_loai_hanghoa == true && find_doituong_chinhanh == true && find_doituong_donvitinh == true && find_doituong_khohang == true)
            {
                #region filter by loai hanghoa chinhanh donvitinh khohang
                data = _context.ViewTonKhoChiTiet.Where(p =>
                                                p.HangHoa_Id != -1 &&
                                                p.ShowInReport == true &&
                                                p.QuyCach > 0 &&
                                                p.ThoiGian <= tuNgay &&
                                                (stringIntegerExtension.ListIntegerID_LoaiHangHoaLP.Contains(p.Loai) ||
                                                (stringIntegerExtension.ListIntegerID_LoaiHangHoaLP.Contains(loai_hanghoa.FirstOrDefault()) && p.DinhMuc_Loai == LoaiHangHoaTypeEnum.LapRap)) &&
                                                doituong_donvitinh.Contains((p.DinhMuc_DonViTinh_Id.HasValue ? p.DinhMuc_DonViTinh_Id.Value : p.DonViTinh_Id)) &&
                                                doituong_chinhanh.Contains(p.ChiNhanh_Id.Value) &&
                                                doituong_khohang.Contains(p.KhoHang_Id) &&
                                                p.OrderType != "DeXuatNhapMua" &&
                                                p.OrderType != "DeNghiNhapKho"
                                            ).ToList();
                #endregion
            }

            #endregion

            // Grouping runs in memory over the fetched rows. The key's branch, product and QuyCach
            // are nullable here, and GetValueOrDefault turns a missing value into 0 on the report
            // line. GiaBan follows xemGiaVon. GiaBan_TonCuoi and Ngay start from the group's first
            // row and are replaced by the loop below when a match is found.
            var result = data.GroupBy(p => new { p.ChiNhanh_Id, p.HangHoa_Id, p.Ma_HangHoa, p.Ten_HangHoa, p.DonViTinh_Id, p.Ten_DonViTinh, p.KhoHang_Id, p.Ten_KhoHang, p.QuyCach })
                             .Select(p => new ViewBaoCaoTonKho
                             {
                                 ChiNhanh_Id = p.Key.ChiNhanh_Id.GetValueOrDefault(),
                                 Ten_ChiNhanh = p.FirstOrDefault().Ten_ChiNhanh,
                                 Ma_HangHoa = p.Key.Ma_HangHoa,
                                 HangHoa_Id = p.Key.HangHoa_Id.GetValueOrDefault(),
                                 Ten_HangHoa = p.Key.Ten_HangHoa,
                                 DonViTinh_Id = p.Key.DonViTinh_Id,
                                 Ten_DonViTinh = p.Key.Ten_DonViTinh,
                                 KhoHang_Id = p.Key.KhoHang_Id,
                                 Ten_KhoHang = p.Key.Ten_KhoHang,
                                 DinhMuc = p.FirstOrDefault().DinhMuc,
                                 QuyCach = p.Key.QuyCach.GetValueOrDefault(),
                                 GiaBan = xemGiaVon ? p.FirstOrDefault().GiaVon : p.FirstOrDefault().GiaBan,
                                 GiaBan_TonCuoi = p.FirstOrDefault().GiaBan,
                                 GiaMua = p.FirstOrDefault().GiaMua,
                                 GiaVon = p.FirstOrDefault().GiaVon,
                                 Ngay = p.FirstOrDefault().Ngay,
                                 TonLuyKe = p.Sum(v => v.TonCuoiNgay)
                             }).ToList();
            // For each line, the row with the latest Ngay is found by the same nine fields. Each
            // lookup scans all of data, so the cost grows with the number of lines times the
            // number of rows.
            foreach (var item in result)
            {
                // The comparisons mirror the grouping key, but branch, product and QuyCach on item
                // already hold 0 in place of null. A group built from null values therefore finds
                // no row here and keeps its first row's price and date. When sorting by Ngay
                // descending, rows without Ngay come after dated ones.
                var _data = data.Where(p =>
                                                p.ChiNhanh_Id == item.ChiNhanh_Id &&
                                                p.HangHoa_Id == item.HangHoa_Id &&
                                                p.Ma_HangHoa == item.Ma_HangHoa &&
                                                p.Ten_HangHoa == item.Ten_HangHoa &&
                                                p.DonViTinh_Id == item.DonViTinh_Id &&
                                                p.Ten_DonViTinh == item.Ten_DonViTinh &&
                                                p.KhoHang_Id == item.KhoHang_Id &&
                                                p.Ten_KhoHang == item.Ten_KhoHang &&
                                                p.QuyCach == item.QuyCach
                                             ).OrderByDescending(p => p.Ngay).FirstOrDefault();
                if (_data != null)
                {
                    // With xemGiaVon set, the closing price is the latest row's cost price;
                    // otherwise it is the latest sale price. GiaBan above still comes from the
                    // group's first row.
                    item.GiaBan_TonCuoi = xemGiaVon ? _data.GiaVon : _data.GiaBan;
                    item.Ngay = _data.Ngay;
                }
            }

            // Zero balances are removed only after prices are filled, so the lookup also runs for
            // lines that are then dropped.
            result = result.Where(p => p.TonLuyKe != 0).ToList();
            return result;
        }

        /// <summary>
        /// Lists the movements of one product with one QuyCach in one warehouse dated before
        /// tuNgay, one line per branch and distinct ThoiGian. Quantities are converted to packs and
        /// valued at purchase, cost and sale price. denNgay is not read. If quyCach is 0 and rows
        /// match, the decimal division in the else branch below throws DivideByZeroException.
        /// </summary>
        public IEnumerable<ViewTonKhoChiTiet> GetSoChiTiet(DateTime tuNgay, DateTime denNgay, int hangHoa_Id, int quyCach, bool minimax, bool group, int khohang_id, bool xemGiaVon)
        {
            // A row qualifies if it is shown in reports or tied to a voucher (ChungTu_Id set).
            // TruToanHoaDon, BuToanHoaDon and XuatHuyHangHoa orders are excluded. All of this
            // filtering runs in the database before grouping.
            var data = _context.ViewTonKhoChiTiet.Where(p => p.HangHoa_Id != -1
                         && (p.ShowInReport == true || p.ChungTu_Id != null) && !(p.OrderType == "TruToanHoaDon" || p.OrderType == "BuToanHoaDon")
                         && !(p.OrderType == OrderType.XuatHuyHangHoa.ToString())
                         && p.ThoiGian < tuNgay && p.HangHoa_Id == hangHoa_Id && p.QuyCach == quyCach && p.KhoHang_Id == khohang_id).ToList();
            // Rows with the same branch, product, warehouse and exact ThoiGian become one line
            // with summed Input, Output and TonCuoiNgay. SoPhieu, OrderType, Ten_DoiTac and the
            // prices come from the first row, so two vouchers with the same timestamp show only
            // one number. Lines whose Input and Output both sum to 0 are dropped even if
            // TonCuoiNgay is nonzero, and the rest are ordered by time.
            var result = data.GroupBy(p => new { p.ChiNhanh_Id, p.HangHoa_Id, p.Ma_HangHoa, p.Ten_HangHoa, p.KhoHang_Id, p.Ten_KhoHang, p.ThoiGian })
                             .Select(p => new ViewTonKhoChiTiet
                              {
                                  ChiNhanh_Id = p.Key.ChiNhanh_Id,
                                  Ten_ChiNhanh = p.FirstOrDefault().Ten_ChiNhanh,
                                  Ma_HangHoa = p.Key.Ma_HangHoa,
                                  HangHoa_Id = p.Key.HangHoa_Id,
                                  Ten_HangHoa = p.Key.Ten_HangHoa,
                                  KhoHang_Id = p.Key.KhoHang_Id,
                                  Ten_KhoHang = p.Key.Ten_KhoHang,
                                  GiaMua = p.FirstOrDefault().GiaMua,
                                  GiaVon = p.FirstOrDefault().GiaVon,
                                  GiaBan = p.FirstOrDefault().GiaBan,
                                  ThoiGian = p.Key.ThoiGian,
                                  Input = p.Sum(v => v.Input),
                                  Output = p.Sum(v => v.Output),
                                  TonCuoiNgay = p.Sum(v => v.TonCuoiNgay),
                                  QuyCach = p.FirstOrDefault().QuyCach,
                                  DonViTinh_Id = p.FirstOrDefault().DonViTinh_Id,
                                  Ten_DonViTinh = p.FirstOrDefault().Ten_DonViTinh,
                                  OrderType = p.FirstOrDefault().OrderType,
                                  Ten_DoiTac = p.FirstOrDefault().Ten_DoiTac,
                                  SoPhieu = p.FirstOrDefault().SoPhieu,
                                  KhuyenMai_Id = p.FirstOrDefault().KhuyenMai_Id,
                                  Ngay = p.FirstOrDefault().Ngay,
                                  ChungTu_Id = p.FirstOrDefault().ChungTu_Id,
                                  DinhMuc_Loai = p.FirstOrDefault().DinhMuc_Loai
                              })
                              .Where(p => !(p.Input == 0 && p.Output == 0))
                              .OrderBy(p => p.ThoiGian)
                              .ToList();

            foreach (var item in result)
            {
                // From here on GiaBan holds the cost price when xemGiaVon is set, so every later
                // sale-price value uses it.
                item.GiaBan = xemGiaVon ? item.GiaVon : item.GiaBan;

                // A line with no voucher date takes its movement time instead. The daily grouping
                // below then keys on that full timestamp.
                if (item.Ngay == null) item.Ngay = item.ThoiGian;
                //quy cách > 1 
                if ((item.DinhMuc_Loai == null || item.DinhMuc_Loai == LoaiHangHoaTypeEnum.Default) && item.QuyCach > 1)
                {
                    // This branch is for plain products (DinhMuc_Loai null or Default) with packs
                    // larger than 1. The raw quantity is multiplied by the price with no pack
                    // conversion: TonCuoiNgay 24, QuyCach 12 and GiaMua 5 give 120.
                    item.Phaply_GiaMua = (Convert.ToDecimal(item.TonCuoiNgay) * Convert.ToDecimal(item.GiaMua)).GetRoundNumber();
                    item.Phaply_GiaVon = (Convert.ToDecimal(item.TonCuoiNgay) * Convert.ToDecimal(item.GiaVon)).GetRoundNumber();
                    item.Phaply_GiaBan = (Convert.ToDecimal(item.TonCuoiNgay) * Convert.ToDecimal(item.GiaBan)).GetRoundNumber();

                }
                else
                {
                    // Every other case, including QuyCach 1 and any DinhMuc_Loai other than
                    // Default, divides by QuyCach first. TonCuoiNgay 24, QuyCach 12 and GiaMua 5
                    // give 24 / 12 * 5 = 10.
                    item.Phaply_GiaMua = (Convert.ToDecimal(item.TonCuoiNgay) / Convert.ToDecimal(item.QuyCach) * Convert.ToDecimal(item.GiaMua)).GetRoundNumber();
                    item.Phaply_GiaVon = (Convert.ToDecimal(item.TonCuoiNgay) / Convert.ToDecimal(item.QuyCach) * Convert.ToDecimal(item.GiaVon)).GetRoundNumber();
                    item.Phaply_GiaBan = (Convert.ToDecimal(item.TonCuoiNgay) / Convert.ToDecimal(item.QuyCach) * Convert.ToDecimal(item.GiaBan)).GetRoundNumber();
                }
                // Negative or zero input and output totals are clamped to 0 before conversion to
                // packs. The stock change keeps its sign when converted.
                item.Input = item.Input > 0 ? item.Input / item.QuyCach : 0;
                item.Output = item.Output > 0 ? item.Output / item.QuyCach : 0;
                // From here on Input, Output and TonCuoiNgay are in packs. The daily sums and the
                // minimax filter below operate on these pack figures.
                item.TonCuoiNgay = item.TonCuoiNgay / item.QuyCach;

                // The NXT values use TonCuoiNgay after pack conversion, while the
                // Phaply values above used the raw unit quantity. The two sets therefore differ
                // whenever QuyCach is above 1.
                item.NXT_GiaMua = (Convert.ToDecimal(item.TonCuoiNgay) * Convert.ToDecimal(item.GiaMua)).GetRoundNumber();
                // Lines that took the else branch above were also priced per pack in their Phaply
                // values. The first branch is where the two sets part.
                item.NXT_GiaVon = (Convert.ToDecimal(item.TonCuoiNgay) * Convert.ToDecimal(item.GiaVon)).GetRoundNumber();
                item.NXT_GiaBan = (Convert.ToDecimal(item.TonCuoiNgay) * Convert.ToDecimal(item.GiaBan)).GetRoundNumber();
            }

            // With group set, lines are merged per branch, product, warehouse and Ngay, and the
            // pack quantities and all six values are summed. ThoiGian becomes the latest time in
            // the day, and text fields come from the first line. QuyCach, ChungTu_Id, KhuyenMai_Id
            // and DinhMuc_Loai are not copied, so merged lines carry their defaults.
            if (group)
            {
                //nhóm lại với nhau theo ngày
                var group_result = result.GroupBy(p => new { p.ChiNhanh_Id, p.HangHoa_Id, p.Ma_HangHoa, p.Ten_HangHoa, p.KhoHang_Id, p.Ten_KhoHang, p.Ngay })
                                 .Select(p => new ViewTonKhoChiTiet
                                 {
                                     ChiNhanh_Id = p.Key.ChiNhanh_Id,
                                     Ten_ChiNhanh = p.FirstOrDefault().Ten_ChiNhanh,
                                     Ma_HangHoa = p.Key.Ma_HangHoa,
                                     HangHoa_Id = p.Key.HangHoa_Id,
                                     Ten_HangHoa = p.Key.Ten_HangHoa,
                                     KhoHang_Id = p.Key.KhoHang_Id,
                                     Ten_KhoHang = p.Key.Ten_KhoHang,
                                     Ngay = p.Key.Ngay,
                                     GiaMua = p.FirstOrDefault().GiaMua,
                                     GiaVon = p.FirstOrDefault().GiaVon,
                                     GiaBan = p.FirstOrDefault().GiaBan,
                                     Input = p.Sum(v => v.Input),
                                     Output = p.Sum(v => v.Output),
                                     TonCuoiNgay = p.Sum(v => v.TonCuoiNgay),
                                     DonViTinh_Id = p.FirstOrDefault().DonViTinh_Id,
                                     Ten_DonViTinh = p.FirstOrDefault().Ten_DonViTinh,
                                     ThoiGian = p.OrderByDescending(x => x.ThoiGian).FirstOrDefault().ThoiGian,
                                     OrderType = p.FirstOrDefault().OrderType,
                                     Ten_DoiTac = p.FirstOrDefault().Ten_DoiTac,
                                     SoPhieu = p.FirstOrDefault().SoPhieu,
                                     Phaply_GiaMua = p.Sum(v => v.Phaply_GiaMua),
                                     Phaply_GiaVon = p.Sum(v => v.Phaply_GiaVon),
                                     Phaply_GiaBan = p.Sum(v => v.Phaply_GiaBan),
                                     NXT_GiaMua = p.Sum(v => v.NXT_GiaMua),
                                     NXT_GiaVon = p.Sum(v => v.NXT_GiaVon),
                                     NXT_GiaBan = p.Sum(v => v.NXT_GiaBan)
                                 })
                                 .OrderBy(p => p.Ngay)
                                 .ToList();
                // The merged list replaces the per-time list, so the filter below judges each
                // day's net change. A day with +5 and -5 nets to 0 and is dropped unless minimax
                // is set.
                result = group_result;
            }
            // Unless minimax is set, lines whose stock change is 0 are removed.
            // With minimax set, every line is kept.
            result = result.Where(p => (minimax == false) ? p.TonCuoiNgay != 0 : true).ToList();
            return result;
        }
        /// <summary>
        /// Builds the opening, receipt, issue and closing figures in packs for one product in one
        /// warehouse from ViewTonKho. Receipts and issues are the net change across the period, not
        /// gross movements, so at most one of them is nonzero. The whole view is read into memory
        /// before any filtering.
        /// </summary>
        public IEnumerable<ViewBaoCaoNhapXuatTon> GetNhapXuatTon(DateTime tuNgay, DateTime denNgay, int hanghoa_Id, int khohang_Id)
        {
            // AsEnumerable leaves the query unexecuted. Each enumeration of data, once for the
            // grouping and again for every result row, reads the view from the database anew.
            var data = _context.ViewTonKho.AsEnumerable();
            // Rows up to denNgay give the lines, so an item with no stock before tuNgay but
            // receipts in the period has its line too; its opening stock is 0.
            var result = data.Where(p => p.ThoiGian <= denNgay).GroupBy(x => new { x.ChiNhanh_Id, x.HangHoa_Id, x.Ma_HangHoa, x.Ten_HangHoa, x.DonViTinh_Id, x.Ten_DonViTinh, x.KhoHang_Id, x.Ten_KhoHang, x.QuyCach })
                         .Select(s => new ViewBaoCaoNhapXuatTon
                         {
                            ChiNhanh_Id = s.Key.ChiNhanh_Id,
                             Ma_HangHoa = s.Key.Ma_HangHoa,
                             HangHoa_Id = s.Key.HangHoa_Id,
                             Ten_HangHoa = s.Key.Ten_HangHoa,
                             DonViTinh_Id = s.Key.DonViTinh_Id,
                             Ten_DonViTinh = s.Key.Ten_DonViTinh,
                             KhoHang_Id = s.Key.KhoHang_Id,
                             Ten_KhoHang = s.Key.Ten_KhoHang,
                             QuyCach = s.Key.QuyCach,
                             DinhMuc = s.Max(p => p.DinhMuc),
                             GiaBan = s.Max(p => p.GiaBan),
                             GiaVon = s.Max(p => p.GiaVon),
                             GiaMua = s.Max(p => p.GiaMua),
                             TonDau = s.Where(p => p.ThoiGian < tuNgay).Sum(p => p.TonCuoiNgay),
                             Nhap = 0,
                             Xuat = 0,
                             TonCuoi = s.Sum(p => p.TonCuoiNgay)

                         }).Where(v => v.TonDau != 0 || v.TonCuoi != 0).Where(v => v.HangHoa_Id == hanghoa_Id && v.KhoHang_Id == khohang_Id).ToList();

            // Only lines for hanghoa_Id and khohang_Id remain here, one per branch, unit and
            // QuyCach. The product and warehouse filter ran after grouping and after dropping
            // lines whose opening and closing figures were both 0.
            foreach (var item in result)
            {

                // The closing stock is the sum of TonCuoiNgay on rows up to and including
                // denNgay. This is
                // a full in-memory scan of ViewTonKho for each result row.
                var TonCuoiNgay = data.Where(p => p.ThoiGian <= denNgay && p.HangHoa_Id == item.HangHoa_Id && p.KhoHang_Id == item.KhoHang_Id && p.QuyCach == item.QuyCach).Sum(p => p.TonCuoiNgay);
                // A positive net change counts as receipt and a negative one as issue. TonDau 10
                // and closing 25 give Nhap 15 and Xuat 0; TonDau 30 and closing 18 give Nhap 0 and
                // Xuat 12.
                item.Nhap = TonCuoiNgay - item.TonDau > 0 ? TonCuoiNgay - item.TonDau : 0;
                item.Xuat = item.TonDau - TonCuoiNgay > 0 ? item.TonDau - TonCuoiNgay : 0;
                // TonCuoi is replaced by the recomputed sum. Unlike the grouping, that sum is not
                // limited to the line's branch, so an item held under several branches gets the
                // combined closing figure on every line, while TonDau stays per branch.
                item.TonCuoi = TonCuoiNgay;
                // All four figures are divided by QuyCach so they are reported in packs. With
                // QuyCach 12, TonDau 24 and closing 36 become 2 and 3, and Nhap 12 becomes 1.
                item.Nhap = item.Nhap / item.QuyCach;
                item.Xuat = item.Xuat / item.QuyCach;
                item.TonDau = item.TonDau / item.QuyCach;
                item.TonCuoi = item.TonCuoi / item.QuyCach;
            }

            return result;
        }
    }
}
