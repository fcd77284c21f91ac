/*
 * Stores and reads SMS messages (SMSMsg) with their per-recipient lines (SMSMsgChiTiet) through
 * Entity Framework. Each result is wrapped in a ServiceObjectRepsonse or ServiceResponse whose
 * StatusCode and Description report success, a rule failure or a caught exception. Insert,
 * UpdateSMSMsg and DeleteSMSMsg write a message and its lines in one save, with update and delete
 * first removing the stored lines of that message Id. The read queries reach DeNghis, GiaoHangs
 * and ChiNhanhs through left joins, so a line without a linked document keeps its row with a null
 * number. The two public list methods share one private query that differs only in the line
 * filter.
 */
namespace WIN_PROJECT.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using WIN_PROJECT.Common.Response;
    using WIN_PROJECT.Models.Base;
    using WIN_PROJECT.Document;
    /// <summary>
    /// Each method opens its own QUARIRELEntities context, so nothing is tracked between calls and
    /// every call commits in one SaveChanges.
    /// </summary>
    public class SMSMsgService
    {
        /// <summary>
        /// Adds the message and every given line to the same context and saves once, so they are
        /// written together or, on an exception, none is. Nothing here sets a line's SMSMsg_Id, so
        /// each line is linked only by the value the caller put in it. A null chitietList throws in
        /// the loop and comes back as Exception.
        /// </summary>
        public ServiceObjectRepsonse<SMSMsg> Insert(SMSMsg q,List<SMSMsgChiTiet> chitietList)
        {
            var response = new ServiceObjectRepsonse<SMSMsg>();
            try
            {
                using(var db = new QUARIRELEntities())
                {
                    db.SMSMsgs.Add(q);
                    foreach(var ct in chitietList)
                    {
                        db.SMSMsgChiTiets.Add(ct);
                    }
                    // SaveChanges returns the number of rows written: one message with three lines
                    // gives 4. Only a positive count sets OK; otherwise StatusCode keeps the value
                    // a new response starts with.
                    var Count = db.SaveChanges();
                    if(Count > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.OK;
                        response.ObjectValue = q;
                    }
                    
                }

            }
            catch(Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }
        public ServiceObjectRepsonse<SMSMsg> UpdateSMSMsg(SMSMsg q,List<SMSMsgChiTiet> chitietList)
        {
            var response = new ServiceObjectRepsonse<SMSMsg>();
            try
            {
                using(var db = new QUARIRELEntities())
                {
               
                    // ESMSID must be unique across messages: any row with a different Id but the
                    // same ESMSID stops the update with Error before anything is changed.
                    var isChecked = db.SMSMsgs.Any(x => x.ESMSID == q.ESMSID && x.Id != q.Id);
                    if(isChecked)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Error;
                        response.Description = "ESMSID này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }
                    // item is the tracked row that SetValues later overwrites; an Id with no row
                    // returns NotFound with nothing saved.
                    var item = db.SMSMsgs.FirstOrDefault(x => x.Id == q.Id);

                    if (item == null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.NotFound;
                        response.Description = "Chứng từ này không tồn tại!";
                        return response;
                    }
                    // A null chitietList leaves the stored lines untouched, while any non-null
                    // list replaces all of them. Passing an empty list therefore deletes every
                    // line of the message.
                    if(chitietList!=null)
                    {
                        var ct = db.SMSMsgChiTiets.Where(p => p.SMSMsg_Id == q.Id).ToList();
                        if (ct != null && ct.Count() > 0)
                        {

                            foreach (var i in ct)
                            {
                                db.SMSMsgChiTiets.Remove(i);
                            }
                        }
                        foreach(var ct2 in chitietList)
                        {
                            db.SMSMsgChiTiets.Add(ct2);
                        }
                    }
                    
                    // Copies q's property values onto the tracked item so only columns that differ
                    // are marked modified; q itself is never attached, yet the response returns q
                    // rather than item.
                    db.Entry(item).CurrentValues.SetValues(q);
                    // Line deletions, line inserts and the message update go through one
                    // SaveChanges. When chitietList is null and q matches the stored row, Count is
                    // 0 and StatusCode keeps its starting value.
                    var Count = db.SaveChanges();
                    if(Count >0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.OK;
                        response.ObjectValue = q;
                    }


                }
            }
            catch(Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }
        public ServiceObjectRepsonse<SMSMsg> GetSMSMsgById(Guid Id)
        {
            var response = new ServiceObjectRepsonse<SMSMsg>();
            try
            {
                using(var db = new QUARIRELEntities())
                {
                    // SingleOrDefault throws when two rows share the Id, which is reported as
                    // Exception. No row leaves ObjectValue null and StatusCode at its starting
                    // value.
                    var item = db.SMSMsgs.SingleOrDefault(p => p.Id == Id);
                    if(item != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.OK;
                        response.ObjectValue = item;
                    }
                }

            }
            catch(Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }
        /// <summary>
        /// The recipient lines of a message, in LineIndex order, with the request and delivery note numbers.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewSMSMsgChiTiet>> GetListSMSMsgChiTiet(Guid SMSMsg_Id)
        {
            var response = new ServiceObjectRepsonse<List<ViewSMSMsgChiTiet>>();
            try
            {
                using(var db = new QUARIRELEntities())
                {
                    // Lines with no DeNghi or GiaoHang still appear, with PhieuDeNghi or
                    // PhieuGiaoHang null. An unknown message Id yields an empty list with OK.
                    response.ObjectValue = (from ct in db.SMSMsgChiTiets.Where(p => p.SMSMsg_Id == SMSMsg_Id)
                                            join jdn in db.DeNghis on ct.DeNghi_Id equals jdn.Id into gdn
                                            from dn in gdn.DefaultIfEmpty()
                                            join jgh in db.GiaoHangs on ct.GiaoHang_Id equals jgh.Id into ggh
                                            from gh in ggh.DefaultIfEmpty()
                                            orderby ct.LineIndex
                                            select new ViewSMSMsgChiTiet
                                            {
                                                Id = ct.Id, LineIndex = ct.LineIndex, SMSMsg_Id = ct.SMSMsg_Id,
                                                GiaoHang_Id = ct.GiaoHang_Id, DeNghi_Id = ct.DeNghi_Id, Phone = ct.Phone,
                                                NoiDungTemplate = ct.NoiDungTemplate, NoiDungChiTiet = ct.NoiDungChiTiet,
                                                ThamSo1 = ct.ThamSo1, ThamSo2 = ct.ThamSo2, ThamSo3 = ct.ThamSo3,
                                                ThamSo4 = ct.ThamSo4, ThamSo5 = ct.ThamSo5,
                                                PhieuGiaoHang = gh.SoChungTu, PhieuDeNghi = dn.SoChungTu
                                            }).ToList();
                    response.StatusCode = ServiceResponseStatusCode.OK;
                }
            }
            catch(Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }
        /// <summary>
        /// The SMS gateway account (PELTETOConfig); an error when none is set up.
        /// </summary>
        public ServiceObjectRepsonse<PELTETOConfig> GetPELTETOConfig()
        {
            var response = new ServiceObjectRepsonse<PELTETOConfig>();
            try
            {
                using(var db = new QUARIRELEntities())
                {
                    // Ordering by Id makes the pick fixed when several config rows exist: the
                    // lowest Id is used and the rest are ignored.
                    response.ObjectValue = db.PELTETOConfigs.OrderBy(p => p.Id).FirstOrDefault();
                    response.StatusCode = response.ObjectValue != null ? ServiceResponseStatusCode.OK : ServiceResponseStatusCode.Error;
                    if (response.ObjectValue == null) response.Description = "Chưa cấu hình tài khoản gửi SMS (PELTETOConfig)!";
                }
            }
            catch(Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }
        /// <summary>
        /// The messages sent for a request, newest first: one row per message, its lines' phone numbers joined.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewSMSMsg>> GetListSMSMsgByDeNghiId(Guid DeNghi_Id)
        {
            return GetListSMSMsg(ct => ct.DeNghi_Id == DeNghi_Id);
        }
        /// <summary>
        /// The messages sent for a delivery note, newest first: one row per message, its lines' phone numbers joined.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewSMSMsg>> GetListSMSMsgByGiaoHangId(Guid GiaoHang_Id)
        {
            return GetListSMSMsg(ct => ct.GiaoHang_Id == GiaoHang_Id);
        }
        private ServiceObjectRepsonse<List<ViewSMSMsg>> GetListSMSMsg(Expression<Func<SMSMsgChiTiet, bool>> filter)
        {
            var response = new ServiceObjectRepsonse<List<ViewSMSMsg>>();
            try
            {
                using(var db = new QUARIRELEntities())
                {
                    // The filter selects lines, so a message appears only through lines that carry
                    // the given DeNghi_Id or GiaoHang_Id. The inner join drops lines whose message
                    // row is missing. Sorting by NgayGui descending, then LineIndex, puts the
                    // newest message first and its lines in order before the grouping below.
                    var list = (from ct in db.SMSMsgChiTiets.Where(filter)
                                join m in db.SMSMsgs on ct.SMSMsg_Id equals m.Id
                                join jcn in db.ChiNhanhs on m.ChiNhanh_Id equals jcn.Id into gcn
                                from cn in gcn.DefaultIfEmpty()
                                join jdn in db.DeNghis on ct.DeNghi_Id equals jdn.Id into gdn
                                from dn in gdn.DefaultIfEmpty()
                                join jgh in db.GiaoHangs on ct.GiaoHang_Id equals jgh.Id into ggh
                                from gh in ggh.DefaultIfEmpty()
                                orderby m.NgayGui descending, ct.LineIndex
                                select new ViewSMSMsg
                                {
                                    Id = m.Id,
                                    MaChiNhanh = cn.Ma,
                                    Type = m.Type,
                                    BrandName = m.BrandName,
                                    NgayGui = m.NgayGui,
                                    Phone = ct.Phone,
                                    NoiDungChiTiet = ct.NoiDungChiTiet,
                                    ESMSID = m.ESMSID,
                                    ThongBaoLoi = m.ThongBaoLoi,
                                    NgayTao = m.NgayTao,
                                    NguoiTao_Id = m.NguoiTao_Id,
                                    PhieuGiaoHang = gh.SoChungTu,
                                    PhieuDeNghi = dn.SoChungTu
                                }).ToList();
                    response.StatusCode = ServiceResponseStatusCode.OK;
                    // A message has a line per phone number: the menus list each message once.
                    response.ObjectValue = list.GroupBy(p => p.Id).Select(g => { var v = g.First(); v.Phone = string.Join(",", g.Select(p => p.Phone)); return v; }).ToList();
                }
            }
            catch(Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }
        public ServiceResponse DeleteSMSMsg(SMSMsg q)
        {
            var response = new ServiceResponse();
            try
            {
                using(var db = new QUARIRELEntities())
                {
                    // The message's lines are loaded and marked for removal first, so the same
                    // save deletes them with the message and no line is left with that SMSMsg_Id.
                    var ct = db.SMSMsgChiTiets.Where(p => p.SMSMsg_Id == q.Id).ToList();
                    if (ct != null && ct.Count() > 0)
                    {

                        foreach (var i in ct)
                        {
                            db.SMSMsgChiTiets.Remove(i);
                        }
                    }
                    // Attach treats q as an unchanged existing row, so only its key matters for
                    // the delete. If no row has q.Id, SaveChanges throws a concurrency exception,
                    // reported below as Exception.
                    db.SMSMsgs.Attach(q);
                    db.SMSMsgs.Remove(q);

                    // Count includes the deleted lines: a message with two lines gives 3.
                    var Count = db.SaveChanges();
                    if(Count > 0)
                        response.StatusCode = ServiceResponseStatusCode.OK;
                }
            }
            catch(Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }
    }
}
