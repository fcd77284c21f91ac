/*
 * Stores and maintains customer goods-return documents: a header row in KhachTraHangs and its line
 * rows in KhachTraHangChiTiets. Each call opens its own QUARIRELEntities context. Insert, update
 * and delete write the header and lines in a single SaveChanges. Only after that save reports
 * affected rows do they pass each line to GiaoHangService.CapNhatTraHangFromKhachTraHangChiTiet,
 * with "+" for lines added and "-" for lines removed. Every method catches all exceptions and
 * reports them through StatusCode and Description, so callers must check StatusCode rather than
 * catch.
 */
namespace WIN_PROJECT.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using WIN_PROJECT.Models.Base;
    using WIN_PROJECT.Common.Response;
    using WIN_PROJECT.Document;

    public class KhachTraHangService
    {
        /// <summary>
        /// Shared helpers: the debt service builds a request from a header with a "+" or "-" sign,
        /// and the delivery service applies a return line to delivery data with a sign. The
        /// constructor assigns fresh instances again.
        /// </summary>
        CongNoService _CongNoService = new CongNoService();
        GiaoHangService _GiaoHangService = new GiaoHangService();
        public KhachTraHangService()
        {
            _CongNoService = new CongNoService();
            _GiaoHangService = new GiaoHangService();
        }
        /// <summary>
        /// Returns the numeric tail of the highest document number on the given calendar day,
        /// ignoring the time of day. The caller can add one to it for the next number.
        /// </summary>
        public ServiceValueResponse<int> SelectSoChungTuKhachTraHangMax(DateTime NgayChungTu)
        {
            var ret = new ServiceValueResponse<int>();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // The maximum is taken by string ordering of SoChungTu, not numeric ordering,
                    // so it relies on numbers of equal length and format within a day.
                    var SoChungTuMax = context.KhachTraHangs.Where(p => p.NgayChungTu.Value.Year == NgayChungTu.Year && p.NgayChungTu.Value.Month == NgayChungTu.Month
                        && p.NgayChungTu.Value.Day == NgayChungTu.Day).OrderByDescending(p => p.SoChungTu).Select(p => p.SoChungTu).FirstOrDefault();
                    // With no document that day, or a number shorter than five characters, the
                    // result is 0 with Success.
                    if (SoChungTuMax == null || SoChungTuMax.Length < 5)
                    {
                        ret.StatusCode = ServiceResponseStatusCode.Success;
                        ret.ObjectValue = 0;
                        return ret;
                    }
                    // The last five characters are parsed, e.g. "XX00012" gives "00012" and then
                    // 12. A non-digit tail makes int.Parse throw, which is reported as Exception.
                    var strs = SoChungTuMax.Substring(SoChungTuMax.Length - 5);
                    int number = int.Parse(strs);                    
                    ret.StatusCode = ServiceResponseStatusCode.Success;
                    ret.ObjectValue = number;
                    return ret;
                }
            }
            catch (Exception ex)
            {
                ret.Description = ex.Message;
                ret.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return ret;
        }       
        /// <summary>
        /// Deletes a return header and all its lines, then reverses the effect of each line on
        /// delivery data.
        /// </summary>
        public ServiceResponse DeleteKhachTraHang(KhachTraHang q)
        {
            var ret = new ServiceResponse();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // The lines are loaded into a list before removal so the same objects are
                    // still available for the delivery updates after the save.
                    List<KhachTraHangChiTiet> chitietList = context.KhachTraHangChiTiets.Where(p => p.KhachTraHang_Id == q.Id).ToList();

                    foreach (KhachTraHangChiTiet item in chitietList)
                    {
                        context.KhachTraHangChiTiets.Remove(item);
                    }
                    
                    // The debt request is built with "-" from the header as passed in, before it
                    // is attached and removed.
                    RequestUpdateCongNo request = _CongNoService.CreateRequestCongNo(q, "-");

                    // Attach is needed because q comes from outside this context; Remove only
                    // works on a tracked entity.
                    context.KhachTraHangs.Attach(q);
                    context.KhachTraHangs.Remove(q);                   
                    var rowAffect = context.SaveChanges();
                    // Delivery data is adjusted only when the save wrote rows, so a failed or
                    // empty save leaves it untouched. These calls run outside the save, so a
                    // failure in them is reported as Exception after the database change is
                    // already committed.
                    if (rowAffect > 0)
                    {
                        ret.StatusCode = ServiceResponseStatusCode.Success;
                        foreach (KhachTraHangChiTiet ct in chitietList)
                        {
                            _GiaoHangService.CapNhatTraHangFromKhachTraHangChiTiet(ct, "-");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ret.Description = ex.Message;
                ret.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return ret;
        }
        /// <summary>
        /// Looks up a header by Id. When none is found, StatusCode is not set to Success and
        /// ObjectValue stays unset. More than one match makes SingleOrDefault throw, which is
        /// reported as Exception.
        /// </summary>
        public ServiceObjectRepsonse<KhachTraHang> GetKhachTraHangById(Guid Id)
        {
            var ret = new ServiceObjectRepsonse<KhachTraHang>();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    var q = context.KhachTraHangs.SingleOrDefault(p => p.Id == Id);
                    if (q != null)
                    {
                        ret.StatusCode = ServiceResponseStatusCode.Success;
                        ret.ObjectValue = q;
                    }
                }
            }
            catch (Exception ex)
            {
                ret.Description = ex.Message;
                ret.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return ret;
        }
        /// <summary>
        /// Builds display rows for a header's lines, adding the delivery document number and the
        /// material code and name.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewKhachTraHangChiTiet>> GetListKhachTraHangChiTiet(Guid KhachTraHangId)
        {
            var ret = new ServiceObjectRepsonse<List<ViewKhachTraHangChiTiet>>();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // Both joins are inner joins: a line whose GiaoHang_Id has no matching
                    // GiaoHangs row, or whose ChatLieu_Id has no matching ChatLieus row, is left
                    // out. In the second projection, null ids are replaced by Guid.NewGuid() and
                    // null amounts, sizes and flags become 0 or false. Rows are ordered by line
                    // Id.
                    var q = context.KhachTraHangChiTiets.Where(p => p.KhachTraHang_Id == KhachTraHangId)
                        .Join(context.GiaoHangs, x => x.GiaoHang_Id, y => y.Id, (x, y) => new
                        {
                            Id = x.Id,
                            GiaoHangChiTiet_Id = x.GiaoHangChiTiet_Id,
                            GiaoHang_Id = x.GiaoHang_Id,
                            SoChungTuGiaoHang = y.SoChungTu,
                            ChatLieu_Id = x.ChatLieu_Id,
                            KhoIn = x.KhoIn,
                            ChieuDai = x.ChieuDai,
                            GhiChu = x.GhiChu,
                            TinhDonGiaTheoM2 = x.TinhDonGiaTheoM2,
                            SoM2 = x.SoM2,
                            SoLuong = x.SoLuong,
                            DonGia = x.DonGia,
                            TienHang = x.TienHang,
                            ThanhTien = x.ThanhTien
                        }).Join(context.ChatLieus, x => x.ChatLieu_Id, y => y.Id,
                        (x, y) => new ViewKhachTraHangChiTiet
                        {
                            Id = x.Id,
                            GiaoHangChiTiet_Id = x.GiaoHangChiTiet_Id ?? Guid.NewGuid(),
                            GiaoHang_Id = x.GiaoHang_Id ?? Guid.NewGuid(),
                            SoChungTuGiaoHang = x.SoChungTuGiaoHang,
                            ChatLieu_Id = x.ChatLieu_Id ?? 0,
                            MaChatLieu = y.Ma,
                            TenChatLieu = y.Ten,
                            KhoIn = x.KhoIn ?? 0,
                            ChieuDai = x.ChieuDai ?? 0,
                            GhiChu = x.GhiChu,
                            TinhDonGiaTheoM2 = x.TinhDonGiaTheoM2 ?? false,
                            SoM2 = x.SoM2 ?? 0,
                            SoLuong = x.SoLuong ?? 0,
                            DonGia = x.DonGia ?? 0,
                            TienHang = x.TienHang ?? 0,
                            ThanhTien = x.ThanhTien ?? 0
                        }).OrderBy(p => p.Id).ToList();
                    if (q != null)
                    {
                        ret.StatusCode = ServiceResponseStatusCode.Success;
                        ret.ObjectValue = q.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                ret.Description = ex.Message;
                ret.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return ret;
        }
        /// <summary>
        /// Adds a new header with its lines in one save after checking that SoChungTu is unused.
        /// The lines are added as the caller built them; this method does not set their
        /// KhachTraHang_Id.
        /// </summary>
        public ServiceObjectRepsonse<KhachTraHang> InsertKhachTraHang(KhachTraHang q, List<KhachTraHangChiTiet> chitietList)
        {
            var ret = new ServiceObjectRepsonse<KhachTraHang>();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // A duplicate SoChungTu returns CheckExistFail with a user message, and
                    // nothing is written.
                    var exist = context.KhachTraHangs.Any(x => x.SoChungTu == q.SoChungTu);
                    if (exist)
                    {
                        ret.StatusCode = ServiceResponseStatusCode.CheckExistFail;
                        ret.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return ret;
                    }

                    context.KhachTraHangs.Add(q);

                    // The debt request carries the "+" sign for the new header.
                    RequestUpdateCongNo request = _CongNoService.CreateRequestCongNo(q, "+");
                    foreach (var ct in chitietList)
                    {
                        context.KhachTraHangChiTiets.Add(ct);
                    }
                    var rowAffect = context.SaveChanges();
                    if (rowAffect > 0)
                    {
                        ret.StatusCode = ServiceResponseStatusCode.Success;
                        ret.ObjectValue = q;
                        // Each new line is applied to delivery data with "+" only after a
                        // successful save.
                        foreach (KhachTraHangChiTiet item in chitietList)
                        {
                            _GiaoHangService.CapNhatTraHangFromKhachTraHangChiTiet(item, "+");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ret.Description = ex.Message;
                ret.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return ret;
        }
        /// <summary>
        /// Replaces a header's values and all its lines. The duplicate check excludes the header's
        /// own Id, so keeping the same number is allowed.
        /// </summary>
        public ServiceObjectRepsonse<KhachTraHang> UpdateKhachTraHang(KhachTraHang q, List<KhachTraHangChiTiet> chitietList)
        {
            var ret = new ServiceObjectRepsonse<KhachTraHang>();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    var exist = context.KhachTraHangs.Any(x => x.SoChungTu == q.SoChungTu && x.Id != q.Id);
                    if (exist)
                    {
                        ret.StatusCode = ServiceResponseStatusCode.CheckExistFail;
                        ret.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return ret;
                    }
                    // The stored row is loaded so its current values can be read before being
                    // overwritten. If it is missing, Unknown is returned.
                    var old = context.KhachTraHangs.FirstOrDefault(x => x.Id == q.Id);
                    if (old == null)
                    {
                        ret.StatusCode = ServiceResponseStatusCode.Unknown;
                        ret.Description = "Chứng từ này không tồn tại!";
                        return ret;
                    }


                    // Order matters: the "-" request is built from the tracked row while it still
                    // has the stored values. SetValues then copies q's scalar values onto that
                    // row, and the "+" request is built from q.
                    RequestUpdateCongNo request = _CongNoService.CreateRequestCongNo(old, "-");
                    context.Entry<KhachTraHang>(old).CurrentValues.SetValues(q);
                    RequestUpdateCongNo requestNew = _CongNoService.CreateRequestCongNo(q, "+");


                    // Lines are replaced wholesale: every stored line of the header is removed and
                    // every passed line is added, rather than matched one to one.
                    List<KhachTraHangChiTiet> chitietold = context.KhachTraHangChiTiets.Where(p => p.KhachTraHang_Id == q.Id).ToList();
                    foreach (KhachTraHangChiTiet item in chitietold)
                    {
                        context.KhachTraHangChiTiets.Remove(item);
                    }
                    foreach (var ct in chitietList)
                    {
                        context.KhachTraHangChiTiets.Add(ct);
                    }

                    var rowAffect = context.SaveChanges();
                    if (rowAffect > 0)
                    {
                        ret.StatusCode = ServiceResponseStatusCode.Success;
                        ret.ObjectValue = q;

                        // Old lines are reversed with "-" before new lines are applied with "+".
                        // Their net effect on delivery data is the change between the two sets.
                        foreach (KhachTraHangChiTiet item in chitietold)
                        {
                            _GiaoHangService.CapNhatTraHangFromKhachTraHangChiTiet(item, "-");
                        }
                        foreach (KhachTraHangChiTiet item in chitietList)
                        {
                            _GiaoHangService.CapNhatTraHangFromKhachTraHangChiTiet(item, "+");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ret.Description = ex.Message;
                ret.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return ret;
        }
        /// <summary>
        /// Produces one print row per return line, repeating the header and customer fields on each
        /// row.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewReportPhieuTraHang>> GetDataPhieuTraHang(Guid KhachTraHangId)
        {
            var ret = new ServiceObjectRepsonse<List<ViewReportPhieuTraHang>>();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    KhachTraHang khachtrahang = context.KhachTraHangs.FirstOrDefault(x => x.Id == KhachTraHangId);
                    // A missing header returns Unknown with no Description and an unset
                    // ObjectValue.
                    if (khachtrahang == null)
                    {
                        ret.StatusCode = ServiceResponseStatusCode.Unknown;
                        return ret;
                    }
                    var ngayChungTu = khachtrahang.NgayChungTu;
                    // The customer is looked up in DoiTuongs. If it is absent, its name, address
                    // and phone stay null instead of failing.
                    var khachhang = context.DoiTuongs.FirstOrDefault(x => x.Id == khachtrahang.KhachHang_Id);
                    var tenKhachHang = khachhang != null ? khachhang.Ten : null;
                    var diaChiKhachHang = khachhang != null ? khachhang.DiaChi : null;
                    var dienThoaiKhachHang = khachhang != null ? khachhang.DienThoai : null;

                    // Header values are captured in locals before the query and placed into every
                    // row. Lines without a matching ChatLieus row are dropped by the inner join.
                    var q = context.KhachTraHangChiTiets.Where(x => x.KhachTraHang_Id == khachtrahang.Id)
                        .Join(context.ChatLieus, x => x.ChatLieu_Id, y => y.Id, (x, y) => new ViewReportPhieuTraHang
                        {
                            SoChungTu = khachtrahang.SoChungTu,
                            NgayChungTu = ngayChungTu.Value,
                            TenKhachHang = tenKhachHang,
                            DiaChiKhachHang = diaChiKhachHang,
                            DienThoaiKhachHang = dienThoaiKhachHang,
                            DienGiai = khachtrahang.DienGiai,
                            TenHangHoa = y.Ten,
                            SoLuong = x.SoLuong ?? 0,
                            SoM2 = x.SoM2 ?? 0,
                            DonGia = x.DonGia ?? 0,
                            ThanhTien = x.ThanhTien ?? 0
                        });

                    ret.ObjectValue = q.ToList();
                    ret.StatusCode = ServiceResponseStatusCode.Success;
                    return ret;
                }
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this Description also includes the stack trace.
                ret.Description = ex.Message + ex.StackTrace;
                ret.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return ret;
        }
    }
}
