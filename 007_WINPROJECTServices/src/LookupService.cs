/*
 * Create, update, delete and list operations for seven lookup tables, each behind the
 * ServiceResponse wrappers, with one extra branch-filtered list for KhoHang. Inserts and updates
 * first run a name-uniqueness query and only then call SaveChanges. Deletes, except
 * DeleteDonViTinh, first query another table for rows that still reference the entry. Success is
 * set only when SaveChanges reports written rows or a lookup finds a row; otherwise StatusCode
 * keeps the value the response object was constructed with. The class has no fields, so calls
 * share no state and can run in any order. LoaiMayIn and KhoHang reads are narrowed by
 * ChiNhanh_Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Models.Base;

namespace WIN_PROJECT.Services
{
    /// <summary>
    /// Lookup-list service for the Base model entities. Every method opens its own QUARIRELEntities
    /// context and disposes it before returning, so returned entities are detached from any
    /// context. No method lets an exception escape: database errors come back as StatusCode
    /// Exception, with the exception message in Description. Rule breaks such as a duplicate name
    /// or an entry in use come back as StatusCode Failed, with a user-facing Vietnamese message.
    /// </summary>
    public class LookupService
    {
        #region LoaiNhanVien
        /// <summary>
        /// Adds a LoaiNhanVien after checking that no row already has the same Ten. The check and
        /// the insert share one context, so the Failed path returns before anything is added.
        /// Success needs SaveChanges to report at least one written row; if it reports zero,
        /// ObjectValue stays unset and StatusCode keeps its constructed value.
        /// </summary>
        public ServiceObjectRepsonse<LoaiNhanVien> InsertLoaiNhanVien(LoaiNhanVien q)
        {
            ServiceObjectRepsonse<LoaiNhanVien> response = new ServiceObjectRepsonse<LoaiNhanVien>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // The name test runs in the database as SQL equality over the whole table, so
                    // whether case or accents count as different depends on the database. Example:
                    // an existing Ten "A" blocks a second insert with Ten "A".
                    bool isExists = entities.LoaiNhanViens.Any(x => x.Ten == q.Ten);
                    if (isExists)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Failed;
                        response.Description = "Tên Loại nhân viên này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }

                    // Add only marks q as Added in this context; no SQL is sent until SaveChanges
                    // on the next line.
                    entities.LoaiNhanViens.Add(q);
                    int result = entities.SaveChanges();
                    if (result > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        // The response carries the caller's own instance; if the key is generated
                        // by the store, SaveChanges has already written the new value back into q,
                        // so the caller can read it here.
                        response.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from opening the context, from the Any query or from SaveChanges
                // ends here, with ObjectValue left unset.
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }

            return response;
        }

        /// <summary>
        /// Overwrites the stored LoaiNhanVien that has q.Id with every value in q. The uniqueness
        /// query leaves out the row being edited, so saving a row under its own current name
        /// passes.
        /// </summary>
        public ServiceObjectRepsonse<LoaiNhanVien> UpdateLoaiNhanVien(LoaiNhanVien q)
        {
            ServiceObjectRepsonse<LoaiNhanVien> response = new ServiceObjectRepsonse<LoaiNhanVien>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // Example: rows Id 1 "A" and Id 2 "B". Updating Id 1 with Ten "A" matches
                    // nothing and proceeds; updating Id 1 with Ten "B" matches Id 2 and returns
                    // Failed.
                    bool isExists = entities.LoaiNhanViens.Any(x => x.Ten == q.Ten && x.Id != q.Id);
                    if (isExists)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Failed;
                        response.Description = "Tên Loại nhân viên này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }

                    // Attach makes this context track the caller's detached object by its key, in
                    // the Unchanged state, without reading the row first; the next line then
                    // changes that state.
                    entities.LoaiNhanViens.Attach(q);

                    // Marking the whole entry Modified flags every scalar property, so the UPDATE
                    // writes all columns from q; a property the caller left at its default
                    // replaces the stored value. If no row has q.Id, EF6 sees zero affected rows
                    // and SaveChanges throws DbUpdateConcurrencyException, which the catch turns
                    // into Exception status.
                    entities.Entry(q).State = System.Data.Entity.EntityState.Modified;

                    int result = entities.SaveChanges();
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
        /// Deletes a LoaiNhanVien unless a DoiTuong row still refers to it through LoaiNhanVien_Id.
        /// The reference test reads only q.Id.
        /// </summary>
        public ServiceResponse DeleteLoaiNhanVien(LoaiNhanVien q)
        {
            ServiceResponse response = new ServiceResponse();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // The reference test runs before Attach, so a blocked delete returns without q
                    // ever being tracked. Example: if any DoiTuong has LoaiNhanVien_Id 4, deleting
                    // Id 4 returns Failed and leaves the table unchanged.
                    bool isExists = entities.DoiTuongs.Any(x => x.LoaiNhanVien_Id == q.Id);
                    if (isExists)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Failed;
                        response.Description = "Loại nhân viên này đã được sử dụng, đã tồn tại trong thông tin nhân viên, không thể xóa!";
                        return response;
                    }
                    // Attach followed by Remove deletes a detached object without reading it:
                    // Attach registers it as Unchanged, Remove moves it to Deleted, and
                    // SaveChanges sends the DELETE. Calling Remove on an object the context is not
                    // tracking would throw instead, so Attach has to come first.
                    entities.LoaiNhanViens.Attach(q);

                    entities.LoaiNhanViens.Remove(q);

                    // If the row is already gone, the DELETE affects no rows and EF6 throws
                    // DbUpdateConcurrencyException, so the caller gets Exception status, not
                    // Success.
                    int result = entities.SaveChanges();
                    if (result > 0)
                        response.StatusCode = ServiceResponseStatusCode.Success;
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
        /// Returns all LoaiNhanVien rows sorted by Ten; an empty table still yields Success with an
        /// empty list.
        /// </summary>
        public ServiceObjectRepsonse<List<LoaiNhanVien>> GetListLoaiNhanVien()
        {
            ServiceObjectRepsonse<List<LoaiNhanVien>> response = new ServiceObjectRepsonse<List<LoaiNhanVien>>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // OrderBy only builds a deferred query; the database is read when ToList runs.
                    var query = entities.LoaiNhanViens.OrderBy(p => p.Ten);

                    if (query != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        // ToList has to run inside the using block: enumerating the deferred query
                        // after the context is disposed would throw. The materialised list no
                        // longer depends on the context.
                        response.ObjectValue = query.ToList();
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
        /// Reads one LoaiNhanVien by Id. If nothing matches, for example Id 0 with no such row, the
        /// response keeps its constructed StatusCode and ObjectValue stays unset, so callers should
        /// test for Success rather than for a non-null value.
        /// </summary>
        public ServiceObjectRepsonse<LoaiNhanVien> GetLoaiNhanVienById(int Id)
        {
            ServiceObjectRepsonse<LoaiNhanVien> response = new ServiceObjectRepsonse<LoaiNhanVien>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // SingleOrDefault gives null when no row matches and throws when more than one
                    // does; a throw is reported as Exception status.
                    LoaiNhanVien query = entities.LoaiNhanViens.SingleOrDefault(p => p.Id == Id);
                    if (query != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = query;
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
        #endregion

        #region DonViTinh
        /// <summary>
        /// Adds a DonViTinh by the same steps as InsertLoaiNhanVien: table-wide name check, Add,
        /// then SaveChanges, returning q on success.
        /// </summary>
        public ServiceObjectRepsonse<DonViTinh> InsertDonViTinh(DonViTinh q)
        {
            ServiceObjectRepsonse<DonViTinh> response = new ServiceObjectRepsonse<DonViTinh>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // Uniqueness here covers the whole table; only KhoHang narrows the name test
                    // to one ChiNhanh_Id.
                    bool isExists = entities.DonViTinhs.Any(x => x.Ten == q.Ten);
                    if (isExists)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Failed;
                        response.Description = "Tên đơn vị tính này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }
                    entities.DonViTinhs.Add(q);
                    int result = entities.SaveChanges();
                    if (result > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        // q is returned as passed in, detached once the context is disposed at the
                        // end of the using block.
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
        /// Overwrites the DonViTinh with q.Id using all of q's values, after making sure no other
        /// row already uses q.Ten.
        /// </summary>
        public ServiceObjectRepsonse<DonViTinh> UpdateDonViTinh(DonViTinh q)
        {
            ServiceObjectRepsonse<DonViTinh> response = new ServiceObjectRepsonse<DonViTinh>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // The x.Id != q.Id term lets a row keep its own name; Ten "Kg" on Id 3 passes
                    // when only Id 3 has "Kg", and fails when Id 7 also has it.
                    bool isExists = entities.DonViTinhs.Any(x => x.Ten == q.Ten && x.Id != q.Id);
                    if (isExists)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Failed;
                        response.Description = "Tên đơn vị tính này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }

                    entities.DonViTinhs.Attach(q);

                    // All columns are written from q, so the caller must send a fully filled
                    // object; an unknown q.Id surfaces as Exception status through
                    // DbUpdateConcurrencyException.
                    entities.Entry(q).State = System.Data.Entity.EntityState.Modified;

                    int result = entities.SaveChanges();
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
        /// Deletes a DonViTinh by key. No reference query runs first, so a DonViTinh still used
        /// elsewhere reaches SaveChanges directly, and the outcome depends on the database; an
        /// error from it comes back as Exception status carrying the provider's message instead of
        /// a Failed message.
        /// </summary>
        public ServiceResponse DeleteDonViTinh(DonViTinh q)
        {
            ServiceResponse response = new ServiceResponse();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // Attach registers q as Unchanged so that Remove can mark it Deleted; without
                    // it Remove would throw for an untracked object.
                    entities.DonViTinhs.Attach(q);

                    entities.DonViTinhs.Remove(q);

                    // Zero affected rows is not returned as 0 here: EF6 throws for a missing row,
                    // which the catch reports as Exception.
                    int result = entities.SaveChanges();
                    if (result > 0)
                        response.StatusCode = ServiceResponseStatusCode.Success;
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
        /// Returns every DonViTinh sorted by Ten, with Success even when the table is empty.
        /// </summary>
        public ServiceObjectRepsonse<List<DonViTinh>> GetListDonViTinh()
        {
            ServiceObjectRepsonse<List<DonViTinh>> response = new ServiceObjectRepsonse<List<DonViTinh>>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    var query = entities.DonViTinhs.OrderBy(p => p.Ten);

                    if (query != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        // The query is read here, while the context is still open.
                        response.ObjectValue = query.ToList();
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
        /// Reads one DonViTinh by Id; an unmatched Id leaves StatusCode at its constructed value
        /// rather than Success.
        /// </summary>
        public ServiceObjectRepsonse<DonViTinh> GetDonViTinhById(int Id)
        {
            ServiceObjectRepsonse<DonViTinh> response = new ServiceObjectRepsonse<DonViTinh>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    DonViTinh query = entities.DonViTinhs.SingleOrDefault(p => p.Id == Id);
                    if (query != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = query;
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
        #endregion

        #region LoaiMayIn
        /// <summary>
        /// Adds a LoaiMayIn. Although LoaiMayIn rows carry ChiNhanh_Id, as GetListLoaiMayIn shows,
        /// the name test ignores it, so the same Ten is refused even under a different ChiNhanh_Id.
        /// </summary>
        public ServiceObjectRepsonse<LoaiMayIn> InsertLoaiMayIn(LoaiMayIn q)
        {
            ServiceObjectRepsonse<LoaiMayIn> response = new ServiceObjectRepsonse<LoaiMayIn>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // Example: a LoaiMayIn "Laser" under ChiNhanh_Id 1 makes inserting "Laser"
                    // under ChiNhanh_Id 2 return Failed.
                    bool isExists = entities.LoaiMayIns.Any(x => x.Ten == q.Ten);
                    if (isExists)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Failed;
                        response.Description = "Tên loại máy in này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }

                    entities.LoaiMayIns.Add(q);
                    int result = entities.SaveChanges();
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
        /// Overwrites the LoaiMayIn with q.Id from q, including its ChiNhanh_Id, after the
        /// table-wide name test that excludes the row itself.
        /// </summary>
        public ServiceObjectRepsonse<LoaiMayIn> UpdateLoaiMayIn(LoaiMayIn q)
        {
            ServiceObjectRepsonse<LoaiMayIn> response = new ServiceObjectRepsonse<LoaiMayIn>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    bool isExists = entities.LoaiMayIns.Any(x => x.Ten == q.Ten && x.Id != q.Id);
                    if (isExists)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Failed;
                        response.Description = "Tên loại máy in này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }

                    // Attach, then Modified, turns the caller's detached object into a full UPDATE
                    // keyed by q.Id.
                    entities.LoaiMayIns.Attach(q);

                    entities.Entry(q).State = System.Data.Entity.EntityState.Modified;

                    int result = entities.SaveChanges();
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
        /// Deletes a LoaiMayIn unless a DeNghiChiTiet row still refers to it through LoaiMayIn_Id.
        /// </summary>
        public ServiceResponse DeleteLoaiMayIn(LoaiMayIn q)
        {
            ServiceResponse response = new ServiceResponse();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // Only DeNghiChiTiets is searched for references; the test reads q.Id alone.
                    bool isExists = entities.DeNghiChiTiets.Any(x => x.LoaiMayIn_Id == q.Id);
                    if (isExists)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Failed;
                        response.Description = "Loại máy in này đã được sử dụng, đã tồn tại trong phiếu đề nghị, không thể xóa!";
                        return response;
                    }

                    // q is tracked here only after the reference test has passed, then marked for
                    // deletion on the next line.
                    entities.LoaiMayIns.Attach(q);

                    entities.LoaiMayIns.Remove(q);

                    int result = entities.SaveChanges();
                    if (result > 0)
                        response.StatusCode = ServiceResponseStatusCode.Success;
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
        /// Returns the LoaiMayIn rows whose ChiNhanh_Id is in the given list, sorted by Ten.
        /// </summary>
        public ServiceObjectRepsonse<List<LoaiMayIn>> GetListLoaiMayIn(List<int> ChiNhanh_Ids)
        {
            ServiceObjectRepsonse<List<LoaiMayIn>> response = new ServiceObjectRepsonse<List<LoaiMayIn>>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // Contains over a local list becomes an SQL IN over those ids, and .Value maps
                    // to the column itself, so rows with a null ChiNhanh_Id just fail the IN test.
                    // Example: ids 1 and 3 return the rows under ChiNhanh_Id 1 or 3; an empty list
                    // returns an empty list with Success.
                    var query = entities.LoaiMayIns.Where(x => ChiNhanh_Ids.Contains(x.ChiNhanh_Id.Value)).OrderBy(p => p.Ten);

                    if (query != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = query.ToList();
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
        /// Reads one LoaiMayIn by Id with no ChiNhanh_Id filter, so any row can be fetched if its
        /// Id is known.
        /// </summary>
        public ServiceObjectRepsonse<LoaiMayIn> GetLoaiMayInById(int Id)
        {
            ServiceObjectRepsonse<LoaiMayIn> response = new ServiceObjectRepsonse<LoaiMayIn>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // No match gives null and leaves the response without Success; more than one
                    // match throws and becomes Exception.
                    LoaiMayIn query = entities.LoaiMayIns.SingleOrDefault(p => p.Id == Id);
                    if (query != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = query;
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
        #endregion

        #region LoaiGhiChuThuChi
        /// <summary>
        /// Adds a LoaiGhiChuThuChi after the table-wide Ten test, returning the saved instance on
        /// success.
        /// </summary>
        public ServiceObjectRepsonse<LoaiGhiChuThuChi> InsertLoaiGhiChuThuChi(LoaiGhiChuThuChi q)
        {
            ServiceObjectRepsonse<LoaiGhiChuThuChi> response = new ServiceObjectRepsonse<LoaiGhiChuThuChi>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // The test counts every existing row, so two entries whose Ten values compare
                    // equal in the database cannot coexist.
                    bool isExists = entities.LoaiGhiChuThuChis.Any(x => x.Ten == q.Ten);
                    if (isExists)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Failed;
                        response.Description = "Tên loại ghi chú này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }

                    entities.LoaiGhiChuThuChis.Add(q);
                    int result = entities.SaveChanges();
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
        /// Overwrites the LoaiGhiChuThuChi with q.Id from q after checking that no other row
        /// already has q.Ten.
        /// </summary>
        public ServiceObjectRepsonse<LoaiGhiChuThuChi> UpdateLoaiGhiChuThuChi(LoaiGhiChuThuChi q)
        {
            ServiceObjectRepsonse<LoaiGhiChuThuChi> response = new ServiceObjectRepsonse<LoaiGhiChuThuChi>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    bool isExists = entities.LoaiGhiChuThuChis.Any(x => x.Ten == q.Ten && x.Id != q.Id);
                    if (isExists)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Failed;
                        response.Description = "Tên loại ghi chú này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }

                    entities.LoaiGhiChuThuChis.Attach(q);

                    // Every column is written from q; a row missing from the table makes
                    // SaveChanges throw rather than return 0.
                    entities.Entry(q).State = System.Data.Entity.EntityState.Modified;

                    int result = entities.SaveChanges();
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
        /// Deletes a LoaiGhiChuThuChi unless a ChungTuQuyChiTiet row still refers to it through
        /// LoaiGhiChuThuChi_Id.
        /// </summary>
        public ServiceResponse DeleteLoaiGhiChuThuChi(LoaiGhiChuThuChi q)
        {
            ServiceResponse response = new ServiceResponse();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // Example: one ChungTuQuyChiTiet with LoaiGhiChuThuChi_Id 2 is enough to block
                    // deleting Id 2 with Failed.
                    bool isExists = entities.ChungTuQuyChiTiets.Any(x => x.LoaiGhiChuThuChi_Id == q.Id);
                    if (isExists)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Failed;
                        response.Description = "Loại ghi chú này đã được sử dụng, đã tồn tại trong phiếu thu chi, không thể xóa!";
                        return response;
                    }

                    // Attach and Remove delete by key without loading the row first.
                    entities.LoaiGhiChuThuChis.Attach(q);

                    entities.LoaiGhiChuThuChis.Remove(q);

                    int result = entities.SaveChanges();
                    if (result > 0)
                        response.StatusCode = ServiceResponseStatusCode.Success;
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
        /// Returns all LoaiGhiChuThuChi rows sorted by Ten; an empty table gives an empty list with
        /// Success.
        /// </summary>
        public ServiceObjectRepsonse<List<LoaiGhiChuThuChi>> GetListLoaiGhiChuThuChi()
        {
            ServiceObjectRepsonse<List<LoaiGhiChuThuChi>> response = new ServiceObjectRepsonse<List<LoaiGhiChuThuChi>>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    var query = entities.LoaiGhiChuThuChis.OrderBy(p => p.Ten);

                    if (query != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = query.ToList();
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
        /// Reads one LoaiGhiChuThuChi by Id; check for Success, since an unmatched Id leaves
        /// ObjectValue unset.
        /// </summary>
        public ServiceObjectRepsonse<LoaiGhiChuThuChi> GetLoaiGhiChuThuChiById(int Id)
        {
            ServiceObjectRepsonse<LoaiGhiChuThuChi> response = new ServiceObjectRepsonse<LoaiGhiChuThuChi>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    LoaiGhiChuThuChi query = entities.LoaiGhiChuThuChis.SingleOrDefault(p => p.Id == Id);
                    if (query != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = query;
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
        #endregion

        #region KhoHang
        /// <summary>
        /// Adds a KhoHang. Unlike the other inserts, Ten only has to be unique within one
        /// ChiNhanh_Id.
        /// </summary>
        public ServiceObjectRepsonse<KhoHang> InsertKhoHang(KhoHang q)
        {
            ServiceObjectRepsonse<KhoHang> response = new ServiceObjectRepsonse<KhoHang>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // Example: "Kho 1" under ChiNhanh_Id 2 and "Kho 1" under ChiNhanh_Id 5 can
                    // both exist; a second "Kho 1" under 2 returns Failed.
                    bool isExists = entities.KhoHangs.Any(x => x.Ten == q.Ten && x.ChiNhanh_Id == q.ChiNhanh_Id);
                    if (isExists)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Failed;
                        response.Description = "Tên kho hàng này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }
                    entities.KhoHangs.Add(q);
                    int result = entities.SaveChanges();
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
        /// Overwrites the KhoHang with q.Id from q. A KhoHang moved to another ChiNhanh_Id is
        /// tested against the names already used there.
        /// </summary>
        public ServiceObjectRepsonse<KhoHang> UpdateKhoHang(KhoHang q)
        {
            ServiceObjectRepsonse<KhoHang> response = new ServiceObjectRepsonse<KhoHang>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // Example: moving Id 8 "Kho 1" from ChiNhanh_Id 2 to 5 fails if some other row
                    // under 5 is already "Kho 1"; renaming it within 2 fails only if a different
                    // row under 2 has the new name.
                    bool isExists = entities.KhoHangs.Any(x => x.Ten == q.Ten && x.ChiNhanh_Id == q.ChiNhanh_Id && x.Id != q.Id);
                    if (isExists)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Failed;
                        response.Description = "Tên kho hàng này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }

                    entities.KhoHangs.Attach(q);

                    // The Modified state writes all of q's columns, ChiNhanh_Id included, into the
                    // row with q.Id.
                    entities.Entry(q).State = System.Data.Entity.EntityState.Modified;

                    int result = entities.SaveChanges();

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
        /// Deletes a KhoHang unless a NhapKhoChiTiet row still refers to it through KhoHang_Id.
        /// </summary>
        public ServiceResponse DeleteKhoHang(KhoHang q)
        {
            ServiceResponse response = new ServiceResponse();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // Only NhapKhoChiTiets is searched; the test uses q.Id alone.
                    bool isExists = entities.NhapKhoChiTiets.Any(x => x.KhoHang_Id == q.Id);
                    if (isExists)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Failed;
                        response.Description = "Kho hàng này đã được sử dụng, không thể xóa!";
                        return response;
                    }

                    // Tracking starts only after the reference test has passed; Remove then marks
                    // q Deleted for SaveChanges.
                    entities.KhoHangs.Attach(q);

                    entities.KhoHangs.Remove(q);

                    int result = entities.SaveChanges();
                    if (result > 0)
                        response.StatusCode = ServiceResponseStatusCode.Success;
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
        /// Returns the KhoHang rows whose ChiNhanh_Id is one of the given ids, sorted by Ten.
        /// </summary>
        public ServiceObjectRepsonse<List<KhoHang>> GetListKhoHang(List<int> ChiNhanh_Ids)
        {
            ServiceObjectRepsonse<List<KhoHang>> response = new ServiceObjectRepsonse<List<KhoHang>>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // Same IN filter as GetListLoaiMayIn: rows with a null ChiNhanh_Id are left
                    // out, and an empty id list yields an empty result with Success.
                    var query = entities.KhoHangs.Where(x => ChiNhanh_Ids.Contains(x.ChiNhanh_Id.Value)).OrderBy(p => p.Ten);

                    if (query != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = query.ToList();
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
        /// Returns KhoHang rows for a single ChiNhanh_Id, where 0 means no filter.
        /// </summary>
        public ServiceObjectRepsonse<List<KhoHang>> GetListKhoHangByChiNhanh(int ChiNhanh_Id)
        {
            ServiceObjectRepsonse<List<KhoHang>> response = new ServiceObjectRepsonse<List<KhoHang>>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // ChiNhanh_Id == 0 is a local value, so for 0 the whole condition is true for
                    // every row. Example: 0 returns every KhoHang, including rows with a null
                    // ChiNhanh_Id; 3 returns only rows with ChiNhanh_Id 3.
                    var query = entities.KhoHangs.Where(p => ChiNhanh_Id == 0 || p.ChiNhanh_Id == ChiNhanh_Id).OrderBy(p => p.Ten);

                    if (query != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = query.ToList();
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
        /// Reads one KhoHang by Id regardless of its ChiNhanh_Id; an unmatched Id leaves the
        /// response without Success.
        /// </summary>
        public ServiceObjectRepsonse<KhoHang> GetKhoHangById(int Id)
        {
            ServiceObjectRepsonse<KhoHang> response = new ServiceObjectRepsonse<KhoHang>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    KhoHang query = entities.KhoHangs.SingleOrDefault(p => p.Id == Id);
                    if (query != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = query;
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
        #endregion

        #region KetQuaXuLy
        /// <summary>
        /// Adds a KetQuaXuLy after the table-wide Ten test; on a duplicate it returns the same
        /// Failed message text as the note-type inserts.
        /// </summary>
        public ServiceObjectRepsonse<KetQuaXuLy> InsertKetQuaXuLy(KetQuaXuLy q)
        {
            ServiceObjectRepsonse<KetQuaXuLy> response = new ServiceObjectRepsonse<KetQuaXuLy>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // Example: an existing KetQuaXuLy with Ten "Done" blocks another "Done"
                    // anywhere in the table.
                    bool isExists = entities.KetQuaXuLies.Any(x => x.Ten == q.Ten);
                    if (isExists)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Failed;
                        response.Description = "Tên loại ghi chú này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }

                    entities.KetQuaXuLies.Add(q);
                    int result = entities.SaveChanges();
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
        /// Overwrites the KetQuaXuLy with q.Id from q, once no other row has q.Ten.
        /// </summary>
        public ServiceObjectRepsonse<KetQuaXuLy> UpdateKetQuaXuLy(KetQuaXuLy q)
        {
            ServiceObjectRepsonse<KetQuaXuLy> response = new ServiceObjectRepsonse<KetQuaXuLy>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    bool isExists = entities.KetQuaXuLies.Any(x => x.Ten == q.Ten && x.Id != q.Id);
                    if (isExists)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Failed;
                        response.Description = "Tên loại ghi chú này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }

                    entities.KetQuaXuLies.Attach(q);

                    // With the entry marked Modified, SaveChanges sends one UPDATE of every
                    // column, keyed by q.Id.
                    entities.Entry(q).State = System.Data.Entity.EntityState.Modified;

                    int result = entities.SaveChanges();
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
        /// Deletes a KetQuaXuLy unless a GhiChuCongViec row still refers to it through
        /// KetQuaXuLy_Id.
        /// </summary>
        public ServiceResponse DeleteKetQuaXuLy(KetQuaXuLy q)
        {
            ServiceResponse response = new ServiceResponse();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // GhiChuCongViecs is also searched by DeleteLoaiGhiChuCongViec, but through a
                    // different column, LoaiGhiChuCongViec_Id.
                    bool isExists = entities.GhiChuCongViecs.Any(x => x.KetQuaXuLy_Id == q.Id);
                    if (isExists)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Failed;
                        response.Description = "Loại kết quả xử lý này đã được sử dụng, đã tồn tại trong ghi chú công việc, không thể xóa!";
                        return response;
                    }
                    // Attach then Remove: tracked as Unchanged, then Deleted, then one DELETE on
                    // SaveChanges.
                    entities.KetQuaXuLies.Attach(q);

                    entities.KetQuaXuLies.Remove(q);

                    int result = entities.SaveChanges();
                    if (result > 0)
                        response.StatusCode = ServiceResponseStatusCode.Success;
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
        /// Returns all KetQuaXuLy rows sorted by Ten; Success is set even when no rows exist.
        /// </summary>
        public ServiceObjectRepsonse<List<KetQuaXuLy>> GetListKetQuaXuLy()
        {
            ServiceObjectRepsonse<List<KetQuaXuLy>> response = new ServiceObjectRepsonse<List<KetQuaXuLy>>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    var query = entities.KetQuaXuLies.OrderBy(p => p.Ten);

                    if (query != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = query.ToList();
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
        /// Reads one KetQuaXuLy by Id; a missing Id returns no value and no Success.
        /// </summary>
        public ServiceObjectRepsonse<KetQuaXuLy> GetKetQuaXuLyById(int Id)
        {
            ServiceObjectRepsonse<KetQuaXuLy> response = new ServiceObjectRepsonse<KetQuaXuLy>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    KetQuaXuLy query = entities.KetQuaXuLies.SingleOrDefault(p => p.Id == Id);
                    if (query != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = query;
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
        #endregion

        #region LoaiGhiChuCongViec
        /// <summary>
        /// Adds a LoaiGhiChuCongViec after checking that no existing row has the same Ten.
        /// </summary>
        public ServiceObjectRepsonse<LoaiGhiChuCongViec> InsertLoaiGhiChuCongViec(LoaiGhiChuCongViec q)
        {
            ServiceObjectRepsonse<LoaiGhiChuCongViec> response = new ServiceObjectRepsonse<LoaiGhiChuCongViec>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // The test covers the whole table; a match returns Failed before Add, so
                    // nothing is tracked or saved.
                    bool isExists = entities.LoaiGhiChuCongViecs.Any(x => x.Ten == q.Ten);
                    if (isExists)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Failed;
                        response.Description = "Tên loại ghi chú này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }

                    entities.LoaiGhiChuCongViecs.Add(q);
                    int result = entities.SaveChanges();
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
        /// Overwrites the LoaiGhiChuCongViec with q.Id from q, once no other row already has q.Ten.
        /// </summary>
        public ServiceObjectRepsonse<LoaiGhiChuCongViec> UpdateLoaiGhiChuCongViec(LoaiGhiChuCongViec q)
        {
            ServiceObjectRepsonse<LoaiGhiChuCongViec> response = new ServiceObjectRepsonse<LoaiGhiChuCongViec>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // The row being edited is left out, so a save that keeps the current Ten
                    // passes.
                    bool isExists = entities.LoaiGhiChuCongViecs.Any(x => x.Ten == q.Ten && x.Id != q.Id);
                    if (isExists)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Failed;
                        response.Description = "Tên loại ghi chú này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }

                    entities.LoaiGhiChuCongViecs.Attach(q);

                    // All columns come from q; a q.Id with no row in the table ends as Exception
                    // status through DbUpdateConcurrencyException.
                    entities.Entry(q).State = System.Data.Entity.EntityState.Modified;

                    int result = entities.SaveChanges();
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
        /// Deletes a LoaiGhiChuCongViec unless a GhiChuCongViec row still refers to it through
        /// LoaiGhiChuCongViec_Id.
        /// </summary>
        public ServiceResponse DeleteLoaiGhiChuCongViec(LoaiGhiChuCongViec q)
        {
            ServiceResponse response = new ServiceResponse();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    // Example: a GhiChuCongViec with LoaiGhiChuCongViec_Id 6 makes deleting Id 6
                    // return Failed, even if no KetQuaXuLy is involved.
                    bool isExists = entities.GhiChuCongViecs.Any(x => x.LoaiGhiChuCongViec_Id == q.Id);
                    if (isExists)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Failed;
                        response.Description = "Loại ghi chú này đã được sử dụng, đã tồn tại trong ghi chú công việc, không thể xóa!";
                        return response;
                    }
                    // Attach must come before Remove, because Remove throws for an object this
                    // context is not tracking.
                    entities.LoaiGhiChuCongViecs.Attach(q);

                    entities.LoaiGhiChuCongViecs.Remove(q);

                    int result = entities.SaveChanges();
                    if (result > 0)
                        response.StatusCode = ServiceResponseStatusCode.Success;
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
        /// Returns all LoaiGhiChuCongViec rows sorted by Ten, read inside the context before it is
        /// disposed.
        /// </summary>
        public ServiceObjectRepsonse<List<LoaiGhiChuCongViec>> GetListLoaiGhiChuCongViec()
        {
            ServiceObjectRepsonse<List<LoaiGhiChuCongViec>> response = new ServiceObjectRepsonse<List<LoaiGhiChuCongViec>>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    var query = entities.LoaiGhiChuCongViecs.OrderBy(p => p.Ten);

                    if (query != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = query.ToList();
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
        /// Reads one LoaiGhiChuCongViec by Id; when no row matches, StatusCode keeps its
        /// constructed value and ObjectValue stays unset.
        /// </summary>
        public ServiceObjectRepsonse<LoaiGhiChuCongViec> GetLoaiGhiChuCongViecById(int Id)
        {
            ServiceObjectRepsonse<LoaiGhiChuCongViec> response = new ServiceObjectRepsonse<LoaiGhiChuCongViec>();
            try
            {
                using (QUARIRELEntities entities = new QUARIRELEntities())
                {
                    LoaiGhiChuCongViec query = entities.LoaiGhiChuCongViecs.SingleOrDefault(p => p.Id == Id);
                    if (query != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = query;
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
        #endregion
    }
}
