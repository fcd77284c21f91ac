/*
 * Builds a cost-price listing for the chosen branches over a date range. For each key of branch,
 * item, warehouse, KhoIn and ChieuDai it gathers the opening quantity and value from movements
 * dated before the start day, adds receipts dated inside the period, and works out a weighted
 * average cost. Four database queries are each grouped on the same five fields. They feed one
 * shared in-memory list through an add-or-update lookup, so a key touched by several queries ends
 * up as one entry. The list is then left-joined to the item, warehouse, unit and branch tables to
 * make the report rows. Issues within the period are never queried here, so SoLuongXuat and
 * TriGiaXuat keep whatever value a new ViewTonKho starts with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Common;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;

namespace WIN_PROJECT.Services
{
    public partial class TonKhoService
    {
        /// <summary>
        /// Reports opening stock and period receipts per branch, warehouse, item, KhoIn and
        /// ChieuDai. A KhoHang_Id or HangHoa_Id of 0 means no filter on that field. Any exception
        /// is returned as an Error response with its message rather than thrown.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBaoCaoTonKho>> GetBangKeGiaVon(List<Int32> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay, Int32 KhoHang_Id, Int32 HangHoa_Id)
        {
            // The response object is created before the try so that the catch block can still fill
            // it and the single return at the end hands back the same instance on both paths.
            var retval = new ServiceObjectRepsonse<List<ViewBaoCaoTonKho>>();
            // The try covers the date normalisation, the database context and every query. A
            // duplicate-key failure from SingleOrDefault, a database error or any other exception
            // therefore ends up in the catch rather than reaching the caller.
            try
            {
                //Lấy giờ nhỏ nhất của ngày truyền vào;
                TuNgay = TuNgay.Date + new TimeSpan(0, 0, 0);
                //Lấy giờ lớn nhất của ngày truyền vào;
                DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);
                // Opening stock is built in three passes over rows dated before TuNgay, then
                // period receipts are added. The passes only add to or subtract from running
                // totals, so their order does not change the sums.
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    // lst holds one ViewTonKho per key of branch, item, warehouse, KhoIn and
                    // ChieuDai, and gathers the results of every pass.
                    List<ViewTonKho> lst = new List<ViewTonKho>();
                    //Nhap kho chi tiet
                    var NhapKhoChiTietList = (from p in db.NhapKhoChiTiets
                                              where
                                              (KhoHang_Id == 0 || p.KhoHang_Id == KhoHang_Id) &&
                                              (HangHoa_Id == 0 || p.HangHoa_Id == HangHoa_Id) &&
                                              ChiNhanh_Ids.Contains((int)p.ChiNhanh_Id) &&
                                              p.SoLuong != 0 && p.NgayThang < TuNgay
                                              group p by new { p.HangHoa_Id, p.ChiNhanh_Id, p.KhoHang_Id, p.KhoIn, p.ChieuDai }
                             into a
                                              select new
                                              {
                                                  // Each quantity is multiplied by HeSo before
                                                  // summing, so every total for a key is on the same
                                                  // HeSo-scaled basis. The value is the goods amount
                                                  // TienHang, not TienVon.
                                                  SoLuong = a.Sum(b => b.SoLuong * (decimal)b.HeSo),
                                                  TienHang = a.Sum(b => b.TienHang),
                                                  HangHoa_Id = a.Key.HangHoa_Id,
                                                  ChiNhanh_Id = a.Key.ChiNhanh_Id,
                                                  KhoHang_Id = a.Key.KhoHang_Id,
                                                  KhoIn = a.Key.KhoIn,
                                                  ChieuDai = a.Key.ChieuDai,
                                              }).ToList();
                    // lst is still empty when this first merge loop starts, so a lookup can only
                    // find an entry added earlier in this same loop. The grouped query already
                    // yields each key once, so this pass mostly takes the add branch.
                    foreach (var item in NhapKhoChiTietList)
                    {
                        // SingleOrDefault throws if two entries match. Every pass either updates
                        // the one existing entry or adds a new one, so lst holds at most one entry
                        // per key. Keep that add-or-update pattern in each pass.
                        var tonKhoItem = lst.SingleOrDefault(p =>
                            p.ChiNhanh_Id == item.ChiNhanh_Id
                            && p.HangHoa_Id == item.HangHoa_Id
                            && p.KhoHang_Id == item.KhoHang_Id
                            && p.KhoIn == item.KhoIn
                            && p.ChieuDai == item.ChieuDai
                            );
                        // A match means the key already has an entry. Its opening totals are
                        // increased in place rather than adding a second entry, which would make
                        // later SingleOrDefault calls throw.
                        if (tonKhoItem != null)
                        {
                            // item.SoLuong here is already the HeSo-scaled sum for the whole
                            // group. For example, rows of 2 with HeSo 10 and 5 with HeSo 1 arrive
                            // as 25.
                            tonKhoItem.SoLuongTonDau += item.SoLuong;
                            // The opening value from NhapKhoChiTiets is taken from TienHang.
                            tonKhoItem.TriGiaTonDau += item.TienHang;
                        }
                        else
                        {
                            // The where clause keeps only rows whose ChiNhanh_Id is in
                            // ChiNhanh_Ids, so the grouped ChiNhanh_Id carries a value when it is
                            // cast to Int32 here. An empty ChiNhanh_Ids list matches no rows, and
                            // the method then returns an empty list with Success.
                            lst.Add(new ViewTonKho()
                            {
                                ChiNhanh_Id = (Int32)item.ChiNhanh_Id,
                                KhoHang_Id = item.KhoHang_Id,
                                HangHoa_Id = item.HangHoa_Id,
                                KhoIn = item.KhoIn,
                                ChieuDai = item.ChieuDai,
                                SoLuongTonDau = item.SoLuong,
                                TriGiaTonDau = item.TienHang,
                            }
                            );
                        }
                    }
                    // XuatKhoChiTiets rows with a nonzero SoLuongNhap add to opening stock. A row
                    // with both SoLuongNhap and SoLuongXuat nonzero is counted here and again in
                    // the subtracting pass, each time with its whole TienVon.
                    var XuatKhoChiTietList = (from p in db.XuatKhoChiTiets
                                              where
                                              (KhoHang_Id == 0 || p.KhoHang_Id == KhoHang_Id) &&
                                              (HangHoa_Id == 0 || p.HangHoa_Id == HangHoa_Id) &&
                                              ChiNhanh_Ids.Contains((int)p.ChiNhanh_Id) &&
                                              p.SoLuongNhap != 0 && p.NgayThang < TuNgay
                                              group p by new { p.HangHoa_Id, p.ChiNhanh_Id, p.KhoHang_Id, p.KhoIn, p.ChieuDai }
                             into a
                                              select new
                                              {
                                                  // The value is summed from TienVon, unlike
                                                  // NhapKhoChiTiets, which uses TienHang.
                                                  SoLuong = a.Sum(b => b.SoLuongNhap * (decimal)b.HeSo),
                                                  TienVon = a.Sum(b => b.TienVon),
                                                  HangHoa_Id = a.Key.HangHoa_Id,
                                                  ChiNhanh_Id = a.Key.ChiNhanh_Id,
                                                  KhoHang_Id = a.Key.KhoHang_Id,
                                                  KhoIn = a.Key.KhoIn,
                                                  ChieuDai = a.Key.ChieuDai,
                                              }).ToList();
                    // This second pass merges into the same list. A key already opened by the
                    // NhapKhoChiTiets pass is updated, and a key seen only in XuatKhoChiTiets gets
                    // its own entry.
                    foreach (var item in XuatKhoChiTietList)
                    {
                        // The lookup compares all five grouping fields. If any of them were
                        // dropped, two different keys could match the same entry, or two entries
                        // could match one key, and SingleOrDefault would throw.
                        var tonKhoItem = lst.SingleOrDefault(p =>
                            p.ChiNhanh_Id == item.ChiNhanh_Id
                            && p.HangHoa_Id == item.HangHoa_Id
                            && p.KhoHang_Id == item.KhoHang_Id
                            && p.KhoIn == item.KhoIn
                            && p.ChieuDai == item.ChieuDai
                            );
                        // A key found here already holds opening figures from the first pass, and
                        // both sources are added together.
                        if (tonKhoItem != null)
                        {
                            // For example, if the first pass left 10 units for a key and this
                            // group carries 4 more, SoLuongTonDau becomes 14.
                            tonKhoItem.SoLuongTonDau += item.SoLuong;
                            // TienVon is added to the opening value, so one entry can mix TienHang
                            // from NhapKhoChiTiets with TienVon from this table.
                            tonKhoItem.TriGiaTonDau += item.TienVon;
                        }
                        else
                        {
                            // A key that appears only in XuatKhoChiTiets starts with an opening
                            // quantity from SoLuongNhap and an opening value from TienVon.
                            lst.Add(new ViewTonKho()
                            {
                                ChiNhanh_Id = (Int32)item.ChiNhanh_Id,
                                KhoHang_Id = item.KhoHang_Id,
                                HangHoa_Id = item.HangHoa_Id,
                                KhoIn = item.KhoIn,
                                ChieuDai = item.ChieuDai,
                                SoLuongTonDau = item.SoLuong,
                                TriGiaTonDau = item.TienVon,
                            }
                            );
                        }
                    }
                    //Trừ tồn kho của hàng trả lại đi
                    var XuatKhoChiTietList1 = (from p in db.XuatKhoChiTiets
                                               where
                                               (KhoHang_Id == 0 || p.KhoHang_Id == KhoHang_Id) &&
                                               (HangHoa_Id == 0 || p.HangHoa_Id == HangHoa_Id) &&
                                               ChiNhanh_Ids.Contains((int)p.ChiNhanh_Id) &&
                                               p.SoLuongXuat != 0 && p.NgayThang < TuNgay
                                               group p by new { p.HangHoa_Id, p.ChiNhanh_Id, p.KhoHang_Id, p.KhoIn, p.ChieuDai }
                             into a
                                               select new
                                               {
                                                   // The issued quantity is scaled by HeSo in the same
                                                   // way as the receipts, so the subtraction below
                                                   // works in the same units. The value is the full
                                                   // TienVon of every row with a nonzero SoLuongXuat.
                                                   SoLuong = a.Sum(b => b.SoLuongXuat * (decimal)b.HeSo),
                                                   TienVon = a.Sum(b => b.TienVon),
                                                   HangHoa_Id = a.Key.HangHoa_Id,
                                                   ChiNhanh_Id = a.Key.ChiNhanh_Id,
                                                   KhoHang_Id = a.Key.KhoHang_Id,
                                                   KhoIn = a.Key.KhoIn,
                                                   ChieuDai = a.Key.ChieuDai,
                                               }).ToList();
                    // This pass subtracts issues dated before TuNgay from the opening figures
                    // built by the two passes above.
                    foreach (var item in XuatKhoChiTietList1)
                    {
                        // The same five-field lookup is used, so an issue is charged only against
                        // the entry of the exact branch, warehouse, item, KhoIn and ChieuDai it
                        // was recorded on.
                        var tonKhoItem = lst.SingleOrDefault(p =>
                            p.ChiNhanh_Id == item.ChiNhanh_Id
                            && p.HangHoa_Id == item.HangHoa_Id
                            && p.KhoHang_Id == item.KhoHang_Id
                            && p.KhoIn == item.KhoIn
                            && p.ChieuDai == item.ChieuDai
                            );
                        // When the key already exists, the issue reduces its opening quantity and
                        // value in place.
                        if (tonKhoItem != null)
                        {
                            // For example, an opening of 14 units worth 150, less a group of 4
                            // units worth 40, leaves 10 units worth 110.
                            tonKhoItem.SoLuongTonDau -= item.SoLuong;
                            // The value is lowered by the summed TienVon of the issue rows.
                            tonKhoItem.TriGiaTonDau -= item.TienVon;
                        }
                        else
                        {
                            // A key with issues but no earlier receipt starts with a negative
                            // opening. For example, 3 units worth 30 issued gives SoLuongTonDau -3
                            // and TriGiaTonDau -30, and GiaVon can then come out negative.
                            lst.Add(new ViewTonKho()
                            {
                                ChiNhanh_Id = (Int32)item.ChiNhanh_Id,
                                KhoHang_Id = item.KhoHang_Id,
                                HangHoa_Id = item.HangHoa_Id,
                                KhoIn = item.KhoIn,
                                ChieuDai = item.ChieuDai,
                                SoLuongTonDau = -item.SoLuong,
                                TriGiaTonDau = -item.TienVon,
                            }
                            );
                        }
                    }

                    //Nhap kho chi tiet
                    var NhapKhoChiTietList1 = (from p in db.NhapKhoChiTiets
                                               where
                                               (KhoHang_Id == 0 || p.KhoHang_Id == KhoHang_Id) &&
                                               (HangHoa_Id == 0 || p.HangHoa_Id == HangHoa_Id) &&
                                               ChiNhanh_Ids.Contains((int)p.ChiNhanh_Id) &&
                                               p.SoLuong != 0 && p.NgayThang >= TuNgay && p.NgayThang <= DenNgay
                                               group p by new { p.HangHoa_Id, p.ChiNhanh_Id, p.KhoHang_Id, p.KhoIn, p.ChieuDai }
                             into a
                                               select new
                                               {
                                                   // In-period receipts use the same HeSo scaling and
                                                   // the same TienHang value as the opening
                                                   // NhapKhoChiTiets pass. The inclusive bounds from
                                                   // 00:00:00 to 23:59:59 mean that rows dated on
                                                   // either end day are counted.
                                                   SoLuong = a.Sum(b => b.SoLuong * (decimal)b.HeSo),
                                                   TienHang = a.Sum(b => b.TienHang),
                                                   HangHoa_Id = a.Key.HangHoa_Id,
                                                   ChiNhanh_Id = a.Key.ChiNhanh_Id,
                                                   KhoHang_Id = a.Key.KhoHang_Id,
                                                   KhoIn = a.Key.KhoIn,
                                                   ChieuDai = a.Key.ChieuDai,
                                               }).ToList();
                    // This last merge adds in-period receipts from NhapKhoChiTiets only. Receipts
                    // from XuatKhoChiTiets rows dated in the period are not queried in this
                    // method.
                    foreach (var item in NhapKhoChiTietList1)
                    {
                        // Keys found here may come from any of the three opening passes, so a key
                        // that had stock before the period gets its receipts on the same entry.
                        var tonKhoItem = lst.SingleOrDefault(p =>
                            p.ChiNhanh_Id == item.ChiNhanh_Id
                            && p.HangHoa_Id == item.HangHoa_Id
                            && p.KhoHang_Id == item.KhoHang_Id
                            && p.KhoIn == item.KhoIn
                            && p.ChieuDai == item.ChieuDai
                            );
                        // When the key already has an opening entry, the receipts are added next
                        // to the existing opening figures.
                        if (tonKhoItem != null)
                        {
                            // Period receipts go into SoLuongNhap and TriGiaNhap and never change
                            // the opening figures.
                            tonKhoItem.SoLuongNhap += item.SoLuong;
                            // The receipt value is TienHang, the same basis that the first pass
                            // used for opening stock.
                            tonKhoItem.TriGiaNhap += item.TienHang;
                        }
                        else
                        {
                            // A key with receipts but no earlier movement gets an entry whose
                            // opening fields are left as a new ViewTonKho sets them, so GiaVon for
                            // it depends on receipts alone.
                            lst.Add(new ViewTonKho()
                            {
                                ChiNhanh_Id = (Int32)item.ChiNhanh_Id,
                                HangHoa_Id = item.HangHoa_Id,
                                KhoHang_Id = item.KhoHang_Id,
                                KhoIn = item.KhoIn,
                                ChieuDai = item.ChieuDai,
                                SoLuongNhap = item.SoLuong,
                                TriGiaNhap = item.TienHang,
                            }
                            );
                        }
                    }

                    //End lấy nhập kho chi tiết
                    var retbc = (from v in lst
                                 join h in db.HangHoas on v.HangHoa_Id equals h.Id into gh
                                 from p0 in gh.DefaultIfEmpty()
                                 join k in db.KhoHangs on v.KhoHang_Id equals k.Id into gk
                                 from p2 in gk.DefaultIfEmpty()
                                 join d in db.DonViTinhs on p0.DonViTinh_Id equals d.Id into gd
                                 from p3 in gd.DefaultIfEmpty()
                                 join cn in db.ChiNhanhs on v.ChiNhanh_Id equals cn.Id into gcn
                                 from p6 in gcn.DefaultIfEmpty()
                                 where (p0.IsTinhTonKho == true)
                                 select new ViewBaoCaoTonKho()
                                 {
                                     // lst is an in-memory list, so this query runs as LINQ to
                                     // Objects over the joined entity sets. Each join is a left
                                     // join, and the where clause then drops every entry whose
                                     // item does not have IsTinhTonKho set to true. That happens
                                     // after all totals are built, so the filter changes no
                                     // figures of the rows it keeps. Closing quantity and value
                                     // are opening plus receipts minus the issue fields.
                                     MaChiNhanh = p6.Ma,
                                     KhoHang_Id = v.KhoHang_Id,
                                     TenKhoHang = p2.Ten ?? "",
                                     HangHoa_Id = v.HangHoa_Id,
                                     TenHangHoa = p0.Ten ?? "",
                                     MaHangHoa = p0.Ma ?? "",
                                     DonViTinh_Id = p0.DonViTinh_Id ?? 0,
                                     TenDonViTinh = p3 != null ? (p3.Ten ?? "") : "",
                                     KhoIn = v.KhoIn,
                                     ChieuDai = v.ChieuDai,
                                     SoLuongTonDau = v.SoLuongTonDau,
                                     SoLuongNhap = v.SoLuongNhap,
                                     SoLuongXuat = v.SoLuongXuat,
                                     SoLuongTonCuoi = v.SoLuongTonDau + v.SoLuongNhap - v.SoLuongXuat,
                                     TriGiaTonDau = v.TriGiaTonDau,
                                     TriGiaNhap = v.TriGiaNhap,
                                     TriGiaXuat = v.TriGiaXuat,
                                     TriGiaTonCuoi = v.TriGiaTonDau + v.TriGiaNhap - v.TriGiaXuat,
                                     GiaVon = 0,
                                 }).ToList();
                    // The filter skips rows whose opening plus received quantity is zero, because
                    // decimal division by zero throws. Those rows keep GiaVon at 0.
                    foreach (var item in retbc.Where(x=>x.SoLuongTonDau+x.SoLuongNhap!=0))
                    {
                        // This is the weighted average cost over opening stock and receipts,
                        // rounded to 2 decimals. For example, 10 units worth 100 plus 5 received
                        // worth 80 gives 180 / 15 = 12.00. A negative quantity sum gives a
                        // negative cost.
                        item.GiaVon = Math.Round((item.TriGiaTonDau + item.TriGiaNhap) / (item.SoLuongTonDau + item.SoLuongNhap), 2);
                    }
                    // Success is set only after GiaVon has been filled for every eligible row. A
                    // caller that sees Success therefore gets finished rows, possibly an empty
                    // list.
                    retval.StatusCode = ServiceResponseStatusCode.Success;
                    // The list handed back is the same one whose GiaVon values were just set in
                    // place. No copy is made.
                    retval.ObjectValue = retbc;
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept, and ObjectValue stays unset on error.
                retval.Description = ex.Message;
                // Only the exception message travels back in Description. The exception type and
                // stack trace are not passed to the caller.
                retval.StatusCode = ServiceResponseStatusCode.Error;
            }
            // Both the success path and the error path return this one response object. The method
            // itself never throws to its caller.
            return retval;
        }

    }
}
