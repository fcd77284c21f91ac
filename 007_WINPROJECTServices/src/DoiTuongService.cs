/*
 * Reads and writes DoiTuong rows of the NhanVien, KhachHang, NhaCungCap and NganHang kinds, which
 * differ only by the LoaiDoiTuong value each query filters on. It also handles the
 * BoPhanKhachHang, DiaChiKhachHang and ChanhXeKhachHang rows tied to a customer. The class has no
 * fields, so methods share no state and may be called in any order. Callers pass whole entities in
 * and read the outcome from StatusCode, Description and ObjectValue. DoiTuong inserts and updates
 * first reject a MaDoiTuong already used within the same kind, and customer writes also reject
 * reused phone numbers. When nothing is saved or found, StatusCode keeps its starting value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;

namespace WIN_PROJECT.Services
{
    /// <summary>
    /// Each method opens its own QUARIRELEntities context and disposes it on return. Entities that
    /// come back are detached, so lazy-loaded navigation properties are unusable after the call.
    /// Errors never propagate: they come back as OnException with the exception message.
    /// </summary>
    public class DoiTuongService
    {
        #region ------------- NhanVien -------------

        /// <summary>
        /// Adds q as a new NhanVien row. The code check only covers LDT_NhanVien rows, so a row of
        /// another LoaiDoiTuong may already hold the same MaDoiTuong; CheckMaDoiTuongIsNotExist is
        /// the method that looks across every kind. Nothing here assigns LoaiDoiTuong on q, so the
        /// caller must set it before the call.
        /// </summary>
        public ServiceObjectRepsonse<DoiTuong> InsertNhanVien(DoiTuong q)
        {
            // Starts with the response type's default StatusCode; every path below either sets
            // StatusCode explicitly or returns it unchanged.
            ServiceObjectRepsonse<DoiTuong> serviceObjectRepsonse = new ServiceObjectRepsonse<DoiTuong>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    // Runs as one query in the database. A match returns before Add, so the Error
                    // response carries the message and ObjectValue stays null.
                    bool IsExist = d.DoiTuongs.Any(x => x.MaDoiTuong == q.MaDoiTuong && x.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_NhanVien);
                    if (IsExist)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Error;
                        serviceObjectRepsonse.Description = "Mã nhân viên này đã tồn tại, vui lòng kiểm tra lại!";
                        return serviceObjectRepsonse;
                    }
                    // Add marks q, and any new objects reachable through its navigation
                    // properties, for insertion. SaveChanges writes any store-generated key back
                    // into q, which is why q itself is returned as ObjectValue.
                    d.DoiTuongs.Add(q);
                    int status = d.SaveChanges();
                    // SaveChanges returns the number of rows written. A count of 0 leaves
                    // StatusCode at its starting value with no Description, so callers should
                    // compare against Success rather than only testing for Error or OnException.
                    if (status > 0)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }

            }
            catch (Exception e)
            {
                // Only the outer exception's message is kept. For a failed SaveChanges, EF's outer
                // message refers to an inner exception whose text is not copied here.
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Overwrites an existing NhanVien row with the values in q, matched by q.Id. The duplicate
        /// test excludes q.Id itself, so a record saved with its own unchanged code passes. For
        /// example, with rows Id 3 code "A01" and Id 4 code "A02", updating Id 3 to "A01" passes,
        /// but updating it to "A02" returns Error.
        /// </summary>
        public ServiceObjectRepsonse<DoiTuong> UpdateNhanVien(DoiTuong q)
        {
            ServiceObjectRepsonse<DoiTuong> serviceObjectRepsonse = new ServiceObjectRepsonse<DoiTuong>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    bool IsExist = d.DoiTuongs.Any(x => x.MaDoiTuong == q.MaDoiTuong && x.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_NhanVien && x.Id != q.Id);
                    if (IsExist)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Error;
                        serviceObjectRepsonse.Description = "Mã nhân viên này đã tồn tại, vui lòng kiểm tra lại!";
                        return serviceObjectRepsonse;
                    }
                    // Attach plus state Modified makes SaveChanges issue an UPDATE of every mapped
                    // column from q, not only the changed ones. So q must carry the full current
                    // record, and a property left null or default on q overwrites the stored
                    // value. If no row has q.Id, SaveChanges throws and the catch returns
                    // OnException.
                    d.DoiTuongs.Attach(q);
                    d.Entry(q).State = System.Data.Entity.EntityState.Modified;
                    int status = d.SaveChanges();
                    if (status > 0)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }

            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Hides a NhanVien instead of deleting the row: HienThi is set to false and the whole
        /// entity is written back. GetListNhanVienChon filters on HienThi and so drops the record,
        /// but GetListNhanVienAll, GetListNhanVien and the by-id and by-code lookups still return
        /// it. No LoaiDoiTuong check is made, so whichever row q.Id names is updated.
        /// </summary>
        public ServiceResponse DeleteNhanVien(DoiTuong q)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    // The flag is set on the caller's own object before Attach, so the caller's q
                    // also shows HienThi false afterwards. Because the state is then forced to
                    // Modified, every column, not only HienThi, is sent from q.
                    q.HienThi = false;
                    d.DoiTuongs.Attach(q);                    

                    d.Entry(q).State = System.Data.Entity.EntityState.Modified;
                    int status = d.SaveChanges();                    
                    if (status > 0)
                        serviceResponse.StatusCode = ServiceResponseStatusCode.Success;
                }

            }
            catch (Exception e)
            {
                serviceResponse.Description = e.Message;
                serviceResponse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceResponse;
        }

        /// <summary>
        /// Returns every NhanVien, visible or hidden, sorted by Ten. Only the row whose MaDoiTuong
        /// is "E0000000" is left out. No branch filter is applied here; GetListNhanVien is the form
        /// limited by branch.
        /// </summary>
        public ServiceObjectRepsonse<List<DoiTuong>> GetListNhanVienAll()
        {
            ServiceObjectRepsonse<List<DoiTuong>> serviceObjectRepsonse = new ServiceObjectRepsonse<List<DoiTuong>>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    var lst = d.DoiTuongs.Where(p => p.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_NhanVien && p.MaDoiTuong != "E0000000").OrderBy(p => p.Ten);
                    // OrderBy never returns null, so this branch always runs and an empty result
                    // still comes back as Success with an empty list. The query itself runs only
                    // at ToList, which must stay inside the using block because the context is
                    // disposed right after it.
                    if (lst != null)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = lst.ToList();
                    }
                }
            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Works like GetListNhanVienAll but keeps only rows whose ChiNhanh_Id is in ChiNhanh_Ids,
        /// and hidden rows are still included. Contains becomes an SQL IN list, so rows with a null
        /// ChiNhanh_Id never match. An empty id list gives an empty result that still counts as
        /// Success.
        /// </summary>
        public ServiceObjectRepsonse<List<DoiTuong>> GetListNhanVien(List<Int32> ChiNhanh_Ids)
        {
            ServiceObjectRepsonse<List<DoiTuong>> serviceObjectRepsonse = new ServiceObjectRepsonse<List<DoiTuong>>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    // For example, with ChiNhanh_Ids [1, 3], rows with ChiNhanh_Id 1 or 3 come
                    // back ordered by Ten. A row with ChiNhanh_Id 2 or null is left out, and so is
                    // the "E0000000" row, whatever its branch.
                    var lst = d.DoiTuongs.Where(p => p.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_NhanVien && p.MaDoiTuong != "E0000000" && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value)).OrderBy(p => p.Ten);
                    if (lst != null)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = lst.ToList();
                    }
                }
            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Looks up one NhanVien by Id. Because of the LoaiDoiTuong condition, an Id that belongs
        /// to a row of another kind gives the not-found result: StatusCode unchanged, ObjectValue
        /// null and no Description.
        /// </summary>
        public ServiceObjectRepsonse<DoiTuong> GetNhanVienById(Int32 Id)
        {
            ServiceObjectRepsonse<DoiTuong> serviceObjectRepsonse = new ServiceObjectRepsonse<DoiTuong>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    // If two rows ever matched, SingleOrDefault would throw and the catch would
                    // return OnException instead of a record.
                    DoiTuong q = d.DoiTuongs.SingleOrDefault(p => p.Id == Id && p.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_NhanVien);
                    if (q != null)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }

            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Finds a NhanVien by exact MaDoiTuong, and hidden rows are found too. Insert and update
        /// refuse a code already held by another NhanVien, so at most one row is expected. If
        /// duplicates exist anyway, SingleOrDefault throws and the caller receives OnException with
        /// the exception text.
        /// </summary>
        public ServiceObjectRepsonse<DoiTuong> GetNhanVienByCode(String Code)
        {
            ServiceObjectRepsonse<DoiTuong> serviceObjectRepsonse = new ServiceObjectRepsonse<DoiTuong>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    DoiTuong q = d.DoiTuongs.SingleOrDefault(p => p.MaDoiTuong == Code && p.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_NhanVien);
                    if (q != null)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }

            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Builds the pick list of visible NhanVien for one branch, optionally narrowed to one
        /// NhomNguoiDung. It uses two queries. The first collects DoiTuong_Id from NguoiDungs rows
        /// whose ChiNhanhDangNhap includes the branch. The second keeps NhanVien rows whose Id is
        /// in that list, with HienThi true and the "E0000000" row left out. ChiNhanhId is taken as
        /// a string and put into the search text unchanged.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewChonNhanVien>> GetListNhanVienChon(String ChiNhanhId,int NhomNguoiDung_Id = 0)
        {
            ServiceObjectRepsonse<List<ViewChonNhanVien>> serviceObjectRepsonse = new ServiceObjectRepsonse<List<ViewChonNhanVien>>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    // Membership is found by substring search. ChiNhanhDangNhap must hold branch
                    // ids each ended by "|". A "|" is also put before the stored value, so the
                    // search for "|1|" stops id "1" from matching inside "11|" or "21|".
                    // A NhomNguoiDung_Id of 0 turns off the group
                    // filter.
                    List<Int32> lstNguoiDung = d.NguoiDungs.Where(x => (NhomNguoiDung_Id == 0 || x.NhomNguoiDung_Id == NhomNguoiDung_Id) && ("|" + x.ChiNhanhDangNhap).Contains("|" + ChiNhanhId + "|")).Select(x => x.DoiTuong_Id).ToList();
                    // lstNguoiDung is already materialized, so Contains becomes an IN list of its
                    // values. For example, with ChiNhanhId "2", a user whose ChiNhanhDangNhap is
                    // "12|2|" gives "|12|2|", which contains "|2|", so that user's DoiTuong_Id is
                    // kept. A user with "12|" gives "|12|" and is not kept. An empty lstNguoiDung
                    // returns Success with an empty list.
                    var lst = d.DoiTuongs.Where(p => p.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_NhanVien && p.HienThi == true && p.MaDoiTuong != "E0000000" && lstNguoiDung.Contains(p.Id)).OrderBy(p => p.Ten);
                    if (lst != null)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        // Each row becomes a ViewChonNhanVien with Chon false, so every entry
                        // starts unselected. The projection runs in the database, so only the
                        // projected columns are read.
                        serviceObjectRepsonse.ObjectValue = lst.Select(x => new ViewChonNhanVien { Id = x.Id, Chon = false, MaNhanVien = x.MaDoiTuong, TenNhanVien = x.Ten}).ToList();
                    }
                }

            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }
        #endregion ------------- NhanVien -------------

        #region ------------- KhachHang -------------

        /// <summary>
        /// Adds q as a new KhachHang after three checks, run in order. First, the code must be
        /// unused among KhachHang rows. Then DienThoai, and then DienThoai2, must not equal either
        /// phone column of any existing KhachHang. The first failing check returns Error with its
        /// own message and nothing is saved. A null or empty phone skips its check, so any number
        /// of customers may leave a phone blank.
        /// </summary>
        public ServiceObjectRepsonse<DoiTuong> InsertKhachHang(DoiTuong q)
        {
            ServiceObjectRepsonse<DoiTuong> serviceObjectRepsonse = new ServiceObjectRepsonse<DoiTuong>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    bool IsExist = d.DoiTuongs.Any(x => x.MaDoiTuong == q.MaDoiTuong && x.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_KhachHang);
                    if (IsExist)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Error;
                        serviceObjectRepsonse.Description = "Mã khách hàng này đã tồn tại, vui lòng kiểm tra lại!";
                        return serviceObjectRepsonse;
                    }

                    if (!String.IsNullOrEmpty(q.DienThoai))
                    {
                        // Both stored columns are compared, so a number cannot be reused by moving
                        // it to the other slot. For example, if one customer has DienThoai2
                        // "0901", a new customer with DienThoai "0901" is refused. Trim on both
                        // sides makes " 0901 " equal "0901". The comparison runs in SQL, where a
                        // stored null phone never equals anything.
                        bool IsExistDienThoai = d.DoiTuongs.Any(x => (x.DienThoai.Trim() == q.DienThoai.Trim() || x.DienThoai2.Trim() == q.DienThoai.Trim()) && x.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_KhachHang);
                        if (IsExistDienThoai)
                        {
                            serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Error;
                            serviceObjectRepsonse.Description = "Số điện thoại của khách hàng này đã tồn tại, vui lòng kiểm tra lại!";
                            return serviceObjectRepsonse;
                        }
                    }
                    if (!String.IsNullOrEmpty(q.DienThoai2))
                    {
                        // Runs the same test for the second number with its own message, so the
                        // caller can tell which field clashed. Only other rows are searched, so a
                        // new customer giving the same number in both fields is not refused here.
                        bool IsExistDienThoai = d.DoiTuongs.Any(x => (x.DienThoai.Trim() == q.DienThoai2.Trim() || x.DienThoai2.Trim() == q.DienThoai2.Trim()) && x.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_KhachHang);
                        if (IsExistDienThoai)
                        {
                            serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Error;
                            serviceObjectRepsonse.Description = "Số điện thoại 2 của khách hàng này đã tồn tại, vui lòng kiểm tra lại!";
                            return serviceObjectRepsonse;
                        }
                    }
                    d.DoiTuongs.Add(q);
                    int status = d.SaveChanges();
                    if (status > 0)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }

            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Overwrites an existing KhachHang with q, using the same three checks as InsertKhachHang.
        /// Each check excludes q.Id, so the record does not clash with its own stored code or
        /// phones. As with the other updates, every column is written from q.
        /// </summary>
        public ServiceObjectRepsonse<DoiTuong> UpdateKhachHang(DoiTuong q)
        {
            ServiceObjectRepsonse<DoiTuong> serviceObjectRepsonse = new ServiceObjectRepsonse<DoiTuong>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    bool IsExist = d.DoiTuongs.Any(x => x.MaDoiTuong == q.MaDoiTuong && x.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_KhachHang && x.Id != q.Id);
                    if (IsExist)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Error;
                        serviceObjectRepsonse.Description = "Mã khách hàng này đã tồn tại, vui lòng kiểm tra lại!";
                        return serviceObjectRepsonse;
                    }

                    if (!String.IsNullOrEmpty(q.DienThoai))
                    {
                        // Excluding q.Id is needed here. Without it, saving a customer whose phone
                        // is unchanged would find its own stored row and always fail.
                        bool IsExistDienThoai = d.DoiTuongs.Any(x => (x.DienThoai.Trim() == q.DienThoai.Trim() || x.DienThoai2.Trim() == q.DienThoai.Trim()) && x.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_KhachHang && x.Id != q.Id);
                        if (IsExistDienThoai)
                        {
                            serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Error;
                            serviceObjectRepsonse.Description = "Số điện thoại của khách hàng này đã tồn tại, vui lòng kiểm tra lại!";
                            return serviceObjectRepsonse;
                        }
                    }
                    if (!String.IsNullOrEmpty(q.DienThoai2))
                    {
                        bool IsExistDienThoai = d.DoiTuongs.Any(x => (x.DienThoai.Trim() == q.DienThoai2.Trim() || x.DienThoai2.Trim() == q.DienThoai2.Trim()) && x.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_KhachHang && x.Id != q.Id);
                        if (IsExistDienThoai)
                        {
                            serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Error;
                            serviceObjectRepsonse.Description = "Số điện thoại 2 của khách hàng này đã tồn tại, vui lòng kiểm tra lại!";
                            return serviceObjectRepsonse;
                        }
                    }
                    // If no row has q.Id, the UPDATE affects no row, SaveChanges throws and the
                    // catch returns OnException.
                    d.DoiTuongs.Attach(q);
                    d.Entry(q).State = System.Data.Entity.EntityState.Modified;
                    int status = d.SaveChanges();
                    if (status > 0)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }

            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Deletes the customer row outright, unlike DeleteNhanVien, which only hides the row. It
        /// refuses when any HoaDonBanLes or GiaoHangs row points at q.Id through KhachHang_Id. On
        /// refusal only Description is set and StatusCode keeps its starting value, so callers must
        /// check for Success rather than only for OnException.
        /// </summary>
        public ServiceResponse DeleteKhachHang(DoiTuong q)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    bool IsExistHoaDonBanLe = d.HoaDonBanLes.Any(p => p.KhachHang_Id == q.Id);                    
                    if (IsExistHoaDonBanLe)
                    {
                        serviceResponse.Description = "Thông tin khách hàng này đã được sử dụng. Không thể xóa!";
                        return serviceResponse;
                    }


                    // This check runs only after the HoaDonBanLes test passes. Both refusals share
                    // one message, so the caller cannot tell which table holds the reference.
                    bool IsExistGiaoHang = d.GiaoHangs.Any(p => p.KhachHang_Id == q.Id);
                    if (IsExistGiaoHang)
                    {
                        serviceResponse.Description = "Thông tin khách hàng này đã được sử dụng. Không thể xóa!";
                        return serviceResponse;
                    }

                    // Attach then Remove issues a DELETE keyed on q.Id without loading the row.
                    // DiaChiKhachHangs, BoPhanKhachHangs and ChanhXeKhachHangs rows for this
                    // customer are neither checked nor removed here. If the database enforces a
                    // reference from them, SaveChanges throws and the result is OnException.
                    d.DoiTuongs.Attach(q);
                    d.DoiTuongs.Remove(q);

                    int status = d.SaveChanges();

                    if (status > 0)
                        serviceResponse.StatusCode = ServiceResponseStatusCode.Success;
                }

            }
            catch (Exception e)
            {
                serviceResponse.Description = e.Message;
                serviceResponse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceResponse;
        }

        /// <summary>
        /// Returns customers whose LoaiKhachHang is in LoaiKhachIds, sorted by Ten, with hidden
        /// rows included. A null LoaiKhachHang is read as 0, so [0, 2] returns customers with no
        /// type as well as those of type 2, while [2] alone leaves out the untyped ones. An empty
        /// id list matches nothing.
        /// </summary>
        public ServiceObjectRepsonse<List<DoiTuong>> GetListKhachHang(List<Int32> LoaiKhachIds)
        {
            ServiceObjectRepsonse<List<DoiTuong>> serviceObjectRepsonse = new ServiceObjectRepsonse<List<DoiTuong>>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    var lst = d.DoiTuongs.Where(p => p.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_KhachHang && LoaiKhachIds.Contains(p.LoaiKhachHang ?? 0)).OrderBy(p => p.Ten);
                    if (lst != null)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = lst.ToList();
                    }
                }
            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Works like GetNhanVienById but is limited to LDT_KhachHang. A matching Id of another
        /// kind gives the not-found result with ObjectValue null.
        /// </summary>
        public ServiceObjectRepsonse<DoiTuong> GetKhachHangById(Int32 Id)
        {
            ServiceObjectRepsonse<DoiTuong> serviceObjectRepsonse = new ServiceObjectRepsonse<DoiTuong>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    DoiTuong q = d.DoiTuongs.SingleOrDefault(p => p.Id == Id && p.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_KhachHang);
                    if (q != null)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }

            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Lists every LoaiKhachHangs row as Id and Ten, ordered by Id. Unlike the DoiTuong list
        /// methods, an empty table does not give Success: StatusCode keeps its starting value and
        /// ObjectValue stays null.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewLoaiKhachHang>> GetListLoaiKhachHang()
        {
            ServiceObjectRepsonse<List<ViewLoaiKhachHang>> serviceObjectRepsonse = new ServiceObjectRepsonse<List<ViewLoaiKhachHang>>();
            List<ViewLoaiKhachHang> lst = null;
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    // The projection runs in the database and ToList never returns null. So the
                    // null test below only guards the Any call, and lst.ToList() hands ObjectValue
                    // a second copy of the list.
                    lst = d.LoaiKhachHangs.OrderBy(p=>p.Id).Select(x => new ViewLoaiKhachHang 
                    {
                        Id = x.Id,
                        Ten = x.Ten
                    }).ToList();

                    if (lst != null && lst.Any())
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = lst.ToList();
                    }
                }
            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }
        #endregion ------------- KhachHang -------------

        #region ------------- NhaCungCap -------------
        /// <summary>
        /// Adds q as a new NhaCungCap. The code check covers only LDT_NhaCungCap rows, so the same
        /// code may exist on a row of another kind. Unlike InsertKhachHang, no phone checks are
        /// made.
        /// </summary>
        public ServiceObjectRepsonse<DoiTuong> InsertNhaCungCap(DoiTuong q)
        {
            ServiceObjectRepsonse<DoiTuong> serviceObjectRepsonse = new ServiceObjectRepsonse<DoiTuong>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    bool IsExist = d.DoiTuongs.Any(x => x.MaDoiTuong == q.MaDoiTuong && x.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_NhaCungCap);
                    if (IsExist)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Error;
                        serviceObjectRepsonse.Description = "Mã nhà cung cấp này đã tồn tại, vui lòng kiểm tra lại!";
                        return serviceObjectRepsonse;
                    }
                    d.DoiTuongs.Add(q);
                    int status = d.SaveChanges();
                    if (status > 0)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }

            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Writes q over the stored NhaCungCap row after the same per-kind code check with q.Id
        /// excluded. As with every update here, all columns are taken from q, and a missing row
        /// ends as OnException.
        /// </summary>
        public ServiceObjectRepsonse<DoiTuong> UpdateNhaCungCap(DoiTuong q)
        {
            ServiceObjectRepsonse<DoiTuong> serviceObjectRepsonse = new ServiceObjectRepsonse<DoiTuong>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    bool IsExist = d.DoiTuongs.Any(x => x.MaDoiTuong == q.MaDoiTuong && x.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_NhaCungCap && x.Id != q.Id);
                    if (IsExist)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Error;
                        serviceObjectRepsonse.Description = "Mã nhà cung cấp này đã tồn tại, vui lòng kiểm tra lại!";
                        return serviceObjectRepsonse;
                    }
                    d.DoiTuongs.Attach(q);
                    d.Entry(q).State = System.Data.Entity.EntityState.Modified;
                    int status = d.SaveChanges();
                    if (status > 0)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }

            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Deletes the row outright unless some NhapKhoes row has NhaCungCap_Id equal to q.Id. Only
        /// whether such a row exists matters. On refusal only Description is set and StatusCode
        /// keeps its starting value.
        /// </summary>
        public ServiceResponse DeleteNhaCungCap(DoiTuong q)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    NhapKho hoaDon = d.NhapKhoes.FirstOrDefault(p => p.NhaCungCap_Id == q.Id);
                    if (hoaDon != null)
                    {
                        serviceResponse.Description = "Thông tin nhà cung cấp này đã được sử dụng. Không thể xóa!";
                        return serviceResponse;
                    }

                    // q's LoaiDoiTuong is not checked: the DELETE is keyed only on q.Id, so the
                    // DoiTuong with that Id is removed once the NhapKhoes test passes.
                    d.DoiTuongs.Attach(q);
                    d.DoiTuongs.Remove(q);

                    int status = d.SaveChanges();
                    if (status > 0)
                        serviceResponse.StatusCode = ServiceResponseStatusCode.Success;
                }

            }
            catch (Exception e)
            {
                serviceResponse.Description = e.Message;
                serviceResponse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceResponse;
        }

        /// <summary>
        /// Returns only NhaCungCap rows whose HienThi is true, sorted by Ten. Hidden rows are left
        /// out here but are still returned by GetNhaCungCapById. An empty result still gives
        /// Success.
        /// </summary>
        public ServiceObjectRepsonse<List<DoiTuong>> GetListNhaCungCap()
        {
            ServiceObjectRepsonse<List<DoiTuong>> serviceObjectRepsonse = new ServiceObjectRepsonse<List<DoiTuong>>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    var lst = d.DoiTuongs.Where(p => p.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_NhaCungCap && p.HienThi == true).OrderBy(p => p.Ten);
                    if (lst != null)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = lst.ToList();
                    }
                }
            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Looks up one row by Id, limited to LDT_NhaCungCap and with no HienThi filter. An Id of
        /// another kind, or a missing Id, leaves StatusCode unchanged and ObjectValue null.
        /// </summary>
        public ServiceObjectRepsonse<DoiTuong> GetNhaCungCapById(Int32 Id)
        {
            ServiceObjectRepsonse<DoiTuong> serviceObjectRepsonse = new ServiceObjectRepsonse<DoiTuong>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    DoiTuong q = d.DoiTuongs.SingleOrDefault(p => p.Id == Id && p.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_NhaCungCap);
                    if (q != null)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }

            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        
        #endregion ------------- NhaCungCap -------------

        #region ------------- NganHang -------------

        /// <summary>
        /// Adds q as a new NganHang after the per-kind code check. The same MaDoiTuong may exist
        /// under another LoaiDoiTuong, and no other field is validated.
        /// </summary>
        public ServiceObjectRepsonse<DoiTuong> InsertNganHang(DoiTuong q)
        {
            ServiceObjectRepsonse<DoiTuong> serviceObjectRepsonse = new ServiceObjectRepsonse<DoiTuong>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    bool IsExist = d.DoiTuongs.Any(x => x.MaDoiTuong == q.MaDoiTuong && x.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_NganHang);
                    if (IsExist)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Error;
                        serviceObjectRepsonse.Description = "Mã ngân hàng này đã tồn tại, vui lòng kiểm tra lại!";
                        return serviceObjectRepsonse;
                    }
                    d.DoiTuongs.Add(q);
                    int status = d.SaveChanges();
                    if (status > 0)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }

            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Runs the per-kind code check with q.Id excluded, then replaces the whole stored row with
        /// the values in q.
        /// </summary>
        public ServiceObjectRepsonse<DoiTuong> UpdateNganHang(DoiTuong q)
        {
            ServiceObjectRepsonse<DoiTuong> serviceObjectRepsonse = new ServiceObjectRepsonse<DoiTuong>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    bool IsExist = d.DoiTuongs.Any(x => x.MaDoiTuong == q.MaDoiTuong && x.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_NganHang && x.Id != q.Id);
                    if (IsExist)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Error;
                        serviceObjectRepsonse.Description = "Mã ngân hàng này đã tồn tại, vui lòng kiểm tra lại!";
                        return serviceObjectRepsonse;
                    }
                    d.DoiTuongs.Attach(q);
                    d.Entry(q).State = System.Data.Entity.EntityState.Modified;
                    int status = d.SaveChanges();
                    if (status > 0)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }

            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Deletes the row outright with no reference check, so the outcome depends only on the
        /// database. A constraint violation comes back as OnException, and so does a missing row,
        /// because SaveChanges throws when the DELETE affects nothing.
        /// </summary>
        public ServiceResponse DeleteNganHang(DoiTuong q)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    d.DoiTuongs.Attach(q);
                    d.DoiTuongs.Remove(q);

                    int status = d.SaveChanges();
                    if (status > 0)
                        serviceResponse.StatusCode = ServiceResponseStatusCode.Success;
                }

            }
            catch (Exception e)
            {
                serviceResponse.Description = e.Message;
                serviceResponse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceResponse;
        }

        /// <summary>
        /// Returns only NganHang rows with HienThi true, sorted by Ten. An empty result still gives
        /// Success with an empty list.
        /// </summary>
        public ServiceObjectRepsonse<List<DoiTuong>> GetListNganHang()
        {
            ServiceObjectRepsonse<List<DoiTuong>> serviceObjectRepsonse = new ServiceObjectRepsonse<List<DoiTuong>>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    var lst = d.DoiTuongs.Where(p => p.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_NganHang && p.HienThi == true).OrderBy(p => p.Ten);
                    if (lst != null)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = lst.ToList();
                    }
                }
            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Looks up one row by Id, limited to LDT_NganHang; hidden rows are returned as well.
        /// </summary>
        public ServiceObjectRepsonse<DoiTuong> GetNganHangById(Int32 Id)
        {
            ServiceObjectRepsonse<DoiTuong> serviceObjectRepsonse = new ServiceObjectRepsonse<DoiTuong>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    DoiTuong q = d.DoiTuongs.SingleOrDefault(p => p.Id == Id && p.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_NganHang);
                    if (q != null)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }

            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

       // BoPhanKhachHang

        public ServiceObjectRepsonse<List<ViewBoPhanKhachHang>> GetListBoPhanKhachHang(int DiaChiId)
        {
            // Lists the BoPhanKhachHangs rows tied to one DiaChi_Id, ordered by Id, with a null
            // KhachHang_Id or DiaChi_Id mapped to 0 in the view. An address with no rows leaves
            // StatusCode at its starting value and ObjectValue null, rather than returning an
            // empty list.
            ServiceObjectRepsonse<List<ViewBoPhanKhachHang>> serviceObjectRepsonse = new ServiceObjectRepsonse<List<ViewBoPhanKhachHang>>();
            List<ViewBoPhanKhachHang> lst = null;
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    lst = d.BoPhanKhachHangs.Where(p => p.DiaChi_Id == DiaChiId).OrderBy(p => p.Id).Select(x => new ViewBoPhanKhachHang
                    {
                        Id = x.Id,
                        KhachHang_Id = x.KhachHang_Id ?? 0,
                        DiaChi_Id = x.DiaChi_Id ?? 0,
                        TenBoPhan = x.TenBoPhan
                    }).ToList();

                    if (lst != null && lst.Any())
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = lst.ToList();
                    }
                }
            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Does the same lookup when the caller has the address text instead of its id. The text is
        /// matched by trimmed equality against all DiaChiKhachHangs, whichever customer they belong
        /// to. FirstOrDefault has no ordering, so it takes whichever match the database returns
        /// first. No match, or a match with no BoPhanKhachHangs rows, leaves StatusCode unchanged
        /// and ObjectValue null.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBoPhanKhachHang>> GetListBoPhanKhachHangGiaoHang(String DiaChi)
        {
            ServiceObjectRepsonse<List<ViewBoPhanKhachHang>> serviceObjectRepsonse = new ServiceObjectRepsonse<List<ViewBoPhanKhachHang>>();
            List<ViewBoPhanKhachHang> lst = null;
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    // For example, a stored "X1 " and an argument " X1" both trim to "X1" and
                    // match, while a difference in inner spacing or wording does not.
                    DiaChiKhachHang diachi = d.DiaChiKhachHangs.Where(x => x.DiaChi.Trim() == DiaChi.Trim()).FirstOrDefault();

                    if (diachi != null)
                    {
                        // By this point diachi.Id is a plain local value, so it goes to SQL as a
                        // parameter. This second query runs only when an address was found.
                        lst = d.BoPhanKhachHangs.Where(p => p.DiaChi_Id == diachi.Id).OrderBy(p => p.Id).Select(x => new ViewBoPhanKhachHang
                        {
                            Id = x.Id,
                            KhachHang_Id = x.KhachHang_Id ?? 0,
                            DiaChi_Id = x.DiaChi_Id ?? 0,
                            TenBoPhan = x.TenBoPhan
                        }).ToList();

                        if (lst != null && lst.Any())
                        {
                            serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                            serviceObjectRepsonse.ObjectValue = lst.ToList();
                        }

                    }
                }
            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Inserts q without checking for duplicates or for the KhachHang_Id and DiaChi_Id it
        /// refers to. Any constraint the database enforces comes back as OnException.
        /// </summary>
        public ServiceObjectRepsonse<BoPhanKhachHang> InsertBoPhanKhachHang(BoPhanKhachHang q)
        {
            ServiceObjectRepsonse<BoPhanKhachHang> serviceObjectRepsonse = new ServiceObjectRepsonse<BoPhanKhachHang>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    d.BoPhanKhachHangs.Add(q);
                    int status = d.SaveChanges();
                    if (status > 0)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }
            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Replaces the stored row with q in full, matched on q.Id. No duplicate check is made, and
        /// a missing row ends as OnException.
        /// </summary>
        public ServiceObjectRepsonse<BoPhanKhachHang> UpdateBoPhanKhachHang(BoPhanKhachHang q)
        {
            ServiceObjectRepsonse<BoPhanKhachHang> serviceObjectRepsonse = new ServiceObjectRepsonse<BoPhanKhachHang>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    d.BoPhanKhachHangs.Attach(q);
                    d.Entry(q).State = System.Data.Entity.EntityState.Modified;
                    int status = d.SaveChanges();
                    if (status > 0)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }
            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Loads the row by id first, so a missing id gives NotFound with a message instead of an
        /// exception. The loaded entity is already tracked by this context, so Attach leaves it in
        /// place and Remove marks it for deletion.
        /// </summary>
        public ServiceResponse DeleteBoPhanKhachHang(Int32 id)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    BoPhanKhachHang q = d.BoPhanKhachHangs.FirstOrDefault(x => x.Id == id);
                    if (q == null)
                    {
                        serviceResponse.Description = "Bộ phận này không còn tồn tại!";
                        serviceResponse.StatusCode = ServiceResponseStatusCode.NotFound;
                        return serviceResponse;
                    }
                    d.BoPhanKhachHangs.Attach(q);
                    d.BoPhanKhachHangs.Remove(q);

                    int status = d.SaveChanges();
                    if (status > 0)
                        serviceResponse.StatusCode = ServiceResponseStatusCode.Success;

                }

            }
            catch (Exception e)
            {
                serviceResponse.Description = e.Message;
                serviceResponse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceResponse;
        }

        /// <summary>
        /// Looks up one row by key with no other filter. A missing id leaves StatusCode unchanged
        /// and ObjectValue null.
        /// </summary>
        public ServiceObjectRepsonse<BoPhanKhachHang> GetBoPhanKhachHangById(Int32 Id)
        {
            ServiceObjectRepsonse<BoPhanKhachHang> serviceObjectRepsonse = new ServiceObjectRepsonse<BoPhanKhachHang>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    BoPhanKhachHang q = d.BoPhanKhachHangs.SingleOrDefault(p => p.Id == Id);
                    if (q != null)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }

            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        // DiaChiKhachHang

        public ServiceObjectRepsonse<List<ViewDiaChiKhachHang>> GetListDiaChiKhachHang(int KhachHangId)
        {
            // Lists the separate address rows of one customer, ordered by Id, without the DiaChi
            // held on the DoiTuong row itself; GetListDiaChiKhachHangToGiaoHang is the form that
            // adds it. The customer Id is not checked. No rows leaves StatusCode unchanged and
            // ObjectValue null.
            ServiceObjectRepsonse<List<ViewDiaChiKhachHang>> serviceObjectRepsonse = new ServiceObjectRepsonse<List<ViewDiaChiKhachHang>>();
            List<ViewDiaChiKhachHang> lst = null;
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    lst = d.DiaChiKhachHangs.Where(p => p.KhachHangId == KhachHangId).OrderBy(p => p.Id).Select(x => new ViewDiaChiKhachHang
                    {
                        Id = x.Id,
                        KhachHangId = x.KhachHangId ?? 0,
                        DiaChi = x.DiaChi
                    }).ToList();

                    if (lst != null && lst.Any())
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = lst.ToList();
                    }
                }
            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Gathers all addresses of one customer. It first confirms that KhachHangId names a row of
        /// LDT_KhachHang and returns NotFound otherwise. It then lists that customer's
        /// DiaChiKhachHangs rows by Id and appends the DiaChi stored on the customer row itself.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewDiaChiKhachHang>> GetListDiaChiKhachHangToGiaoHang(int KhachHangId)
        {
            ServiceObjectRepsonse<List<ViewDiaChiKhachHang>> serviceObjectRepsonse = new ServiceObjectRepsonse<List<ViewDiaChiKhachHang>>();
            
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    DoiTuong KhachHang = d.DoiTuongs.FirstOrDefault(x => x.Id == KhachHangId && x.LoaiDoiTuong == (Int32)LoaiDoiTuong.LDT_KhachHang);
                    if (KhachHang == null)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.NotFound;
                        serviceObjectRepsonse.Description = "Không tìm thấy khách hàng này";
                        return serviceObjectRepsonse;
                    }
                    List<ViewDiaChiKhachHang> lst = d.DiaChiKhachHangs.Where(p => p.KhachHangId == KhachHangId).OrderBy(p => p.Id).Select(x => new ViewDiaChiKhachHang
                    {
                        Id = x.Id,
                        KhachHangId = x.KhachHangId ?? 0,
                        DiaChi = x.DiaChi
                    }).ToList();

                    if (String.IsNullOrEmpty(KhachHang.DiaChi) == false)
                    {
                        // The appended entry is given Id 0 and always comes last. For example,
                        // stored address rows with ids 5 and 7 and a non-empty customer DiaChi
                        // give ids [5, 7, 0]. An empty or null customer DiaChi adds nothing.
                        lst.Add(new ViewDiaChiKhachHang { Id = 0, KhachHangId = KhachHang.Id, DiaChi = KhachHang.DiaChi });
                    }

                    // lst is never null at this point. With no stored rows and an empty customer
                    // DiaChi, the list is empty and StatusCode keeps its starting value even
                    // though the customer exists.
                    if (lst != null && lst.Any())
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = lst.ToList();
                    }
                }
            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Inserts q without checking for a duplicate address text. If two rows share the same
        /// text, GetListBoPhanKhachHangGiaoHang takes whichever match the database returns first.
        /// </summary>
        public ServiceObjectRepsonse<DiaChiKhachHang> InsertDiaChiKhachHang(DiaChiKhachHang q)
        {
            ServiceObjectRepsonse<DiaChiKhachHang> serviceObjectRepsonse = new ServiceObjectRepsonse<DiaChiKhachHang>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    d.DiaChiKhachHangs.Add(q);
                    int status = d.SaveChanges();
                    if (status > 0)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }
            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Replaces the whole row from q, keyed on q.Id. Changing DiaChi here also changes the text
        /// that GetListBoPhanKhachHangGiaoHang must be given to reach this address's
        /// BoPhanKhachHangs rows.
        /// </summary>
        public ServiceObjectRepsonse<DiaChiKhachHang> UpdateDiaChiKhachHang(DiaChiKhachHang q)
        {
            ServiceObjectRepsonse<DiaChiKhachHang> serviceObjectRepsonse = new ServiceObjectRepsonse<DiaChiKhachHang>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    d.DiaChiKhachHangs.Attach(q);
                    d.Entry(q).State = System.Data.Entity.EntityState.Modified;
                    int status = d.SaveChanges();
                    if (status > 0)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }
            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Removes an address by id and returns NotFound with a message when it is already gone.
        /// BoPhanKhachHangs rows that point at it through DiaChi_Id are neither checked nor removed
        /// here. If the database enforces that link, SaveChanges throws and the result is
        /// OnException.
        /// </summary>
        public ServiceResponse DeleteDiaChiKhachHang(Int32 id)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    DiaChiKhachHang q = d.DiaChiKhachHangs.FirstOrDefault(x => x.Id == id);
                    if (q == null)
                    {
                        serviceResponse.Description = "Địa chỉ này không còn tồn tại!";
                        serviceResponse.StatusCode = ServiceResponseStatusCode.NotFound;
                        return serviceResponse;
                    }
                    d.DiaChiKhachHangs.Attach(q);
                    d.DiaChiKhachHangs.Remove(q);

                    int status = d.SaveChanges();
                    if (status > 0)
                        serviceResponse.StatusCode = ServiceResponseStatusCode.Success;

                }

            }
            catch (Exception e)
            {
                serviceResponse.Description = e.Message;
                serviceResponse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceResponse;
        }

        /// <summary>
        /// Looks up one row by key. A missing id leaves StatusCode unchanged and ObjectValue null.
        /// </summary>
        public ServiceObjectRepsonse<DiaChiKhachHang> GetDiaChiKhachHangById(Int32 Id)
        {
            ServiceObjectRepsonse<DiaChiKhachHang> serviceObjectRepsonse = new ServiceObjectRepsonse<DiaChiKhachHang>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    DiaChiKhachHang q = d.DiaChiKhachHangs.SingleOrDefault(p => p.Id == Id);
                    if (q != null)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }

            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        // ChanhXeKhachHang

        public ServiceObjectRepsonse<List<ViewChanhXeKhachHang>> GetListChanhXeKhachHang(int KhachHangId)
        {
            // Lists the ChanhXeKhachHangs rows of one customer, ordered by Id, with a null
            // KhachHangId mapped to 0. No rows gives StatusCode unchanged and ObjectValue null,
            // not an empty list.
            ServiceObjectRepsonse<List<ViewChanhXeKhachHang>> serviceObjectRepsonse = new ServiceObjectRepsonse<List<ViewChanhXeKhachHang>>();
            List<ViewChanhXeKhachHang> lst = null;
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    lst = d.ChanhXeKhachHangs.Where(p => p.KhachHangId == KhachHangId).OrderBy(p => p.Id).Select(x => new ViewChanhXeKhachHang
                    {
                        Id = x.Id,
                        KhachHangId = x.KhachHangId ?? 0,
                        ChanhXe = x.ChanhXe
                    }).ToList();

                    if (lst != null && lst.Any())
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = lst.ToList();
                    }
                }
            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Inserts q without a duplicate or customer check. A row the database rejects comes back
        /// as OnException.
        /// </summary>
        public ServiceObjectRepsonse<ChanhXeKhachHang> InsertChanhXeKhachHang(ChanhXeKhachHang q)
        {
            ServiceObjectRepsonse<ChanhXeKhachHang> serviceObjectRepsonse = new ServiceObjectRepsonse<ChanhXeKhachHang>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    d.ChanhXeKhachHangs.Add(q);
                    int status = d.SaveChanges();
                    if (status > 0)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }
            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Replaces the stored row from q in full, keyed on q.Id. A missing row makes SaveChanges
        /// throw, which gives OnException.
        /// </summary>
        public ServiceObjectRepsonse<ChanhXeKhachHang> UpdateChanhXeKhachHang(ChanhXeKhachHang q)
        {
            ServiceObjectRepsonse<ChanhXeKhachHang> serviceObjectRepsonse = new ServiceObjectRepsonse<ChanhXeKhachHang>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    d.ChanhXeKhachHangs.Attach(q);
                    d.Entry(q).State = System.Data.Entity.EntityState.Modified;
                    int status = d.SaveChanges();
                    if (status > 0)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }
            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Follows the same load-then-remove pattern as DeleteBoPhanKhachHang and returns NotFound
        /// with a message when the id is already gone.
        /// </summary>
        public ServiceResponse DeleteChanhXeKhachHang(Int32 id)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    ChanhXeKhachHang q = d.ChanhXeKhachHangs.FirstOrDefault(x => x.Id == id);
                    if (q == null)
                    {
                        serviceResponse.Description = "Chành xe này không còn tồn tại!";
                        serviceResponse.StatusCode = ServiceResponseStatusCode.NotFound;
                        return serviceResponse;
                    }
                    d.ChanhXeKhachHangs.Attach(q);
                    d.ChanhXeKhachHangs.Remove(q);

                    int status = d.SaveChanges();
                    if (status > 0)
                        serviceResponse.StatusCode = ServiceResponseStatusCode.Success;

                }

            }
            catch (Exception e)
            {
                serviceResponse.Description = e.Message;
                serviceResponse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceResponse;
        }

        /// <summary>
        /// Looks up one row by key. When nothing is found, StatusCode is unchanged and ObjectValue
        /// null.
        /// </summary>
        public ServiceObjectRepsonse<ChanhXeKhachHang> GetChanhXeKhachHangById(Int32 Id)
        {
            ServiceObjectRepsonse<ChanhXeKhachHang> serviceObjectRepsonse = new ServiceObjectRepsonse<ChanhXeKhachHang>();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    ChanhXeKhachHang q = d.ChanhXeKhachHangs.SingleOrDefault(p => p.Id == Id);
                    if (q != null)
                    {
                        serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.Success;
                        serviceObjectRepsonse.ObjectValue = q;
                    }
                }

            }
            catch (Exception e)
            {
                serviceObjectRepsonse.Description = e.Message;
                serviceObjectRepsonse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceObjectRepsonse;
        }

        /// <summary>
        /// Tells whether MaDoiTuong is free across every LoaiDoiTuong, unlike the insert and update
        /// methods, whose checks stay within one kind. A DoiTuongId of 0 checks all rows, while a
        /// non-zero DoiTuongId skips that row. For example, if "A01" belongs to Id 5, ("A01", 5)
        /// gives Success and ("A01", 0) does not. A taken code returns with StatusCode at its
        /// starting value and no Description.
        /// </summary>
        public ServiceResponse CheckMaDoiTuongIsNotExist(string MaDoiTuong, int DoiTuongId = 0)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                using (QUARIRELEntities d = new QUARIRELEntities())
                {
                    // The DoiTuongId == 0 test is part of the query, so one SQL statement covers
                    // both a new record and an edit of an existing one.
                    var exist = d.DoiTuongs.Any(p => p.MaDoiTuong == MaDoiTuong && (DoiTuongId == 0 || p.Id != DoiTuongId));
                    if (!exist)
                    {
                        serviceResponse.StatusCode = ServiceResponseStatusCode.Success;
                        return serviceResponse;
                    }

                }

            }
            catch (Exception e)
            {
                serviceResponse.Description = e.Message;
                serviceResponse.StatusCode = ServiceResponseStatusCode.OnException;
            }
            return serviceResponse;
        }

        #endregion ------------- NganHang -------------
    }

}
