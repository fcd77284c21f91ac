/*
 * Create, update, delete and read operations for QuocGia records, each opening its own short-lived
 * QUARIRELEntities context, so no state is shared between calls. Every method returns a response
 * object carrying a StatusCode, a Description and, where relevant, an ObjectValue. Insert and
 * update reject a record whose Ten is already used by another row. Any exception becomes
 * SystemError with the exception message as the Description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Common.Response;

namespace WIN_PROJECT.Services
{
    public class DungChungService
    {
        #region [Quốc Gia]

        public ServiceObjectRepsonse<QuocGia> InsertQuocGia(QuocGia q)
        {
            ServiceObjectRepsonse<QuocGia> s = new ServiceObjectRepsonse<QuocGia>();
            try
            {
                using (QUARIRELEntities quarirelEntities = new QUARIRELEntities())
                {
                    //Kiểm tra xem đã tồn tại tên quốc gia này?
                    bool exists = quarirelEntities.QuocGias.Any(x => x.Ten == q.Ten);
                    // Any existing row with the same Ten blocks the insert, and nothing is added
                    // or saved.
                    if (exists)
                    {
                        s.StatusCode = ServiceResponseStatusCode.ActionFailed;
                        s.Description = "Tên quốc gia này đã tồn tại, vui lòng kiểm tra lại!";
                        return s;
                    }
                    quarirelEntities.QuocGias.Add(q);
                    int rs = quarirelEntities.SaveChanges();
                    // If nothing was written, StatusCode keeps the value the response object
                    // starts with and ObjectValue stays unset.
                    if (rs > 0)
                    {
                        s.StatusCode = ServiceResponseStatusCode.Success;
                        s.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                // Database and validation exceptions from SaveChanges both arrive here; only the
                // message is kept.
                s.Description = ex.Message;
                s.StatusCode = ServiceResponseStatusCode.SystemError;
            }
            return s;
        }

        public ServiceObjectRepsonse<QuocGia> UpdateQuocGia(QuocGia q)
        {
            ServiceObjectRepsonse<QuocGia> s = new ServiceObjectRepsonse<QuocGia>();
            try
            {
                using (QUARIRELEntities quarirelEntities = new QUARIRELEntities())
                {
                    //Kiểm tra xem đã tồn tại tên quốc gia này?
                    bool exists = quarirelEntities.QuocGias.Any(x => x.Ten == q.Ten && x.Id != q.Id);
                    // The Id check lets a record keep its own name. For example, Id 3 renamed to
                    // "X" passes when only Id 3 is named "X", but fails if Id 4 is already "X".
                    if (exists)
                    {
                        s.StatusCode = ServiceResponseStatusCode.ActionFailed;
                        s.Description = "Tên quốc gia này đã tồn tại, vui lòng kiểm tra lại!";
                        return s;
                    }
                    // Attaching and then marking the entity Modified makes SaveChanges update
                    // every mapped column from q without loading the row first. This means q must
                    // carry a valid Id and all of its current values.
                    quarirelEntities.QuocGias.Attach(q);
                    quarirelEntities.Entry(q).State = System.Data.Entity.EntityState.Modified;
                    int rs = quarirelEntities.SaveChanges();
                    if (rs > 0)
                    {
                        s.StatusCode = ServiceResponseStatusCode.Success;
                        s.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                s.Description = ex.Message;
                s.StatusCode = ServiceResponseStatusCode.SystemError;
            }
            return s;
        }

        public ServiceResponse DeleteQuocGia(QuocGia q)
        {
            ServiceResponse s = new ServiceResponse();
            try
            {
                using (QUARIRELEntities quarirelEntities = new QUARIRELEntities())
                {
                    // Attaching is needed because Remove only works on tracked entities; the
                    // delete is issued by q's key.
                    quarirelEntities.QuocGias.Attach(q);
                    quarirelEntities.QuocGias.Remove(q);
                    // If no row has that key, Entity Framework throws a concurrency exception,
                    // which is reported as SystemError.
                    int rs = quarirelEntities.SaveChanges();
                    if (rs > 0)
                        s.StatusCode = ServiceResponseStatusCode.Success;
                }
            }
            catch (Exception ex)
            {
                s.Description = ex.Message;
                s.StatusCode = ServiceResponseStatusCode.SystemError;
            }
            return s;
        }

        public ServiceObjectRepsonse<List<QuocGia>> GetListQuocGia()
        {
            ServiceObjectRepsonse<List<QuocGia>> s = new ServiceObjectRepsonse<List<QuocGia>>();
            try
            {
                using (QUARIRELEntities quarirelEntities = new QUARIRELEntities())
                {
                    // The ordering is done by the database on Ten; an empty table still gives
                    // Success with an empty list.
                    var rs = quarirelEntities.QuocGias.OrderBy(p => p.Ten);
                    if (rs != null)
                    {
                        s.StatusCode = ServiceResponseStatusCode.Success;
                        // ToList runs the query inside the using block, before the context is
                        // disposed.
                        s.ObjectValue = rs.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                s.Description = ex.Message;
                s.StatusCode = ServiceResponseStatusCode.SystemError;
            }
            return s;
        }

        public ServiceObjectRepsonse<QuocGia> GetQuocGiaById(int Id)
        {
            ServiceObjectRepsonse<QuocGia> s = new ServiceObjectRepsonse<QuocGia>();
            try
            {
                using (QUARIRELEntities quarirelEntities = new QUARIRELEntities())
                {
                    // SingleOrDefault throws if several rows share the Id, which ends in
                    // SystemError. With no match, ObjectValue stays unset and the status is
                    // unchanged.
                    QuocGia q = quarirelEntities.QuocGias.SingleOrDefault(p => p.Id == Id);
                    if (q != null)
                    {
                        s.StatusCode = ServiceResponseStatusCode.Success;
                        s.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                s.Description = ex.Message;
                s.StatusCode = ServiceResponseStatusCode.SystemError;
            }
            return s;
        }
        #endregion
    }
}
