/*
 * Works out opening balance, receipts, payments and closing balance for each cash and bank-deposit
 * account of a set of branches, and reads and replaces the stored opening-balance rows.
 * GetTonQuyTongHop starts from the SoDuDauKyTonQuy rows, folds in every ChungTuQuy dated before
 * the period start, then adds in-period documents as Thu and Chi, all in one in-memory list of
 * ViewTonQuy rows. Cash rows are keyed by branch with NganHang_Id 0, and deposit rows by branch
 * and bank. Each public query opens its own QUARIRELEntities context and reports failures through
 * the response object rather than by throwing. CreateRequestTonQuy uses the same document-type
 * mapping to turn a single document into a balance update request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using System.Data.Entity;

namespace WIN_PROJECT.Services
{
    public class TonQuyService
    {
        /// <summary>
        /// Maps one ChungTuQuy to a RequestUpdateTonQuy. NganHang_Id, NgayChungTu and SoTien must
        /// have values, because calling .Value on an empty nullable throws. A missing ChiNhanh_Id
        /// becomes 0. Example: a BaoNo of 500 gives LoaiTaiKhoan TienGui, Thu 0 and Chi 500.
        /// </summary>
        public RequestUpdateTonQuy CreateRequestTonQuy(ChungTuQuy q, string type)
        {
            RequestUpdateTonQuy request = new RequestUpdateTonQuy();
            request.ChiNhanh_Id = q.ChiNhanh_Id ?? 0;
            request.NganHang_Id = q.NganHang_Id.Value;
            request.NgayChungTu = q.NgayChungTu.Value;
            // PhieuThu and PhieuChi belong to the cash account. Every other type, including BaoCo
            // and BaoNo, is treated as a bank deposit.
            request.LoaiTaiKhoan = q.LoaiChungTuQuy == (int)LoaiCTQ.PhieuThu || q.LoaiChungTuQuy == (int)LoaiCTQ.PhieuChi ? LoaiTaiKhoanQuy.TienMat : LoaiTaiKhoanQuy.TienGui;
            request.Type = type;
            // Only one of Thu and Chi is non-zero for the four known types. Any other
            // LoaiChungTuQuy leaves both at 0.
            request.Thu = q.LoaiChungTuQuy == (int)LoaiCTQ.PhieuThu || q.LoaiChungTuQuy == (int)LoaiCTQ.BaoCo ? q.SoTien.Value : 0;
            request.Chi = q.LoaiChungTuQuy == (int)LoaiCTQ.PhieuChi || q.LoaiChungTuQuy == (int)LoaiCTQ.BaoNo ? q.SoTien.Value : 0;

            return request;
        }
        /// <summary>
        /// Builds the summary in stages that must run in this order. First come the stored opening
        /// balances. Then documents before TuNgay move DauKy, and documents from TuNgay to DenNgay
        /// fill Thu and Chi. Then bank and branch details are attached. On any exception the error
        /// message goes into Description, the status is Error and ObjectValue is not set.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewTonQuyTongHop>> GetTonQuyTongHop(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay)
        {
            ServiceObjectRepsonse<List<ViewTonQuyTongHop>> response = new ServiceObjectRepsonse<List<ViewTonQuyTongHop>>();
            try
            {
                // Widens the range to whole days so both ends are inclusive. For example, 5 to 10
                // March becomes 5 March 00:00:00 to 10 March 23:59:59 for the >= and <= tests
                // below.
                TuNgay = TuNgay.Date + new TimeSpan(0, 0, 0);
                DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);
                string TuKy = TuNgay.ToString("yyyyMM");
                using (var db = new QUARIRELEntities())
                {
                    // Every stored opening-balance row of the selected branches is loaded
                    // regardless of its NamThang, and it becomes the base DauKy. Thu and Chi start
                    // at 0.
                    var QuyDauKyList = (from p in db.SoDuDauKyTonQuys
                                        where ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value)
                                        select new ViewTonQuy
                                        {
                                            ChiNhanh_Id = p.ChiNhanh_Id.Value,
                                            LoaiTaiKhoan = (LoaiTaiKhoanQuy)p.LoaiTaiKhoan,
                                            NganHang_Id = p.NganHang_Id,
                                            DauKy = p.SoTien.Value,
                                            Thu = 0,
                                            Chi = 0,
                                        }).ToList();
                    // Cash receipts dated before the period are summed per branch. They are added
                    // to that branch's cash row, the one with NganHang_Id 0, so the opening
                    // balance reflects them.
                    var QuyTQList = (from a in db.ChungTuQuys
                                     where a.NgayChungTu.Value < TuNgay && a.LoaiChungTuQuy == (int)LoaiCTQ.PhieuThu && ChiNhanh_Ids.Contains(a.ChiNhanh_Id.Value)
                                     group a by new { a.ChiNhanh_Id } into gr
                                     select new
                                     {
                                         ChiNhanh_Id = gr.Key.ChiNhanh_Id,
                                         SoTien = gr.Sum(b => b.SoTien),
                                     }).ToList();
                    foreach (var item in QuyTQList)
                    {
                        // FirstOrDefault takes the first matching row. If no cash row exists yet
                        // for the branch, a new one is created whose DauKy is just this sum. Later
                        // stages then find and update that row.
                        var it = QuyDauKyList.FirstOrDefault(p => p.LoaiTaiKhoan == LoaiTaiKhoanQuy.TienMat && p.NganHang_Id == 0 && p.ChiNhanh_Id == item.ChiNhanh_Id.Value);
                        if (it != null)
                            it.DauKy = it.DauKy + item.SoTien.Value;
                        else
                            QuyDauKyList.Add(new ViewTonQuy
                            {
                                ChiNhanh_Id = item.ChiNhanh_Id.Value,
                                LoaiTaiKhoan = LoaiTaiKhoanQuy.TienMat,
                                NganHang_Id = 0,
                                DauKy = item.SoTien.Value,
                            });
                    }

                    // BaoCo documents before the period are summed per branch and bank. They raise
                    // the opening balance of the matching deposit row, which is keyed by both ids.
                    var QuyGiaoDichNoiBoDiList = (from a in db.ChungTuQuys
                                                  where a.NgayChungTu.Value < TuNgay && a.LoaiChungTuQuy == (int)LoaiCTQ.BaoCo && ChiNhanh_Ids.Contains(a.ChiNhanh_Id.Value)
                                                  group a by new { a.ChiNhanh_Id, a.NganHang_Id } into gr
                                                  select new
                                                  {
                                                      ChiNhanh_Id = gr.Key.ChiNhanh_Id,
                                                      NganHang_Id = gr.Key.NganHang_Id,
                                                      SoTien = gr.Sum(b => b.SoTien),
                                                  }).ToList();
                    foreach (var item in QuyGiaoDichNoiBoDiList)
                    {
                        // Deposit rows are matched on branch and bank. A bank with no stored
                        // opening balance gets a new row starting from this sum.
                        var it = QuyDauKyList.FirstOrDefault(p => p.LoaiTaiKhoan == LoaiTaiKhoanQuy.TienGui && p.NganHang_Id == item.NganHang_Id && p.ChiNhanh_Id == item.ChiNhanh_Id.Value);
                        if (it != null)
                            it.DauKy = it.DauKy + item.SoTien.Value;
                        else
                            QuyDauKyList.Add(new ViewTonQuy
                            {
                                ChiNhanh_Id = item.ChiNhanh_Id.Value,
                                LoaiTaiKhoan = LoaiTaiKhoanQuy.TienGui,
                                NganHang_Id = item.NganHang_Id.Value,
                                DauKy = item.SoTien.Value,
                            });
                    }

                    // Cash payments before the period are subtracted from the branch's cash
                    // opening balance. Example: stored 1,000 plus receipts 300 minus payments 450
                    // gives DauKy 850.
                    var TQList = (from a in db.ChungTuQuys
                                  where a.NgayChungTu.Value < TuNgay && a.LoaiChungTuQuy == (int)LoaiCTQ.PhieuChi && ChiNhanh_Ids.Contains(a.ChiNhanh_Id.Value)
                                  group a by new { a.ChiNhanh_Id } into gr
                                  select new
                                  {
                                      ChiNhanh_Id = gr.Key.ChiNhanh_Id,
                                      SoTien = gr.Sum(b => b.SoTien),
                                  }).ToList();
                    foreach (var item in TQList)
                    {
                        // When no cash row exists, the new row's DauKy is the negated sum, so a
                        // branch with only earlier payments opens with a negative cash balance.
                        var it = QuyDauKyList.FirstOrDefault(p => p.LoaiTaiKhoan == LoaiTaiKhoanQuy.TienMat && p.NganHang_Id == 0 && p.ChiNhanh_Id == item.ChiNhanh_Id.Value);
                        if (it != null)
                            it.DauKy = it.DauKy - item.SoTien.Value;
                        else
                            QuyDauKyList.Add(new ViewTonQuy
                            {
                                ChiNhanh_Id = item.ChiNhanh_Id.Value,
                                LoaiTaiKhoan = LoaiTaiKhoanQuy.TienMat,
                                NganHang_Id = 0,
                                DauKy = -item.SoTien.Value,
                            });
                    }

                    // BaoNo documents before the period reduce the opening balance of the matching
                    // branch and bank deposit row.
                    var GiaoDichNoiBoDenList = (from a in db.ChungTuQuys
                                                where a.NgayChungTu.Value < TuNgay && a.LoaiChungTuQuy == (int)LoaiCTQ.BaoNo && ChiNhanh_Ids.Contains(a.ChiNhanh_Id.Value)
                                                group a by new { a.ChiNhanh_Id, a.NganHang_Id } into gr
                                                select new
                                                {
                                                    ChiNhanh_Id = gr.Key.ChiNhanh_Id,
                                                    NganHang_Id = gr.Key.NganHang_Id,
                                                    SoTien = gr.Sum(b => b.SoTien),
                                                }).ToList();
                    foreach (var item in GiaoDichNoiBoDenList)
                    {
                        // When the deposit row is missing, it is created with a negative DauKy
                        // equal to the summed BaoNo amount.
                        var it = QuyDauKyList.FirstOrDefault(p => p.LoaiTaiKhoan == LoaiTaiKhoanQuy.TienGui && p.NganHang_Id == item.NganHang_Id && p.ChiNhanh_Id == item.ChiNhanh_Id.Value);
                        if (it != null)
                            it.DauKy = it.DauKy - item.SoTien.Value;
                        else
                            QuyDauKyList.Add(new ViewTonQuy
                            {
                                ChiNhanh_Id = item.ChiNhanh_Id.Value,
                                LoaiTaiKhoan = LoaiTaiKhoanQuy.TienGui,
                                NganHang_Id = item.NganHang_Id.Value,
                                DauKy = -item.SoTien.Value,
                            });
                    }

                    // From this point documents dated inside the range are counted. They no longer
                    // touch DauKy and instead accumulate into Thu or Chi. Here, cash receipts per
                    // branch go into the cash row's Thu.
                    var QuyTTList = (from a in db.ChungTuQuys
                                     where a.NgayChungTu.Value >= TuNgay && a.NgayChungTu.Value <= DenNgay && a.LoaiChungTuQuy == (int)LoaiCTQ.PhieuThu && ChiNhanh_Ids.Contains(a.ChiNhanh_Id.Value)
                                     group a by new { a.ChiNhanh_Id } into gr
                                     select new
                                     {
                                         ChiNhanh_Id = gr.Key.ChiNhanh_Id,
                                         SoTien = gr.Sum(b => b.SoTien),
                                     }).ToList();
                    foreach (var item in QuyTTList)
                    {
                        var it = QuyDauKyList.FirstOrDefault(p => p.LoaiTaiKhoan == LoaiTaiKhoanQuy.TienMat && p.NganHang_Id == 0 && p.ChiNhanh_Id == item.ChiNhanh_Id.Value);
                        // A branch with in-period receipts but no opening activity gets a new cash
                        // row with DauKy 0 and only Thu set.
                        if (it != null)
                            it.Thu = it.Thu + item.SoTien.Value;
                        else
                            QuyDauKyList.Add(new ViewTonQuy
                            {
                                ChiNhanh_Id = item.ChiNhanh_Id.Value,
                                LoaiTaiKhoan = LoaiTaiKhoanQuy.TienMat,
                                NganHang_Id = 0,
                                Thu = item.SoTien.Value,
                            });
                    }

                    // In-period BaoCo documents per branch and bank are added to the deposit row's
                    // Thu.
                    var QuyGiaoDichNoiBoDiTTList = (from a in db.ChungTuQuys
                                                    where a.NgayChungTu.Value >= TuNgay && a.NgayChungTu.Value <= DenNgay && a.LoaiChungTuQuy == (int)LoaiCTQ.BaoCo && ChiNhanh_Ids.Contains(a.ChiNhanh_Id.Value)
                                                    group a by new { a.ChiNhanh_Id, a.NganHang_Id } into gr
                                                    select new
                                                    {
                                                        ChiNhanh_Id = gr.Key.ChiNhanh_Id,
                                                        NganHang_Id = gr.Key.NganHang_Id,
                                                        SoTien = gr.Sum(b => b.SoTien),
                                                    }).ToList();
                    foreach (var item in QuyGiaoDichNoiBoDiTTList)
                    {
                        var it = QuyDauKyList.FirstOrDefault(p => p.LoaiTaiKhoan == LoaiTaiKhoanQuy.TienGui && p.NganHang_Id == item.NganHang_Id && p.ChiNhanh_Id == item.ChiNhanh_Id.Value);
                        // A bank that appears only through in-period BaoCo documents gets a new
                        // deposit row with DauKy 0.
                        if (it != null)
                            it.Thu = it.Thu + item.SoTien.Value;
                        else
                            QuyDauKyList.Add(new ViewTonQuy
                            {
                                ChiNhanh_Id = item.ChiNhanh_Id.Value,
                                LoaiTaiKhoan = LoaiTaiKhoanQuy.TienGui,
                                NganHang_Id = item.NganHang_Id.Value,
                                Thu = item.SoTien.Value,
                            });
                    }

                    // In-period cash payments per branch are accumulated into the cash row's Chi.
                    var TQTTList = (from a in db.ChungTuQuys
                                    where a.NgayChungTu.Value >= TuNgay && a.NgayChungTu.Value <= DenNgay && a.LoaiChungTuQuy == (int)LoaiCTQ.PhieuChi && ChiNhanh_Ids.Contains(a.ChiNhanh_Id.Value)
                                    group a by new { a.ChiNhanh_Id } into gr
                                    select new
                                    {
                                        ChiNhanh_Id = gr.Key.ChiNhanh_Id,
                                        SoTien = gr.Sum(b => b.SoTien),
                                    }).ToList();
                    foreach (var item in TQTTList)
                    {
                        // The cash row is again the one with NganHang_Id 0 for the branch. If none
                        // exists, a new row carries only Chi.
                        var it = QuyDauKyList.FirstOrDefault(p => p.LoaiTaiKhoan == LoaiTaiKhoanQuy.TienMat && p.NganHang_Id == 0 && p.ChiNhanh_Id == item.ChiNhanh_Id.Value);
                        if (it != null)
                            it.Chi = it.Chi + item.SoTien.Value;
                        else
                            QuyDauKyList.Add(new ViewTonQuy
                            {
                                ChiNhanh_Id = item.ChiNhanh_Id.Value,
                                LoaiTaiKhoan = LoaiTaiKhoanQuy.TienMat,
                                NganHang_Id = 0,
                                Chi = item.SoTien.Value,
                            });
                    }

                    // In-period BaoNo documents per branch and bank are accumulated into the
                    // deposit row's Chi.
                    var GiaoDichNoiBoDenTTList = (from a in db.ChungTuQuys
                                                  where a.NgayChungTu.Value >= TuNgay && a.NgayChungTu.Value <= DenNgay && a.LoaiChungTuQuy == (int)LoaiCTQ.BaoNo && ChiNhanh_Ids.Contains(a.ChiNhanh_Id.Value)
                                                  group a by new { a.ChiNhanh_Id, a.NganHang_Id } into gr
                                                  select new
                                                  {
                                                      ChiNhanh_Id = gr.Key.ChiNhanh_Id,
                                                      NganHang_Id = gr.Key.NganHang_Id,
                                                      SoTien = gr.Sum(b => b.SoTien),
                                                  }).ToList();
                    foreach (var item in GiaoDichNoiBoDenTTList)
                    {
                        // A missing deposit row is created with only Chi set, so its closing
                        // balance comes out negative.
                        var it = QuyDauKyList.FirstOrDefault(p => p.LoaiTaiKhoan == LoaiTaiKhoanQuy.TienGui && p.NganHang_Id == item.NganHang_Id && p.ChiNhanh_Id == item.ChiNhanh_Id.Value);
                        if (it != null)
                            it.Chi = it.Chi + item.SoTien.Value;
                        else
                            QuyDauKyList.Add(new ViewTonQuy
                            {
                                ChiNhanh_Id = item.ChiNhanh_Id.Value,
                                LoaiTaiKhoan = LoaiTaiKhoanQuy.TienGui,
                                NganHang_Id = item.NganHang_Id.Value,
                                Chi = item.SoTien.Value,
                            });
                    }
                    // QuyDauKyList is an in-memory list, so these are LINQ to Objects left joins
                    // that enumerate the DoiTuongs and ChiNhanhs sets. The bank is looked up by
                    // NganHang_Id, and when nothing matches (as for cash rows with id 0) the bank
                    // id, code and name fall back to 0 and empty strings. The rows are sorted by
                    // account type, then bank, then branch. CuoiKy is DauKy plus Thu minus Chi,
                    // for example 850 + 200 − 300 = 750. The final filter drops only rows where
                    // DauKy, Thu and Chi are all zero. A row such as 100 + 50 − 150, whose CuoiKy
                    // is zero, is kept.
                    var list = QuyDauKyList.GroupJoin(db.DoiTuongs, x => x.NganHang_Id, jp1 => jp1.Id, (x, gp1) => new { x, gp1 })
                                           .SelectMany(a => a.gp1.DefaultIfEmpty(), (a, p1) => new { a, p1 })
                                           .GroupJoin(db.ChiNhanhs, a => a.a.x.ChiNhanh_Id, jp2 => jp2.Id, (a, gp2) => new { a, gp2 })
                                           .SelectMany(a => a.gp2.DefaultIfEmpty(), (a, p2) => new { a, p2 }).OrderBy(a => a.a.a.a.x.LoaiTaiKhoan).ThenBy(a => a.a.a.a.x.NganHang_Id).ThenBy(a => a.a.a.a.x.ChiNhanh_Id).Select(a => new ViewTonQuyTongHop
                                           {
                                               MaChiNhanh = a.p2.Ma,
                                               LoaiTaiKhoan = a.a.a.a.x.LoaiTaiKhoan,
                                               TenLoaiTaiKhoan = a.a.a.a.x.LoaiTaiKhoan == LoaiTaiKhoanQuy.TienMat ? "Tiền mặt" : "Tiền gửi ngân hàng",
                                               NganHang_Id = a.a.a.p1 != null ? a.a.a.p1.Id : 0,
                                               MaNganHang = a.a.a.p1 != null ? a.a.a.p1.MaDoiTuong : "",
                                               TenNganHang = a.a.a.p1 != null ? a.a.a.p1.Ten : "",
                                               DauKy = a.a.a.a.x.DauKy,
                                               Thu = a.a.a.a.x.Thu,
                                               Chi = a.a.a.a.x.Chi,
                                               CuoiKy = (a.a.a.a.x.DauKy + a.a.a.a.x.Thu) - a.a.a.a.x.Chi,
                                           }).Where(x => !(x.DauKy == decimal.Zero && x.Thu == decimal.Zero && x.Chi == decimal.Zero) || x.CuoiKy != decimal.Zero).ToList();
                    // Success is set only after the whole list has been built, inside the using
                    // block.
                    response.StatusCode = ServiceResponseStatusCode.Success;
                    response.ObjectValue = list;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is kept. The caller tells failure apart by
                // StatusCode.
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Error;
            }
            return response;
        }
        /// <summary>
        /// Returns the stored opening-balance rows of one branch, each with its bank name, for
        /// display or editing. Errors are reported the same way as in the summary.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewSoDuDauKyTonQuy>> GetSoDuDauKyTonQuy(int ChiNhanh_Id)
        {
            ServiceObjectRepsonse<List<ViewSoDuDauKyTonQuy>> response = new ServiceObjectRepsonse<List<ViewSoDuDauKyTonQuy>>();

            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // This runs as a query against the database, with a left join to DoiTuongs on
                    // NganHang_Id. A row with no matching DoiTuong, such as a cash row, gets an
                    // empty TenNganHang through the ?? operator. A null SoTien is returned as 0.
                    // The account-type label is chosen only between cash and everything else.
                    var list = db.SoDuDauKyTonQuys.Where(p => p.ChiNhanh_Id == ChiNhanh_Id).GroupJoin(db.DoiTuongs, p => p.NganHang_Id, jp1 => jp1.Id, (p, gp1) => new { p, gp1 }).SelectMany(h => h.gp1.DefaultIfEmpty(), (h, p1) => new ViewSoDuDauKyTonQuy
                    {
                        NamThang = h.p.NamThang,
                        LoaiTaiKhoan = h.p.LoaiTaiKhoan,
                        TenLoaiTaiKhoan = h.p.LoaiTaiKhoan == (int)LoaiTaiKhoanQuy.TienMat ? "Tiền mặt" : "Tiền gửi ngân hàng",
                        NganHang_Id = h.p.NganHang_Id,
                        TenNganHang = p1.Ten ?? "",
                        SoTien = h.p.SoTien != null ? h.p.SoTien.Value : 0,
                    }).ToList();
                    // Status is set only after ToList has run the query, so query failures land in
                    // the catch block.
                    response.StatusCode = ServiceResponseStatusCode.Success;
                    response.ObjectValue = list;
                }
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Error;
            }
            return response;
        }
        /// <summary>
        /// Replaces the whole opening-balance table with the given rows. The removal has no branch
        /// filter, so every branch's stored balances are deleted, not just the branches present in
        /// chitietList.
        /// </summary>
        public ServiceResponse UpdateSoDuDauKyTonQuy(List<SoDuDauKyTonQuy> chitietList)
        {
            ServiceResponse response = new ServiceResponse();

            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Loads every existing row so each one can be marked for deletion in this
                    // context before the new rows are added.
                    var oldList = db.SoDuDauKyTonQuys.ToList();
                    foreach (var item in oldList)
                    {
                        db.SoDuDauKyTonQuys.Remove(item);
                    }
                    // The incoming entities are attached as new rows. Deletions and additions are
                    // written together by the single SaveChanges call below.
                    foreach (var item in chitietList)
                    {
                        db.SoDuDauKyTonQuys.Add(item);
                    }
                    // SaveChanges returns the number of affected rows. Both the deleted and the
                    // inserted rows are counted.
                    var result = db.SaveChanges();
                    // Success requires at least one affected row. If the table was already empty
                    // and chitietList is empty, nothing changes and StatusCode keeps its default
                    // value.
                    if (result > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                    }
                }
            }
            catch (Exception ex)
            {
                // If SaveChanges throws, the deletions and additions held in this context are not
                // kept. The message is returned with an Error status.
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Error;
            }

            return response;
        }

    }
}
