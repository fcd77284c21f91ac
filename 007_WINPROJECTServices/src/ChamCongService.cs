/*
 * Creates, reads, updates, deletes and lists ChamCong documents and their ChamCongChiTiet detail
 * lines through QUARIRELEntities. Each method opens its own short-lived context and wraps its
 * outcome in a response object. Exceptions are caught and returned as Error status with the
 * exception message. Insert and update reject a SoChungTu already used by another document.
 * SelectSoChungTuChamCongMax reads the numeric tail of a day's highest document number.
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
    public class ChamCongService
    {
        /// <summary>
        /// Returns the last five characters of the day's greatest SoChungTu, parsed as an int, so a
        /// caller can build the next number.
        /// </summary>
        public ServiceValueResponse<int> SelectSoChungTuChamCongMax(DateTime NgayChungTu)
        {
            ServiceValueResponse<int> response = new ServiceValueResponse<int>();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    // The Year/Month/Day comparison matches every time on the given day. The
                    // ordering compares strings, not numbers: "CC-00010" sorts above "CC-00009"
                    // only because both tails are zero-padded to the same width.
                    string Max_ProvideNO = context.ChamCongs
                        .Where(p => p.NgayChungTu.Value.Year == NgayChungTu.Year
                        && p.NgayChungTu.Value.Month == NgayChungTu.Month
                        && p.NgayChungTu.Value.Day == NgayChungTu.Day)
                        .OrderByDescending(p => p.SoChungTu)
                        .Select(p => p.SoChungTu)
                        .FirstOrDefault();
                    // A day with no documents yields null, and numbers shorter than five
                    // characters are treated the same way. Both return 0 with Success.
                    if (Max_ProvideNO == null || Max_ProvideNO.Length < 5)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = 0;
                        return response;
                    }
                    // For "CC-00017" the tail is "00017", which parses to 17. A tail that is not
                    // all digits makes Int32.Parse throw, and the catch turns that into Error.
                    string NO_ = Max_ProvideNO.Substring(Max_ProvideNO.Length - 5);
                    int MAXNO = Int32.Parse(NO_);
                    response.StatusCode = ServiceResponseStatusCode.Success;
                    response.ObjectValue = MAXNO;
                    return response;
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
        /// Looks up one document by Id. When nothing matches, StatusCode keeps the value the
        /// response constructor gave it and ObjectValue stays unset. SingleOrDefault throws if
        /// several rows match, which ends as Error.
        /// </summary>
        public ServiceObjectRepsonse<ChamCong> GetChamCongById(Guid Id)
        {
            ServiceObjectRepsonse<ChamCong> response = new ServiceObjectRepsonse<ChamCong>();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    var data = context.ChamCongs.SingleOrDefault(p => p.Id == Id);
                    if (data != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = data;
                    }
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
        /// Adds the header and all detail lines, then saves them together in one SaveChanges call.
        /// Success carries the same model instance back.
        /// </summary>
        public ServiceObjectRepsonse<ChamCong> InsertChamCong(ChamCong model, List<ChamCongChiTiet> chitietList)
        {
            ServiceObjectRepsonse<ChamCong> response = new ServiceObjectRepsonse<ChamCong>();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    // Any existing row with the same SoChungTu blocks the insert with Fail before
                    // anything is added to the context.
                    var cc = context.ChamCongs.Any(x => x.SoChungTu == model.SoChungTu);
                    if (cc)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Fail;
                        response.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }
                    context.ChamCongs.Add(model);
                    foreach (var item in chitietList)
                    {
                        // LineNo is the item's 1-based position in the list passed in, so the
                        // third item gets 3.
                        item.LineNo = chitietList.IndexOf(item) + 1;
                        context.ChamCongChiTiets.Add(item);
                    }
                    // SaveChanges returns the number of entries written. Success is set only when
                    // that number is above zero.
                    int sign = context.SaveChanges();
                    if (sign > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = model;
                    }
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
        /// Replaces the document's detail lines and copies the header fields from model onto the
        /// stored row.
        /// </summary>
        public ServiceObjectRepsonse<ChamCong> UpdateChamCong(ChamCong model, List<ChamCongChiTiet> chitietList)
        {
            ServiceObjectRepsonse<ChamCong> response = new ServiceObjectRepsonse<ChamCong>();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    // Excluding the document's own Id lets it keep its current number while still
                    // rejecting a number held by a different document.
                    var cc = context.ChamCongs.Any(x => x.SoChungTu == model.SoChungTu && x.Id != model.Id);
                    if (cc)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Fail;
                        response.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }
                    // Loads the tracked row that SetValues later updates, so model itself never
                    // has to be attached to this context.
                    var chamcong = context.ChamCongs.FirstOrDefault(x => x.Id == model.Id);
                    if (chamcong == null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.NotExistsInDatabase;
                        response.Description = "Chứng từ này không tồn tại!";
                        return response;
                    }
                    // All old lines are deleted and every line in chitietList is added fresh,
                    // instead of matching old lines to new ones.
                    var chitietcu = context.ChamCongChiTiets.Where(p => p.ChamCong_Id == model.Id).ToList();
                    if (chitietcu != null && chitietcu.Count() > 0)
                    {
                        foreach (var item in chitietcu)
                        {
                            context.ChamCongChiTiets.Remove(item);
                        }
                    }
                    foreach (var item in chitietList)
                    {
                        item.LineNo = chitietList.IndexOf(item) + 1;
                        context.ChamCongChiTiets.Add(item);
                    }
                    // SetValues copies the scalar properties of model onto the tracked entity,
                    // which marks only the changed columns as modified.
                    context.Entry(chamcong).CurrentValues.SetValues(model);
                    int sign = context.SaveChanges();
                    if (sign > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = model;
                    }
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
        /// Deletes the detail lines first, then the header, all in one SaveChanges call.
        /// </summary>
        public ServiceResponse DeleteChamCong(ChamCong model)
        {
            ServiceResponse response = new ServiceResponse();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    var chitietcu = context.ChamCongChiTiets.Where(p => p.ChamCong_Id == model.Id).ToList();
                    if (chitietcu != null && chitietcu.Count() > 0)
                    {
                        foreach (var item in chitietcu)
                        {
                            context.ChamCongChiTiets.Remove(item);
                        }
                    }
                    // Attaching model lets the context mark it deleted without loading it first.
                    // Only its key needs to match a stored row.
                    context.ChamCongs.Attach(model);
                    context.ChamCongs.Remove(model);
                    int sign = context.SaveChanges();
                    if (sign > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                    }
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
        /// Lists documents of the given branches dated between two days, inclusive, newest first.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewChamCong>> GetListChamCong(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay)
        {
            // The bounds widen to the whole day. The start moves to midnight of TuNgay, and the
            // end moves to 23:59:59 of DenNgay.
            TuNgay = TuNgay.Date + new TimeSpan(0, 0, 0);
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);
            ServiceObjectRepsonse<List<ViewChamCong>> response = new ServiceObjectRepsonse<List<ViewChamCong>>();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    // GroupJoin with DefaultIfEmpty is a left join: a document whose ChiNhanh_Id
                    // has no branch row is still listed, with no MaChiNhanh. Ties on date are
                    // ordered by SoChungTu as strings, descending.
                    var data = context.ChamCongs.Where(p => p.NgayChungTu >= TuNgay && p.NgayChungTu <= DenNgay && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value))
                        .GroupJoin(context.ChiNhanhs, p => p.ChiNhanh_Id, p => p.Id, (p, q) => new { p, q })
                        .SelectMany(p => p.q.DefaultIfEmpty(), (p, q) => new ViewChamCong()
                        {
                            Id = p.p.Id,
                            MaChiNhanh = q.Ma,
                            SoChungTu = p.p.SoChungTu,
                            NgayChungTu = p.p.NgayChungTu,
                            DienGiai = p.p.DienGiai,
                        })
                        .OrderByDescending(p => p.NgayChungTu).ThenByDescending(p => p.SoChungTu).ToList();

                    // ToList never returns null, so any query that completes reports Success, even
                    // when the list is empty.
                    if (data != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = data.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Error;
            }
            return response;
        }
    }
}
