/*
 * Reads and updates branch (ChiNhanh) rows, each call in its own short-lived QUARIRELEntities
 * context. The update and the single lookup report failures through the response's status and
 * description. The list read returns an empty list on any error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Common.Response;

namespace WIN_PROJECT.Services
{
    public class ClientService
    {
        public ClientService()
        {
        }

        public ServiceObjectRepsonse<ChiNhanh> UpdateChiNhanh(ChiNhanh q)
        {
            ServiceObjectRepsonse<ChiNhanh> response = new ServiceObjectRepsonse<ChiNhanh>();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    // Attach plus the Modified state writes every column of q, so any field the
                    // caller left unset overwrites the stored value. If no row has q.Id,
                    // SaveChanges throws and an Exception status is returned.
                    db.ChiNhanhs.Attach(q);

                    db.Entry(q).State = System.Data.Entity.EntityState.Modified;
                    int result = db.SaveChanges();
                    if (result > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }

        /// <summary>
        /// GetByChiNhanhId
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public ServiceObjectRepsonse<ChiNhanh> GetChiNhanhById(int Id)
        {
            ServiceObjectRepsonse<ChiNhanh> response = new ServiceObjectRepsonse<ChiNhanh>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    // On no match, StatusCode is never set to Success. A duplicate Id makes
                    // SingleOrDefault throw and is reported as an Exception.
                    var data = _db.ChiNhanhs.SingleOrDefault(p => p.Id == Id);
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
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }

        /// <summary>
        /// GetList
        /// </summary>
        /// <returns></returns>
        public List<ChiNhanh> GetList()
        {
            List<ChiNhanh> list = new List<ChiNhanh>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    list = _db.ChiNhanhs.ToList();
                }
            }
            catch (Exception)
            {
            }
            // An error and an empty branch table both return an empty list.
            return list;
        }
    }
}
