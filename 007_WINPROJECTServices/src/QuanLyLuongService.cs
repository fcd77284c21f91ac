/*
 * Reads and writes payroll data through a new QUARIRELEntities context per call. The data covers
 * allowance types, unpaid and paid absences (NghiKhongPhep), allowance and overtime vouchers
 * (PhuCapTangLuong), salary advances (TamUng), base salaries, sales-bonus settings and payroll
 * sheets (BangLuong) with their lines. Each method catches exceptions from its database work,
 * turns them into SERVER_ERROR with the message in Description, and returns its outcome in a
 * response object. A payroll sheet ties absences, allowance vouchers and advance cash lines to its
 * lines through three link tables. The ChuaThamChieu queries list source records no link row names
 * yet, so saving, replacing or deleting a sheet's links takes records into payroll or releases
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Models.Base;
using System.Data.Entity;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Common.Constants;
using WIN_PROJECT.Document;

namespace WIN_PROJECT.Services
{
    /// <summary>
    /// The methods share no data between calls. Each builds and disposes its own context, so
    /// entities passed in or handed back are detached, and writes must attach or reload them.
    /// Outcomes use SUCCESS, ALREADY_EXISTS, ITEM_NOT_EXIST and SERVER_ERROR. Where a lookup finds
    /// nothing, the status is left at whatever the response type starts with rather than set to a
    /// not-found code.
    /// </summary>
    public class QuanLyLuongService
    {
        CongNoService _CongNoService = new CongNoService();
        #region GET
        /// <summary>
        /// Returns allowance types sorted by ThuTu, lowest first. The query object is not null even
        /// for an empty table, so an empty table gives SUCCESS with an empty list.
        /// </summary>
        public ServiceObjectRepsonse<List<LoaiPhuCap>> GetListLoaiPhuCap()
        {
            var result = new ServiceObjectRepsonse<List<LoaiPhuCap>>();
            try
            {
                // The using block disposes the context on every exit path, including the early
                // returns and exceptions in methods below, so no connection outlives the call.
                using (var db = new QUARIRELEntities())
                {
                    var data = db.LoaiPhuCaps.OrderBy(p => p.ThuTu);
                    if (data != null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = data.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                // Description carries only ex.Message of the caught exception; the status switches
                // to SERVER_ERROR even if a SUCCESS had been set before the failure.
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Find checks the entities already tracked by this brand-new context, then the database.
        /// An unknown Id leaves ObjectValue null and the status at its starting value rather than
        /// ITEM_NOT_EXIST.
        /// </summary>
        public ServiceObjectRepsonse<LoaiPhuCap> GetLoaiPhuCapById(int Id)
        {
            var result = new ServiceObjectRepsonse<LoaiPhuCap>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var data = db.LoaiPhuCaps.Find(Id);
                    if (data != null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = data;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Gives the number held in the last five characters of the highest payroll-sheet number
        /// dated on the same calendar day as NgayChungTu, or 0 when that day has none. The highest
        /// is chosen by string order, which matches numeric order only while the day's numbers
        /// share one prefix and length. Example: for 'X00009' and 'X00012', descending order puts
        /// 'X00012' first, and its tail '00012' parses to 12.
        /// </summary>
        public ServiceValueResponse<int> SelectSoChungTuBangLuongMax(DateTime NgayChungTu)
        {
            var result = new ServiceValueResponse<int>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Year, month and day are compared separately, so the time of day on both
                    // NgayChungTu and the stored value is ignored. Rows whose NgayChungTu is null
                    // never match.
                    var chungtu = (from p in db.BangLuongs
                                   where p.NgayChungTu.Value.Year == NgayChungTu.Year
                                   && p.NgayChungTu.Value.Month == NgayChungTu.Month
                                   && p.NgayChungTu.Value.Day == NgayChungTu.Day
                                   orderby p.SoChungTu descending
                                   select p.SoChungTu).FirstOrDefault();
                    // FirstOrDefault yields null when the day has no sheet. A number shorter than
                    // five characters has no five-character tail. Both cases give SUCCESS with 0.
                    if (chungtu == null || chungtu.Length < 5)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = 0;
                        return result;
                    }
                    else
                    {
                        // Substring(Length - 5) keeps the last five characters. If they are not
                        // all digits, int.Parse throws and the catch reports SERVER_ERROR instead
                        // of a number. A tail of '00000' gives 0, the same value as an empty day.
                        var so = chungtu.Substring(chungtu.Length - 5);
                        var ma = int.Parse(so);
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = ma;
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Same rule as SelectSoChungTuBangLuongMax, applied to the unpaid-absence vouchers dated
        /// on that day.
        /// </summary>
        public ServiceValueResponse<int> SelectSoChungTuNghiKhongPhepMax(DateTime NgayChungTu)
        {
            var result = new ServiceValueResponse<int>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var chungtu = (from p in db.NghiKhongPheps
                                   where p.NgayChungTu.Value.Year == NgayChungTu.Year
                                   && p.NgayChungTu.Value.Month == NgayChungTu.Month
                                   && p.NgayChungTu.Value.Day == NgayChungTu.Day
                                   orderby p.SoChungTu descending
                                   select p.SoChungTu).FirstOrDefault();
                    // Empty day or a number under five characters gives 0, as for payroll sheets.
                    if (chungtu == null || chungtu.Length < 5)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = 0;
                        return result;
                    }
                    else
                    {
                        var so = chungtu.Substring(chungtu.Length - 5);
                        var ma = int.Parse(so);
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = ma;
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Same rule applied to salary-advance vouchers (TamUngs) dated that day. A top number
        /// ending in '00100' gives 100.
        /// </summary>
        public ServiceValueResponse<int> SelectSoChungTuTamUngMax(DateTime NgayChungTu)
        {
            var result = new ServiceValueResponse<int>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var chungtu = (from p in db.TamUngs
                                   where p.NgayChungTu.Value.Year == NgayChungTu.Year
                                   && p.NgayChungTu.Value.Month == NgayChungTu.Month
                                   && p.NgayChungTu.Value.Day == NgayChungTu.Day
                                   orderby p.SoChungTu descending
                                   select p.SoChungTu).FirstOrDefault();
                    if (chungtu == null || chungtu.Length < 5)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = 0;
                        return result;
                    }
                    else
                    {
                        // A tail such as '12A45' makes int.Parse throw, so the call ends as
                        // SERVER_ERROR rather than 0.
                        var so = chungtu.Substring(chungtu.Length - 5);
                        var ma = int.Parse(so);
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = ma;
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Same rule applied to allowance and overtime vouchers (PhuCapTangLuongs) dated that day.
        /// </summary>
        public ServiceValueResponse<int> SelectSoChungTuPhuCapMax(DateTime NgayChungTu)
        {
            var result = new ServiceValueResponse<int>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var chungtu = (from p in db.PhuCapTangLuongs
                                   where p.NgayChungTu.Value.Year == NgayChungTu.Year
                                   && p.NgayChungTu.Value.Month == NgayChungTu.Month
                                   && p.NgayChungTu.Value.Day == NgayChungTu.Day
                                   orderby p.SoChungTu descending
                                   select p.SoChungTu).FirstOrDefault();
                    if (chungtu == null || chungtu.Length < 5)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = 0;
                        return result;
                    }
                    else
                    {
                        var so = chungtu.Substring(chungtu.Length - 5);
                        var ma = int.Parse(so);
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = ma;
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// SingleOrDefault throws when more than one row carries the Id, which ends as
        /// SERVER_ERROR. No row leaves the status at its starting value and ObjectValue null.
        /// </summary>
        public ServiceObjectRepsonse<NghiKhongPhep> GetNghiKhongPhepById(Guid Id)
        {
            var result = new ServiceObjectRepsonse<NghiKhongPhep>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var data = db.NghiKhongPheps.SingleOrDefault(p => p.Id == Id);
                    if (data != null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = data;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Same single-row lookup as GetNghiKhongPhepById, for an allowance voucher. The returned
        /// entity is detached once the context is disposed.
        /// </summary>
        public ServiceObjectRepsonse<PhuCapTangLuong> GetPhuCapTangLuongById(Guid Id)
        {
            var result = new ServiceObjectRepsonse<PhuCapTangLuong>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var data = db.PhuCapTangLuongs.SingleOrDefault(p => p.Id == Id);
                    if (data != null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = data;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Same single-row lookup for the advance voucher header. Its lines come from
        /// GetListTamUngChiTiet.
        /// </summary>
        public ServiceObjectRepsonse<TamUng> GetTamUngById(Guid Id)
        {
            var result = new ServiceObjectRepsonse<TamUng>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var data = db.TamUngs.SingleOrDefault(p => p.Id == Id);
                    if (data != null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = data;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Returns only the sheet header. Its lines and link rows come from
        /// GetListBangLuongChiTiet(Guid).
        /// </summary>
        public ServiceObjectRepsonse<BangLuong> GetBangLuongById(Guid Id)
        {
            var result = new ServiceObjectRepsonse<BangLuong>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var data = db.BangLuongs.SingleOrDefault(p => p.Id == Id);
                    if (data != null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = data;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Payroll sheets of the given branches dated in the whole-day range, newest first. ConNo
        /// is take-home pay still unpaid (TongThucLinh less TongDaChiLuong).
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBangLuong>> GetListBangLuong(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay)
        {
            // Widens the range to whole days. A TuNgay at 14:00 becomes 00:00:00 of that day, and
            // a DenNgay at 08:30 becomes 23:59:59 of its day, so sheets dated later on the end day
            // are included.
            TuNgay = TuNgay.Date + new TimeSpan(0, 0, 0);
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);
            var result = new ServiceObjectRepsonse<List<ViewBangLuong>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // ChiNhanh_Ids.Contains becomes an IN list in SQL. An empty list matches no
                    // sheet, and sheets without a branch are left out. Branch and creator are left
                    // joins, so a sheet whose branch or creating employee is missing still
                    // appears, with null MaChiNhanh or TenNhanVien.
                    var data = (from x in db.BangLuongs
                                where x.NgayChungTu >= TuNgay && x.NgayChungTu <= DenNgay && ChiNhanh_Ids.Contains(x.ChiNhanh_Id.Value)
                                join jcn in db.ChiNhanhs on x.ChiNhanh_Id equals jcn.Id into gcn
                                from cn in gcn.DefaultIfEmpty()
                                join jnv in db.DoiTuongs on x.NhanVienLap_Id equals jnv.Id into gnv
                                from nv in gnv.DefaultIfEmpty()
                                orderby x.NgayChungTu descending, x.SoChungTu descending
                                select new ViewBangLuong
                                {
                                    // Null totals read as 0. Example: TongThucLinh 5,000,000 with
                                    // TongDaChiLuong null gives ConNo 5,000,000. With 3,000,000
                                    // already paid, ConNo is 2,000,000.
                                    Id = x.Id,
                                    MaChiNhanh = cn.Ma,
                                    SoChungTu = x.SoChungTu,
                                    NgayChungTu = x.NgayChungTu,
                                    TenNhanVien = nv.Ten,
                                    SoNgayCongTieuChuan = x.SoNgayCongTieuChuan ?? 0,
                                    SoNgayCongDatChuyenCan = x.SoNgayCongDatChuyenCan ?? 0,
                                    HeSoCongChuNhat = x.HeSoCongChuNhat ?? 0,
                                    TongThuNhap = x.TongThuNhap ?? 0,
                                    TongTamUng = x.TongTamUng ?? 0,
                                    TongThucLinh = x.TongThucLinh ?? 0,
                                    TongDaChiLuong = x.TongDaChiLuong ?? 0,
                                    ConNo = (x.TongThucLinh ?? 0) - (x.TongDaChiLuong ?? 0),
                                    DienGiai = x.DienGiai
                                }).ToList();
                    result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    result.ObjectValue = data;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// The lines of one payroll sheet in LineNo order, each with its stored advance, allowance
        /// and absence detail lines, so that saving the sheet again keeps them.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBangLuongChiTiet>> GetListBangLuongChiTiet(Guid BangLuong_Id)
        {
            var result = new ServiceObjectRepsonse<List<ViewBangLuongChiTiet>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // First of four queries: the sheet's lines with employee code and name from a
                    // left join on DoiTuongs. Numeric columns that are null come back as 0, and a
                    // line whose employee row is missing keeps null names.
                    var data = (from x in db.BangLuongChiTiets
                                where x.BangLuong_Id == BangLuong_Id
                                join jnv in db.DoiTuongs on x.NhanVien_Id equals jnv.Id into gnv
                                from nv in gnv.DefaultIfEmpty()
                                orderby x.LineNo
                                select new ViewBangLuongChiTiet
                                {
                                    LineNo = x.LineNo,
                                    Id = x.Id,
                                    BangLuong_Id = x.BangLuong_Id,
                                    NhanVien_Id = x.NhanVien_Id ?? 0,
                                    MaNhanVien = nv.MaDoiTuong,
                                    TenNhanVien = nv.Ten,
                                    LuongCoBan = x.LuongCoBan ?? 0,
                                    PhuCap = x.PhuCap ?? 0,
                                    TongLuong = x.TongLuong ?? 0,
                                    DonGiaCong = x.DonGiaCong ?? 0,
                                    SoNgayNghi = x.SoNgayNghi ?? 0,
                                    SoNgayNghiCoPhep = x.SoNgayNghiCoPhep ?? 0,
                                    SoPhutVaoTreRaSom = x.SoPhutVaoTreRaSom ?? 0,
                                    SoCongVaoTreRaSom = x.SoCongVaoTreRaSom ?? 0,
                                    NgayCong = x.NgayCong ?? 0,
                                    TienLuongThucTe = x.TienLuongThucTe ?? 0,
                                    CongChuNhat = x.CongChuNhat ?? 0,
                                    TienCongChuNhat = x.TienCongChuNhat ?? 0,
                                    TienChuyenCan = x.TienChuyenCan ?? 0,
                                    PhuCapTangLuong = x.PhuCapTangLuong ?? 0,
                                    GiamTru = x.GiamTru ?? 0,
                                    GhiChuGiamTru = x.GhiChuGiamTru,
                                    TongDoanhSo = x.TongDoanhSo ?? 0,
                                    TyLeThuong = x.TyLeThuong ?? 0,
                                    ThuongDoanhSo = x.ThuongDoanhSo ?? 0,
                                    TienBaoHiem = x.TienBaoHiem ?? 0,
                                    TienBaoHiem_NhanVien = x.TienBaoHiem_NhanVien ?? 0,
                                    TongThuNhap = x.TongThuNhap ?? 0,
                                    TamUng = x.TamUng ?? 0,
                                    ThucLinh = x.ThucLinh ?? 0,
                                    DaChiLuong = x.DaChiLuong ?? 0
                                }).ToList();
                    // Loads every advance link row of the whole sheet in one query, in LineNo
                    // order. The left join to ChungTuQuys supplies the cash voucher's number and
                    // date, which stay null if that voucher is gone. With the next two queries,
                    // the method makes four round trips however many lines the sheet has.
                    var tamUngs = (from t in db.BangLuongChiTietTamUngs
                                   where t.BangLuong_Id == BangLuong_Id
                                   join jc in db.ChungTuQuys on t.ChungTuQuy_Id equals jc.Id into gc
                                   from c in gc.DefaultIfEmpty()
                                   join jnv in db.DoiTuongs on t.NhanVien_Id equals jnv.Id into gnv
                                   from nv in gnv.DefaultIfEmpty()
                                   orderby t.LineNo
                                   select new ViewBangLuongChiTietTamUng
                                   {
                                       LineNo = t.LineNo,
                                       Id = t.Id,
                                       BangLuong_Id = t.BangLuong_Id,
                                       BangLuongChiTiet_Id = t.BangLuongChiTiet_Id,
                                       ChungTuQuy_Id = t.ChungTuQuy_Id,
                                       ChungTuQuyChiTiet_Id = t.ChungTuQuyChiTiet_Id,
                                       SoChungTu = c.SoChungTu,
                                       NgayChungTu = c.NgayChungTu,
                                       NhanVien_Id = t.NhanVien_Id ?? 0,
                                       MaNhanVien = nv.MaDoiTuong,
                                       TenNhanVien = nv.Ten,
                                       SoTien = t.SoTien ?? 0,
                                       DienGiai = t.DienGiai
                                   }).ToList();
                    // Allowance links take the weekday, times, overtime, meal and lateness figures
                    // from the current PhuCapTangLuong row and the type name from LoaiPhuCaps.
                    // SoTien, DienGiai and LoaiPhuCap come from the link row itself. So the amount
                    // is the value stored when the sheet was saved, while the other figures follow
                    // later edits to the voucher.
                    var phuCaps = (from t in db.BangLuongChiTietPhuCapTangLuongs
                                   where t.BangLuong_Id == BangLuong_Id
                                   join jp in db.PhuCapTangLuongs on t.PhuCapTangLuong_Id equals jp.Id into gp
                                   from p in gp.DefaultIfEmpty()
                                   join jl in db.LoaiPhuCaps on t.LoaiPhuCap_Id equals jl.Id into gl
                                   from l in gl.DefaultIfEmpty()
                                   join jnv in db.DoiTuongs on t.NhanVien_Id equals jnv.Id into gnv
                                   from nv in gnv.DefaultIfEmpty()
                                   orderby t.LineNo
                                   select new ViewBangLuongChiTietPhuCapTangLuong
                                   {
                                       LineNo = t.LineNo,
                                       Id = t.Id,
                                       BangLuong_Id = t.BangLuong_Id,
                                       BangLuongChiTiet_Id = t.BangLuongChiTiet_Id,
                                       PhuCapTangLuong_Id = t.PhuCapTangLuong_Id,
                                       SoChungTu = p.SoChungTu,
                                       NgayChungTu = p.NgayChungTu,
                                       Thu = p.Thu,
                                       NhanVien_Id = t.NhanVien_Id ?? 0,
                                       MaNhanVien = nv.MaDoiTuong,
                                       TenNhanVien = nv.Ten,
                                       GioVao = p.GioVao,
                                       GioRa = p.GioRa,
                                       CongChuNhat = p.CongHanhChinhChuNhat ?? 0,
                                       LoaiPhuCap = t.LoaiPhuCap_Id ?? 0,
                                       TenLoaiPhuCap = l.Ten,
                                       SoGioTangCa = p.SoGioTangCa ?? 0,
                                       TienTangCa = p.TienTangCa ?? 0,
                                       TienAn = p.TienAn ?? 0,
                                       SoPhutTre = p.SoPhutTre ?? 0,
                                       TienTre = p.TienTre ?? 0,
                                       SoPhutVeSom = p.SoPhutVeSom ?? 0,
                                       SoTien = t.SoTien ?? 0,
                                       DienGiai = t.DienGiai
                                   }).ToList();
                    // Absence links keep their own SoNgayNghi, IsCoPhep and GhiChu as saved with
                    // the sheet. Only the voucher number and date come from NghiKhongPheps, and a
                    // null IsCoPhep reads as false.
                    var nghis = (from t in db.BangLuongChiTietNghiKhongPheps
                                 where t.BangLuong_Id == BangLuong_Id
                                 join jn in db.NghiKhongPheps on t.NghiKhongPhep_Id equals jn.Id into gn
                                 from n in gn.DefaultIfEmpty()
                                 join jnv in db.DoiTuongs on t.NhanVien_Id equals jnv.Id into gnv
                                 from nv in gnv.DefaultIfEmpty()
                                 orderby t.LineNo
                                 select new ViewBangLuongChiTietNghiKhongPhep
                                 {
                                     LineNo = t.LineNo,
                                     Id = t.Id,
                                     BangLuong_Id = t.BangLuong_Id,
                                     BangLuongChiTiet_Id = t.BangLuongChiTiet_Id,
                                     NghiKhongPhep_Id = t.NghiKhongPhep_Id,
                                     SoChungTu = n.SoChungTu,
                                     NgayChungTu = n.NgayChungTu,
                                     NhanVien_Id = t.NhanVien_Id ?? 0,
                                     MaNhanVien = nv.MaDoiTuong,
                                     TenNhanVien = nv.Ten,
                                     SoNgayNghi = t.SoNgayNghi ?? 0,
                                     IsCoPhep = t.IsCoPhep ?? false,
                                     GhiChu = t.GhiChu
                                 }).ToList();
                    // Hands the link rows to lines in memory by BangLuongChiTiet_Id. Example:
                    // lines A and B with three advance links, two naming A and one naming B, give
                    // A a list of two and B a list of one, both in LineNo order. A link whose
                    // BangLuongChiTiet_Id names no line of this sheet is not returned anywhere.
                    foreach (var item in data)
                    {
                        item.lstChiTietTamUng = tamUngs.Where(t => t.BangLuongChiTiet_Id == item.Id).ToList();
                        item.lstChiTietPhuCapTangLuong = phuCaps.Where(t => t.BangLuongChiTiet_Id == item.Id).ToList();
                        item.lstChiTietNghiKhongPhep = nghis.Where(t => t.BangLuongChiTiet_Id == item.Id).ToList();
                    }
                    result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    result.ObjectValue = data;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Payroll lines of sheets of the given branches dated in the whole-day range, newest sheet
        /// first. An employee Id of 0 means every employee.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBangLuongChiTietAll>> GetListBangLuongChiTiet(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay, int NhanVien_Id)
        {
            // Same whole-day widening as GetListBangLuong.
            TuNgay = TuNgay.Date + new TimeSpan(0, 0, 0);
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);
            var result = new ServiceObjectRepsonse<List<ViewBangLuongChiTietAll>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // The inner join from sheets to lines means a sheet with no lines gives no
                    // rows, and each line of a matching sheet gives one row. The employee test
                    // runs on the line: NhanVien_Id 7 returns only employee 7's lines from every
                    // sheet in range, while 0 turns the test off. Rows sort newest sheet first,
                    // then by line order inside a sheet.
                    var data = (from b in db.BangLuongs
                                where b.NgayChungTu >= TuNgay && b.NgayChungTu <= DenNgay && ChiNhanh_Ids.Contains(b.ChiNhanh_Id.Value)
                                join x in db.BangLuongChiTiets on b.Id equals x.BangLuong_Id
                                where NhanVien_Id == 0 || x.NhanVien_Id == NhanVien_Id
                                join jcn in db.ChiNhanhs on b.ChiNhanh_Id equals jcn.Id into gcn
                                from cn in gcn.DefaultIfEmpty()
                                join jnv in db.DoiTuongs on x.NhanVien_Id equals jnv.Id into gnv
                                from nv in gnv.DefaultIfEmpty()
                                orderby b.NgayChungTu descending, b.SoChungTu descending, x.LineNo
                                select new ViewBangLuongChiTietAll
                                {
                                    BangLuong_Id = x.BangLuong_Id,
                                    MaChiNhanh = cn.Ma,
                                    SoChungTu = b.SoChungTu,
                                    NgayChungTu = b.NgayChungTu,
                                    Id = x.Id,
                                    LineNo = x.LineNo,
                                    NhanVien_Id = x.NhanVien_Id ?? 0,
                                    MaNhanVien = nv.MaDoiTuong,
                                    TenNhanVien = nv.Ten,
                                    LuongCoBan = x.LuongCoBan ?? 0,
                                    PhuCap = x.PhuCap ?? 0,
                                    TongLuong = x.TongLuong ?? 0,
                                    DonGiaCong = x.DonGiaCong ?? 0,
                                    SoNgayNghi = x.SoNgayNghi ?? 0,
                                    SoNgayNghiCoPhep = x.SoNgayNghiCoPhep ?? 0,
                                    SoPhutVaoTreRaSom = x.SoPhutVaoTreRaSom ?? 0,
                                    SoCongVaoTreRaSom = x.SoCongVaoTreRaSom ?? 0,
                                    NgayCong = x.NgayCong ?? 0,
                                    TienLuongThucTe = x.TienLuongThucTe ?? 0,
                                    CongChuNhat = x.CongChuNhat ?? 0,
                                    TienCongChuNhat = x.TienCongChuNhat ?? 0,
                                    TienChuyenCan = x.TienChuyenCan ?? 0,
                                    PhuCapTangLuong = x.PhuCapTangLuong ?? 0,
                                    GiamTru = x.GiamTru ?? 0,
                                    GhiChuGiamTru = x.GhiChuGiamTru,
                                    TongDoanhSo = x.TongDoanhSo ?? 0,
                                    TyLeThuong = x.TyLeThuong ?? 0,
                                    ThuongDoanhSo = x.ThuongDoanhSo ?? 0,
                                    TienBaoHiem = x.TienBaoHiem ?? 0,
                                    TienBaoHiem_NhanVien = x.TienBaoHiem_NhanVien ?? 0,
                                    TongThuNhap = x.TongThuNhap ?? 0,
                                    TamUng = x.TamUng ?? 0,
                                    ThucLinh = x.ThucLinh ?? 0,
                                    DaChiLuong = x.DaChiLuong ?? 0
                                }).ToList();
                    // An empty result is still SUCCESS with an empty list.
                    result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    result.ObjectValue = data;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Payroll lines of the given branches whose take-home pay is not yet fully paid (ThucLinh
        /// above DaChiLuong), oldest sheet first. An employee Id of 0 means every employee.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBangLuongChiTietChuaChiLuong>> GetListBangLuongChiTiet_ChuaChiLuong(List<int> ChiNhanh_Ids, int NhanVien_Id)
        {
            var result = new ServiceObjectRepsonse<List<ViewBangLuongChiTietChuaChiLuong>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // No date filter applies, so every owed line of the branches' sheets appears,
                    // whatever its age. Example: ThucLinh 4,000,000 with DaChiLuong 4,000,000
                    // gives 0 and is left out. ThucLinh 4,000,000 with DaChiLuong null is kept
                    // with ConNo 4,000,000. A line paid beyond ThucLinh gives a negative
                    // difference and is also left out.
                    var data = (from x in db.BangLuongChiTiets
                                where (x.ThucLinh ?? 0) - (x.DaChiLuong ?? 0) > 0 && (NhanVien_Id == 0 || x.NhanVien_Id == NhanVien_Id)
                                join b in db.BangLuongs on x.BangLuong_Id equals b.Id
                                where ChiNhanh_Ids.Contains(b.ChiNhanh_Id.Value)
                                join jnv in db.DoiTuongs on x.NhanVien_Id equals jnv.Id into gnv
                                from nv in gnv.DefaultIfEmpty()
                                orderby b.NgayChungTu, b.SoChungTu, x.LineNo
                                select new ViewBangLuongChiTietChuaChiLuong
                                {
                                    // Chon is set here, not read from the database, so every
                                    // returned row starts unselected.
                                    Chon = false,
                                    LineNo = x.LineNo,
                                    Id = x.Id,
                                    BangLuong_Id = x.BangLuong_Id,
                                    SoChungTu = b.SoChungTu,
                                    NgayChungTu = b.NgayChungTu,
                                    NhanVien_Id = x.NhanVien_Id ?? 0,
                                    MaNhanVien = nv.MaDoiTuong,
                                    TenNhanVien = nv.Ten,
                                    LuongCoBan = x.LuongCoBan ?? 0,
                                    PhuCap = x.PhuCap ?? 0,
                                    TongLuong = x.TongLuong ?? 0,
                                    NgayCong = x.NgayCong ?? 0,
                                    TienLuongThucTe = x.TienLuongThucTe ?? 0,
                                    GiamTru = x.GiamTru ?? 0,
                                    GhiChuGiamTru = x.GhiChuGiamTru,
                                    TongThuNhap = x.TongThuNhap ?? 0,
                                    TamUng = x.TamUng ?? 0,
                                    ThucLinh = x.ThucLinh ?? 0,
                                    DaChiLuong = x.DaChiLuong ?? 0,
                                    ConNo = (x.ThucLinh ?? 0) - (x.DaChiLuong ?? 0)
                                }).ToList();
                    result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    result.ObjectValue = data;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Base salaries of the employees of the given branches; the row Id is the employee Id.
        /// TongLuong is base salary plus allowance.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewLuongCoBan>> GetListLuongCoBan(List<int> ChiNhanh_Ids)
        {
            var result = new ServiceObjectRepsonse<List<ViewLuongCoBan>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // The inner join on x.Id equals nv.Id makes a base-salary row's key the
                    // employee's own Id. Rows naming no employee are dropped, and employees
                    // without a row are not listed. The branch filter uses the employee's current
                    // ChiNhanh_Id. A second left join on DoiTuongs gives the last editor's name
                    // from NguoiSua_Id, null when none is recorded.
                    var data = (from x in db.LuongCoBans
                                join nv in db.DoiTuongs on x.Id equals nv.Id
                                where ChiNhanh_Ids.Contains(nv.ChiNhanh_Id.Value)
                                join jcn in db.ChiNhanhs on nv.ChiNhanh_Id equals jcn.Id into gcn
                                from cn in gcn.DefaultIfEmpty()
                                join jns in db.DoiTuongs on x.NguoiSua_Id equals jns.Id into gns
                                from ns in gns.DefaultIfEmpty()
                                orderby nv.MaDoiTuong
                                select new ViewLuongCoBan
                                {
                                    // Example: Luong 6,000,000 and PhuCap 1,500,000 give TongLuong
                                    // 7,500,000. A null PhuCap counts as 0, giving 6,000,000.
                                    Id = x.Id,
                                    MaChiNhanh = cn.Ma,
                                    MaNhanVien = nv.MaDoiTuong,
                                    TenNhanVien = nv.Ten,
                                    LuongCoBan = x.Luong ?? 0,
                                    PhuCap = x.PhuCap ?? 0,
                                    TongLuong = (x.Luong ?? 0) + (x.PhuCap ?? 0),
                                    TienBaoHiem = x.TienBaoHiem ?? 0,
                                    NgayCapNhat = x.NgaySua,
                                    NguoiCapNhat = x.NguoiSua_Id ?? 0,
                                    TenNguoiCapNhat = ns.Ten,
                                    GhiChu = x.GhiChu
                                }).ToList();
                    result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    result.ObjectValue = data;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// The base salary of one employee (Id is the employee Id), without names. When there is no
        /// record, the status keeps its default and ObjectValue stays null.
        /// </summary>
        public ServiceObjectRepsonse<ViewLuongCoBan> GetLuongCoBanById(int Id)
        {
            var result = new ServiceObjectRepsonse<ViewLuongCoBan>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // The projection runs in the query, so only the listed columns are read.
                    // SingleOrDefault throws if two rows share the Id, which ends as SERVER_ERROR.
                    var data = db.LuongCoBans.Where(p => p.Id == Id).Select(x => new ViewLuongCoBan
                    {
                        Id = x.Id,
                        LuongCoBan = x.Luong ?? 0,
                        PhuCap = x.PhuCap ?? 0,
                        TongLuong = (x.Luong ?? 0) + (x.PhuCap ?? 0),
                        TienBaoHiem = x.TienBaoHiem ?? 0,
                        NgayCapNhat = x.NgaySua,
                        NguoiCapNhat = x.NguoiSua_Id ?? 0,
                        GhiChu = x.GhiChu
                    }).SingleOrDefault();
                    if (data != null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = data;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Sales-bonus settings of the employees of the given branches; the row Id is the employee
        /// Id.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewCauHinhThuongDoanhSo>> GetListCauHinhThuongDoanhSo(List<int> ChiNhanh_Ids)
        {
            var result = new ServiceObjectRepsonse<List<ViewCauHinhThuongDoanhSo>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Same join shape as GetListLuongCoBan: the setting's Id is the employee Id
                    // and the branch comes from the employee. MucDoanhSo, TyLeThuong and
                    // NguoiSua_Id are copied without the ?? 0 defaults used for base salaries.
                    var data = (from x in db.CauHinhThuongDoanhSoes
                                join nv in db.DoiTuongs on x.Id equals nv.Id
                                where ChiNhanh_Ids.Contains(nv.ChiNhanh_Id.Value)
                                join jcn in db.ChiNhanhs on nv.ChiNhanh_Id equals jcn.Id into gcn
                                from cn in gcn.DefaultIfEmpty()
                                join jns in db.DoiTuongs on x.NguoiSua_Id equals jns.Id into gns
                                from ns in gns.DefaultIfEmpty()
                                orderby nv.MaDoiTuong
                                select new ViewCauHinhThuongDoanhSo
                                {
                                    Id = x.Id,
                                    MaChiNhanh = cn.Ma,
                                    MaNhanVien = nv.MaDoiTuong,
                                    TenNhanVien = nv.Ten,
                                    MucDoanhSo = x.MucDoanhSo,
                                    TyLeThuong = x.TyLeThuong,
                                    NgayCapNhat = x.NgaySua,
                                    NguoiCapNhat = x.NguoiSua_Id,
                                    TenNguoiCapNhat = ns.Ten,
                                    GhiChu = x.GhiChu
                                }).ToList();
                    result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    result.ObjectValue = data;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// The sales-bonus setting of one employee (Id is the employee Id). When there is no
        /// record, the status keeps its default and ObjectValue stays null.
        /// </summary>
        public ServiceObjectRepsonse<CauHinhThuongDoanhSo> GetCauHinhThuongDoanhSoById(int Id)
        {
            var result = new ServiceObjectRepsonse<CauHinhThuongDoanhSo>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Hands back the entity itself rather than a view, so every stored column is
                    // present. It is detached once the context is disposed.
                    var data = db.CauHinhThuongDoanhSoes.SingleOrDefault(p => p.Id == Id);
                    if (data != null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = data;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Unpaid and paid absences of the given branches dated in the whole-day range, with the
        /// number of the payroll sheet that took them, if any. An employee Id of 0 means every
        /// employee.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewNghiKhongPhep>> GetListNghiKhongPhep(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay, int NhanVien_Id)
        {
            // Same whole-day widening as GetListBangLuong.
            TuNgay = TuNgay.Date + new TimeSpan(0, 0, 0);
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);
            var result = new ServiceObjectRepsonse<List<ViewNghiKhongPhep>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Two more left joins go from the absence through
                    // BangLuongChiTietNghiKhongPheps to BangLuongs to find the sheet that took it.
                    // An absence with no link gives one row with a null SoBangLuong. One named by
                    // links on two sheets would appear twice, once per sheet number. Both the
                    // employee and branch filters apply to the absence row.
                    var data = (from x in db.NghiKhongPheps
                                where x.NgayChungTu >= TuNgay && x.NgayChungTu <= DenNgay && ChiNhanh_Ids.Contains(x.ChiNhanh_Id.Value)
                                && (NhanVien_Id == 0 || x.NhanVien_Id == NhanVien_Id)
                                join jcn in db.ChiNhanhs on x.ChiNhanh_Id equals jcn.Id into gcn
                                from cn in gcn.DefaultIfEmpty()
                                join jnv in db.DoiTuongs on x.NhanVien_Id equals jnv.Id into gnv
                                from nv in gnv.DefaultIfEmpty()
                                join jt in db.BangLuongChiTietNghiKhongPheps on x.Id equals jt.NghiKhongPhep_Id into gt
                                from t in gt.DefaultIfEmpty()
                                join jb in db.BangLuongs on t.BangLuong_Id equals jb.Id into gb
                                from b in gb.DefaultIfEmpty()
                                orderby x.NgayChungTu descending, x.SoChungTu descending
                                select new ViewNghiKhongPhep
                                {
                                    Id = x.Id,
                                    MaChiNhanh = cn.Ma,
                                    SoChungTu = x.SoChungTu,
                                    NgayChungTu = x.NgayChungTu,
                                    NhanVien_Id = x.NhanVien_Id ?? 0,
                                    MaNhanVien = nv.MaDoiTuong,
                                    TenNhanVien = nv.Ten,
                                    SoNgayNghi = x.SoNgayNghi ?? 0,
                                    IsCoPhep = x.IsCoPhep,
                                    SoBangLuong = b.SoChungTu,
                                    GhiChu = x.GhiChu
                                }).ToList();
                    result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    result.ObjectValue = data;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Allowance, overtime and lateness vouchers of the given branches dated in the whole-day
        /// range, with the number of the payroll sheet that took them, if any. An employee or
        /// allowance type of 0 means no filter on it.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewPhuCapTangLuong>> GetListPhuCapTangLuong(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay, int NhanVien_Id, int LoaiPhuCap_Id)
        {
            // Same whole-day widening as GetListBangLuong.
            TuNgay = TuNgay.Date + new TimeSpan(0, 0, 0);
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);
            var result = new ServiceObjectRepsonse<List<ViewPhuCapTangLuong>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // The allowance-type filter compares with the voucher's LoaiPhuCap column, and
                    // 0 turns it off. So NhanVien_Id 0 with LoaiPhuCap_Id 3 lists every employee's
                    // vouchers of type 3. The link and sheet left joins fill SoBangLuong as in
                    // GetListNghiKhongPhep, null while no sheet has taken the voucher.
                    var data = (from x in db.PhuCapTangLuongs
                                where x.NgayChungTu >= TuNgay && x.NgayChungTu <= DenNgay && ChiNhanh_Ids.Contains(x.ChiNhanh_Id.Value)
                                && (NhanVien_Id == 0 || x.NhanVien_Id == NhanVien_Id) && (LoaiPhuCap_Id == 0 || x.LoaiPhuCap == LoaiPhuCap_Id)
                                join jcn in db.ChiNhanhs on x.ChiNhanh_Id equals jcn.Id into gcn
                                from cn in gcn.DefaultIfEmpty()
                                join jnv in db.DoiTuongs on x.NhanVien_Id equals jnv.Id into gnv
                                from nv in gnv.DefaultIfEmpty()
                                join jl in db.LoaiPhuCaps on x.LoaiPhuCap equals jl.Id into gl
                                from l in gl.DefaultIfEmpty()
                                join jt in db.BangLuongChiTietPhuCapTangLuongs on x.Id equals jt.PhuCapTangLuong_Id into gt
                                from t in gt.DefaultIfEmpty()
                                join jb in db.BangLuongs on t.BangLuong_Id equals jb.Id into gb
                                from b in gb.DefaultIfEmpty()
                                orderby x.NgayChungTu descending, x.SoChungTu descending
                                select new ViewPhuCapTangLuong
                                {
                                    // Chon starts false on each row and is not a stored column.
                                    // Every rate and amount, including the three overtime tiers
                                    // and meal support, is copied with null read as 0.
                                    Id = x.Id,
                                    Chon = false,
                                    MaChiNhanh = cn.Ma,
                                    SoChungTu = x.SoChungTu,
                                    NgayChungTu = x.NgayChungTu,
                                    Thu = x.Thu,
                                    NhanVien_Id = x.NhanVien_Id ?? 0,
                                    MaNhanVien = nv.MaDoiTuong,
                                    TenNhanVien = nv.Ten,
                                    LoaiPhuCap = x.LoaiPhuCap ?? 0,
                                    TenLoaiPhuCap = l.Ten,
                                    GioVao = x.GioVao,
                                    GioRa = x.GioRa,
                                    CongHanhChinh = x.CongHanhChinh ?? 0,
                                    CongHanhChinhChuNhat = x.CongHanhChinhChuNhat ?? 0,
                                    HeSoTangCa = x.HeSoTangCa ?? 0,
                                    SoPhutTre = x.SoPhutTre ?? 0,
                                    SoPhutVeSom = x.SoPhutVeSom ?? 0,
                                    DonGiaTre = x.DonGiaTre ?? 0,
                                    TienTre = x.TienTre ?? 0,
                                    SoGioTangCa = x.SoGioTangCa ?? 0,
                                    DonGiaTangCa = x.DonGiaTangCa ?? 0,
                                    TienTangCa = x.TienTangCa ?? 0,
                                    SoGioTangCa2 = x.SoGioTangCa2 ?? 0,
                                    DonGiaTangCa2 = x.DonGiaTangCa2 ?? 0,
                                    TienTangCa2 = x.TienTangCa2 ?? 0,
                                    SoGioTangCa3 = x.SoGioTangCa3 ?? 0,
                                    DonGiaTangCa3 = x.DonGiaTangCa3 ?? 0,
                                    TienTangCa3 = x.TienTangCa3 ?? 0,
                                    HoTroTienAn = x.HoTroTienAn ?? 0,
                                    TienAn = x.TienAn ?? 0,
                                    SoTien = x.SoTien ?? 0,
                                    SoBangLuong = b.SoChungTu,
                                    DienGiai = x.DienGiai
                                }).ToList();
                    result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    result.ObjectValue = data;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// The lines of one salary-advance voucher in LineNo order.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewTamUngChiTiet>> GetListTamUngChiTiet(Guid TamUng_Id)
        {
            var result = new ServiceObjectRepsonse<List<ViewTamUngChiTiet>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Lines come from TamUngChiTiets in LineNo order. SoTien and DaChi read as 0
                    // when null, and a missing employee row leaves code and name null.
                    var data = (from x in db.TamUngChiTiets
                                where x.TamUng_Id == TamUng_Id
                                join jnv in db.DoiTuongs on x.NhanVien_Id equals jnv.Id into gnv
                                from nv in gnv.DefaultIfEmpty()
                                orderby x.LineNo
                                select new ViewTamUngChiTiet
                                {
                                    LineNo = x.LineNo,
                                    Id = x.Id,
                                    TamUng_Id = x.TamUng_Id,
                                    NhanVien_Id = x.NhanVien_Id ?? 0,
                                    MaNhanVien = nv.MaDoiTuong,
                                    TenNhanVien = nv.Ten,
                                    SoTien = x.SoTien ?? 0,
                                    DaChi = x.DaChi ?? 0
                                }).ToList();
                    result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    result.ObjectValue = data;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Absences of one employee in the branch that no payroll line has taken yet, as new
        /// payroll detail lines (each with a fresh Id).
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBangLuongChiTietNghiKhongPhep>> GetNghiKhongPhepChuaThamChieuByNhanVien(int ChiNhanh_Id, int NhanVien_Id)
        {
            var result = new ServiceObjectRepsonse<List<ViewBangLuongChiTietNghiKhongPhep>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // The NOT EXISTS test against BangLuongChiTietNghiKhongPheps drops any absence
                    // a link row on any sheet already names. Deleting that sheet, or saving it
                    // without the link, makes the absence show here again. No date limit applies:
                    // all untaken absences of the employee in the branch appear, oldest first.
                    var data = (from x in db.NghiKhongPheps
                                where x.ChiNhanh_Id == ChiNhanh_Id && x.NhanVien_Id == NhanVien_Id
                                && !db.BangLuongChiTietNghiKhongPheps.Any(t => t.NghiKhongPhep_Id == x.Id)
                                join jnv in db.DoiTuongs on x.NhanVien_Id equals jnv.Id into gnv
                                from nv in gnv.DefaultIfEmpty()
                                orderby x.NgayChungTu, x.SoChungTu
                                select new ViewBangLuongChiTietNghiKhongPhep
                                {
                                    NghiKhongPhep_Id = x.Id,
                                    SoChungTu = x.SoChungTu,
                                    NgayChungTu = x.NgayChungTu,
                                    NhanVien_Id = x.NhanVien_Id ?? 0,
                                    MaNhanVien = nv.MaDoiTuong,
                                    TenNhanVien = nv.Ten,
                                    SoNgayNghi = x.SoNgayNghi ?? 0,
                                    IsCoPhep = x.IsCoPhep,
                                    GhiChu = x.GhiChu
                                }).ToList();
                    // Fresh Ids are made in memory after ToList. The rows carry no BangLuong_Id or
                    // BangLuongChiTiet_Id yet, so whoever saves them must set both.
                    // BangLuongChiTiet_Id must equal the Id of the payroll line they belong to for
                    // GetListBangLuongChiTiet(Guid) to find them again.
                    data.ForEach(p => p.Id = Guid.NewGuid());
                    result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    result.ObjectValue = data;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Allowance vouchers of the given branches dated in the whole-day range that no payroll
        /// line has taken yet. An employee Id of 0 means every employee.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewPhuCapTangLuongChuaThamChieu>> GetPhuCapTangLuongChuaThamChieu(List<int> ChiNhanh_Ids, int NhanVien_Id, DateTime TuNgay, DateTime DenNgay)
        {
            // Same whole-day widening as GetListBangLuong.
            TuNgay = TuNgay.Date + new TimeSpan(0, 0, 0);
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);
            var result = new ServiceObjectRepsonse<List<ViewPhuCapTangLuongChuaThamChieu>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Same NOT EXISTS rule as the per-employee absence query, here over a date
                    // range and several branches. Results run oldest first, with Chon false on
                    // each, and the type name comes from a left join on LoaiPhuCaps.
                    var data = (from x in db.PhuCapTangLuongs
                                where x.NgayChungTu >= TuNgay && x.NgayChungTu <= DenNgay && ChiNhanh_Ids.Contains(x.ChiNhanh_Id.Value)
                                && (NhanVien_Id == 0 || x.NhanVien_Id == NhanVien_Id)
                                && !db.BangLuongChiTietPhuCapTangLuongs.Any(t => t.PhuCapTangLuong_Id == x.Id)
                                join jcn in db.ChiNhanhs on x.ChiNhanh_Id equals jcn.Id into gcn
                                from cn in gcn.DefaultIfEmpty()
                                join jnv in db.DoiTuongs on x.NhanVien_Id equals jnv.Id into gnv
                                from nv in gnv.DefaultIfEmpty()
                                join jl in db.LoaiPhuCaps on x.LoaiPhuCap equals jl.Id into gl
                                from l in gl.DefaultIfEmpty()
                                orderby x.NgayChungTu, x.SoChungTu
                                select new ViewPhuCapTangLuongChuaThamChieu
                                {
                                    Chon = false,
                                    PhuCapTangLuong_Id = x.Id,
                                    MaChiNhanh = cn.Ma,
                                    SoChungTu = x.SoChungTu,
                                    NgayChungTu = x.NgayChungTu,
                                    NhanVien_Id = x.NhanVien_Id ?? 0,
                                    MaNhanVien = nv.MaDoiTuong,
                                    TenNhanVien = nv.Ten,
                                    LoaiPhuCap = x.LoaiPhuCap ?? 0,
                                    TenLoaiPhuCap = l.Ten,
                                    SoTien = x.SoTien ?? 0,
                                    DienGiai = x.DienGiai
                                }).ToList();
                    result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    result.ObjectValue = data;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Allowance vouchers of one employee in the branch that no payroll line has taken yet, as
        /// new payroll detail lines (each with a fresh Id).
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBangLuongChiTietPhuCapTangLuong>> GetPhuCapTangLuongChuaThamChieuByNhanVien(int ChiNhanh_Id, int NhanVien_Id)
        {
            var result = new ServiceObjectRepsonse<List<ViewBangLuongChiTietPhuCapTangLuong>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // No date limit applies. The query matches one branch and one employee
                    // exactly, so NhanVien_Id 0 here matches only rows stored with employee 0
                    // rather than everyone.
                    var data = (from x in db.PhuCapTangLuongs
                                where x.ChiNhanh_Id == ChiNhanh_Id && x.NhanVien_Id == NhanVien_Id
                                && !db.BangLuongChiTietPhuCapTangLuongs.Any(t => t.PhuCapTangLuong_Id == x.Id)
                                join jnv in db.DoiTuongs on x.NhanVien_Id equals jnv.Id into gnv
                                from nv in gnv.DefaultIfEmpty()
                                join jl in db.LoaiPhuCaps on x.LoaiPhuCap equals jl.Id into gl
                                from l in gl.DefaultIfEmpty()
                                orderby x.NgayChungTu, x.SoChungTu
                                select new ViewBangLuongChiTietPhuCapTangLuong
                                {
                                    PhuCapTangLuong_Id = x.Id,
                                    SoChungTu = x.SoChungTu,
                                    NgayChungTu = x.NgayChungTu,
                                    Thu = x.Thu,
                                    NhanVien_Id = x.NhanVien_Id ?? 0,
                                    MaNhanVien = nv.MaDoiTuong,
                                    TenNhanVien = nv.Ten,
                                    GioVao = x.GioVao,
                                    GioRa = x.GioRa,
                                    CongChuNhat = x.CongHanhChinhChuNhat ?? 0,
                                    LoaiPhuCap = x.LoaiPhuCap ?? 0,
                                    TenLoaiPhuCap = l.Ten,
                                    SoGioTangCa = x.SoGioTangCa ?? 0,
                                    TienTangCa = x.TienTangCa ?? 0,
                                    TienAn = x.TienAn ?? 0,
                                    SoPhutTre = x.SoPhutTre ?? 0,
                                    TienTre = x.TienTre ?? 0,
                                    SoPhutVeSom = x.SoPhutVeSom ?? 0,
                                    SoTien = x.SoTien ?? 0,
                                    DienGiai = x.DienGiai
                                }).ToList();
                    // Fresh link Ids are assigned after loading, with the same linking duties as
                    // in GetNghiKhongPhepChuaThamChieuByNhanVien.
                    data.ForEach(p => p.Id = Guid.NewGuid());
                    result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    result.ObjectValue = data;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Advance payouts (cash lines of type CHI_TAMUNG) to one employee in the branch that no
        /// payroll line has taken yet, as new payroll detail lines (each with a fresh Id).
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBangLuongChiTietTamUng>> GetTamUngChuaThamChieuByNhanVien(int ChiNhanh_Id, int NhanVien_Id)
        {
            var result = new ServiceObjectRepsonse<List<ViewBangLuongChiTietTamUng>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Advances come from cash-voucher lines whose LoaiThuChi_Id is the literal
                    // CHI_TAMUNG, not from TamUngs. The NOT EXISTS test is keyed on the cash line
                    // Id, so two lines of one cash voucher are taken independently. The inner join
                    // to ChungTuQuys drops lines whose voucher header is missing. DienGiai here
                    // comes from the header, while GetPhieuChiTamUngChuaThamChieu takes it from
                    // the line.
                    var data = (from x in db.ChungTuQuyChiTiets
                                where x.LoaiThuChi_Id == "CHI_TAMUNG" && x.ChiNhanh_Id == ChiNhanh_Id && x.DoiTuong_Id == NhanVien_Id
                                && !db.BangLuongChiTietTamUngs.Any(t => t.ChungTuQuyChiTiet_Id == x.Id)
                                join c in db.ChungTuQuys on x.ChungTuQuy_Id equals c.Id
                                join jnv in db.DoiTuongs on x.DoiTuong_Id equals jnv.Id into gnv
                                from nv in gnv.DefaultIfEmpty()
                                orderby x.NgayThang
                                select new ViewBangLuongChiTietTamUng
                                {
                                    ChungTuQuy_Id = x.ChungTuQuy_Id,
                                    ChungTuQuyChiTiet_Id = x.Id,
                                    SoChungTu = c.SoChungTu,
                                    NgayChungTu = c.NgayChungTu,
                                    NhanVien_Id = x.DoiTuong_Id,
                                    MaNhanVien = nv.MaDoiTuong,
                                    TenNhanVien = nv.Ten,
                                    SoTien = x.SoTien,
                                    DienGiai = c.DienGiai
                                }).ToList();
                    // Each row gets a new Id for its future link row, as for absences and
                    // allowance vouchers.
                    data.ForEach(p => p.Id = Guid.NewGuid());
                    result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    result.ObjectValue = data;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Advance payouts (cash lines of type CHI_TAMUNG) of the given branches dated in the
        /// whole-day range that no payroll line has taken yet. An employee Id of 0 means every
        /// employee.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewPhieuChiTamUngChuaThamChieu>> GetPhieuChiTamUngChuaThamChieu(List<int> ChiNhanh_Ids, int NhanVien_Id, DateTime TuNgay, DateTime DenNgay)
        {
            // Same whole-day widening as GetListBangLuong, applied to the cash line's NgayThang.
            TuNgay = TuNgay.Date + new TimeSpan(0, 0, 0);
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);
            var result = new ServiceObjectRepsonse<List<ViewPhieuChiTamUngChuaThamChieu>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // The date range tests the cash line's NgayThang, while the returned
                    // NgayChungTu is the voucher header's date. Sorting is by line date, then
                    // voucher number. An employee Id of 0 lifts the DoiTuong_Id test.
                    var data = (from x in db.ChungTuQuyChiTiets
                                where x.LoaiThuChi_Id == "CHI_TAMUNG" && x.NgayThang >= TuNgay && x.NgayThang <= DenNgay && ChiNhanh_Ids.Contains(x.ChiNhanh_Id.Value)
                                && (NhanVien_Id == 0 || x.DoiTuong_Id == NhanVien_Id)
                                && !db.BangLuongChiTietTamUngs.Any(t => t.ChungTuQuyChiTiet_Id == x.Id)
                                join c in db.ChungTuQuys on x.ChungTuQuy_Id equals c.Id
                                join jcn in db.ChiNhanhs on x.ChiNhanh_Id equals jcn.Id into gcn
                                from cn in gcn.DefaultIfEmpty()
                                join jnv in db.DoiTuongs on x.DoiTuong_Id equals jnv.Id into gnv
                                from nv in gnv.DefaultIfEmpty()
                                orderby x.NgayThang, c.SoChungTu
                                select new ViewPhieuChiTamUngChuaThamChieu
                                {
                                    // NhanVien_Id and SoTien are copied from the cash line without
                                    // the ?? 0 defaults used elsewhere in this class.
                                    Chon = false,
                                    ChungTuQuy_Id = x.ChungTuQuy_Id,
                                    ChungTuQuyChiTiet_Id = x.Id,
                                    MaChiNhanh = cn.Ma,
                                    SoChungTu = c.SoChungTu,
                                    NgayChungTu = c.NgayChungTu,
                                    NhanVien_Id = x.DoiTuong_Id,
                                    MaNhanVien = nv.MaDoiTuong,
                                    TenNhanVien = nv.Ten,
                                    SoTien = x.SoTien,
                                    DienGiai = x.DienGiai
                                }).ToList();
                    result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    result.ObjectValue = data;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        #endregion
        #region INSERT
        /// <summary>
        /// Rejects a SoChungTu already used by any absence voucher, in any branch or on any day,
        /// with ALREADY_EXISTS and a message for the user. Otherwise it adds q and saves. SUCCESS
        /// needs SaveChanges to report at least one written row, and ObjectValue is the same q
        /// instance the caller passed.
        /// </summary>
        public ServiceObjectRepsonse<NghiKhongPhep> InsertNghiKhongPhep(NghiKhongPhep q)
        {
            var result = new ServiceObjectRepsonse<NghiKhongPhep>();
            try
            {
                using (var db = new QUARIRELEntities())
                {

                    // Kiem tra trung
                    var isExisted = db.NghiKhongPheps.Any(x => x.SoChungTu == q.SoChungTu);
                    if (isExisted)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                        result.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }

                    db.NghiKhongPheps.Add(q);
                    // flag is the number of rows written; for a single new voucher it is 1.
                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        #endregion
        #region UPDATE
        /// <summary>
        /// The uniqueness check looks only at other rows (x.Id != q.Id), so keeping the voucher's
        /// own number passes. The stored row is loaded and SetValues copies q's scalar properties
        /// onto it, so EF writes only the columns whose values differ. If q matches the stored row
        /// in every column, SaveChanges returns 0 and the status stays at its starting value rather
        /// than SUCCESS.
        /// </summary>
        public ServiceObjectRepsonse<NghiKhongPhep> UpdateNghiKhongPhep(NghiKhongPhep q)
        {
            var result = new ServiceObjectRepsonse<NghiKhongPhep>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Kiem tra trung
                    var isExisted = db.NghiKhongPheps.Any(x => x.SoChungTu == q.SoChungTu && x.Id != q.Id);
                    if (isExisted)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                        result.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }

                    // The duplicate check runs before the existence check. An unknown Id whose
                    // number clashes with another voucher gets ALREADY_EXISTS, not ITEM_NOT_EXIST.
                    var q1 = db.NghiKhongPheps.FirstOrDefault(x => x.Id == q.Id);
                    if (q1 == null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ITEM_NOT_EXIST;
                        result.Description = "Chứng từ này không tồn tại!";
                        return result;
                    }

                    db.Entry(q1).CurrentValues.SetValues(q);
                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// A voucher whose Thu is exactly 'Sunday' has its late and early minutes set to 0 before
        /// anything is saved. The test is a case-sensitive string match, so 'sunday' or another
        /// spelling keeps the minutes. It runs outside the try block, so a null q throws
        /// NullReferenceException to the caller instead of giving SERVER_ERROR.
        /// </summary>
        public ServiceObjectRepsonse<PhuCapTangLuong> InsertPhuCapTangLuong(PhuCapTangLuong q)
        {
            if (q.Thu == "Sunday")
            {
                q.SoPhutTre = 0;
                q.SoPhutVeSom = 0;
            }
            var result = new ServiceObjectRepsonse<PhuCapTangLuong>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Kiem tra trung
                    var isExisted = db.PhuCapTangLuongs.Any(x => x.SoChungTu == q.SoChungTu);
                    // Same duplicate-number rule as InsertNghiKhongPhep, checked across all
                    // allowance vouchers.
                    if (isExisted)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                        result.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }

                    db.PhuCapTangLuongs.Add(q);
                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Applies the Sunday rule from InsertPhuCapTangLuong before updating, so editing a voucher
        /// to Sunday clears its stored minutes too. The rest follows UpdateNghiKhongPhep. A sheet
        /// that already took this voucher keeps its own SoTien in the link row, while the hours and
        /// amounts GetListBangLuongChiTiet(Guid) shows change with this update.
        /// </summary>
        public ServiceObjectRepsonse<PhuCapTangLuong> UpdatePhuCapTangLuong(PhuCapTangLuong q)
        {
            if (q.Thu == "Sunday")
            {
                q.SoPhutTre = 0;
                q.SoPhutVeSom = 0;
            }
            var result = new ServiceObjectRepsonse<PhuCapTangLuong>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Kiem tra trung
                    var isExisted = db.PhuCapTangLuongs.Any(x => x.SoChungTu == q.SoChungTu && x.Id != q.Id);
                    if (isExisted)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                        result.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }

                    var q1 = db.PhuCapTangLuongs.FirstOrDefault(x => x.Id == q.Id);
                    if (q1 == null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ITEM_NOT_EXIST;
                        result.Description = "Chứng từ này không tồn tại!";
                        return result;
                    }

                    // SetValues copies only scalar properties of q; Id is part of them but equals
                    // the loaded row's Id, so the key is unchanged.
                    db.Entry(q1).CurrentValues.SetValues(q);
                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Saves the base-salary list of one branch: rows of the branch's employees left out of the
        /// list are deleted, the others inserted or updated by employee Id, in one SaveChanges.
        /// An unchanged list saves nothing and still gives SUCCESS.
        /// </summary>
        public ServiceResponse UpdateLuongCoBan(int ChiNhanh_Id, List<ViewLuongCoBan> list)
        {
            var result = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // ids holds the employee Ids being kept. The delete set is rows whose employee
                    // currently belongs to ChiNhanh_Id and whose Id is not in ids, so other
                    // branches' rows are not deleted and an empty list deletes every row of the
                    // branch. Example: employees 1, 2 and 3 have rows and the list holds 2 and 4.
                    // Rows 1 and 3 are deleted, 2 is updated, and 4 is added, since the loop below
                    // checks no branch.
                    var ids = list.Select(p => p.Id).ToList();
                    var removed = db.LuongCoBans.Where(p => !ids.Contains(p.Id) && db.DoiTuongs.Any(d => d.Id == p.Id && d.ChiNhanh_Id == ChiNhanh_Id)).ToList();
                    foreach (var row in removed)
                    {
                        db.LuongCoBans.Remove(row);
                    }
                    foreach (var item in list)
                    {
                        // Each item costs one query. A missing row is created with the employee Id
                        // as its key. The editor and edit time are copied from the item as given,
                        // not set here.
                        var row = db.LuongCoBans.SingleOrDefault(p => p.Id == item.Id);
                        if (row == null)
                        {
                            row = new LuongCoBan { Id = item.Id };
                            db.LuongCoBans.Add(row);
                        }
                        row.Luong = item.LuongCoBan;
                        row.PhuCap = item.PhuCap;
                        row.TienBaoHiem = item.TienBaoHiem;
                        row.GhiChu = item.GhiChu;
                        row.NgaySua = item.NgayCapNhat;
                        row.NguoiSua_Id = item.NguoiCapNhat;
                    }
                    // One SaveChanges writes the deletes, inserts and updates in a single
                    // transaction. A failure on any row leaves the table as it was and reports
                    // SERVER_ERROR.
                    db.SaveChanges();
                    result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Saves the sales-bonus list of one branch the same way as UpdateLuongCoBan.
        /// </summary>
        public ServiceResponse UpdateCauHinhThuongDoanhSo(int ChiNhanh_Id, List<ViewCauHinhThuongDoanhSo> list)
        {
            var result = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var ids = list.Select(p => p.Id).ToList();
                    // Delete set: sales-bonus rows of this branch's employees that are missing
                    // from the list, worked out as in UpdateLuongCoBan.
                    var removed = db.CauHinhThuongDoanhSoes.Where(p => !ids.Contains(p.Id) && db.DoiTuongs.Any(d => d.Id == p.Id && d.ChiNhanh_Id == ChiNhanh_Id)).ToList();
                    foreach (var row in removed)
                    {
                        db.CauHinhThuongDoanhSoes.Remove(row);
                    }
                    foreach (var item in list)
                    {
                        var row = db.CauHinhThuongDoanhSoes.SingleOrDefault(p => p.Id == item.Id);
                        if (row == null)
                        {
                            row = new CauHinhThuongDoanhSo { Id = item.Id };
                            db.CauHinhThuongDoanhSoes.Add(row);
                        }
                        // Only MucDoanhSo, TyLeThuong, GhiChu and the editor fields are written;
                        // the item's names and branch code are display values and are not stored.
                        row.MucDoanhSo = item.MucDoanhSo;
                        row.TyLeThuong = item.TyLeThuong;
                        row.GhiChu = item.GhiChu;
                        row.NgaySua = item.NgayCapNhat;
                        row.NguoiSua_Id = item.NguoiCapNhat;
                    }
                    db.SaveChanges();
                    result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        #endregion
        #region DELETE
        /// <summary>
        /// Deletes by key without reading the row first: Attach tracks q as unchanged with its Id,
        /// and Remove marks it deleted. If no row has that Id, SaveChanges affects nothing and EF
        /// raises a concurrency exception, giving SERVER_ERROR. No link rows are checked or removed
        /// here; IsNghiKhongPhepDaThamChieu tells whether a sheet names the absence.
        /// </summary>
        public ServiceResponse DeleteNghiKhongPhep(NghiKhongPhep q)
        {
            var result = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    db.NghiKhongPheps.Attach(q);
                    db.NghiKhongPheps.Remove(q);
                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        public ServiceResponse DeletePhuCapTangLuongById(Guid id)
        {
            var result = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Find loads and tracks the voucher. An unknown id makes Find return null, and
                    // Attach then throws ArgumentNullException, which ends as SERVER_ERROR.
                    var q = db.PhuCapTangLuongs.Find(id);
                    db.PhuCapTangLuongs.Attach(q);
                    db.PhuCapTangLuongs.Remove(q);
                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Same key-only delete as DeleteNghiKhongPhep, for an allowance voucher. Link rows naming
        /// it are not looked at.
        /// </summary>
        public ServiceResponse DeletePhuCapTangLuong(PhuCapTangLuong q)
        {
            var result = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    db.PhuCapTangLuongs.Attach(q);
                    db.PhuCapTangLuongs.Remove(q);
                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        } 
        #endregion
        #region Multiple Tables
        /// <summary>
        /// Adds the voucher header and its lines in one SaveChanges, so either all rows are written
        /// or none. Lines are renumbered 1, 2, 3 by their position in chitietList, whatever LineNo
        /// they carried. TamUng_Id on each line is not set here and must come from the caller.
        /// </summary>
        public ServiceObjectRepsonse<TamUng> InsertTamUng(TamUng q, List<TamUngChiTiet> chitietList)
        {
            var result = new ServiceObjectRepsonse<TamUng>();
            try
            {
                using (var db = new QUARIRELEntities())
                {

                    // Kiem tra trung
                    var isExisted = db.TamUngs.Any(x => x.SoChungTu == q.SoChungTu);
                    if (isExisted)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                        result.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }

                    #region Save
                    //Save Chung Tu
                    db.TamUngs.Add(q);

                    foreach (var ct in chitietList)
                    {
                        ct.LineNo = chitietList.IndexOf(ct) + 1;
                        db.TamUngChiTiets.Add(ct);
                    }

                    // A header with three lines makes flag 4, since every written row counts.
                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = q;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Writes the sheet, its lines and the three kinds of link rows in one SaveChanges. Each
        /// list is numbered from 1 by its own position, so the first line and the first advance
        /// link both get LineNo 1. No foreign keys are set here: each line's BangLuong_Id and each
        /// link's BangLuong_Id and BangLuongChiTiet_Id come from the caller. Writing the links
        /// removes the named records from the ChuaThamChieu lists.
        /// </summary>
        public ServiceObjectRepsonse<BangLuong> InsertBangLuong(BangLuong q, List<BangLuongChiTiet> chitietList, List<BangLuongChiTietTamUng> chitietTamUngList, List<BangLuongChiTietPhuCapTangLuong> chitietPhuCapTangLuongList, List<BangLuongChiTietNghiKhongPhep> chitietNghiKhongPhepList)
        {
            var result = new ServiceObjectRepsonse<BangLuong>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    #region Validate
                    // Kiem tra trung
                    var isExisted = db.BangLuongs.Any(x => x.SoChungTu == q.SoChungTu);
                    if (isExisted)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                        result.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }
                    #endregion
                    #region Save
                    db.BangLuongs.Add(q);

                    // Each list may be empty but not null. A null list makes its foreach throw
                    // before SaveChanges, so nothing is written and the result is SERVER_ERROR.
                    foreach (var ct in chitietList)
                    {
                        ct.LineNo = chitietList.IndexOf(ct) + 1;
                        db.BangLuongChiTiets.Add(ct);
                    }

                    // Advance links are numbered across the whole sheet, not per payroll line. Two
                    // links on different lines get 1 and 2 if they sit first and second in the
                    // list.
                    foreach (var ct in chitietTamUngList)
                    {
                        ct.LineNo = chitietTamUngList.IndexOf(ct) + 1;
                        db.BangLuongChiTietTamUngs.Add(ct);
                    }
                    foreach (var ct in chitietPhuCapTangLuongList)
                    {
                        ct.LineNo = chitietPhuCapTangLuongList.IndexOf(ct) + 1;
                        db.BangLuongChiTietPhuCapTangLuongs.Add(ct);
                    }
                    foreach (var ct in chitietNghiKhongPhepList)
                    {
                        ct.LineNo = chitietNghiKhongPhepList.IndexOf(ct) + 1;
                        db.BangLuongChiTietNghiKhongPheps.Add(ct);
                    }

                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = q;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }

        /// <summary>
        /// Replaces the voucher's lines wholesale. Every stored line is marked deleted, the
        /// incoming lines are added and renumbered from 1, and the header's values are copied onto
        /// the loaded row, all in one SaveChanges. Lines the caller leaves out are deleted. When
        /// the voucher had lines, SaveChanges reports rows even if nothing changed, unlike
        /// UpdateNghiKhongPhep.
        /// </summary>
        public ServiceObjectRepsonse<TamUng> UpdateTamUng(TamUng q, List<TamUngChiTiet> chitietList)
        {
            var result = new ServiceObjectRepsonse<TamUng>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    #region Validate
                    // Kiem tra trung
                    var isExisted = db.TamUngs.Any(x => x.SoChungTu == q.SoChungTu && x.Id != q.Id);
                    if (isExisted)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                        result.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }

                    // Kiem tra ton tai
                    var q1 = db.TamUngs.FirstOrDefault(x => x.Id == q.Id);
                    if (q1 == null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ITEM_NOT_EXIST;
                        result.Description = "Chứng từ này không tồn tại!";
                        return result;
                    }

                    // Stored lines are found by the header Id; Remove only queues the deletes,
                    // which reach the database together with the inserts at SaveChanges.
                    var chungtuChiTietList = db.TamUngChiTiets.Where(p => p.TamUng_Id == q.Id).ToList();
                    if (chungtuChiTietList != null && chungtuChiTietList.Count() > 0)
                    {
                        foreach (var ct in chungtuChiTietList)
                        {
                            db.TamUngChiTiets.Remove(ct);
                        }
                    }
                    #endregion
                    #region Save


                    // Them
                    foreach (var ct in chitietList)
                    {
                        ct.LineNo = chitietList.IndexOf(ct) + 1;
                        db.TamUngChiTiets.Add(ct);
                    }


                    //Save Chung Tu
                    db.Entry(q1).CurrentValues.SetValues(q);

                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = q;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Same replace-all pattern as UpdateTamUng, done for the lines and then for each of the
        /// three link tables before the header is copied. Links missing from the new lists are
        /// deleted, which releases their absences, allowance vouchers and advance cash lines back
        /// to the ChuaThamChieu queries. Because everything goes through one SaveChanges, the
        /// delete and re-add of each table succeed or fail together.
        /// </summary>
        public ServiceObjectRepsonse<BangLuong> UpdateBangLuong(BangLuong q, List<BangLuongChiTiet> chitietList, List<BangLuongChiTietTamUng> chitietTamUngList, List<BangLuongChiTietPhuCapTangLuong> chitietPhuCapTangLuongList, List<BangLuongChiTietNghiKhongPhep> chitietNghiKhongPhepList)
        {
            var result = new ServiceObjectRepsonse<BangLuong>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    #region Validate
                    // Kiem tra trung
                    var isExisted = db.BangLuongs.Any(x => x.SoChungTu == q.SoChungTu && x.Id != q.Id);
                    if (isExisted)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                        result.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }

                    // Kiem tra ton tai
                    var q1 = db.BangLuongs.FirstOrDefault(x => x.Id == q.Id);
                    if (q1 == null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ITEM_NOT_EXIST;
                        result.Description = "Chứng từ này không tồn tại!";
                        return result;
                    }

                    // Lines are matched by the sheet's Id. Marking them deleted here and adding
                    // new ones below only queues changes; the database is touched at SaveChanges.
                    var chungtuChiTietList = db.BangLuongChiTiets.Where(p => p.BangLuong_Id == q.Id).ToList();
                    if (chungtuChiTietList != null && chungtuChiTietList.Count() > 0)
                    {
                        foreach (var ct in chungtuChiTietList)
                        {
                            db.BangLuongChiTiets.Remove(ct);
                        }
                    }
                    #endregion
                    #region Save


                    // Them
                    foreach (var ct in chitietList)
                    {
                        ct.LineNo = chitietList.IndexOf(ct) + 1;
                        db.BangLuongChiTiets.Add(ct);
                    }

                    // Advance links of this sheet are removed and the incoming ones added,
                    // renumbered from 1 by list position.
                    var chungtuChiTietTamUngList = db.BangLuongChiTietTamUngs.Where(p => p.BangLuong_Id == q.Id).ToList();
                    if (chungtuChiTietTamUngList != null && chungtuChiTietTamUngList.Count() > 0)
                    {
                        foreach (var ct in chungtuChiTietTamUngList)
                        {
                            db.BangLuongChiTietTamUngs.Remove(ct);
                        }
                    }
                    foreach (var ct in chitietTamUngList)
                    {
                        ct.LineNo = chitietTamUngList.IndexOf(ct) + 1;
                        db.BangLuongChiTietTamUngs.Add(ct);
                    }

                    // Allowance links are replaced the same way. A voucher left out of the new
                    // list becomes untaken again once the save succeeds.
                    var chungtuChiTietPhuCapTangLuongList = db.BangLuongChiTietPhuCapTangLuongs.Where(p => p.BangLuong_Id == q.Id).ToList();
                    if (chungtuChiTietPhuCapTangLuongList != null && chungtuChiTietPhuCapTangLuongList.Count() > 0)
                    {
                        foreach (var ct in chungtuChiTietPhuCapTangLuongList)
                        {
                            db.BangLuongChiTietPhuCapTangLuongs.Remove(ct);
                        }
                    }
                    foreach (var ct in chitietPhuCapTangLuongList)
                    {
                        ct.LineNo = chitietPhuCapTangLuongList.IndexOf(ct) + 1;
                        db.BangLuongChiTietPhuCapTangLuongs.Add(ct);
                    }

                    // Absence links are replaced the same way, last of the three link tables.
                    var chungtuChiTietNghiKhongPhepList = db.BangLuongChiTietNghiKhongPheps.Where(p => p.BangLuong_Id == q.Id).ToList();
                    if (chungtuChiTietNghiKhongPhepList != null && chungtuChiTietNghiKhongPhepList.Count() > 0)
                    {
                        foreach (var ct in chungtuChiTietNghiKhongPhepList)
                        {
                            db.BangLuongChiTietNghiKhongPheps.Remove(ct);
                        }
                    }
                    foreach (var ct in chitietNghiKhongPhepList)
                    {
                        ct.LineNo = chitietNghiKhongPhepList.IndexOf(ct) + 1;
                        db.BangLuongChiTietNghiKhongPheps.Add(ct);
                    }

                    //Save Chung Tu
                    db.Entry(q1).CurrentValues.SetValues(q);

                    // Reports SUCCESS when any row changed. That holds whenever old lines or links
                    // existed or new ones were given, even if the header itself is unchanged.
                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = q;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Deletes the three link tables first, then the lines, then the header attached from q, in
        /// one SaveChanges. Removing the links releases every absence, allowance voucher and
        /// advance cash line the sheet had taken, so they show up again in the ChuaThamChieu
        /// queries. If the header row is gone, SaveChanges raises a concurrency error, nothing is
        /// deleted, and the result is SERVER_ERROR.
        /// </summary>
        public ServiceResponse DeleteBangLuong(BangLuong q)
        {
            var result = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    #region Save

                    // Xoa
                    var chungtuChiTietTamUngList = db.BangLuongChiTietTamUngs.Where(p => p.BangLuong_Id == q.Id).ToList();
                    if (chungtuChiTietTamUngList != null && chungtuChiTietTamUngList.Count() > 0)
                    {
                        foreach (var ct in chungtuChiTietTamUngList)
                        {
                            db.BangLuongChiTietTamUngs.Remove(ct);
                        }
                    }

                    var chungtuChiTietPhuCapTangLuongList = db.BangLuongChiTietPhuCapTangLuongs.Where(p => p.BangLuong_Id == q.Id).ToList();
                    if (chungtuChiTietPhuCapTangLuongList != null && chungtuChiTietPhuCapTangLuongList.Count() > 0)
                    {
                        foreach (var ct in chungtuChiTietPhuCapTangLuongList)
                        {
                            db.BangLuongChiTietPhuCapTangLuongs.Remove(ct);
                        }
                    }

                    var chungtuChiTietNghiKhongPhepList = db.BangLuongChiTietNghiKhongPheps.Where(p => p.BangLuong_Id == q.Id).ToList();
                    if (chungtuChiTietNghiKhongPhepList != null && chungtuChiTietNghiKhongPhepList.Count() > 0)
                    {
                        foreach (var ct in chungtuChiTietNghiKhongPhepList)
                        {
                            db.BangLuongChiTietNghiKhongPheps.Remove(ct);
                        }
                    }

                    var chungtuChiTietList = db.BangLuongChiTiets.Where(p => p.BangLuong_Id == q.Id).ToList();
                    if (chungtuChiTietList != null && chungtuChiTietList.Count() > 0)
                    {
                        foreach (var ct in chungtuChiTietList)
                        {
                            db.BangLuongChiTiets.Remove(ct);
                        }
                    }

                    //Save Chung Tu
                    db.BangLuongs.Attach(q);
                    // Attach works here because this context loaded only the sheet's lines and
                    // links, never the header. q is therefore not already tracked, and only its Id
                    // is needed to delete it.
                    db.BangLuongs.Remove(q);

                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Removes the voucher's lines, then the header attached from q, in one SaveChanges.
        /// BangLuongChiTietTamUngs is not touched, since those links are keyed on cash lines, not
        /// on TamUng rows.
        /// </summary>
        public ServiceResponse DeleteTamUng(TamUng q)
        {
            var result = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    #region Save

                    // Xoa
                    var chungtuChiTietList = db.TamUngChiTiets.Where(p => p.TamUng_Id == q.Id).ToList();
                    if (chungtuChiTietList != null && chungtuChiTietList.Count() > 0)
                    {
                        foreach (var ct in chungtuChiTietList)
                        {
                            db.TamUngChiTiets.Remove(ct);
                        }
                    }

                    //Save Chung Tu
                    db.TamUngs.Attach(q);
                    // A header with no stored lines still deletes; flag is then 1, or the call
                    // ends as SERVER_ERROR if the header row is already gone.
                    db.TamUngs.Remove(q);

                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Looks for any link row naming the absence. The status is SUCCESS when one exists,
        /// meaning a sheet has taken it, and ALREADY_EXISTS when none does. So SUCCESS here reads
        /// as taken, not as a plain successful call.
        /// </summary>
        public ServiceResponse IsNghiKhongPhepDaThamChieu(Guid NghiKhongPhep_Id)
        {
            var result = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var data = (from x in db.BangLuongChiTietNghiKhongPheps where x.NghiKhongPhep_Id == NghiKhongPhep_Id select x).FirstOrDefault();
                    if (data != null)
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    else
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Same test and status meaning as IsNghiKhongPhepDaThamChieu, for allowance vouchers.
        /// </summary>
        public ServiceResponse IsPhuCapTangLuongDaThamChieu(Guid PhuCapTangLuong_Id)
        {
            var result = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var data = (from x in db.BangLuongChiTietPhuCapTangLuongs where x.PhuCapTangLuong_Id == PhuCapTangLuong_Id select x).FirstOrDefault();
                    if (data != null)
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    else
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Same test and status meaning, keyed on the cash line Id (ChungTuQuyChiTiet_Id), which is
        /// the key the advance ChuaThamChieu queries use.
        /// </summary>
        public ServiceResponse IsTamUngDaThamChieu(Guid ChungTuQuyChiTiet_Id)
        {
            var result = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var data = (from x in db.BangLuongChiTietTamUngs where x.ChungTuQuyChiTiet_Id == ChungTuQuyChiTiet_Id select x).FirstOrDefault();
                    if (data != null)
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    else
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        #endregion
    }
}
