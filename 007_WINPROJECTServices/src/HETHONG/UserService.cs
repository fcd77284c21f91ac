/*
 * Provides create, read, update and delete operations over the NhomNguoiDung and NguoiDung tables
 * through the QUARIRELEntities Entity Framework context, plus a password change. Every method
 * opens its own context in a using block, so no tracked state is shared between calls, and
 * entities passed in are attached to a fresh context as detached objects. Results are wrapped in
 * ServiceResponse or ServiceObjectRepsonse: a broken rule sets Error with a message, a caught
 * exception sets Exception with its message, and Success is set only when SaveChanges reports
 * written rows or a read finds data. Inserting a NguoiDung, or updating one with isPhucHoiQuyen,
 * copies the NhomNguoiDungChucNang rows of its group into NguoiDungChucNang rows for that
 * NguoiDung.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Document;

namespace WIN_PROJECT.Services.HETHONG
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls; each method works only on
    /// its own short-lived context.
    /// </summary>
    public class UserService
    {
        public UserService()
        {
        }

        #region Nhóm Người Dùng

        /// <summary>
        /// Thêm nhóm người dùng.
        /// </summary>
        /// <param name="q"></param>
        /// <returns></returns>
        public ServiceObjectRepsonse<NhomNguoiDung> InsertNhomNguoiDung(NhomNguoiDung q)
        {
            // The response starts with its initial StatusCode; if no branch below sets one, that
            // initial value is what the caller receives.
            var res = new ServiceObjectRepsonse<NhomNguoiDung>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Ma must be unique across all NhomNguoiDung rows. The check is translated
                    // into a database query, so case and trailing spaces are compared by the
                    // database's own rules.
                    var qFilter = db.NhomNguoiDungs.Any(x => x.Ma == q.Ma);
                    if(qFilter)
                    {
                        res.StatusCode = ServiceResponseStatusCode.Error;
                        res.Description = "Mã nhóm người dùng này đã tồn tại, vui lòng kiểm tra lại!";
                        return res;
                    }
                    // Add marks q as Added; after SaveChanges, Entity Framework writes any
                    // store-generated key back into q, so the returned ObjectValue carries its new
                    // Id.
                    db.NhomNguoiDungs.Add(q);
                    var xRes = db.SaveChanges();

                    // SaveChanges returns the number of rows written; zero leaves StatusCode at
                    // its initial value and ObjectValue null.
                    if (xRes > 0)
                    {
                        res.StatusCode = ServiceResponseStatusCode.Success;
                        res.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from SaveChanges, ends here: the status becomes
                // Exception and only the message text is passed back.
                res.Description = ex.Message;
                res.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return res;
        }

        /// <summary>
        /// Cập nhật nhóm người dùng.
        /// </summary>
        /// <param name="q"></param>
        /// <returns></returns>
        public ServiceObjectRepsonse<NhomNguoiDung> UpdateNhomNguoiDung(NhomNguoiDung q)
        {
            var res = new ServiceObjectRepsonse<NhomNguoiDung>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // The Id != q.Id term lets a row keep its own Ma. Example: rows {Id 1, Ma A}
                    // and {Id 2, Ma B}; saving Id 2 with Ma A is refused, saving Id 1 with Ma A
                    // passes.
                    var qFilter = db.NhomNguoiDungs.Any(x => (x.Ma == q.Ma && x.Id != q.Id));
                    if (qFilter)
                    {
                        res.StatusCode = ServiceResponseStatusCode.Error;
                        res.Description = "Mã nhóm người dùng này đã tồn tại, vui lòng kiểm tra lại!";
                        return res;
                    }
                    // Attach plus Modified sends an UPDATE of every mapped column from q without
                    // reading the row first, so q must carry all current values, not only the
                    // changed ones. A key that is not in the table makes SaveChanges throw, which
                    // ends in Exception.
                    db.NhomNguoiDungs.Attach(q);
                    db.Entry(q).State = System.Data.Entity.EntityState.Modified;
                    var xRes = db.SaveChanges();

                    if (xRes > 0)
                    {
                        res.StatusCode = ServiceResponseStatusCode.Success;
                        res.ObjectValue = q;
                    }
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
        /// Xóa nhóm người dùng.
        /// </summary>
        /// <param name="q"></param>
        /// <returns></returns>
        public ServiceResponse DeleteNhomNguoiDung(NhomNguoiDung q)
        {
            var res = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Deletion is refused while any NguoiDung row still references this group
                    // through NhomNguoiDung_Id.
                    var qFilter = db.NguoiDungs.Any(x => x.NhomNguoiDung_Id == q.Id);
                    if (qFilter)
                    {
                        res.StatusCode = ServiceResponseStatusCode.Error;
                        res.Description = "Nhóm người dùng này đã được sử dụng, đã tồn tại người dùng, không thể xóa!";
                        return res;
                    }
                    // Only the key of q matters here: attaching then removing issues a DELETE by
                    // Id without loading the row.
                    db.NhomNguoiDungs.Attach(q);
                    db.NhomNguoiDungs.Remove(q);
                    var xRes = db.SaveChanges();
                    if (xRes > 0)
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
        /// Lấy danh sách nhóm người dùng.
        /// </summary>
        /// <returns></returns>
        public ServiceObjectRepsonse<List<NhomNguoiDung>> GetListNhomNguoiDung()
        {
            var res = new ServiceObjectRepsonse<List<NhomNguoiDung>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Groups whose Ma, trimmed and upper-cased, equals SA are left out, so a Ma of
                    // "sa " is hidden too; the rest are sorted by Ma. The query runs at ToList, so
                    // an empty table yields Success with an empty list.
                    var q = db.NhomNguoiDungs.Where(p => p.Ma.Trim().ToUpper() != "SA").OrderBy(p => p.Ma);
                    if (q != null)
                    {
                        res.StatusCode = ServiceResponseStatusCode.Success;
                        res.ObjectValue = q.ToList();
                    }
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
        /// Lấy thông tin nhóm người dùng theo Id.
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public ServiceObjectRepsonse<NhomNguoiDung> GetNhomNguoiDungById(int Id)
        {
            var res = new ServiceObjectRepsonse<NhomNguoiDung>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // SingleOrDefault gives null when no row matches, which leaves the response
                    // without Success and with a null ObjectValue; more than one match throws and
                    // ends in Exception.
                    var q = db.NhomNguoiDungs.SingleOrDefault(p => p.Id == Id);
                    if (q != null)
                    {
                        res.StatusCode = ServiceResponseStatusCode.Success;
                        res.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                res.Description = ex.Message;
                res.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return res;
        }

        #endregion

        #region Người Dùng

        /// <summary>
        /// Thêm người dùng.
        /// </summary>
        /// <param name="q"></param>
        /// <returns></returns>
        public ServiceObjectRepsonse<ViewNguoiDung> InsertNguoiDung(NguoiDung q)
        {
            var res = new ServiceObjectRepsonse<ViewNguoiDung>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // TenDangNhap must be unique among NguoiDung rows; a duplicate returns Error
                    // before anything is written.
                    var qFilter = db.NguoiDungs.Any(x => (x.TenDangNhap == q.TenDangNhap));
                    if (qFilter)
                    {
                        res.StatusCode = ServiceResponseStatusCode.Error;
                        res.Description = "Tên đăng nhập này đã tồn tại, vui lòng kiểm tra lại!";
                        return res;
                    }

                    // Only a MatKhau that is not blank after trimming goes through MD5Encrypt; a
                    // blank one is stored as received, and a null MatKhau throws here and ends in
                    // Exception.
                    if (q.MatKhau.Trim() != "")
                    {
                        q.MatKhau = WIN_PROJECT.Common.Sercuritys.Sercuriry.MD5Encrypt(q.MatKhau);
                    }

                    db.NguoiDungs.Add(q);
                    // This first save must come before the rights are built, because it assigns
                    // q.Id, which every NguoiDungChucNang row below references.
                    var xRes = db.SaveChanges();

                    if (xRes > 0)
                    {
                        res.StatusCode = ServiceResponseStatusCode.Success;
                        // The view's names are read after saving: TenNhomNguoiDung falls back to
                        // an empty string when the group row is missing, and TenNhanVien is filled
                        // only when the DoiTuong row has LoaiDoiTuong NhanVien.
                        var qNhom = db.NhomNguoiDungs.Where(x => x.Id == q.NhomNguoiDung_Id).FirstOrDefault();
                        var qDoiTuong = db.DoiTuongs.Where(x => x.Id == q.DoiTuong_Id && x.LoaiDoiTuong == (int)LoaiDoiTuong.NhanVien).FirstOrDefault();
                        res.ObjectValue = new ViewNguoiDung() { Id = q.Id, TenDangNhap = q.TenDangNhap, TenNhomNguoiDung = qNhom != null ? qNhom.Ten : "", TenNhanVien = qDoiTuong != null ? qDoiTuong.Ten : "" };

                        //Xóa hơt quyền của người dùng trước khi insert
                        var qNDCN = db.NguoiDungChucNangs.Where(x => x.NguoiDung_Id == q.Id).ToList();
                        if (qNDCN != null && qNDCN.Any())
                        {
                            foreach (var itemNDCN in qNDCN)
                            {
                                db.NguoiDungChucNangs.Remove(itemNDCN);
                            }
                        }

                        // Each NhomNguoiDungChucNang row of the group becomes one
                        // NguoiDungChucNang row with the same ChucNang_Id and the same Xem, Them,
                        // Sua, Xoa and XuatExcel flags; a group with no such rows leaves the
                        // NguoiDung with none.
                        var qNhomNDCN = db.NhomNguoiDungChucNangs.Where(x => x.NhomNguoiDung_Id == q.NhomNguoiDung_Id).ToList();
                        if (qNhomNDCN != null && qNhomNDCN.Any())
                        {
                            foreach (var itemNhomNDCN in qNhomNDCN)
                            {
                                var xAddQuyen = new NguoiDungChucNang()
                                {
                                    NguoiDung_Id = q.Id,
                                    ChucNang_Id = itemNhomNDCN.ChucNang_Id,
                                    Xem = itemNhomNDCN.Xem,
                                    Them = itemNhomNDCN.Them,
                                    Sua = itemNhomNDCN.Sua,
                                    Xoa = itemNhomNDCN.Xoa,
                                    XuatExcel = itemNhomNDCN.XuatExcel
                                };
                                db.NguoiDungChucNangs.Add(xAddQuyen);
                            }
                        }

                        // The count from this second save is not checked. If it throws, the
                        // NguoiDung row from the first save stays in the database while the catch
                        // replaces the Success set above with Exception.
                        db.SaveChanges();
                    }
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
        /// Cập nhật người dùng.
        /// </summary>
        /// <param name="q"></param>
        /// <param name="isChangePass"></param>
        /// <param name="isPhucHoiQuyen"></param>
        /// <returns></returns>
        public ServiceObjectRepsonse<ViewNguoiDung> UpdateNguoiDung(NguoiDung q, bool isChangePass = false, bool isPhucHoiQuyen = false)
        {
            var res = new ServiceObjectRepsonse<ViewNguoiDung>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // A login is a duplicate only when another row, with a different Id, already
                    // uses it, so a NguoiDung can be saved with its own unchanged TenDangNhap.
                    var qFilter = db.NguoiDungs.Any(x => (x.TenDangNhap == q.TenDangNhap && x.Id != q.Id));
                    if (qFilter)
                    {
                        res.StatusCode = ServiceResponseStatusCode.Error;
                        res.Description = "Tên đăng nhập này đã tồn tại, vui lòng kiểm tra lại!";
                        return res;
                    }
                    // When isChangePass is false MatKhau is written back exactly as received,
                    // because the Modified update below writes every column; callers then have to
                    // pass the stored hash, not a plain password.
                    if (isChangePass)
                    {
                        q.MatKhau = WIN_PROJECT.Common.Sercuritys.Sercuriry.MD5Encrypt(q.MatKhau);
                    }
                    db.NguoiDungs.Attach(q);
                    db.Entry(q).State = System.Data.Entity.EntityState.Modified;

                    // Rights are rebuilt from q.NhomNguoiDung_Id, the group carried in q, so
                    // changing the group and restoring rights in one call gives the new group's
                    // rights.
                    if (isPhucHoiQuyen)
                    {
                        //Xóa hơt quyền của người dùng trước khi insert
                        var qNDCN = db.NguoiDungChucNangs.Where(x => x.NguoiDung_Id == q.Id).ToList();
                        if (qNDCN != null && qNDCN.Any())
                        {
                            foreach (var itemNDCN in qNDCN)
                            {
                                db.NguoiDungChucNangs.Remove(itemNDCN);
                            }
                        }

                        var qNhomNDCN = db.NhomNguoiDungChucNangs.Where(x => x.NhomNguoiDung_Id == q.NhomNguoiDung_Id).ToList();
                        if (qNhomNDCN != null && qNhomNDCN.Any())
                        {
                            foreach (var itemNhomNDCN in qNhomNDCN)
                            {
                                var xAddQuyen = new NguoiDungChucNang()
                                {
                                    NguoiDung_Id = q.Id,
                                    ChucNang_Id = itemNhomNDCN.ChucNang_Id,
                                    Xem = itemNhomNDCN.Xem,
                                    Them = itemNhomNDCN.Them,
                                    Sua = itemNhomNDCN.Sua,
                                    Xoa = itemNhomNDCN.Xoa,
                                    XuatExcel = itemNhomNDCN.XuatExcel
                                };
                                db.NguoiDungChucNangs.Add(xAddQuyen);
                            }
                        }
                    }

                    // One SaveChanges commits the NguoiDung update together with the removed and
                    // added rights, so they succeed or fail as one; xRes counts all of those rows.
                    var xRes = db.SaveChanges();

                    if (xRes > 0)
                    {
                        res.StatusCode = ServiceResponseStatusCode.Success;
                        // Same fallbacks as on insert: an empty name when the group is missing,
                        // and a staff name only for a DoiTuong of type NhanVien.
                        var qNhom = db.NhomNguoiDungs.Where(x => x.Id == q.NhomNguoiDung_Id).FirstOrDefault();
                        var qDoiTuong = db.DoiTuongs.Where(x => x.Id == q.DoiTuong_Id && x.LoaiDoiTuong == (int)LoaiDoiTuong.NhanVien).FirstOrDefault();
                        res.ObjectValue = new ViewNguoiDung() { Id = q.Id, TenDangNhap = q.TenDangNhap, TenNhomNguoiDung = qNhom != null ? qNhom.Ten : "", TenNhanVien = qDoiTuong != null ? qDoiTuong.Ten : "" };
                    }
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
        /// Xóa người dùng.
        /// </summary>
        /// <param name="q"></param>
        /// <returns></returns>
        public ServiceResponse DeleteNguoiDung(NguoiDung q)
        {
            var res = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Deletes by key without loading the row and without any rule check, so a
                    // database constraint that blocks the delete reaches the caller as Exception
                    // with the database message.
                    db.NguoiDungs.Attach(q);
                    db.NguoiDungs.Remove(q);
                    var xRes = db.SaveChanges();
                    if (xRes > 0)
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
        /// Lấy danh sách người dùng.
        /// </summary>
        /// <returns></returns>
        public ServiceObjectRepsonse<List<ViewNguoiDung>> GetListNguoiDung(int NhanVienId = 0)
        {
            var res = new ServiceObjectRepsonse<List<ViewNguoiDung>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // NhanVienId 0 means no filter on DoiTuong_Id; any other value keeps only rows
                    // with that DoiTuong_Id. Rows whose login is SA (trimmed, any case), whose Id
                    // is 1 or whose NhomNguoiDung_Id is 1 are always excluded.
                    var qw = db.NguoiDungs.Where(x => x.TenDangNhap.Trim().ToUpper() != "SA" && x.Id != 1 && x.NhomNguoiDung_Id != 1 && (NhanVienId == 0 || x.DoiTuong_Id == NhanVienId));
                    // An inner join, so a NguoiDung whose NhomNguoiDung_Id matches no group row is
                    // dropped from the list.
                    var q1 = (from x in qw
                              join y in db.NhomNguoiDungs on x.NhomNguoiDung_Id equals y.Id
                              select new
                              {
                                  Id = x.Id,
                                  TenDangNhap = x.TenDangNhap,
                                  TenNhomNguoiDung = y.Ten,
                                  DoiTuong_Id = x.DoiTuong_Id
                              });
                    // Only DoiTuong rows with HienThi true take part in the join, so a NguoiDung
                    // linked to a hidden or missing DoiTuong is dropped as well.
                    var qDT = db.DoiTuongs.Where(d => d.HienThi == true);
                    var q = (from x in q1
                             join y in qDT on x.DoiTuong_Id equals y.Id
                             select new ViewNguoiDung()
                             {
                                 Id = x.Id,
                                 TenDangNhap = x.TenDangNhap,
                                 TenNhomNguoiDung = x.TenNhomNguoiDung,
                                 TenNhanVien = y.Ten
                             }).OrderBy(p => p.TenNhomNguoiDung).ThenBy(p => p.TenDangNhap);
                    // The filters, both joins and the ordering by group name then login are
                    // composed into one query that runs once, at ToList.
                    if (q != null)
                    {
                        res.StatusCode = ServiceResponseStatusCode.Success;
                        res.ObjectValue = q.ToList();
                    }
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
        /// Lấy danh sách người dùng theo nhóm.
        /// </summary>
        /// <returns></returns>
        public ServiceObjectRepsonse<List<ViewNguoiDung>> GetListNguoiDungByNhomNguoiDungId(int NhomNguoiDungId)
        {
            var res = new ServiceObjectRepsonse<List<ViewNguoiDung>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Unlike GetListNguoiDung, no rows are excluded by login or Id and DoiTuong
                    // rows join whatever their HienThi; the inner joins still drop rows without a
                    // matching group or DoiTuong.
                    var qw = db.NguoiDungs.Where(x => x.NhomNguoiDung_Id == NhomNguoiDungId);
                    var q1 = (from x in qw
                              join y in db.NhomNguoiDungs on x.NhomNguoiDung_Id equals y.Id
                              select new
                              {
                                  Id = x.Id,
                                  TenDangNhap = x.TenDangNhap,
                                  TenNhomNguoiDung = y.Ten,
                                  DoiTuong_Id = x.DoiTuong_Id
                              });
                    var qDT = db.DoiTuongs;
                    var q = (from x in q1
                             join y in qDT on x.DoiTuong_Id equals y.Id
                             select new ViewNguoiDung()
                             {
                                 Id = x.Id,
                                 TenDangNhap = x.TenDangNhap,
                                 TenNhomNguoiDung = x.TenNhomNguoiDung,
                                 TenNhanVien = y.Ten
                             }).OrderBy(p => p.TenNhomNguoiDung).ThenBy(p => p.TenDangNhap);
                    if (q != null)
                    {
                        res.StatusCode = ServiceResponseStatusCode.Success;
                        res.ObjectValue = q.ToList();
                    }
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
        /// Lấy thông tin người dùng theo tên đăng nhập.
        /// </summary>
        /// <param name="tenDangNhap"></param>
        /// <returns></returns>
        public NguoiDung GetNguoiDungByTenDangNhap(string tenDangNhap)
        {
            using (var db = new QUARIRELEntities())
            {
                // Matches the login ignoring case by lower-casing both sides. There is no
                // try/catch, so database errors, and the exception SingleOrDefault raises when two
                // logins differ only in case, reach the caller; no match returns null.
                return db.NguoiDungs.SingleOrDefault(p => p.TenDangNhap.ToLower() == tenDangNhap.ToLower());
            }
        }

        /// <summary>
        /// Lấy thông tin người dùng theo Id.
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public ServiceObjectRepsonse<NguoiDung> GetNguoiDungById(int Id)
        {
            var res = new ServiceObjectRepsonse<NguoiDung>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Same lookup rules as GetNhomNguoiDungById: no match leaves Success unset,
                    // several matches end in Exception.
                    var q = db.NguoiDungs.SingleOrDefault(p => p.Id == Id);
                    if (q != null)
                    {
                        res.StatusCode = ServiceResponseStatusCode.Success;
                        res.ObjectValue = q;
                    }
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
        /// Cập nhật mật khẩu.
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="MatKhauCu"></param>
        /// <param name="MatKhauMoi"></param>
        /// <returns></returns>
        public ServiceResponse DoiMatKhau(int Id, string MatKhauCu, string MatKhauMoi)
        {
            var res = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // A missing Id returns NoData before any password check.
                    var q = db.NguoiDungs.SingleOrDefault(p => p.Id == Id);
                    if (q == null)
                    {
                        res.StatusCode = ServiceResponseStatusCode.NoData;
                        return res;
                    }

                    // The stored MatKhau is compared with the MD5Encrypt output of the old
                    // password, as strings; a mismatch returns Error and nothing is changed.
                    if (q.MatKhau != WIN_PROJECT.Common.Sercuritys.Sercuriry.MD5Encrypt(MatKhauCu))
                    {
                        res.StatusCode = ServiceResponseStatusCode.Error;
                        res.Description = "Mật khẩu cũ không đúng!";
                        return res;
                    }
                    q.MatKhau = WIN_PROJECT.Common.Sercuritys.Sercuriry.MD5Encrypt(MatKhauMoi);

                    // q is already tracked by this context from the query above; setting Modified
                    // makes SaveChanges write every column of the row, of which only MatKhau has
                    // changed.
                    db.NguoiDungs.Attach(q);
                    db.Entry(q).State = System.Data.Entity.EntityState.Modified;
                    var xRes = db.SaveChanges();

                    if (xRes > 0)
                    {
                        res.StatusCode = ServiceResponseStatusCode.Success;
                    }
                }
            }
            catch (Exception ex)
            {
                res.Description = ex.Message;
                res.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return res;
        }

        #endregion
    }
}
