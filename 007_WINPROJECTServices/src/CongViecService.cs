/*
 * Reads and writes CongViec rows through the QUARIRELEntities Entity Framework context. It finds
 * the numeric tail of the largest SoChungTu on a given day, inserts and updates rows while keeping
 * SoChungTu unique, loads a row by Id, and deletes rows. Each method opens and disposes its own
 * context, so calls share no state and any entity handed back is detached. Every method catches
 * exceptions and reports them through the response's Description and an Exception status instead
 * of throwing.
 */
using System;
using System.Data.Entity;
using System.Linq;
using WIN_PROJECT.Common;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Models.Base;

namespace WIN_PROJECT.Services
{
    public class CongViecService
    {
        /// <summary>
        /// Returns the last five characters of the largest SoChungTu dated on NgayLap's calendar
        /// day, parsed as an int; for example "CV2400042" gives "00042" and so 42.
        /// </summary>
        public ServiceValueResponse<int> SelectSoChungTuCongViecMax(DateTime NgayLap)
        {
            var responses = new ServiceValueResponse<int>();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // Largest means greatest by string ordering of SoChungTu, and only year, month
                    // and day are compared, so a row with any time on that day matches.
                    var SoChungTu = context.CongViecs
                        .Where(p => p.NgayLap.Value.Year == NgayLap.Year && p.NgayLap.Value.Month == NgayLap.Month && p.NgayLap.Value.Day == NgayLap.Day)
                        .OrderByDescending(p => p.SoChungTu)
                        .Select(p => p.SoChungTu)
                        .FirstOrDefault();

                    // When there is no row that day, or the number is shorter than five
                    // characters, the result is Success with 0 rather than an error.
                    if(SoChungTu == null || SoChungTu.Length < 5)
                    {
                        responses.StatusCode = ServiceResponseStatusCode.Success;
                        responses.ObjectValue = 0;
                        return responses;
                    }

                    var newSoChungTu = SoChungTu.Substring(SoChungTu.Length - 5);
                    // A tail that is not all digits throws FormatException here, which the catch
                    // turns into an Exception status.
                    var newSoChungTuResult = Int32.Parse(newSoChungTu);

                    responses.StatusCode = ServiceResponseStatusCode.Success;
                    responses.ObjectValue = newSoChungTuResult;
                    return responses;
                }
            }
            catch (Exception e)
            {
                responses.Description = e.Message;
                responses.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return responses;
        }
        /// <summary>
        /// Inserts q unless another row already has its SoChungTu; on success the returned
        /// ObjectValue is q itself.
        /// </summary>
        public ServiceObjectRepsonse<CongViec> InsertCongViec(CongViec q)
        {
            ServiceObjectRepsonse<CongViec> responses = new ServiceObjectRepsonse<CongViec>();

            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {

                    // A duplicate gets the exist status and a message before anything is added to
                    // the context.
                    bool existCongViec = context.CongViecs.Any(x => x.SoChungTu == q.SoChungTu);
                    if (existCongViec)
                    {
                        responses.StatusCode = ServiceResponseStatusCode.exist;
                        responses.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return responses;
                    }

                    context.CongViecs.Add(q);
                    var resultQ = context.SaveChanges();
                    // Success is set only when SaveChanges reports at least one written row;
                    // otherwise StatusCode stays as it was when the response was created.
                    if (resultQ > 0)
                    {
                        responses.StatusCode = ServiceResponseStatusCode.Success;
                        responses.ObjectValue = q;
                    }

                }

            }
            catch (Exception e)
            {
                responses.Description = e.Message;
                responses.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return responses;
        }

        public ServiceObjectRepsonse<CongViec> UpdateCongViec(CongViec q)
        {
            ServiceObjectRepsonse<CongViec> responses = new ServiceObjectRepsonse<CongViec>();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {

                    // Leaves out q's own Id, so an update that keeps the same SoChungTu is not
                    // treated as a duplicate.
                    bool existCongViec = context.CongViecs.Any(x => x.SoChungTu == q.SoChungTu && x.Id != q.Id);
                    if (existCongViec)
                    {
                        responses.StatusCode = ServiceResponseStatusCode.exist;
                        responses.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return responses;
                    }

                    var congViec = context.CongViecs.FirstOrDefault(x => x.Id == q.Id);
                    if (congViec == null)
                    {
                        responses.StatusCode = ServiceResponseStatusCode.notFound;
                        responses.Description = "Chứng từ này không tồn tại!";
                        return responses;
                    }

                    // Copies q's scalar values onto the tracked row, so only properties that
                    // differ are marked modified; if nothing differs, SaveChanges returns 0 and
                    // Success is not set.
                    context.Entry(congViec).CurrentValues.SetValues(q);
                    var resultQ = context.SaveChanges();
                    if (resultQ > 0)
                    {
                        responses.StatusCode = ServiceResponseStatusCode.Success;
                        // Returns q, not the tracked row loaded in this context.
                        responses.ObjectValue = q;
                    }

                }

            }
            catch (Exception e)
            {
                responses.Description = e.Message;
                responses.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return responses;
        }

        /// <summary>
        /// When no row has the Id, StatusCode stays unset and ObjectValue stays null;
        /// SingleOrDefault throws if several rows share the Id, and that is reported as an
        /// Exception status.
        /// </summary>
        public ServiceObjectRepsonse<CongViec> GetCongViecById(Guid Id)
        {
            ServiceObjectRepsonse<CongViec> responses = new ServiceObjectRepsonse<CongViec>();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {

                    var appPh = context.CongViecs.SingleOrDefault(p => p.Id == Id);
                    if (appPh != null)
                    {
                        responses.StatusCode = ServiceResponseStatusCode.Success;
                        responses.ObjectValue = appPh;
                    }
                }

            }
            catch (Exception e)
            {
                responses.Description = e.Message;
                responses.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return responses;
        }
        public ServiceResponse DeleteCongViec(CongViec q)
        {
            ServiceResponse response = new ServiceResponse();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    // Attaching q as unchanged and then removing it marks it deleted without
                    // loading it first. The delete targets q's key, and if no row matches, Entity
                    // Framework throws on SaveChanges, which becomes an Exception status.
                    context.CongViecs.Attach(q);
                    context.CongViecs.Remove(q);
                    var result = context.SaveChanges();
                    if (result > 0)
                        response.StatusCode = ServiceResponseStatusCode.Success;
                }

            }
            catch (Exception e)
            {
                response.Description = e.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }
    }
}
