/*
 * Reads and writes users' rights on the program's functions and builds the menu's module list from
 * them. Each method opens and disposes its own QUARIRELEntities context and turns any exception
 * into a response with status Exception and the exception's message, so callers test StatusCode
 * rather than catch. The flags are nullable in the tables: a null flag counts as not granted.
 * Rights add up: a grant on a user's own row or on their group's row is enough, and no row takes a
 * grant away.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Document;

namespace WIN_PROJECT.Services.HETHONG
{
    /// <summary>
    /// Functions (ChucNang), modules (PhanHe) and the rights on them, per user (NguoiDungChucNang)
    /// and per user group (NhomNguoiDungChucNang).
    /// </summary>
    public class ChucNangService
    {
        /// <summary>
        /// The service keeps no state between calls, so one instance can serve any number of calls.
        /// </summary>
        public ChucNangService()
        {
        }

        /// <summary>
        /// The rights of a user on the function with code maChucNang. A right is granted when the
        /// user's own row or the row of the user's group grants it. An unknown code or no rows give
        /// every flag false, still with Success.
        /// </summary>
        public ServiceObjectRepsonse<NguoiDungChucNang> GetQuyenNguoiDung(int nguoiDungId, string maChucNang)
        {
            // On failure ObjectValue stays null, so a caller must check StatusCode before reading
            // it.
            var res = new ServiceObjectRepsonse<NguoiDungChucNang>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // The flags start false, so only a granting row turns one on. ChucNang_Id
                    // stays 0 when the code or the user is not found.
                    var quyen = new NguoiDungChucNang() { NguoiDung_Id = nguoiDungId, Xem = false, Them = false, Sua = false, Xoa = false, XuatExcel = false };
                    // If two functions share a code, the first row the database returns is used.
                    var chucNang = db.ChucNangs.FirstOrDefault(p => p.Ma == maChucNang);
                    var nguoiDung = db.NguoiDungs.FirstOrDefault(p => p.Id == nguoiDungId);
                    if (chucNang != null && nguoiDung != null)
                    {
                        quyen.ChucNang_Id = chucNang.Id;
                        // Both row sets are loaded in full, and every row is tested. For example,
                        // an own row with Xem null and a group row with Xem true give Xem true.
                        var quyenRieng = db.NguoiDungChucNangs.Where(p => p.NguoiDung_Id == nguoiDungId && p.ChucNang_Id == chucNang.Id).ToList();
                        var quyenNhom = db.NhomNguoiDungChucNangs.Where(p => p.NhomNguoiDung_Id == nguoiDung.NhomNguoiDung_Id && p.ChucNang_Id == chucNang.Id).ToList();
                        quyen.Xem = quyenRieng.Any(p => p.Xem == true) || quyenNhom.Any(p => p.Xem == true);
                        quyen.Them = quyenRieng.Any(p => p.Them == true) || quyenNhom.Any(p => p.Them == true);
                        quyen.Sua = quyenRieng.Any(p => p.Sua == true) || quyenNhom.Any(p => p.Sua == true);
                        quyen.Xoa = quyenRieng.Any(p => p.Xoa == true) || quyenNhom.Any(p => p.Xoa == true);
                        quyen.XuatExcel = quyenRieng.Any(p => p.XuatExcel == true) || quyenNhom.Any(p => p.XuatExcel == true);
                    }
                    // An unknown code or user still gives Success with all flags false, so a
                    // caller sees this the same way as having no rights.
                    res.StatusCode = ServiceResponseStatusCode.Success;
                    res.ObjectValue = quyen;
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept; the exception itself is not passed on.
                res.Description = ex.Message;
                res.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return res;
        }

        /// <summary>
        /// The shown modules in menu order. A user Id of 0 gives every module; another Id gives
        /// only the modules holding a function that the user or the user's group may view.
        /// </summary>
        public ServiceObjectRepsonse<List<PhanHe>> GetListPhanHeForMemu(int nguoiDungId)
        {
            var res = new ServiceObjectRepsonse<List<PhanHe>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Hidden modules are left out for every user, including Id 0.
                    var q = db.PhanHes.Where(p => p.HienThi);
                    if (nguoiDungId != 0)
                    {
                        // An unknown user gives 0 here, and the group rows with group Id 0 are
                        // then searched.
                        int nhomId = db.NguoiDungs.Where(p => p.Id == nguoiDungId).Select(p => p.NhomNguoiDung_Id).FirstOrDefault();
                        // The Ids are loaded into memory so the group's Ids can be added to them.
                        // The later Contains is sent to the database as a list of values, and a
                        // repeated Id does no harm.
                        var chucNangIds = db.NguoiDungChucNangs.Where(p => p.NguoiDung_Id == nguoiDungId && p.Xem == true).Select(p => p.ChucNang_Id).ToList();
                        chucNangIds.AddRange(db.NhomNguoiDungChucNangs.Where(p => p.NhomNguoiDung_Id == nhomId && p.Xem == true).Select(p => p.ChucNang_Id).ToList());
                        // This goes from a function to its group and then to the group's module.
                        // The function's own HienThi is not tested on this path.
                        var phanHeIds = (from c in db.ChucNangs
                                         join n in db.NhomChucNangs on c.NhomChucNang_Id equals n.Id
                                         where chucNangIds.Contains(c.Id)
                                         select n.PhanHe_Id).ToList();
                        q = q.Where(p => phanHeIds.Contains(p.Id));
                    }
                    res.StatusCode = ServiceResponseStatusCode.Success;
                    // The sorting by ThuTu runs in the database after the filters.
                    res.ObjectValue = q.OrderBy(p => p.ThuTu).ToList();
                }
            }
            catch (Exception ex)
            {
                res.Description = ex.Message;
                res.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return res;
        }

        /// <summary>
        /// One row per shown function of the module, with the user's own stored flags; false where
        /// the user has no row.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewQuyenSuDung>> GetListQuyenNguoiDung(int nguoiDungId, int phanHeId)
        {
            var res = new ServiceObjectRepsonse<List<ViewQuyenSuDung>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // A left join keeps every shown function of the module. Where the user has no
                    // row, r is null and its flags read as null, so ?? false shows them as false.
                    // Stored null flags show as false too. Rows are ordered by the group's ThuTu,
                    // then by the function's.
                    var q = (from c in db.ChucNangs
                             join n in db.NhomChucNangs on c.NhomChucNang_Id equals n.Id
                             where n.PhanHe_Id == phanHeId && c.HienThi
                             join jr in db.NguoiDungChucNangs.Where(p => p.NguoiDung_Id == nguoiDungId) on c.Id equals jr.ChucNang_Id into gr
                             from r in gr.DefaultIfEmpty()
                             orderby n.ThuTu, c.ThuTu
                             select new ViewQuyenSuDung
                             {
                                 ChucNangId = c.Id,
                                 TenChucNang = c.Ten,
                                 Xem = r.Xem ?? false,
                                 Them = r.Them ?? false,
                                 Sua = r.Sua ?? false,
                                 Xoa = r.Xoa ?? false,
                                 XuatExcel = r.XuatExcel ?? false
                             }).ToList();
                    res.StatusCode = ServiceResponseStatusCode.Success;
                    res.ObjectValue = q;
                }
            }
            catch (Exception ex)
            {
                res.Description = ex.Message;
                res.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return res;
        }

        /// <summary>
        /// One row per shown function of the module, with the group's stored flags; false where the
        /// group has no row.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewQuyenSuDung>> GetListQuyenNhomNguoiDung(int nhomNguoiDungId, int phanHeId)
        {
            var res = new ServiceObjectRepsonse<List<ViewQuyenSuDung>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // This is the same left join as the user version, against the group's rows. It
                    // gives only the group's own flags, with no user rows merged in.
                    var q = (from c in db.ChucNangs
                             join n in db.NhomChucNangs on c.NhomChucNang_Id equals n.Id
                             where n.PhanHe_Id == phanHeId && c.HienThi
                             join jr in db.NhomNguoiDungChucNangs.Where(p => p.NhomNguoiDung_Id == nhomNguoiDungId) on c.Id equals jr.ChucNang_Id into gr
                             from r in gr.DefaultIfEmpty()
                             orderby n.ThuTu, c.ThuTu
                             select new ViewQuyenSuDung
                             {
                                 ChucNangId = c.Id,
                                 TenChucNang = c.Ten,
                                 Xem = r.Xem ?? false,
                                 Them = r.Them ?? false,
                                 Sua = r.Sua ?? false,
                                 Xoa = r.Xoa ?? false,
                                 XuatExcel = r.XuatExcel ?? false
                             }).ToList();
                    res.StatusCode = ServiceResponseStatusCode.Success;
                    res.ObjectValue = q;
                }
            }
            catch (Exception ex)
            {
                res.Description = ex.Message;
                res.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return res;
        }

        /// <summary>
        /// Inserts or updates each row by its key (user, function), all in one SaveChanges. An
        /// unchanged list saves nothing and still gives Success.
        /// </summary>
        public ServiceResponse UpdateQuyenNguoiDung(List<NguoiDungChucNang> list)
        {
            var res = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    foreach (var item in list)
                    {
                        // The lookup goes to the database, not to the items added earlier in this
                        // loop. A list that holds the same user and function twice therefore adds
                        // two rows.
                        var row = db.NguoiDungChucNangs.FirstOrDefault(p => p.NguoiDung_Id == item.NguoiDung_Id && p.ChucNang_Id == item.ChucNang_Id);
                        if (row == null)
                            db.NguoiDungChucNangs.Add(item);
                        else
                            db.Entry(row).CurrentValues.SetValues(item);
                    }
                    // A single SaveChanges writes all the inserts and updates together. If one of
                    // them fails, the exception gives status Exception.
                    db.SaveChanges();
                    res.StatusCode = ServiceResponseStatusCode.Success;
                }
            }
            catch (Exception ex)
            {
                res.Description = ex.Message;
                res.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return res;
        }

        /// <summary>
        /// Inserts or updates each row by its key (group, function), all in one SaveChanges. An
        /// unchanged list saves nothing and still gives Success.
        /// </summary>
        public ServiceResponse UpdateQuyenNhomNguoiDung(List<NhomNguoiDungChucNang> list)
        {
            var res = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    foreach (var item in list)
                    {
                        // Same as the user version: the key is group plus function, and a
                        // duplicate in the list adds two rows.
                        var row = db.NhomNguoiDungChucNangs.FirstOrDefault(p => p.NhomNguoiDung_Id == item.NhomNguoiDung_Id && p.ChucNang_Id == item.ChucNang_Id);
                        if (row == null)
                            db.NhomNguoiDungChucNangs.Add(item);
                        else
                            db.Entry(row).CurrentValues.SetValues(item);
                    }
                    // The group rows are written in a single SaveChanges as well.
                    db.SaveChanges();
                    res.StatusCode = ServiceResponseStatusCode.Success;
                }
            }
            catch (Exception ex)
            {
                res.Description = ex.Message;
                res.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return res;
        }

        /// <summary>
        /// The branch, as ClientService gives it.
        /// </summary>
        public ServiceObjectRepsonse<ChiNhanh> GetChiNhanhById(int Id)
        {
            // A new ClientService is built for each call, and its response is returned unchanged.
            return new ClientService().GetChiNhanhById(Id);
        }
    }
}
