/*
 * Provides create, update, delete, list and single-lookup operations for LoaiTangGiamLuong records
 * through the QUARIRELEntities Entity Framework context. Each method opens and disposes its own
 * context, so calls share no state and can run in any order. Every method returns a response
 * object instead of throwing: Success when the work is done, Warning for a duplicate code or name,
 * and Error with the exception message. Insert and Update return a ViewLoaiTangGiamLuong built
 * from the saved entity, while GetById returns the entity itself.
 */
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WIN_PROJECT.Services.QLLUONG
{
    public class LoaiTangGiamLuongService
    {
        #region Insert LoaiTangGiamLuong ---------------------------------------
        /// <summary>
        /// Ma is checked before Ten, so a record that duplicates both gets only the code warning.
        /// The checks compare against every stored row and run before anything is added, so a
        /// rejected record leaves the database untouched.
        /// </summary>
        public ServiceObjectRepsonse<ViewLoaiTangGiamLuong> Insert(LoaiTangGiamLuong q)
        {
            var rep = new ServiceObjectRepsonse<ViewLoaiTangGiamLuong>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    bool CheckCode = db.LoaiTangGiamLuongs.Any(x => x.Ma == q.Ma);
                    if (CheckCode)
                    {
                        rep.StatusCode = ServiceResponseStatusCode.Warning;
                        rep.Description = "Mã loại tăng giảm này đã tồn tại, vui lòng kiểm tra lại!";
                        return rep;
                    }
                    bool CheckName = db.LoaiTangGiamLuongs.Any(x => x.Ten == q.Ten);
                    if (CheckName)
                    {
                        rep.StatusCode = ServiceResponseStatusCode.Warning;
                        rep.Description = "Tên loại tăng giảm này đã tồn tại, vui lòng kiểm tra lại!";
                        return rep;
                    }
                    db.LoaiTangGiamLuongs.Add(q);
                    // SaveChanges returns the number of rows written. If it is zero, StatusCode is
                    // never set to Success and ObjectValue stays unset, so callers should check
                    // the status rather than only the value.
                    int Ret = db.SaveChanges();
                    if (Ret > 0)
                    {
                        rep.StatusCode = ServiceResponseStatusCode.Success;
                        // Id is read from q after SaveChanges, so if the store generates the key,
                        // the returned view carries the new value.
                        rep.ObjectValue = new ViewLoaiTangGiamLuong()
                        {
                            Id = q.Id,
                            Ma = q.Ma,
                            Ten = q.Ten,
                            DienGiai = q.DienGiai
                        };
                    }
                    return rep;
                }
            }
            catch (Exception ex)
            {
                rep.Description = ex.Message;
                rep.StatusCode = ServiceResponseStatusCode.Error;
                return rep;
            }
        }
        #endregion


        #region Update LoaiTangGiamLuong ---------------------------------------
        /// <summary>
        /// The duplicate checks exclude the record's own Id, so saving a record with its Ma and Ten
        /// unchanged passes. Only a clash with a different row triggers the warning.
        /// </summary>
        public ServiceObjectRepsonse<ViewLoaiTangGiamLuong> Update(LoaiTangGiamLuong q)
        {
            var rep = new ServiceObjectRepsonse<ViewLoaiTangGiamLuong>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    bool CheckCode = db.LoaiTangGiamLuongs.Any(x => x.Ma == q.Ma && x.Id != q.Id);
                    if (CheckCode)
                    {
                        rep.StatusCode = ServiceResponseStatusCode.Warning;
                        rep.Description = "Mã loại tăng giảm này đã tồn tại, vui lòng kiểm tra lại!";
                        return rep;
                    }
                    bool CheckName = db.LoaiTangGiamLuongs.Any(x => x.Ten == q.Ten && x.Id != q.Id);
                    if (CheckName)
                    {
                        rep.StatusCode = ServiceResponseStatusCode.Warning;
                        rep.Description = "Tên loại tăng giảm này đã tồn tại, vui lòng kiểm tra lại!";
                        return rep;
                    }
                    // Attaching and marking the entry Modified writes every mapped column from q
                    // without loading the stored row first. The caller must therefore send a
                    // complete record, because a null DienGiai overwrites the stored one.
                    db.LoaiTangGiamLuongs.Attach(q);
                    db.Entry(q).State = System.Data.Entity.EntityState.Modified;
                    int Ret = db.SaveChanges();
                    if (Ret > 0)
                    {
                        rep.StatusCode = ServiceResponseStatusCode.Success;

                        rep.ObjectValue = new ViewLoaiTangGiamLuong()
                        {
                            Id = q.Id,
                            Ma = q.Ma,
                            Ten = q.Ten,
                            DienGiai = q.DienGiai
                        };

                    }
                    return rep;
                }
            }
            catch (Exception ex)
            {
                rep.Description = ex.Message;
                rep.StatusCode = ServiceResponseStatusCode.Error;
                return rep;
            }
        }
        #endregion


        #region Delete LoaiTangGiamLuong ---------------------------------------
        /// <summary>
        /// There is no existence or duplicate check here. In EF6, if no row matches the attached
        /// key, SaveChanges throws a concurrency exception, which the catch below turns into an
        /// Error response.
        /// </summary>
        public ServiceResponse Delete(LoaiTangGiamLuong q)
        {
            var rep = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Remove only works on an entity the context tracks, so q must be attached to
                    // this new context first.
                    db.LoaiTangGiamLuongs.Attach(q);
                    db.LoaiTangGiamLuongs.Remove(q);
                    int Ret = db.SaveChanges();
                    if (Ret > 0)
                        rep.StatusCode = ServiceResponseStatusCode.Success;
                    return rep;
                }
            }
            catch (Exception ex)
            {
                rep.Description = ex.Message;
                rep.StatusCode = ServiceResponseStatusCode.Error;
                return rep;
            }
        }
        #endregion


        #region Get List LoaiTangGiamLuong -------------------------------------
        public ServiceObjectRepsonse<List<ViewLoaiTangGiamLuong>> GetList()
        {
            var rep = new ServiceObjectRepsonse<List<ViewLoaiTangGiamLuong>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // The projection and ordering are translated into one database query that runs
                    // at ToList. That call must stay inside the using block, because the context
                    // is disposed when the block ends.
                    var list = db.LoaiTangGiamLuongs.Select(x => new ViewLoaiTangGiamLuong()
                    {
                        Id = x.Id,
                        Ma = x.Ma,
                        Ten = x.Ten,
                        DienGiai = x.DienGiai
                    }).OrderBy(p => p.Ma);
                    // The query object is never null, so an empty table still gives Success with
                    // an empty list.
                    if (list != null)
                    {
                        rep.StatusCode = ServiceResponseStatusCode.Success;
                        rep.ObjectValue = list.ToList();
                    }
                    return rep;
                }
            }
            catch (Exception ex)
            {
                rep.Description = ex.Message;
                rep.StatusCode = ServiceResponseStatusCode.Error;
                return rep;
            }
        }
        #endregion


        #region Get Object LoaiTangGiamLuong -----------------------------------
        public ServiceObjectRepsonse<LoaiTangGiamLuong> GetById(int Id)
        {
            var rep = new ServiceObjectRepsonse<LoaiTangGiamLuong>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Find checks the context's tracked entities before querying the database.
                    // Because this context is new, it always queries the database here.
                    LoaiTangGiamLuong Lgh = db.LoaiTangGiamLuongs.Find(Id);
                    // When no row has this Id, ObjectValue stays unset and the status is not set
                    // to Success.
                    if (Lgh != null)
                    {
                        rep.StatusCode = ServiceResponseStatusCode.Success;
                        rep.ObjectValue = Lgh;
                    }
                    return rep;
                }
            }
            catch (Exception ex)
            {
                rep.Description = ex.Message;
                rep.StatusCode = ServiceResponseStatusCode.Error;
                return rep;
            }
        }
        #endregion
    }
}
