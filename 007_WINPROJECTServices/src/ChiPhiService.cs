/*
 * Runs create, read, update and delete operations for an allocated cost header (ChiPhiPhanBo) and
 * its detail rows (ChiPhiPhanBoChiTiet) through the QUARIRELEntities Entity Framework context,
 * opening a fresh context per call. Header and details are handled as one unit: deleting removes
 * details before the header, inserting saves the header before its details, and updating replaces
 * the whole detail set. Each method wraps its work in a try/catch and reports the outcome through
 * a ServiceResponse or ServiceObjectRepsonse status code, putting the exception message in
 * Description on failure. No state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Document;
using WIN_PROJECT.Common.Response;
using System.Data.Entity;

namespace WIN_PROJECT.Services
{
    public class ChiPhiService
    {
        #region ChiPhiPhanBo

        /// <summary>
        /// Details and header are removed in one SaveChanges, so they are deleted together or not
        /// at all. The row count i includes the detail rows as well as the header, so deleting a
        /// header with three details gives i = 4.
        /// </summary>
        public ServiceResponse DeleteChiPhiPhanBo(ChiPhiPhanBo model)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // Xoa detail
                    var listChiTiet = context.ChiPhiPhanBoChiTiets.Where(p => p.ChiPhiPhanBo_Id == model.Id).ToList();
                    if (listChiTiet != null && listChiTiet.Count() > 0)
                    {
                        foreach (var item in listChiTiet)
                        {
                            context.ChiPhiPhanBoChiTiets.Remove(item);
                        }
                    }

                    // model comes from outside this context, so it is attached as unchanged before
                    // Remove. Only its key is needed to build the delete.
                    context.ChiPhiPhanBoes.Attach(model);
                    context.ChiPhiPhanBoes.Remove(model);

                    int i = context.SaveChanges();
                    // StatusCode is set to Success only when rows were actually deleted. Otherwise
                    // it keeps whatever value the response was constructed with.
                    if (i > 0)
                    {
                        serviceResponse.StatusCode = ServiceResponseStatusCode.Success;
                    }
                }
            }
            catch (Exception ex)
            {
                serviceResponse.Description = ex.Message;
                serviceResponse.StatusCode = ServiceResponseStatusCode.Error;
            }
            return serviceResponse;
        }

        public ServiceObjectRepsonse<ChiPhiPhanBo> GetChiPhiPhanBoById(int Id)
        {
            ServiceObjectRepsonse<ChiPhiPhanBo> serviceReponse = new ServiceObjectRepsonse<ChiPhiPhanBo>();
            ChiPhiPhanBo model = new ChiPhiPhanBo();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // SingleOrDefault throws if more than one row matches, which the catch reports
                    // as Error. When no row matches, neither StatusCode nor ObjectValue is set.
                    model = context.ChiPhiPhanBoes.SingleOrDefault(p => p.Id == Id);
                    if (model != null)
                    {
                        serviceReponse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceReponse.ObjectValue = model;
                    }
                }
            }
            catch (Exception ex)
            {
                serviceReponse.Description = ex.Message;
                serviceReponse.StatusCode = ServiceResponseStatusCode.Error;
            }
            return serviceReponse;
        }

        public ServiceObjectRepsonse<ChiPhiPhanBo> InsertChiPhiPhanBo(ChiPhiPhanBo model, List<ChiPhiPhanBoChiTiet> chitietList)
        {
            ServiceObjectRepsonse<ChiPhiPhanBo> serviceReponse = new ServiceObjectRepsonse<ChiPhiPhanBo>();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // Kiem tra ma chi phi
                    var checkMa = context.ChiPhiPhanBoes.Any(x => x.Ma == model.Ma);
                    if (checkMa)
                    {
                        serviceReponse.StatusCode = ServiceResponseStatusCode.Error_NameDuplicate;
                        serviceReponse.Description = "Mã chi phí này đã tồn tại, vui lòng kiểm tra lại!";
                        return serviceReponse;
                    }

                    using (var transaction = context.Database.BeginTransaction())
                    {
                        context.ChiPhiPhanBoes.Add(model);
                        // The header is saved first so the database assigns model.Id, which each
                        // detail needs as its foreign key. Both saves run in one transaction, so if
                        // the second fails the header is rolled back and the method reports Error.
                        int i = context.SaveChanges();
                        if (i > 0)
                        {
                            // A null chitietList throws here, after the header was saved. The
                            // transaction is then disposed without Commit, and the catch reports
                            // Error.
                            foreach(var item in chitietList)
                            {
                                item.ChiPhiPhanBo_Id = model.Id;
                                context.ChiPhiPhanBoChiTiets.Add(item);
                            }
                            context.SaveChanges();
                            transaction.Commit();
                            serviceReponse.StatusCode = ServiceResponseStatusCode.Success;
                            serviceReponse.ObjectValue = model;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                serviceReponse.Description = ex.Message;
                serviceReponse.StatusCode = ServiceResponseStatusCode.Error;
            }
            return serviceReponse;
        }

        public ServiceObjectRepsonse<ChiPhiPhanBo> UpdateChiPhiPhanBo(ChiPhiPhanBo model, List<ChiPhiPhanBoChiTiet> chitietList)
        {
            ServiceObjectRepsonse<ChiPhiPhanBo> ServiceObjectRepsonse = new ServiceObjectRepsonse<ChiPhiPhanBo>();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // Kiem tra ma chi phi
                    var checkMa = context.ChiPhiPhanBoes.Any(x => x.Ma == model.Ma && x.Id != model.Id);
                    if (checkMa)
                    {
                        ServiceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Error_NameDuplicate;
                        ServiceObjectRepsonse.Description = "Mã chi phí này đã tồn tại, vui lòng kiểm tra lại!";
                        return ServiceObjectRepsonse;
                    }

                    // Get model by Id
                    var modelItem = context.ChiPhiPhanBoes.FirstOrDefault(x => x.Id == model.Id);
                    if (modelItem == null)
                    {
                        ServiceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Error_NameIdNotExist;
                        ServiceObjectRepsonse.Description = "Chi phí phân bổ này không tồn tại!";
                        return ServiceObjectRepsonse;
                    }

                    // Xoa detail
                    var listChiTiet = context.ChiPhiPhanBoChiTiets.Where(p => p.ChiPhiPhanBo_Id == model.Id).ToList();
                    if (listChiTiet != null && listChiTiet.Count() > 0)
                    {
                        foreach (var item in listChiTiet)
                        {
                            context.ChiPhiPhanBoChiTiets.Remove(item);
                        }
                    }

                    foreach (var item in chitietList)
                    {
                        item.ChiPhiPhanBo_Id = modelItem.Id;
                        context.ChiPhiPhanBoChiTiets.Add(item);
                    }

                    // SetValues copies the scalar values of the detached model onto the tracked
                    // row, so only changed columns are written.
                    context.Entry(modelItem).CurrentValues.SetValues(model);
                    int i = context.SaveChanges();
                    // i counts detail deletes and inserts too, so Success can be reported even
                    // when no header column changed. It fails only when nothing at all was
                    // written.
                    if (i > 0)
                    {
                        ServiceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        // The returned object is the caller's model, not the tracked row read from
                        // the database.
                        ServiceObjectRepsonse.ObjectValue = model;
                    }
                }
            }
            catch (Exception ex)
            {
                ServiceObjectRepsonse.Description = ex.Message;
                ServiceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObjectRepsonse;
        }

        public ServiceObjectRepsonse<List<ViewChiPhiPhanBoChiTiet>> GetListChiPhiPhanBoChiTiet(int ChiPhiPhanBo_Id)
        {
            ServiceObjectRepsonse<List<ViewChiPhiPhanBoChiTiet>> serviceReponse = new ServiceObjectRepsonse<List<ViewChiPhiPhanBoChiTiet>>();
            List<ViewChiPhiPhanBoChiTiet> model = new List<ViewChiPhiPhanBoChiTiet>();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // The details are sorted by NgayPhanBo so they come back in date order. The
                    // nullable columns are read with .Value, so a row with a null in any of them
                    // makes materialization throw, and the catch reports Error. ThuTu and GhiChu
                    // are not read from the row; they are always 0 and an empty string.
                    model = context.ChiPhiPhanBoChiTiets
                        .Where(p => p.ChiPhiPhanBo_Id == ChiPhiPhanBo_Id)
                        .OrderBy(p => p.NgayPhanBo)
                        .Select(p => new ViewChiPhiPhanBoChiTiet()
                        {
                            Id = p.Id,
                            ChiNhanh_Id = p.ChiNhanh_Id.Value,
                            ChiPhiPhanBo_Id = p.ChiPhiPhanBo_Id.Value,
                            ThuTu = 0,
                            SoTien = p.SoTien.Value,
                            ConLai = p.ConLai.Value,
                            NgayPhanBo = p.NgayPhanBo.Value,
                            GhiChu = "",
                        }).ToList();
                    // ToList never returns null, so a header with no details still reports Success
                    // with an empty list.
                    if (model != null)
                    {
                        serviceReponse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceReponse.ObjectValue = model.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                serviceReponse.Description = ex.Message;
                serviceReponse.StatusCode = ServiceResponseStatusCode.Error;
            }
            return serviceReponse;
        }
        #endregion
    }
}
