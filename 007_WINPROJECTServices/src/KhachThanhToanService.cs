/*
 * Reads and writes customer payment vouchers (KhachThanhToan) and their detail lines, and opens a
 * fresh QUARIRELEntities context in each public method. Results are returned in response objects
 * that carry a status code and, on an exception, the exception message. Insert, update and delete
 * first call CongNoService.CreateRequestCongNo with the voucher and a "+" or "-" sign. After
 * SaveChanges reports changed rows, they pass each affected detail line to GiaoHangService with
 * the matching sign. Because of that order, the GiaoHangService calls are made only for changes
 * that were actually written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using System.Data.Entity;
using WIN_PROJECT.Models.Base;
namespace WIN_PROJECT.Services
{
    public class KhachThanhToanService
    {
        /// <summary>
        /// Helper services used by the write methods. The constructor assigns them again, so each
        /// instance of this class holds its own pair.
        /// </summary>
        private CongNoService _CongNoService = new CongNoService();
        private GiaoHangService _GiaoHangService = new GiaoHangService();
        public KhachThanhToanService()
        {
            this._CongNoService = new CongNoService();
            this._GiaoHangService = new GiaoHangService();
        }
        public ServiceObjectRepsonse<List<ViewKhachThanhToan>> GetListKhachThanhToan(DateTime TuNgay, DateTime DenNgay, int KhachHang_Id, int NhanVien_Id)
        {
            // Widens the range to cover both days fully, from midnight on TuNgay through 23:59:59
            // on DenNgay, whatever time parts the caller passed.
            TuNgay = TuNgay.Date + new TimeSpan(0, 0, 0);
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);
            ServiceObjectRepsonse<List<ViewKhachThanhToan>> service = new ServiceObjectRepsonse<List<ViewKhachThanhToan>>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // A KhachHang_Id or NhanVien_Id of 0 turns that filter off. Both joins to
                    // DoiTuongs are inner joins, once on the employee id and once on the customer
                    // id. So a voucher whose employee or customer has no DoiTuongs row is left out
                    // of the list.
                    var kcItem = (from p in entities.KhachThanhToans
                                  where p.NgayChungTu.Value >= TuNgay && p.NgayChungTu.Value <= DenNgay &&
                                  (NhanVien_Id == 0 || p.NhanVien_Id == NhanVien_Id) && 
                                  (KhachHang_Id == 0 || p.KhachHang_Id == KhachHang_Id)
                                  join y in entities.DoiTuongs on p.NhanVien_Id equals y.Id
                                  select new
                                  {
                                      p.Id,
                                      p.SoChungTu,
                                      p.NgayChungTu,
                                      y.Ten,
                                      p.DienGiai,
                                      p.TongThanhToan,
                                      p.KhachHang_Id,
                                  }).Join(entities.DoiTuongs, x => x.KhachHang_Id, y => y.Id, (x, y) => new ViewKhachThanhToan
                                  {
                                      Id = x.Id,
                                      SoChungTu = x.SoChungTu,
                                      NgayChungTu = x.NgayChungTu,
                                      TenNhanVien = x.Ten.Trim(),
                                      DienGiai = x.DienGiai,
                                      TongThanhToan = x.TongThanhToan ?? 0,
                                      TenKhachHang = y.Ten.Trim()
                                  });
                    // kcItem is a deferred query and is not a result set. It runs only at ToList
                    // below, which must happen before the using block disposes the context.
                    if (kcItem != null)
                    {
                        service.StatusCode = ServiceResponseStatusCode.Success;
                        // A null TongThanhToan was already mapped to 0 in the projection, and both
                        // names come back trimmed.
                        service.ObjectValue = kcItem.OrderByDescending(p => p.NgayChungTu).OrderBy(p => p.SoChungTu).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from the query or the connection is not rethrown. The caller only
                // sees Fail and the message.
                service.Description = ex.Message;
                service.StatusCode = ServiceResponseStatusCode.Fail;
            }
            return service;

        }
        /// <summary>
        /// Deletes a voucher and its detail lines in a single SaveChanges. The reversal through
        /// GiaoHangService runs afterwards.
        /// </summary>
        public ServiceResponse DeleteKhachThanhToan(KhachThanhToan q)
        {
            ServiceResponse service = new ServiceResponse();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // The detail lines are loaded into a list that is kept after removal. Their
                    // in-memory values are still needed for the reversal calls below.
                    List<KhachThanhToanChiTiet> chitietArr = entities.KhachThanhToanChiTiets.Where(p => p.KhachThanhToan_Id == q.Id).ToList();
                    if (chitietArr != null && chitietArr.Count() > 0)
                    {
                        foreach (KhachThanhToanChiTiet chitiet in chitietArr)
                        {
                            entities.KhachThanhToanChiTiets.Remove(chitiet);
                        }
                    }
                    // Called with the voucher as the caller supplied it, before it is attached or
                    // removed.
                    Document.RequestUpdateCongNo congno = this._CongNoService.CreateRequestCongNo(q, "-");
                    // q comes from outside this context, so it must be attached before Remove can
                    // mark it for deletion. Removing an untracked entity would throw.
                    entities.KhachThanhToans.Attach(q);
                    entities.KhachThanhToans.Remove(q);
                    int num_result = entities.SaveChanges();
                    // num_result counts every row deleted, detail rows included. With zero rows,
                    // the status is not set here and nothing is reversed.
                    if (num_result > 0)
                    {
                        service.StatusCode = ServiceResponseStatusCode.Success;
                        foreach (KhachThanhToanChiTiet chitiet in chitietArr)
                        {
                            // Each removed line is reversed with "-" only after the delete has
                            // been saved. If SaveChanges throws, no reversal is made.
                            this._GiaoHangService.CapNhatThanhToanFromKhachThanhToanChiTiet(chitiet, "-");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                service.Description = ex.Message;
                service.StatusCode = ServiceResponseStatusCode.Fail;
            }
            return service;
        }
        public ServiceObjectRepsonse<KhachThanhToan> GetKhachThanhToanById(Guid Id)
        {
            ServiceObjectRepsonse<KhachThanhToan> service = new ServiceObjectRepsonse<KhachThanhToan>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // SingleOrDefault throws if two rows share the Id, and that ends up as Fail.
                    // If no row matches, neither the status nor ObjectValue is set here.
                    var kcItem = entities.KhachThanhToans.SingleOrDefault(p => p.Id == Id);
                    if (kcItem != null)
                    {
                        service.StatusCode = ServiceResponseStatusCode.Success;
                        service.ObjectValue = kcItem;
                    }
                }
            }
            catch (Exception ex)
            {
                service.Description = ex.Message;
                service.StatusCode = ServiceResponseStatusCode.Fail;
            }
            return service;
        }
        public ServiceObjectRepsonse<List<ViewKhachThanhToanChiTiet>> GetListKhachThanhToanChiTiet_ByGiaoHang_Id(Guid GiaoHang_Id)
        {
            ServiceObjectRepsonse<List<ViewKhachThanhToanChiTiet>> service = new ServiceObjectRepsonse<List<ViewKhachThanhToanChiTiet>>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // The inner join to GiaoHangs leaves out detail lines whose XuatKho_Id has no
                    // GiaoHangs row.
                    var kcItem = (from p in entities.KhachThanhToanChiTiets
                                      where p.XuatKho_Id == GiaoHang_Id
                                      join y in entities.GiaoHangs on p.XuatKho_Id equals y.Id
                                      select new ViewKhachThanhToanChiTiet
                                      {
                                          Id = p.Id,
                                          XuatKho_Id = p.XuatKho_Id ?? Guid.NewGuid(),
                                          SoChungTuHDBH = y.SoChungTu,
                                          NgayChungTuHDBH = (DateTime)y.NgayChungTu,
                                          DienGiaiHDBH = y.DienGiai,
                                          ThanhTienHDBH = y.ThanhTien ?? 0,
                                          ConNo = (y.ThanhTien ?? 0) - (y.DaTraHang ?? 0) - (y.DaThanhToan ?? 0),
                                          ThanhToan = p.ThanhToan ?? 0
                                      }).OrderBy(p => p.Id);
                    if (kcItem != null)
                    {
                        service.StatusCode = ServiceResponseStatusCode.Success;
                        service.ObjectValue = kcItem.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                service.Description = ex.Message;
                service.StatusCode = ServiceResponseStatusCode.Fail;
            }
            return service;
        }
        public ServiceObjectRepsonse<List<ViewKhachThanhToanChiTiet>> GetListKhachThanhToanChiTiet(Guid KhachThanhToanId)
        {
            ServiceObjectRepsonse<List<ViewKhachThanhToanChiTiet>> service = new ServiceObjectRepsonse<List<ViewKhachThanhToanChiTiet>>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // Uses the same projection as the lookup by GiaoHang, but selects the lines of
                    // one voucher. Lines without a matching GiaoHangs row are dropped by the join.
                    var kcItem = (from p in entities.KhachThanhToanChiTiets
                                  where p.KhachThanhToan_Id == KhachThanhToanId
                                  join y in entities.GiaoHangs on  p.XuatKho_Id equals y.Id
                                      select new ViewKhachThanhToanChiTiet
                                      {
                                          Id = p.Id,
                                          XuatKho_Id = p.XuatKho_Id ?? Guid.NewGuid(),
                                          SoChungTuHDBH = y.SoChungTu,
                                          NgayChungTuHDBH = (DateTime)y.NgayChungTu,
                                          DienGiaiHDBH = y.DienGiai,
                                          ThanhTienHDBH = y.ThanhTien ?? 0,
                                          ConNo = (y.ThanhTien ?? 0) - (y.DaTraHang ?? 0) - (y.DaThanhToan ?? 0),
                                          ThanhToan = p.ThanhToan ?? 0
                                      }).OrderBy(p => p.Id);
                    if (kcItem != null)
                    {
                        service.StatusCode = ServiceResponseStatusCode.Success;
                        service.ObjectValue = kcItem.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                service.Description = ex.Message;
                service.StatusCode = ServiceResponseStatusCode.Fail;
            }
            return service;
        }
        /// <summary>
        /// The voucher and its lines are inserted in one SaveChanges. The lines are added as given,
        /// so they must already carry the voucher's KhachThanhToan_Id.
        /// </summary>
        public ServiceObjectRepsonse<KhachThanhToan> InsertKhachThanhToan(KhachThanhToan q, List<KhachThanhToanChiTiet> chitietList)
        {
            ServiceObjectRepsonse<KhachThanhToan> service = new ServiceObjectRepsonse<KhachThanhToan>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // The document number must be unique across all vouchers. A clash returns
                    // ExistError before anything is added to the context.
                    bool bKiemtra = entities.KhachThanhToans.Any(x => x.SoChungTu == q.SoChungTu);
                    if (bKiemtra)
                    {
                        service.StatusCode = ServiceResponseStatusCode.ExistError;
                        service.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return service;
                    }
                    entities.KhachThanhToans.Add(q);
                    // Called after Add and before SaveChanges, with the "+" sign for a new
                    // voucher.
                    var congno = this._CongNoService.CreateRequestCongNo(q, "+");
                    foreach (var chitiet in chitietList)
                    {
                        entities.KhachThanhToanChiTiets.Add(chitiet);
                    }
                    // If this throws, neither the voucher nor any of its lines is written. The
                    // catch also skips the GiaoHangService calls.
                    int num_result = entities.SaveChanges();
                    if (num_result > 0)
                    {
                        service.StatusCode = ServiceResponseStatusCode.Success;
                        service.ObjectValue = q;
                        foreach (var chitiet in chitietList)
                        {
                            // Each new line is applied with "+" only once the insert is saved.
                            this._GiaoHangService.CapNhatThanhToanFromKhachThanhToanChiTiet(chitiet, "+");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                service.Description = ex.Message;
                service.StatusCode = ServiceResponseStatusCode.Fail;
            }
            return service;
        }
        public ServiceObjectRepsonse<KhachThanhToan> UpdateKhachThanhToan(KhachThanhToan q, List<KhachThanhToanChiTiet> chitietList)
        {
            ServiceObjectRepsonse<KhachThanhToan> service = new ServiceObjectRepsonse<KhachThanhToan>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // The uniqueness check leaves out the voucher itself, so saving it with its
                    // own unchanged number passes.
                    bool bKiemtra = entities.KhachThanhToans.Any(x => x.SoChungTu == q.SoChungTu && x.Id != q.Id);
                    if(bKiemtra)
                    {
                        service.StatusCode = ServiceResponseStatusCode.ExistError;
                        service.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return service;
                    }
                    // The stored row is loaded so that its old values are still available before
                    // they get overwritten.
                    var kcItem = entities.KhachThanhToans.FirstOrDefault(x => x.Id == q.Id);
                    if(kcItem == null)
                    {
                        // A missing voucher is reported with MNCodeExistError. Nothing is changed.
                        service.StatusCode = ServiceResponseStatusCode.MNCodeExistError;
                        service.Description = "Chứng từ này không tồn tại!";
                        return service;
                    }
                    // The "-" call must come before SetValues, because after it kcItem holds the
                    // new values. The stored row goes out with "-" and q goes in with "+".
                    var phanco = this._CongNoService.CreateRequestCongNo(kcItem, "-");
                    // Copies q's property values onto the tracked row, which marks the changed
                    // columns for update.
                    entities.Entry(kcItem).CurrentValues.SetValues(q);
                    var congno = this._CongNoService.CreateRequestCongNo(q, "+");
                    // The detail lines are replaced completely. All stored lines are removed and
                    // every line in chitietList is added, even lines that did not change.
                    var chitietARR = entities.KhachThanhToanChiTiets.Where(p => p.KhachThanhToan_Id == q.Id).ToList();
                    foreach(var chitiet in chitietARR)
                    {
                        entities.KhachThanhToanChiTiets.Remove(chitiet);
                    }
                    foreach (var chitiet in chitietList)
                    {
                        entities.KhachThanhToanChiTiets.Add(chitiet);
                    }
                    // The voucher update, the removed lines and the added lines are all saved in
                    // one call.
                    int num_result = entities.SaveChanges();
                    if (num_result > 0)
                    {
                        service.StatusCode = ServiceResponseStatusCode.Success;
                        service.ObjectValue = q;
                        // The old lines are reversed with "-" before the new lines are applied
                        // with "+". This mirrors the handling of the voucher itself.
                        foreach (var chitiet in chitietARR)
                        {
                            this._GiaoHangService.CapNhatThanhToanFromKhachThanhToanChiTiet(chitiet, "-");
                        }
                        foreach (var chitiet in chitietList)
                        {
                            this._GiaoHangService.CapNhatThanhToanFromKhachThanhToanChiTiet(chitiet, "+");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                service.Description = ex.Message;
                service.StatusCode = ServiceResponseStatusCode.Fail;
            }
            return service;
        }
        /// <summary>
        /// Returns the trailing five-digit counter of the highest document number on the given
        /// calendar day, or 0 when there is none.
        /// </summary>
        public ServiceValueResponse<int> SelectSoChungTuKhachThanhToanMax(DateTime NgayChungTu)
        {
            ServiceValueResponse<int> service = new ServiceValueResponse<int>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // The day is matched by year, month and day, so the time of day is ignored.
                    // The highest value is chosen by text comparison of SoChungTu and not by its
                    // numeric suffix.
                    var kcItem = entities.KhachThanhToans.Where(p => p.NgayChungTu.Value.Year == NgayChungTu.Year && p.NgayChungTu.Value.Month == NgayChungTu.Month && p.NgayChungTu.Value.Day == NgayChungTu.Day)
                        .OrderByDescending( p => p.SoChungTu).Select(p => p.SoChungTu).FirstOrDefault();
                    // Returns 0 when no voucher exists for that day, or when the top number is
                    // shorter than five characters.
                    if(kcItem == null || kcItem.Length < 5)
                    {
                        service.StatusCode = ServiceResponseStatusCode.Success;
                        service.ObjectValue = 0;
                        return service;
                    }
                    // Takes the last five characters. For example, a number ending in 00042 yields
                    // 42.
                    var sophu = kcItem.Substring(kcItem.Length - 5);
                    // A suffix that is not digits makes int.Parse throw. The catch below turns
                    // that into Fail.
                    int ix = int.Parse(sophu);
                    service.StatusCode = ServiceResponseStatusCode.Success;
                    service.ObjectValue = ix;
                    return service;
                }
            }
            catch (Exception ex)
            {
                service.Description = ex.Message;
                service.StatusCode = ServiceResponseStatusCode.Fail;
            }
            return service;
        }
    }
}
