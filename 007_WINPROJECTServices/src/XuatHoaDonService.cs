/*
 * Reads and writes invoice-issue records (XuatHoaDon) and their detail lines through Entity
 * Framework. Each method opens its own QUARIRELEntities context, does one unit of work and
 * disposes it, so returned entities are detached and no state carries between calls. Exceptions
 * are caught and returned as an Error status with the exception message rather than thrown. When a
 * save writes nothing or a lookup finds nothing, StatusCode is left at whatever default the
 * response type has. Insert and Update both check that SoChungTu is unique before saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Common.Response;
using System.Linq.Expressions;
using System.Data.Entity.SqlServer;
using WIN_PROJECT.Document;


namespace WIN_PROJECT.Services
{
    public class XuatHoaDonService
    {
        /// <summary>
        /// Gets the numeric value of the last five characters of the greatest SoChungTu dated on
        /// the given calendar day, or 0 when that day has none. Year, Month and Day are compared
        /// separately, so the time of day on both sides is ignored. Example: a greatest number
        /// "XHD00042" yields "00042" and the result 42.
        /// </summary>
        public ServiceValueResponse<Int32> SelectSoChungTuXuatHoaDonMax(DateTime NgayChungTu)
        {
            ServiceValueResponse<Int32> retVal = new ServiceValueResponse<Int32>();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    // The ordering compares strings, so the value taken is the greatest string,
                    // not the greatest number.
                    var message = db.XuatHoaDons
                        .Where(p=> p.NgayChungTu.Value.Year == NgayChungTu.Year && p.NgayChungTu.Value.Month == NgayChungTu.Month && p.NgayChungTu.Value.Day == NgayChungTu.Day)
                        .OrderByDescending(p => p.SoChungTu)
                        .Select(p => p.SoChungTu)
                        .FirstOrDefault();    
                    // message is null when no row matches the day. Numbers shorter than five
                    // characters have no five-character suffix, so they also give 0.
                    if (message == null || message.Length<5)
                    {
                        retVal.StatusCode = ServiceResponseStatusCode.Successful;
                        retVal.ObjectValue = 0;
                        return retVal;
                    }
                    string strCuaSo = message.Substring(message.Length - 5);
                    // If the suffix is not all digits, int.Parse throws and the catch reports
                    // Error.
                    int i = int.Parse(strCuaSo);
                    retVal.StatusCode = ServiceResponseStatusCode.Successful;
                    retVal.ObjectValue = i;
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                retVal.Description = ex.Message;
                retVal.StatusCode = ServiceResponseStatusCode.Error;
            }
            return retVal;
        }

        /// <summary>
        /// Adds the header and every detail line in the same context, so a single SaveChanges
        /// commits them together. A null chitietList makes the foreach throw, which is reported as
        /// Error.
        /// </summary>
        public ServiceObjectRepsonse<XuatHoaDon> InsertXuatHoaDon(XuatHoaDon q, List<XuatHoaDonChiTiet> chitietList)
        {
            ServiceObjectRepsonse<XuatHoaDon> retVal = new ServiceObjectRepsonse<XuatHoaDon>();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    // A duplicate SoChungTu is rejected with SystemIsBusy and a message, and
                    // nothing is added.
                    bool anyItem = db.XuatHoaDons.Any(x => x.SoChungTu == q.SoChungTu);
                    if (anyItem)
                    {
                        retVal.StatusCode = ServiceResponseStatusCode.SystemIsBusy;
                        retVal.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return retVal;
                    }
                    db.XuatHoaDons.Add(q);
                    foreach (var chitiet in chitietList)
                    {
                        db.XuatHoaDonChiTiets.Add(chitiet);
                    }
                    // SaveChanges returns the number of rows written. If it is 0, the status is
                    // not set to Successful.
                    int r = db.SaveChanges();
                    if (r > 0)
                    {
                        retVal.StatusCode = ServiceResponseStatusCode.Successful;
                        retVal.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                retVal.Description = ex.Message;
                retVal.StatusCode = ServiceResponseStatusCode.Error;
            }
            return retVal;
        }
        /// <summary>
        /// Updates the header in place and, when chitietList is not null, replaces all of the
        /// invoice's detail lines with the given list. A null list leaves the existing details
        /// untouched. An empty list deletes all of them.
        /// </summary>
        public ServiceObjectRepsonse<XuatHoaDon> UpdateXuatHoaDon(XuatHoaDon q, List<XuatHoaDonChiTiet> chitietList)
        {
            ServiceObjectRepsonse<XuatHoaDon> retVal = new ServiceObjectRepsonse<XuatHoaDon>();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    // The record's own Id is excluded, so keeping its current SoChungTu is not
                    // counted as a duplicate.
                    bool anyItem = db.XuatHoaDons.Any(x => x.SoChungTu == q.SoChungTu && x.Id != q.Id);
                    if (anyItem)
                    {
                        retVal.StatusCode = ServiceResponseStatusCode.SystemIsBusy;
                        retVal.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return retVal;
                    }
                    // The tracked copy is loaded so that SetValues below can compare against it
                    // and mark changed columns.
                    XuatHoaDon item = db.XuatHoaDons.FirstOrDefault(x => x.Id == q.Id);
                    if (item == null)
                    {
                        retVal.StatusCode = ServiceResponseStatusCode.NotFound;
                        retVal.Description = "Chứng từ này không tồn tại!";
                        return retVal;
                    }
                    if (chitietList != null)
                    {
                        // Existing details are queued for deletion before the new ones are added,
                        // and both go out in the same SaveChanges as the header.
                        List<XuatHoaDonChiTiet> chitiet = db.XuatHoaDonChiTiets.Where(p => p.XuatHoaDon_Id == q.Id).ToList();
                        if (chitiet != null && chitiet.Count() > 0)
                        {
                            foreach (var ct in chitiet)
                            {
                                db.XuatHoaDonChiTiets.Remove(ct);
                            }
                        }
                        foreach (XuatHoaDonChiTiet chitiet2 in chitietList)
                        {
                            db.XuatHoaDonChiTiets.Add(chitiet2);
                        }
                    }
                    // Copies q's scalar values onto the tracked entity, so only differing
                    // properties are marked modified. If nothing differs and chitietList is null,
                    // SaveChanges writes 0 rows and the status stays unset. ObjectValue is q, not
                    // the tracked item.
                    db.Entry(item).CurrentValues.SetValues(q);
                    int r = db.SaveChanges();
                    if (r > 0)
                    {
                        retVal.StatusCode = ServiceResponseStatusCode.Successful;
                        retVal.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                retVal.Description = ex.Message;
                retVal.StatusCode = ServiceResponseStatusCode.Error;
            }
            return retVal;
        }
        /// <summary>
        /// Returns the record with the given Id. When none exists, the status is unset and
        /// ObjectValue is null. SingleOrDefault throws if several rows match, which is reported as
        /// Error.
        /// </summary>
        public ServiceObjectRepsonse<XuatHoaDon> GetXuatHoaDonById(Guid Id)
        {
            ServiceObjectRepsonse<XuatHoaDon> retVal = new ServiceObjectRepsonse<XuatHoaDon>();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    var item = db.XuatHoaDons.SingleOrDefault(p => p.Id == Id);
                    if (item != null)
                    {
                        retVal.StatusCode = ServiceResponseStatusCode.Successful;
                        retVal.ObjectValue = item;
                    }
                }
            }
            catch (Exception ex)
            {
                retVal.Description = ex.Message;
                retVal.StatusCode = ServiceResponseStatusCode.Error;
            }
            return retVal;
        }
        /// <summary>
        /// Invoices of the given branches dated in the whole-day range, newest first.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewXuatHoaDon>> GetListXuatHoaDon(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay)
        {
            // Widens the inputs to whole days: TuNgay becomes midnight and DenNgay becomes
            // 23:59:59. Example: a DenNgay of 10:30 becomes 23:59:59 on the same day, so invoices
            // later that day are included.
            TuNgay = TuNgay.Date + new TimeSpan(0, 0, 0);
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);
            ServiceObjectRepsonse<List<ViewXuatHoaDon>> retVal = new ServiceObjectRepsonse<List<ViewXuatHoaDon>>();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    // ChiNhanh_Ids.Contains becomes an IN filter, so invoices whose ChiNhanh_Id is
                    // not in the list or is null are excluded. The grouped join with
                    // DefaultIfEmpty is a left join, so an invoice with no matching branch row
                    // still appears, with MaChiNhanh null. Null amounts are returned as 0. Results
                    // are ordered by date, then by document number, both descending.
                    retVal.ObjectValue = (from p in db.XuatHoaDons
                                          where p.NgayChungTu >= TuNgay && p.NgayChungTu <= DenNgay && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value)
                                          join jcn in db.ChiNhanhs on p.ChiNhanh_Id equals jcn.Id into gcn
                                          from cn in gcn.DefaultIfEmpty()
                                          orderby p.NgayChungTu descending, p.SoChungTu descending
                                          select new ViewXuatHoaDon
                                          {
                                              Id = p.Id,
                                              MaChiNhanh = cn.Ma,
                                              SoChungTu = p.SoChungTu,
                                              NgayChungTu = p.NgayChungTu,
                                              SoHoaDon = p.SoHoaDon,
                                              SoSeri = p.SoSeri,
                                              NgayHoaDon = p.NgayHoaDon,
                                              NguoiMuaHang = p.NguoiMuaHang,
                                              TenDoiTuong = p.TenDoiTuong,
                                              TienHang = p.TienHang ?? 0,
                                              TienThue = p.TienThue ?? 0,
                                              TongCong = p.TongCong ?? 0,
                                              ThangCongNo = p.ThangCongNo,
                                              NgayThanhToan = p.NgayThanhToan,
                                              GhiChu = p.GhiChu
                                          }).ToList();
                    // Success is set even when the list is empty.
                    retVal.StatusCode = ServiceResponseStatusCode.Successful;
                }
            }
            catch (Exception ex)
            {
                retVal.Description = ex.Message;
                retVal.StatusCode = ServiceResponseStatusCode.Error;
            }
            return retVal;
        }
        /// <summary>
        /// Returns the detail lines of one invoice in RowIndex order, with null quantities, prices
        /// and amounts returned as 0 and a null IsGiamTru returned as false.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewXuatHoaDonChiTiet>> GetListXuatHoaDonChiTiet(Guid XuatHoaDonId)
        {
            ServiceObjectRepsonse<List<ViewXuatHoaDonChiTiet>> retVal = new ServiceObjectRepsonse<List<ViewXuatHoaDonChiTiet>>();
            IQueryable<ViewXuatHoaDonChiTiet> list;
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    // The query is only composed here and runs at ToList, which must stay inside
                    // the using block while the context is still open.
                    list = db.XuatHoaDonChiTiets.Where(p => p.XuatHoaDon_Id == XuatHoaDonId).OrderBy(p => p.RowIndex).Select(p => new ViewXuatHoaDonChiTiet
                        {
                            RowIndex = p.RowIndex,
                            Id = p.Id,
                            STT = p.STT,
                            TenHangHoa = p.TenHangHoa,
                            TenDVT = p.TenDVT,
                            SoLuong = p.SoLuong ?? 0,
                            DonGia = p.DonGia ?? 0,
                            ThanhTien = p.ThanhTien ?? 0,
                            IsGiamTru = p.IsGiamTru ?? false
                        });
                    // A composed query is never null, so this branch always runs, and an invoice
                    // with no details gives an empty list.
                    if (list != null)
                    {
                        retVal.StatusCode = ServiceResponseStatusCode.Successful;
                        retVal.ObjectValue = list.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                retVal.Description = ex.Message;
                retVal.StatusCode = ServiceResponseStatusCode.Error;
            }
            return retVal;
        }

        /// <summary>
        /// Deletes the invoice and all of its detail lines in one SaveChanges. q is a
        /// caller-supplied instance not loaded in this context, so Attach makes it tracked and
        /// Remove then marks it for deletion by its key. If no such row exists, Entity Framework
        /// raises a concurrency exception, which is reported as Error.
        /// </summary>
        public ServiceResponse DeleteXuatHoaDon(XuatHoaDon q)
        {
            ServiceResponse retVal = new ServiceResponse();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    // Details are removed in the same save as the header, so a delete never leaves
                    // detail rows pointing at a missing invoice.
                    List<XuatHoaDonChiTiet> chitiet = db.XuatHoaDonChiTiets.Where(p => p.XuatHoaDon_Id == q.Id).ToList();
                    if (chitiet != null && chitiet.Count() > 0)
                    {
                        foreach (var ct in chitiet)
                        {
                            db.XuatHoaDonChiTiets.Remove(ct);
                        }
                    }
                    db.XuatHoaDons.Attach(q);
                    db.XuatHoaDons.Remove(q);
                    int r = db.SaveChanges();
                    // A save that writes nothing leaves the status unset.
                    if (r > 0) retVal.StatusCode = ServiceResponseStatusCode.Successful;
                }
            }
            catch (Exception ex)
            {
                retVal.Description = ex.Message;
                retVal.StatusCode = ServiceResponseStatusCode.Error;
            }
            return retVal;
        }
    }
}
