/*
 * Records stock issue documents (XuatKho) with their detail lines, and keeps related records in
 * step after each write. Each method opens its own QUARIRELEntities context, so calls share
 * nothing except the three helper services held in fields. Insert, update and delete build
 * CongNoService requests from the header before saving. They then write header and lines in a
 * single SaveChanges, and only when that reports changed rows do they call NhapKhoService per line
 * with "+" to apply or "-" to reverse; insert also calls TonKhoService. Errors come back as a
 * DbException status with the exception message, except in GetIdBySoChungTu, which returns
 * Guid.Empty.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;

namespace WIN_PROJECT.Services
{
    public class XuatKhoService
    {
        /// <summary>
        /// Helper services created once per XuatKhoService instance and used by the insert, update
        /// and delete methods.
        /// </summary>
        TonKhoService _TonKhoService = new TonKhoService();
        CongNoService _CongNoService = new CongNoService();
        NhapKhoService _NhapKhoService = new NhapKhoService();

        /// <summary>
        /// Returns Guid.Empty both when no document has this number and when the lookup throws, so
        /// callers cannot tell the two apart.
        /// </summary>
        public System.Guid GetIdBySoChungTu(string SoChungTu)
        {
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // SingleOrDefault throws if two documents share the number; the empty catch
                    // turns that into Guid.Empty as well.
                    var xk = context.XuatKhoes.SingleOrDefault(p => p.SoChungTu == SoChungTu);
                    if (xk != null)
                    {
                        return xk.Id;
                    }
                }
            }
            catch (System.Exception)
            {

            }
            return System.Guid.Empty;
        }

        /// <summary>
        /// Gives the numeric tail of the highest document number issued on the same calendar day,
        /// so a caller can number the next one; the time of day in NgayChungTu is ignored.
        /// </summary>
        public ServiceValueResponse<int> SelectSoChungTuXuatKhoMax(System.DateTime NgayChungTu)
        {
            var response = new ServiceValueResponse<int>();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // Documents with a null NgayChungTu would fail on .Value in memory; as a LINQ
                    // to Entities query the comparison is translated to SQL instead.
                    var soChungTu = context.XuatKhoes.Where(p => p.NgayChungTu.Value.Year == NgayChungTu.Year &&
                                                                 p.NgayChungTu.Value.Month == NgayChungTu.Month &&
                                                                 p.NgayChungTu.Value.Day == NgayChungTu.Day)
                                                    .OrderByDescending(p => p.SoChungTu)
                                                    .Select(p => p.SoChungTu).FirstOrDefault();
                    // No document that day, or a number shorter than five characters, counts as 0,
                    // so the caller's next number starts from 1.
                    if (soChungTu == null || soChungTu.Length < 5)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = 0;
                        return response;
                    }
                    // The last five characters are the counter, for example a number ending in
                    // 00012 gives "00012" and then 12; a non-digit tail makes Int32.Parse throw,
                    // which is reported as DbException.
                    var sChungTu = soChungTu.Substring(soChungTu.Length - 5);
                    var value = System.Int32.Parse(sChungTu);
                    response.StatusCode = ServiceResponseStatusCode.Success;
                    response.ObjectValue = value;
                    return response;
                }
            }
            catch (System.Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.DbException;
            }
            return response;
        }

        public ServiceObjectRepsonse<XuatKho> InsertXuatKho(XuatKho q, List<XuatKhoChiTiet> chitietList)
        {
            var response = new ServiceObjectRepsonse<XuatKho>();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // Document numbers must be unique across all stock issues, not only within one
                    // day.
                    bool ktraSCT = context.XuatKhoes.Any(x => x.SoChungTu == q.SoChungTu);
                    if (ktraSCT)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Duplicate;
                        response.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }

                    // The header and every detail line are added to the same context, so the
                    // single SaveChanges below writes them together or not at all.
                    context.XuatKhoes.Add(q);

                    var requestCongno = _CongNoService.CreateRequestCongNo(q, "+");

                    foreach (var item in chitietList)
                    {
                        context.XuatKhoChiTiets.Add(item);
                    }
                    // kq counts all rows written, header plus lines, so it is above zero whenever
                    // the save succeeds.
                    int kq = context.SaveChanges();
                    if (kq > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = q;
                        // These follow-up calls run after the rows are committed; if one throws,
                        // the catch replaces Success with DbException although the document is
                        // already saved.
                        foreach (var item in chitietList)
                        {
                            var request = _TonKhoService.CreateRequestTonKho(item, "+");
                            _NhapKhoService.CapNhatTraHangFromXuatKhoChiTiet(item, "+");
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.DbException;
            }
            return response;
        }

        /// <summary>
        /// Replaces the header values and the full set of detail lines of an existing document,
        /// then reverses the old lines against receipts and applies the new ones.
        /// </summary>
        public ServiceObjectRepsonse<XuatKho> UpdateXuatKho(XuatKho q, List<XuatKhoChiTiet> chitietList)
        {
            var response = new ServiceObjectRepsonse<XuatKho>();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    //Kiểm tra số chứng từ
                    bool ktraSCT = context.XuatKhoes.Any(x => x.SoChungTu == q.SoChungTu && x.Id != q.Id);
                    if (ktraSCT)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Duplicate;
                        response.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }

                    var o = context.XuatKhoes.FirstOrDefault(x => x.Id == q.Id);

                    if (o == null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.NotExist;
                        response.Description = "Chứng từ này không tồn tại!";
                        return response;
                    }

                    // Called with o while it still holds the stored values; after SetValues below,
                    // o carries the new values from q.
                    var requestCongNoRemove = _CongNoService.CreateRequestCongNo(o, "-");

                    // Copies q's scalar values onto the tracked entity o, so the save issues an
                    // UPDATE for the changed columns only.
                    context.Entry(o).CurrentValues.SetValues(q);

                    var requestCongNoAdd = _CongNoService.CreateRequestCongNo(q, "+");

                    // Old lines are loaded into a list before removal, so their values stay
                    // available for the "-" reversal after the save.
                    var chitiets = context.XuatKhoChiTiets.Where(p => p.XuatKho_Id == q.Id).ToList();
                    foreach (var item in chitiets)
                    {
                        context.XuatKhoChiTiets.Remove(item);
                    }
                    foreach (var item in chitietList)
                    {
                        context.XuatKhoChiTiets.Add(item);
                    }

                    int kq = context.SaveChanges();
                    if (kq > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = q;

                        // The reversal of the old lines runs before the new lines are applied, so
                        // a line kept unchanged is first subtracted and then added back.
                        foreach (var item in chitiets)
                        {
                            _NhapKhoService.CapNhatTraHangFromXuatKhoChiTiet(item, "-");
                        }

                        foreach (var xk in chitietList)
                        {
                            _NhapKhoService.CapNhatTraHangFromXuatKhoChiTiet(xk, "+");
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.DbException;
            }
            return response;
        }

        /// <summary>
        /// q needs at least a valid Id; its lines are loaded by that Id and the header is deleted
        /// by key without being read first.
        /// </summary>
        public ServiceResponse DeleteXuatKho(XuatKho q)
        {
            var response = new ServiceResponse();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    var chitiets = context.XuatKhoChiTiets.Where(p => p.XuatKho_Id == q.Id).ToList();
                    foreach (var item in chitiets)
                    {
                        context.XuatKhoChiTiets.Remove(item);
                    }
                    var requestCongNo = _CongNoService.CreateRequestCongNo(q, "-");

                    // Attach marks q as existing and unchanged so Remove can delete it by key; the
                    // lines are removed in the same SaveChanges, before the header row goes.
                    context.XuatKhoes.Attach(q);
                    context.XuatKhoes.Remove(q);
                    int kq = context.SaveChanges();
                    if (kq > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        // The deleted lines are reversed against their receipts only once the
                        // deletion has been saved.
                        foreach (var xk in chitiets)
                        {
                            _NhapKhoService.CapNhatTraHangFromXuatKhoChiTiet(xk, "-");
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.DbException;
            }
            return response;
        }

        /// <summary>
        /// The lines of a stock issue in their order, with the names of the warehouse, the goods
        /// and the unit (empty where the catalogue has none), the number of the receipt a line
        /// returns goods from, and the square metres issued.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewXuatKhoChiTiet>> GetListXuatKhoChiTiet(System.Guid XuatKho_Id)
        {
            var response = new ServiceObjectRepsonse<List<ViewXuatKhoChiTiet>>();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // Each join into a group followed by DefaultIfEmpty is a left outer join, so a
                    // line whose warehouse, goods, unit or receipt is missing still appears with
                    // null for that side.
                    response.ObjectValue = (from p in context.XuatKhoChiTiets
                                            join jk in context.KhoHangs on p.KhoHang_Id equals jk.Id into gk
                                            from k in gk.DefaultIfEmpty()
                                            join jh in context.HangHoas on p.HangHoa_Id equals jh.Id into gh
                                            from h in gh.DefaultIfEmpty()
                                            join jd in context.DonViTinhs on p.DonViTinh_Id equals jd.Id into gd
                                            from d in gd.DefaultIfEmpty()
                                            join jn in context.NhapKhoes on p.NhapKho_Id equals (System.Guid?)jn.Id into gn
                                            from n in gn.DefaultIfEmpty()
                                            where p.XuatKho_Id == XuatKho_Id
                                            orderby p.RowIndex
                                            select new ViewXuatKhoChiTiet
                                            {
                                                Id = p.Id, NhapKho_Id = p.NhapKho_Id, NhapKhoChiTiet_Id = p.NhapKhoChiTiet_Id, SoChungTuNhapKho = n != null ? n.SoChungTu : "",
                                                KhoHang_Id = p.KhoHang_Id, TenKhoHang = k != null ? k.Ten : "",
                                                HangHoa_Id = p.HangHoa_Id, MaHangHoa = h != null ? h.Ma : "", TenHangHoa = h != null ? h.Ten : "",
                                                DonViTinh_Id = p.DonViTinh_Id, TenDonViTinh = d != null ? d.Ten : "", HeSo = p.HeSo,
                                                TinhDonGiaTheoM2 = p.TinhDonGiaTheoM2, KhoIn = p.KhoIn, ChieuDai = p.ChieuDai, SoM2 = p.KhoIn * p.ChieuDai * p.SoLuongXuat,
                                                SoLuongNhap = p.SoLuongNhap, SoLuongXuat = p.SoLuongXuat, DonGia = p.DonGia, TienHang = p.TienHang, ThanhTien = p.ThanhTien,
                                                GiaVon = p.GiaVon, TienVon = p.TienVon, GhiChu = p.GhiChu
                                            }).ToList();
                    response.StatusCode = ServiceResponseStatusCode.Success;
                }
            }
            catch (System.Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.DbException;
            }
            return response;
        }

        /// <summary>
        /// When no document has the Id, ObjectValue stays null and the status keeps its default
        /// value, since only a found document sets Success.
        /// </summary>
        public ServiceObjectRepsonse<XuatKho> GetXuatKhoById(System.Guid Id)
        {
            var response = new ServiceObjectRepsonse<XuatKho>();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // SingleOrDefault throws if the Id matches more than one row, which the catch
                    // reports as DbException.
                    var xk = context.XuatKhoes.SingleOrDefault(p => p.Id == Id);
                    if (xk != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = xk;
                    }
                }
            }
            catch (System.Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.DbException;
            }
            return response;
        }
    }
}
