using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Models.Base;
using System.Data.Entity;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Common.Functions;
using WIN_PROJECT.Common.Constants;

namespace WIN_PROJECT.Services
{
    /// <summary>
    /// Each method opens its own context and disposes it before returning. Entities handed back are
    /// detached, and errors come back as SERVER_ERROR with the exception message instead of being
    /// thrown.
    /// </summary>
    public class QuanLyLuongService
    {
        CongNoService _CongNoService = new CongNoService();
        #region GET
        /// <summary>
        /// Allowance types are returned ordered by ThuTu. An empty table still gives SUCCESS with
        /// an empty list.
        /// </summary>
        public ServiceObjectRepsonse<List<LoaiPhuCap>> GetListLoaiPhuCap()
        {
            var result = new ServiceObjectRepsonse<List<LoaiPhuCap>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var data = db.LoaiPhuCaps.OrderBy(p => p.ThuTu);
                    if (data != null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = data.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Find matches on the primary key. When there is no match, the status keeps its default
        /// and ObjectValue stays null.
        /// </summary>
        public ServiceObjectRepsonse<LoaiPhuCap> GetLoaiPhuCapById(int Id)
        {
            var result = new ServiceObjectRepsonse<LoaiPhuCap>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var data = db.LoaiPhuCaps.Find(Id);
                    if (data != null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = data;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Returns the numeric tail of the highest payroll voucher number dated on the same
        /// calendar day as NgayChungTu. The time of day is ignored because only year, month and day
        /// are compared. For example, if the day's highest SoChungTu is "BL00042", the last five
        /// characters "00042" give 42.
        /// </summary>
        public ServiceValueResponse<int> SelectSoChungTuBangLuongMax(DateTime NgayChungTu)
        {
            var result = new ServiceValueResponse<int>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Ordering is by the string, not by the parsed number, so the suffix is only
                    // the day's true maximum when every number for the day has the same prefix and
                    // a zero-padded five-digit tail. With "X9" against "X10000", the string order
                    // picks "X9".
                    var chungtu = (from p in db.BangLuongs
                                   where p.NgayChungTu.Value.Year == NgayChungTu.Year
                                   && p.NgayChungTu.Value.Month == NgayChungTu.Month
                                   && p.NgayChungTu.Value.Day == NgayChungTu.Day
                                   orderby p.SoChungTu descending
                                   select p.SoChungTu).FirstOrDefault();
                    // With no voucher that day, or a number shorter than five characters, the
                    // result is 0 with SUCCESS. The caller can then take 0 + 1 as the first number
                    // of the day.
                    if (chungtu == null || chungtu.Length < 5)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = 0;
                        return result;
                    }
                    else
                    {
                        // The last five characters must all be digits. If they are not, int.Parse
                        // throws and the catch turns it into SERVER_ERROR with the parse message,
                        // not a number.
                        var so = chungtu.Substring(chungtu.Length - 5);
                        var ma = int.Parse(so);
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = ma;
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Same rule as the payroll version, applied to unpaid-leave vouchers. It returns the last
        /// five digits of the day's highest SoChungTu, or 0 when there is none or the number is
        /// shorter than five characters.
        /// </summary>
        public ServiceValueResponse<int> SelectSoChungTuNghiKhongPhepMax(DateTime NgayChungTu)
        {
            var result = new ServiceValueResponse<int>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var chungtu = (from p in db.NghiKhongPheps
                                   where p.NgayChungTu.Value.Year == NgayChungTu.Year
                                   && p.NgayChungTu.Value.Month == NgayChungTu.Month
                                   && p.NgayChungTu.Value.Day == NgayChungTu.Day
                                   orderby p.SoChungTu descending
                                   select p.SoChungTu).FirstOrDefault();
                    if (chungtu == null || chungtu.Length < 5)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = 0;
                        return result;
                    }
                    else
                    {
                        var so = chungtu.Substring(chungtu.Length - 5);
                        var ma = int.Parse(so);
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = ma;
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Same rule applied to salary-advance vouchers. It returns the five-digit suffix of the
        /// day's highest string number, or 0. A non-numeric suffix ends in SERVER_ERROR.
        /// </summary>
        public ServiceValueResponse<int> SelectSoChungTuTamUngMax(DateTime NgayChungTu)
        {
            var result = new ServiceValueResponse<int>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var chungtu = (from p in db.TamUngs
                                   where p.NgayChungTu.Value.Year == NgayChungTu.Year
                                   && p.NgayChungTu.Value.Month == NgayChungTu.Month
                                   && p.NgayChungTu.Value.Day == NgayChungTu.Day
                                   orderby p.SoChungTu descending
                                   select p.SoChungTu).FirstOrDefault();
                    if (chungtu == null || chungtu.Length < 5)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = 0;
                        return result;
                    }
                    else
                    {
                        var so = chungtu.Substring(chungtu.Length - 5);
                        var ma = int.Parse(so);
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = ma;
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Same rule applied to allowance/raise vouchers. It returns the five-digit suffix of the
        /// day's highest string number, or 0. A non-numeric suffix ends in SERVER_ERROR.
        /// </summary>
        public ServiceValueResponse<int> SelectSoChungTuPhuCapMax(DateTime NgayChungTu)
        {
            var result = new ServiceValueResponse<int>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var chungtu = (from p in db.PhuCapTangLuongs
                                   where p.NgayChungTu.Value.Year == NgayChungTu.Year
                                   && p.NgayChungTu.Value.Month == NgayChungTu.Month
                                   && p.NgayChungTu.Value.Day == NgayChungTu.Day
                                   orderby p.SoChungTu descending
                                   select p.SoChungTu).FirstOrDefault();
                    if (chungtu == null || chungtu.Length < 5)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = 0;
                        return result;
                    }
                    else
                    {
                        var so = chungtu.Substring(chungtu.Length - 5);
                        var ma = int.Parse(so);
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = ma;
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// SingleOrDefault throws if two rows share the Id, and the catch reports that as
        /// SERVER_ERROR. When there is no match, the status keeps its default.
        /// </summary>
        public ServiceObjectRepsonse<NghiKhongPhep> GetNghiKhongPhepById(Guid Id)
        {
            var result = new ServiceObjectRepsonse<NghiKhongPhep>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var data = db.NghiKhongPheps.SingleOrDefault(p => p.Id == Id);
                    if (data != null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = data;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        public ServiceObjectRepsonse<PhuCapTangLuong> GetPhuCapTangLuongById(Guid Id)
        {
            var result = new ServiceObjectRepsonse<PhuCapTangLuong>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var data = db.PhuCapTangLuongs.SingleOrDefault(p => p.Id == Id);
                    if (data != null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = data;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        public ServiceObjectRepsonse<TamUng> GetTamUngById(Guid Id)
        {
            var result = new ServiceObjectRepsonse<TamUng>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var data = db.TamUngs.SingleOrDefault(p => p.Id == Id);
                    if (data != null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = data;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Only the header is loaded. Detail lines are not included by this query.
        /// </summary>
        public ServiceObjectRepsonse<BangLuong> GetBangLuongById(Guid Id)
        {
            var result = new ServiceObjectRepsonse<BangLuong>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var data = db.BangLuongs.SingleOrDefault(p => p.Id == Id);
                    if (data != null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = data;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        #endregion
        #region INSERT
        /// <summary>
        /// Adds an unpaid-leave voucher after rejecting a SoChungTu that is already used, which
        /// returns ALREADY_EXISTS.
        /// </summary>
        public ServiceObjectRepsonse<NghiKhongPhep> InsertNghiKhongPhep(NghiKhongPhep q)
        {
            var result = new ServiceObjectRepsonse<NghiKhongPhep>();
            try
            {
                using (var db = new QUARIRELEntities())
                {

                    // Kiem tra trung
                    var isExisted = db.NghiKhongPheps.Any(x => x.SoChungTu == q.SoChungTu);
                    if (isExisted)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                        result.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }

                    db.NghiKhongPheps.Add(q);
                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        #endregion
        #region UPDATE
        /// <summary>
        /// Overwrites a stored unpaid-leave voucher. The number must not clash with another
        /// voucher, and the Id must exist; otherwise ITEM_NOT_EXIST is returned.
        /// </summary>
        public ServiceObjectRepsonse<NghiKhongPhep> UpdateNghiKhongPhep(NghiKhongPhep q)
        {
            var result = new ServiceObjectRepsonse<NghiKhongPhep>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Kiem tra trung
                    var isExisted = db.NghiKhongPheps.Any(x => x.SoChungTu == q.SoChungTu && x.Id != q.Id);
                    if (isExisted)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                        result.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }

                    var q1 = db.NghiKhongPheps.FirstOrDefault(x => x.Id == q.Id);
                    if (q1 == null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ITEM_NOT_EXIST;
                        result.Description = "Chứng từ này không tồn tại!";
                        return result;
                    }

                    // Copies the scalar values of q onto the loaded row. If nothing differs,
                    // SaveChanges returns 0 and the status is left unset.
                    db.Entry(q1).CurrentValues.SetValues(q);
                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        public ServiceObjectRepsonse<PhuCapTangLuong> InsertPhuCapTangLuong(PhuCapTangLuong q)
        {
            if (q.Thu == "Sunday")
            {
                q.SoPhutTre = 0;
                q.SoPhutVeSom = 0;
            }
            var result = new ServiceObjectRepsonse<PhuCapTangLuong>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Kiem tra trung
                    var isExisted = db.PhuCapTangLuongs.Any(x => x.SoChungTu == q.SoChungTu);
                    if (isExisted)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                        result.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }

                    db.PhuCapTangLuongs.Add(q);
                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Same Sunday rule as the insert: on a Sunday record the late and early minutes are zeroed
        /// before the stored row is overwritten, whatever the caller sent.
        /// </summary>
        public ServiceObjectRepsonse<PhuCapTangLuong> UpdatePhuCapTangLuong(PhuCapTangLuong q)
        {
            if (q.Thu == "Sunday")
            {
                q.SoPhutTre = 0;
                q.SoPhutVeSom = 0;
            }
            var result = new ServiceObjectRepsonse<PhuCapTangLuong>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Kiem tra trung
                    var isExisted = db.PhuCapTangLuongs.Any(x => x.SoChungTu == q.SoChungTu && x.Id != q.Id);
                    if (isExisted)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                        result.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }

                    var q1 = db.PhuCapTangLuongs.FirstOrDefault(x => x.Id == q.Id);
                    if (q1 == null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ITEM_NOT_EXIST;
                        result.Description = "Chứng từ này không tồn tại!";
                        return result;
                    }

                    db.Entry(q1).CurrentValues.SetValues(q);
                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        #endregion
        #region DELETE
        /// <summary>
        /// Deletes by the key of the passed entity without loading it first. If no row has that
        /// key, SaveChanges throws a concurrency exception that becomes SERVER_ERROR.
        /// </summary>
        public ServiceResponse DeleteNghiKhongPhep(NghiKhongPhep q)
        {
            var result = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    db.NghiKhongPheps.Attach(q);
                    db.NghiKhongPheps.Remove(q);
                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Loads the row by Id and then removes it. Find returns an entity that is already tracked,
        /// so Attach does not change it.
        /// </summary>
        public ServiceResponse DeletePhuCapTangLuongById(Guid id)
        {
            var result = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var q = db.PhuCapTangLuongs.Find(id);
                    db.PhuCapTangLuongs.Attach(q);
                    db.PhuCapTangLuongs.Remove(q);
                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Attaches the caller's entity and deletes it by key in one save.
        /// </summary>
        public ServiceResponse DeletePhuCapTangLuong(PhuCapTangLuong q)
        {
            var result = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    db.PhuCapTangLuongs.Attach(q);
                    db.PhuCapTangLuongs.Remove(q);
                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        } 
        #endregion
        #region Multiple Tables
        /// <summary>
        /// Adds a salary advance with its detail lines in one SaveChanges, so either everything is
        /// stored or, on an exception, nothing is. The lines must already carry the header's key.
        /// </summary>
        public ServiceObjectRepsonse<TamUng> InsertTamUng(TamUng q, List<TamUngChiTiet> chitietList)
        {
            var result = new ServiceObjectRepsonse<TamUng>();
            try
            {
                using (var db = new QUARIRELEntities())
                {

                    // Kiem tra trung
                    var isExisted = db.TamUngs.Any(x => x.SoChungTu == q.SoChungTu);
                    if (isExisted)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                        result.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }

                    #region Save
                    //Save Chung Tu
                    db.TamUngs.Add(q);

                    foreach (var ct in chitietList)
                    {
                        db.TamUngChiTiets.Add(ct);
                    }

                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = q;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Adds a payroll sheet and its four kinds of detail line in a single save. Each list must
        /// be non-null, because enumerating a null list throws and ends in SERVER_ERROR.
        /// </summary>
        public ServiceObjectRepsonse<BangLuong> InsertBangLuong(BangLuong q, List<BangLuongChiTiet> chitietList, List<BangLuongChiTietTamUng> chitietTamUngList, List<BangLuongChiTietPhuCapTangLuong> chitietPhuCapTangLuongList, List<BangLuongChiTietNghiKhongPhep> chitietNghiKhongPhepList)
        {
            var result = new ServiceObjectRepsonse<BangLuong>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    #region Validate
                    // Kiem tra trung
                    var isExisted = db.BangLuongs.Any(x => x.SoChungTu == q.SoChungTu);
                    if (isExisted)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                        result.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }
                    #endregion
                    #region Save
                    db.BangLuongs.Add(q);

                    foreach (var ct in chitietList)
                    {
                        db.BangLuongChiTiets.Add(ct);
                    }

                    foreach (var ct in chitietTamUngList)
                    {
                        db.BangLuongChiTietTamUngs.Add(ct);
                    }
                    foreach (var ct in chitietPhuCapTangLuongList)
                    {
                        db.BangLuongChiTietPhuCapTangLuongs.Add(ct);
                    }
                    foreach (var ct in chitietNghiKhongPhepList)
                    {
                        db.BangLuongChiTietNghiKhongPheps.Add(ct);
                    }

                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = q;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }

        /// <summary>
        /// Replaces a salary advance and its detail lines. All existing TamUngChiTiet rows for this
        /// Id are removed and chitietList is added in full in a single save.
        /// </summary>
        public ServiceObjectRepsonse<TamUng> UpdateTamUng(TamUng q, List<TamUngChiTiet> chitietList)
        {
            var result = new ServiceObjectRepsonse<TamUng>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    #region Validate
                    // Kiem tra trung
                    var isExisted = db.TamUngs.Any(x => x.SoChungTu == q.SoChungTu && x.Id != q.Id);
                    if (isExisted)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                        result.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }

                    // Kiem tra ton tai
                    var q1 = db.TamUngs.FirstOrDefault(x => x.Id == q.Id);
                    if (q1 == null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ITEM_NOT_EXIST;
                        result.Description = "Chứng từ này không tồn tại!";
                        return result;
                    }

                    // Every stored line for the voucher is deleted. Lines to keep must be in
                    // chitietList again.
                    var chungtuChiTietList = db.TamUngChiTiets.Where(p => p.TamUng_Id == q.Id).ToList();
                    if (chungtuChiTietList != null && chungtuChiTietList.Count() > 0)
                    {
                        foreach (var ct in chungtuChiTietList)
                        {
                            db.TamUngChiTiets.Remove(ct);
                        }
                    }
                    #endregion
                    #region Save


                    // Them
                    foreach (var ct in chitietList)
                    {
                        db.TamUngChiTiets.Add(ct);
                    }


                    //Save Chung Tu
                    db.Entry(q1).CurrentValues.SetValues(q);

                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        result.ObjectValue = q;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Replaces a payroll sheet and all four sets of detail lines in one SaveChanges. Existing
        /// lines are deleted and the given lists are added in full, so a caller must pass every
        /// line it wants kept. An empty list clears that set.
        /// </summary>
        public ServiceObjectRepsonse<BangLuong> UpdateBangLuong(BangLuong q, List<BangLuongChiTiet> chitietList, List<BangLuongChiTietTamUng> chitietTamUngList, List<BangLuongChiTietPhuCapTangLuong> chitietPhuCapTangLuongList, List<BangLuongChiTietNghiKhongPhep> chitietNghiKhongPhepList)
        {
            var result = new ServiceObjectRepsonse<BangLuong>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    #region Validate
                    // Kiem tra trung
                    var isExisted = db.BangLuongs.Any(x => x.SoChungTu == q.SoChungTu && x.Id != q.Id);
                    if (isExisted)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                        result.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }

                    // Kiem tra ton tai
                    var q1 = db.BangLuongs.FirstOrDefault(x => x.Id == q.Id);
                    if (q1 == null)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ITEM_NOT_EXIST;
                        result.Description = "Chứng từ này không tồn tại!";
                        return result;
                    }

                    // Old lines are loaded and marked for removal before the new ones are added.
                    // Both happen in the same save, so a failure leaves the old lines in place.
                    var chungtuChiTietList = db.BangLuongChiTiets.Where(p => p.BangLuong_Id == q.Id).ToList();
                    if (chungtuChiTietList != null && chungtuChiTietList.Count() > 0)
                    {
                        foreach (var ct in chungtuChiTietList)
                        {
                            db.BangLuongChiTiets.Remove(ct);
                        }
                    }
                    #endregion
                    #region Save


                    // Them
                    foreach (var ct in chitietList)
                    {
                        db.BangLuongChiTiets.Add(ct);
                    }

                    var chungtuChiTietTamUngList = db.BangLuongChiTietTamUngs.Where(p => p.BangLuong_Id == q.Id).ToList();
                    if (chungtuChiTietTamUngList != null && chungtuChiTietTamUngList.Count() > 0)
                    {
                        foreach (var ct in chungtuChiTietTamUngList)
                        {
                            db.BangLuongChiTietTamUngs.Remove(ct);
                        }
                    }
                    foreach (var ct in chitietTamUngList)
                    {
                        db.BangLuongChiTietTamUngs.Add(ct);
                    }

                    var chungtuChiTietPhuCapTangLuongList = db.BangLuongChiTietPhuCapTangLuongs.Where(p => p.BangLuong_Id == q.Id).ToList();
                    if (chungtuChiTietPhuCapTangLuongList != null && chungtuChiTietPhuCapTangLuongList.Count() > 0)
                    {
                        foreach (var ct in chungtuChiTietPhuCapTangLuongList)
                        {
                            db.BangLuongChiTietPhuCapTangLuongs.Remove(ct);
                        }
                    }
                    foreach (var ct in chitietPhuCapTangLuongList)
                    {
                        db.BangLuongChiTietPhuCapTangLuongs.Add(ct);
                    }

                    var chungtuChiTietNghiKhongPhepList = db.BangLuongChiTietNghiKhongPheps.Where(p => p.BangLuong_Id == q.Id).ToList();
                    if (chungtuChiTietNghiKhongPhepList != null && chungtuChiTietNghiKhongPhepList.Count() > 0)
                    {
                        foreach (var ct in chungtuChiTietNghiKhongPhepList)
                        {
                            db.BangLuongChiTietNghiKhongPheps.Remove(ct);
                        }
                    }
                    foreach (var ct in chitietNghiKhongPhepList)
                    {
                        db.BangLuongChiTietNghiKhongPheps.Add(ct);
                    }

                    //Save Chung Tu
                    db.Entry(q1).CurrentValues.SetValues(q);

                    // SaveChanges writes all removals, additions and the header change together.
                    // The count includes every affected row. If nothing changed and the count is
                    // 0, the status stays at its default rather than SUCCESS.
                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                        // The returned object is the caller's q, not the tracked row.
                        result.ObjectValue = q;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Deletes a payroll sheet. All four kinds of detail line are removed first, and the header
        /// is then attached by key and removed, all within one SaveChanges. The entity does not
        /// need to be loaded; its Id is enough to build the deletes.
        /// </summary>
        public ServiceResponse DeleteBangLuong(BangLuong q)
        {
            var result = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    #region Save

                    // Xoa
                    var chungtuChiTietTamUngList = db.BangLuongChiTietTamUngs.Where(p => p.BangLuong_Id == q.Id).ToList();
                    if (chungtuChiTietTamUngList != null && chungtuChiTietTamUngList.Count() > 0)
                    {
                        foreach (var ct in chungtuChiTietTamUngList)
                        {
                            db.BangLuongChiTietTamUngs.Remove(ct);
                        }
                    }

                    var chungtuChiTietPhuCapTangLuongList = db.BangLuongChiTietPhuCapTangLuongs.Where(p => p.BangLuong_Id == q.Id).ToList();
                    if (chungtuChiTietPhuCapTangLuongList != null && chungtuChiTietPhuCapTangLuongList.Count() > 0)
                    {
                        foreach (var ct in chungtuChiTietPhuCapTangLuongList)
                        {
                            db.BangLuongChiTietPhuCapTangLuongs.Remove(ct);
                        }
                    }

                    var chungtuChiTietNghiKhongPhepList = db.BangLuongChiTietNghiKhongPheps.Where(p => p.BangLuong_Id == q.Id).ToList();
                    if (chungtuChiTietNghiKhongPhepList != null && chungtuChiTietNghiKhongPhepList.Count() > 0)
                    {
                        foreach (var ct in chungtuChiTietNghiKhongPhepList)
                        {
                            db.BangLuongChiTietNghiKhongPheps.Remove(ct);
                        }
                    }

                    var chungtuChiTietList = db.BangLuongChiTiets.Where(p => p.BangLuong_Id == q.Id).ToList();
                    if (chungtuChiTietList != null && chungtuChiTietList.Count() > 0)
                    {
                        foreach (var ct in chungtuChiTietList)
                        {
                            db.BangLuongChiTiets.Remove(ct);
                        }
                    }

                    //Save Chung Tu
                    db.BangLuongs.Attach(q);
                    db.BangLuongs.Remove(q);

                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Deletes a salary advance. Its detail lines are removed first, then the header by its
        /// key, in one save.
        /// </summary>
        public ServiceResponse DeleteTamUng(TamUng q)
        {
            var result = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    #region Save

                    // Xoa
                    var chungtuChiTietList = db.TamUngChiTiets.Where(p => p.TamUng_Id == q.Id).ToList();
                    if (chungtuChiTietList != null && chungtuChiTietList.Count() > 0)
                    {
                        foreach (var ct in chungtuChiTietList)
                        {
                            db.TamUngChiTiets.Remove(ct);
                        }
                    }

                    //Save Chung Tu
                    db.TamUngs.Attach(q);
                    db.TamUngs.Remove(q);

                    int flag = db.SaveChanges();
                    if (flag > 0)
                    {
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Reports whether the unpaid-leave voucher appears in any payroll detail line. A
        /// referenced voucher gives SUCCESS, and an unreferenced one gives ALREADY_EXISTS. Callers
        /// must read the codes with that mapping.
        /// </summary>
        public ServiceResponse IsNghiKhongPhepDaThamChieu(Guid NghiKhongPhep_Id)
        {
            var result = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // One matching row is enough, so only the first is fetched.
                    var data = (from x in db.BangLuongChiTietNghiKhongPheps where x.NghiKhongPhep_Id == NghiKhongPhep_Id select x).FirstOrDefault();
                    if (data != null)
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    else
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Reports whether the allowance/raise voucher is referenced by a payroll detail line. The
        /// codes are SUCCESS when referenced and ALREADY_EXISTS when not.
        /// </summary>
        public ServiceResponse IsPhuCapTangLuongDaThamChieu(Guid PhuCapTangLuong_Id)
        {
            var result = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var data = (from x in db.BangLuongChiTietPhuCapTangLuongs where x.PhuCapTangLuong_Id == PhuCapTangLuong_Id select x).FirstOrDefault();
                    if (data != null)
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    else
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        /// <summary>
        /// Reports whether a payroll advance line points at the given ChungTuQuyChiTiet_Id. The
        /// match is on that key, not on a TamUng Id. The codes are SUCCESS when referenced and
        /// ALREADY_EXISTS when not.
        /// </summary>
        public ServiceResponse IsTamUngDaThamChieu(Guid ChungTuQuyChiTiet_Id)
        {
            var result = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var data = (from x in db.BangLuongChiTietTamUngs where x.ChungTuQuyChiTiet_Id == ChungTuQuyChiTiet_Id select x).FirstOrDefault();
                    if (data != null)
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SUCCESS;
                    else
                        result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.ALREADY_EXISTS;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = (ServiceResponseStatusCode)EServiceResponseStatusCode.SERVER_ERROR;
            }
            return result;
        }
        #endregion
    }
}
