/*
 * Provides create, update, delete and lookup operations for goods groups and goods through an
 * Entity Framework context. Each method opens its own QUARIRELEntities context and disposes it
 * before returning, so nothing is shared between calls. Entities passed to update or delete come
 * from outside any context and are attached to the new one. Results come back in a response
 * object: OK on success, SYSTEM_ERROR when a rule rejects the request (a duplicate name or code, a
 * record still in use, an unknown barcode), and EXCEPTION_ERROR with the exception message when
 * anything throws. The two barcode lookups turn one goods record into a prefilled detail row for a
 * stock receipt or a stock issue.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Document;
using WIN_PROJECT.Common.Response;

namespace WIN_PROJECT.Services
{
    /// <summary>
    /// Stateless service; every public method catches its own exceptions and reports them through
    /// the returned status, so callers should check StatusCode rather than expect an exception.
    /// </summary>
    public class HangHoaService
    {
        #region "Hàng Hóa"


        #region "Nhóm Hàng Hóa"
        /// <summary>
        /// Adds a goods group after checking that its name is unused, and returns the new Id and
        /// name.
        /// </summary>
        public ServiceObjectRepsonse<ViewNhomHangHoa> InsertNhomHangHoa(NhomHangHoa q)
        {
            var serviceResult = new ServiceObjectRepsonse<ViewNhomHangHoa>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // The name must be unique across all groups; the comparison is the database's
                    // string equality, so case sensitivity depends on the column collation.
                    var boolCheckName = db.NhomHangHoas.Any(x => x.Ten == q.Ten);
                    if (boolCheckName)
                    {
                        serviceResult.StatusCode = ServiceResponseStatusCode.SYSTEM_ERROR;
                        serviceResult.Description = "Tên nhóm hàng hóa này đã tồn tại, vui lòng kiểm tra lại!";
                        return serviceResult;
                    }

                    db.NhomHangHoas.Add(q);
                    // SaveChanges returns the number of rows written; if it is 0 the status stays
                    // at whatever the response object starts with.
                    var rs = db.SaveChanges();
                    if (rs > 0)
                    {
                        serviceResult.StatusCode = ServiceResponseStatusCode.OK;
                        // Id is read after SaveChanges because Entity Framework writes the
                        // database-generated key back into q on insert.
                        serviceResult.ObjectValue = new ViewNhomHangHoa { Id = q.Id, Ten = q.Ten };
                    }
                }
            }
            catch (Exception ex)
            {
                serviceResult.Description = ex.Message;
                serviceResult.StatusCode = ServiceResponseStatusCode.EXCEPTION_ERROR;
            }
            return serviceResult;
        }

        /// <summary>
        /// Overwrites an existing group with the values in q; q.Id must identify the row to change.
        /// </summary>
        public ServiceObjectRepsonse<ViewNhomHangHoa> UpdateNhomHangHoa(NhomHangHoa q)
        {
            var serviceResult = new ServiceObjectRepsonse<ViewNhomHangHoa>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Excluding the group's own Id lets a group be saved again under its unchanged
                    // name without tripping the duplicate check.
                    var boolCheckName = db.NhomHangHoas.Any(x => x.Ten == q.Ten && x.Id != q.Id);
                    if (boolCheckName)
                    {
                        serviceResult.StatusCode = ServiceResponseStatusCode.SYSTEM_ERROR;
                        serviceResult.Description = "Tên nhóm hàng hóa này đã tồn tại, vui lòng kiểm tra lại!";
                        return serviceResult;
                    }
                    db.NhomHangHoas.Attach(q);
                    // Marking the attached entity Modified makes SaveChanges write every mapped
                    // column from q, so fields the caller left empty overwrite stored values.
                    db.Entry(q).State = System.Data.Entity.EntityState.Modified;
                    var rs = db.SaveChanges();
                    if (rs > 0)
                    {
                        serviceResult.StatusCode = ServiceResponseStatusCode.OK;
                        serviceResult.ObjectValue = new ViewNhomHangHoa { Id = q.Id, Ten = q.Ten };
                    }
                }
            }
            catch (Exception ex)
            {
                serviceResult.Description = ex.Message;
                serviceResult.StatusCode = ServiceResponseStatusCode.EXCEPTION_ERROR;
            }
            return serviceResult;
        }

        /// <summary>
        /// Deletes a group only when no goods reference it; only q.Id needs to be set for the
        /// delete to find its row.
        /// </summary>
        public ServiceResponse DeleteNhomHangHoa(NhomHangHoa q)
        {
            var serviceResult = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Refuses the delete while any HangHoa row still points at this group. For
                    // example, a group with Id 3 used by one item returns SYSTEM_ERROR and nothing
                    // is removed.
                    var boolCheck = db.HangHoas.Any(x => x.NhomHangHoa_Id == q.Id);
                    if (boolCheck)
                    {
                        serviceResult.StatusCode = ServiceResponseStatusCode.SYSTEM_ERROR;
                        serviceResult.Description = "Nhóm hàng hóa này đã được sử dụng, đã tồn tại hàng hóa, không thể xóa!";
                        return serviceResult;
                    }
                    // Attach then Remove puts the detached entity in the Deleted state, so
                    // SaveChanges issues a DELETE without loading the row first.
                    db.NhomHangHoas.Attach(q);
                    db.NhomHangHoas.Remove(q);
                    var rs = db.SaveChanges();
                    if (rs > 0)
                        serviceResult.StatusCode = ServiceResponseStatusCode.OK;
                }
            }
            catch (Exception ex)
            {
                serviceResult.Description = ex.Message;
                serviceResult.StatusCode = ServiceResponseStatusCode.EXCEPTION_ERROR;
            }
            return serviceResult;
        }

        /// <summary>
        /// Returns every group as Id and name pairs sorted alphabetically by name; the sort runs in
        /// the database.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewNhomHangHoa>> GetListNhomHangHoa()
        {
            var serviceResult = new ServiceObjectRepsonse<List<ViewNhomHangHoa>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var result = (from x in db.NhomHangHoas
                                  select new ViewNhomHangHoa { Id = x.Id, Ten = x.Ten }).OrderBy(p => p.Ten);
                    if (result != null)
                    {
                        serviceResult.StatusCode = ServiceResponseStatusCode.OK;
                        serviceResult.ObjectValue = result.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                serviceResult.Description = ex.Message;
                serviceResult.StatusCode = ServiceResponseStatusCode.EXCEPTION_ERROR;
            }
            return serviceResult;
        }

        /// <summary>
        /// Loads one group entity by key; when no row matches, the response carries no object and
        /// the status is left as constructed.
        /// </summary>
        public ServiceObjectRepsonse<NhomHangHoa> GetNhomHangHoaById(int Id)
        {
            var serviceResult = new ServiceObjectRepsonse<NhomHangHoa>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // SingleOrDefault throws if more than one row matches, and that exception
                    // becomes an EXCEPTION_ERROR response.
                    var q = db.NhomHangHoas.SingleOrDefault(p => p.Id == Id);
                    if (q != null)
                    {
                        serviceResult.StatusCode = ServiceResponseStatusCode.OK;
                        serviceResult.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                serviceResult.Description = ex.Message;
                serviceResult.StatusCode = ServiceResponseStatusCode.EXCEPTION_ERROR;
            }
            return serviceResult;
        }
        #endregion

        /// <summary>
        /// Adds a goods item after checking code and name uniqueness, and returns the saved entity
        /// with its generated Id.
        /// </summary>
        public ServiceObjectRepsonse<HangHoa> InsertHangHoa(HangHoa q)
        {
            var serviceResult = new ServiceObjectRepsonse<HangHoa>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // The code check is skipped when q.Ma is an empty string, so many items may
                    // have no code. With Ma "" no conflict is found; with Ma "A01" already stored,
                    // the insert is rejected.
                    var boolCheckCode = db.HangHoas.Any(x => q.Ma != "" && x.Ma == q.Ma);
                    if (boolCheckCode)
                    {
                        serviceResult.StatusCode = ServiceResponseStatusCode.SYSTEM_ERROR;
                        serviceResult.Description = "Mã hàng hóa này đã tồn tại, vui lòng kiểm tra lại!";
                        return serviceResult;
                    }

                    // The name check runs only after the code check passes, so an item clashing on
                    // both reports the code conflict.
                    var boolCheckName = db.HangHoas.Any(x => x.Ten == q.Ten);
                    if (boolCheckName)
                    {
                        serviceResult.StatusCode = ServiceResponseStatusCode.SYSTEM_ERROR;
                        serviceResult.Description = "Tên hàng hóa này đã tồn tại, vui lòng kiểm tra lại!";
                        return serviceResult;
                    }

                    db.HangHoas.Add(q);
                    var rs = db.SaveChanges();
                    if (rs > 0)
                    {
                        serviceResult.StatusCode = ServiceResponseStatusCode.OK;
                        serviceResult.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                serviceResult.Description = ex.Message;
                serviceResult.StatusCode = ServiceResponseStatusCode.EXCEPTION_ERROR;
            }
            return serviceResult;
        }

        /// <summary>
        /// Saves all fields of an existing goods item after the same code and name checks as
        /// insert, each excluding the item's own Id; no object is returned.
        /// </summary>
        public ServiceResponse UpdateHangHoa(HangHoa q)
        {
            var serviceResult = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // As on insert, an empty code never counts as a duplicate, and the row with
                    // q.Id is ignored so its own code does not conflict.
                    var boolCheckCode = db.HangHoas.Any(x => q.Ma != "" && x.Ma == q.Ma && x.Id != q.Id);
                    if (boolCheckCode)
                    {
                        serviceResult.StatusCode = ServiceResponseStatusCode.SYSTEM_ERROR;
                        serviceResult.Description = "Mã hàng hóa này đã tồn tại, vui lòng kiểm tra lại!";
                        return serviceResult;
                    }

                    var boolCheckName = db.HangHoas.Any(x => x.Ten == q.Ten && x.Id != q.Id);
                    if (boolCheckName)
                    {
                        serviceResult.StatusCode = ServiceResponseStatusCode.SYSTEM_ERROR;
                        serviceResult.Description = "Tên hàng hóa này đã tồn tại, vui lòng kiểm tra lại!";
                        return serviceResult;
                    }

                    db.HangHoas.Attach(q);
                    // Every column is written from q, so the caller must pass a fully populated
                    // entity, not only the changed fields.
                    db.Entry(q).State = System.Data.Entity.EntityState.Modified;
                    var rs = db.SaveChanges();
                    if (rs > 0)
                    {
                        serviceResult.StatusCode = ServiceResponseStatusCode.OK;
                    }
                }
            }
            catch (Exception ex)
            {
                serviceResult.Description = ex.Message;
                serviceResult.StatusCode = ServiceResponseStatusCode.EXCEPTION_ERROR;
            }
            return serviceResult;
        }

        /// <summary>
        /// Deletes a goods item unless it appears in any stock receipt detail line.
        /// </summary>
        public ServiceResponse DeleteHangHoa(HangHoa q)
        {
            var serviceResult = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // Only NhapKhoChiTiets is checked here; any other table that references the
                    // item is left to the database's own constraints, whose failure ends up as
                    // EXCEPTION_ERROR.
                    var boolCheck = db.NhapKhoChiTiets.Any(x => x.HangHoa_Id == q.Id);
                    if (boolCheck)
                    {
                        serviceResult.StatusCode = ServiceResponseStatusCode.SYSTEM_ERROR;
                        serviceResult.Description = "Hàng hóa này đã được sử dụng, không thể xóa!";
                        return serviceResult;
                    }
                    db.HangHoas.Attach(q);
                    db.HangHoas.Remove(q);
                    var rs = db.SaveChanges();
                    if (rs > 0)
                        serviceResult.StatusCode = ServiceResponseStatusCode.OK;
                }
            }
            catch (Exception ex)
            {
                serviceResult.Description = ex.Message;
                serviceResult.StatusCode = ServiceResponseStatusCode.EXCEPTION_ERROR;
            }
            return serviceResult;
        }

        /// <summary>
        /// Loads one goods entity by key; an unknown Id leaves ObjectValue null.
        /// </summary>
        public ServiceObjectRepsonse<HangHoa> GetHangHoaById(int Id)
        {
            var serviceResult = new ServiceObjectRepsonse<HangHoa>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var q = db.HangHoas.SingleOrDefault(p => p.Id == Id);
                    if (q != null)
                    {
                        serviceResult.StatusCode = ServiceResponseStatusCode.OK;
                        serviceResult.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                serviceResult.Description = ex.Message;
                serviceResult.StatusCode = ServiceResponseStatusCode.EXCEPTION_ERROR;
            }
            return serviceResult;
        }

        /// <summary>
        /// Looks up an item by code ignoring letter case: ToLower is applied to both sides, so
        /// "a01" finds "A01".
        /// </summary>
        public ServiceObjectRepsonse<HangHoa> GetHangHoaByMa(string Ma)
        {
            var serviceResult = new ServiceObjectRepsonse<HangHoa>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // If two codes differ only by case, SingleOrDefault finds two matches and
                    // throws, which is reported as EXCEPTION_ERROR.
                    var q = db.HangHoas.SingleOrDefault(p => p.Ma.ToLower() == Ma.ToLower());
                    if (q != null)
                    {
                        serviceResult.StatusCode = ServiceResponseStatusCode.OK;
                        serviceResult.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                serviceResult.Description = ex.Message;
                serviceResult.StatusCode = ServiceResponseStatusCode.EXCEPTION_ERROR;
            }
            return serviceResult;
        }

        /// <summary>
        /// Goods of one group ordered by code, or of every group when NhomHangHoa_Id is 0, with
        /// unit and group names (empty when missing).
        /// </summary>
        public ServiceObjectRepsonse<List<ViewHangHoa>> GetListHangHoa(int NhomHangHoa_Id)
        {
            // The query uses two left outer joins so items with a missing or dangling unit or
            // group are still listed.
            var serviceResult = new ServiceObjectRepsonse<List<ViewHangHoa>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // A group id of 0 disables the filter and returns all goods; any other value
                    // keeps only that group.
                    var q = (from x in db.HangHoas
                             where NhomHangHoa_Id == 0 || x.NhomHangHoa_Id == NhomHangHoa_Id
                             join jd in db.DonViTinhs on x.DonViTinh_Id equals jd.Id into gd
                             from d in gd.DefaultIfEmpty()
                             join jn in db.NhomHangHoas on x.NhomHangHoa_Id equals jn.Id into gn
                             from n in gn.DefaultIfEmpty()
                             orderby x.Ma
                             select new ViewHangHoa
                             {
                                 // Nullable columns are mapped to defaults (0 or false) so the
                                 // view object never carries nulls for ids and flags.
                                 Id = x.Id,
                                 Ma = x.Ma,
                                 Ten = x.Ten,
                                 DonViTinh_Id = x.DonViTinh_Id ?? 0,
                                 TenDonViTinh = d.Ten,
                                 NhomHangHoa_Id = x.NhomHangHoa_Id ?? 0,
                                 TenNhomHangHoa = n.Ten,
                                 TinhDonGiaTheoM2 = x.TinhDonGiaTheoM2 ?? false,
                                 IsTinhTonKho = x.IsTinhTonKho ?? false,
                                 TonDinhMuc = x.TonDinhMuc ?? 0,
                                 HienThi = x.HienThi
                             }).ToList();
                    // OK is set even when the list is empty, so an empty group still reports
                    // success.
                    serviceResult.StatusCode = ServiceResponseStatusCode.OK;
                    serviceResult.ObjectValue = q;
                }
            }
            catch (Exception ex)
            {
                serviceResult.Description = ex.Message;
                serviceResult.StatusCode = ServiceResponseStatusCode.EXCEPTION_ERROR;
            }
            return serviceResult;
        }

        /// <summary>
        /// Returns the raw goods entities of one group; unlike GetListHangHoa, 0 is matched
        /// literally and is not treated as "all groups".
        /// </summary>
        public ServiceObjectRepsonse<List<HangHoa>> GetHangHoaByNhomHangHoaId(int NhomHangHoa_Id)
        {
            var serviceResult = new ServiceObjectRepsonse<List<HangHoa>>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var q = db.HangHoas.Where(p => p.NhomHangHoa_Id == NhomHangHoa_Id);
                    if (q != null)
                    {
                        serviceResult.StatusCode = ServiceResponseStatusCode.OK;
                        serviceResult.ObjectValue = q.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                serviceResult.Description = ex.Message;
                serviceResult.StatusCode = ServiceResponseStatusCode.EXCEPTION_ERROR;
            }
            return serviceResult;
        }

        /// <summary>
        /// Reports OK only when no other item already uses the code; KhoaHangHoa is the Id of the
        /// item being edited, or 0 for a new item.
        /// </summary>
        public ServiceResponse CheckMaHangHoaIsNotExist(string MaHangHoa, int KhoaHangHoa = 0)
        {
            var serviceResult = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // When KhoaHangHoa is 0 every row is compared; otherwise that item's own row
                    // is skipped. Checking "A01" for item 5, which already holds "A01", finds no
                    // other row and returns OK.
                    var r = db.HangHoas.Any(p => p.Ma == MaHangHoa && (KhoaHangHoa == 0 || p.Id != KhoaHangHoa));
                    // When a match exists the method falls through and returns the response
                    // without setting a status or description.
                    if (!r)
                    {
                        serviceResult.StatusCode = ServiceResponseStatusCode.OK;
                        return serviceResult;
                    }
                }
            }
            catch (Exception ex)
            {
                serviceResult.Description = ex.Message;
                serviceResult.StatusCode = ServiceResponseStatusCode.EXCEPTION_ERROR;
            }
            return serviceResult;
        }

        /// <summary>
        /// Same rule as the code check, applied to the item name: OK means the name is free, and
        /// KhoaHangHoa excludes the item being edited.
        /// </summary>
        public ServiceResponse CheckTenHangHoaIsNotExist(string TenHangHoa, int KhoaHangHoa = 0)
        {
            var serviceResult = new ServiceResponse();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var r = db.HangHoas.Any(p => p.Ten == TenHangHoa && (KhoaHangHoa == 0 || p.Id != KhoaHangHoa));
                    if (!r)
                    {
                        serviceResult.StatusCode = ServiceResponseStatusCode.OK;
                        return serviceResult;
                    }
                }
            }
            catch (Exception ex)
            {
                serviceResult.Description = ex.Message;
                serviceResult.StatusCode = ServiceResponseStatusCode.EXCEPTION_ERROR;
            }
            return serviceResult;
        }

        /// <summary>
        /// Builds a prefilled receipt detail row from the item whose code exactly equals the
        /// scanned barcode; the warehouse and prices are left for the caller to fill.
        /// </summary>
        public ServiceObjectRepsonse<ViewNhapKhoChiTiet> GetHangHoaByBarcodeViewNhapKho(string strBarcode)
        {
            var serviceResult = new ServiceObjectRepsonse<ViewNhapKhoChiTiet>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var rs = new ViewNhapKhoChiTiet();
                    var HangHoa = new HangHoa();
                    // An exact match is used here, unlike GetHangHoaByMa; duplicate codes make
                    // SingleOrDefault throw.
                    HangHoa = db.HangHoas.SingleOrDefault(p => p.Ma == strBarcode);
                    if (HangHoa == null)
                    {
                        // An unknown barcode returns SYSTEM_ERROR without a description.
                        serviceResult.StatusCode = ServiceResponseStatusCode.SYSTEM_ERROR;
                        return serviceResult;
                    }
                    // Looks up the unit name separately, so an item without a unit still yields a
                    // row with an empty unit name.
                    var q = db.DonViTinhs.SingleOrDefault(x => x.Id == HangHoa.DonViTinh_Id);
                    // Each call gets a new Guid Id so repeated scans of the same item become
                    // separate lines. Defaults are quantity 1, factor 1, all measures and amounts
                    // 0, and no warehouse (0 and an empty name). Code and name are trimmed of
                    // surrounding spaces.
                    rs = new ViewNhapKhoChiTiet
                    {
                        Id = Guid.NewGuid(),
                        KhoHang_Id = 0,
                        HangHoa_Id = HangHoa.Id,
                        TenKhoHang = "",
                        DonViTinh_Id = HangHoa.DonViTinh_Id ?? 0,
                        TenDonViTinh = q != null ? q.Ten : "",
                        HeSo = 1,
                        MaHangHoa = HangHoa.Ma.Trim(),
                        TenHangHoa = HangHoa.Ten.Trim(),
                        TinhDonGiaTheoM2 = HangHoa.TinhDonGiaTheoM2 ?? false,
                        KhoIn = 0,
                        ChieuDai = 0,
                        SoM2 = 0,
                        SoLuongDaTraLai = 0,
                        SoLuong = 1,
                        DonGia = 0,
                        TienHang = 0,
                        ThanhTien = 0,
                        GhiChu = "",

                    };
                    serviceResult.StatusCode = ServiceResponseStatusCode.OK;
                    serviceResult.ObjectValue = rs;
                }
            }
            catch (Exception ex)
            {
                serviceResult.Description = ex.Message;
                serviceResult.StatusCode = ServiceResponseStatusCode.EXCEPTION_ERROR;
            }
            return serviceResult;
        }

        /// <summary>
        /// lấy thông tin hàng hóa bằng barcode để hiển thị lên Hóa đơn xuất kho
        /// </summary>
        public ServiceObjectRepsonse<ViewXuatKhoChiTiet> GetHangHoaByBarcodeViewXuatKho(string strBarcode)
        {
            // Mirrors the receipt version for issue rows: the item is found by its exact code, and
            // an unknown code returns SYSTEM_ERROR without a description.
            var serviceResult = new ServiceObjectRepsonse<ViewXuatKhoChiTiet>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var rs = new ViewXuatKhoChiTiet();
                    var HangHoa = new HangHoa();
                    HangHoa = db.HangHoas.SingleOrDefault(p => p.Ma == strBarcode);
                    if (HangHoa == null)
                    {
                        serviceResult.StatusCode = ServiceResponseStatusCode.SYSTEM_ERROR;
                        return serviceResult;
                    }
                    var q = db.DonViTinhs.SingleOrDefault(x => x.Id == HangHoa.DonViTinh_Id);
                    // The new issue row has no linked receipt (NhapKho_Id and NhapKhoChiTiet_Id
                    // null, empty receipt number). Issued quantity is 1, received quantity is 0,
                    // and all prices, cost and amounts are 0, for the caller to fill in.
                    rs = new ViewXuatKhoChiTiet
                    {
                        Id = Guid.NewGuid(),
                        NhapKho_Id = null,
                        NhapKhoChiTiet_Id = null,
                        SoChungTuNhapKho = "",
                        KhoHang_Id = 0,
                        TenKhoHang = "",
                        HangHoa_Id = HangHoa.Id,
                        DonViTinh_Id = HangHoa.DonViTinh_Id ?? 0,
                        TenDonViTinh = q != null ? q.Ten : "",
                        HeSo = 1,
                        MaHangHoa = HangHoa.Ma.Trim(),
                        TenHangHoa = HangHoa.Ten.Trim(),
                        TinhDonGiaTheoM2 = HangHoa.TinhDonGiaTheoM2 ?? false,
                        KhoIn = 0,
                        ChieuDai = 0,
                        SoM2 = 0,
                        SoLuongNhap = 0,
                        SoLuongXuat = 1,
                        DonGia = 0,
                        TienHang = 0,
                        ThanhTien = 0,
                        GiaVon = 0,
                        TienVon = 0,
                        GhiChu = "",
                    };
                    serviceResult.StatusCode = ServiceResponseStatusCode.OK;
                    serviceResult.ObjectValue = rs;
                }
            }
            catch (Exception ex)
            {
                serviceResult.Description = ex.Message;
                serviceResult.StatusCode = ServiceResponseStatusCode.EXCEPTION_ERROR;
            }
            return serviceResult;
        }
        #endregion
    }
}
