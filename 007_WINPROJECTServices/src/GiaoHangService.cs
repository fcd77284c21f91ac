/*
 * Reads and writes delivery notes and their lines through Entity Framework, and keeps on each note
 * the running totals that returns and payments post against it. Insert, update and delete write
 * the note and its lines in one SaveChanges. Only when rows were saved do they push per-line
 * quantities to DeNghiService with a '+' or '-' sign, then refresh the status of every request
 * those lines touched. Debt and commission requests go through CongNoService with the same signs,
 * and an update reverses the stored note before applying the new one. The CapNhat methods add or
 * subtract amounts from returns, customer payments and cash lines on totals such as DaTraHang,
 * DaThanhToan and TienHoaHongDaChi, while UpdateDaThanhToan overwrites one. The reports widen
 * dates to whole days, take a list of branch ids, and treat 0 in any other id filter as no filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Models.Base;
using System.Data.Entity;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models;
using WIN_PROJECT.Common;

namespace WIN_PROJECT.Services
{
    /// <summary>
    /// Service for delivery notes (GiaoHang) and their lines (GiaoHangChiTiet). Each method opens
    /// its own QUARIRELEntities context and turns exceptions into an Error status with the message,
    /// except GetIdBySoChungTu and GetSumDoanhSo, which return Guid.Empty or 0.
    /// </summary>
    public class GiaoHangService
    {
        /// <summary>
        /// Used by InsertGiaoHang, UpdateGiaoHang and DeleteGiaoHang. They ask it for debt
        /// requests, and in insert and update also commission requests, built from a note with a
        /// '+' or '-' sign. One instance lives as long as this service.
        /// </summary>
        private CongNoService _CongNoService = new CongNoService();
        /// <summary>
        /// After a note is saved, this receives one quantity update per delivery line and then the
        /// list of request ids whose status must be refreshed. Insert, update and delete all call
        /// it in that order, and only after a successful save.
        /// </summary>
        private DeNghiService _DeNghiService = new DeNghiService();

        /// <summary>
        /// SingleOrDefault throws when two notes share the number. The empty catch turns that, like
        /// a missing note or a database failure, into Guid.Empty, so Guid.Empty covers all three
        /// cases.
        /// </summary>
        public Guid GetIdBySoChungTu(string SoChungTu)
        {
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    var giaohang = _db.GiaoHangs.SingleOrDefault(p => p.SoChungTu == SoChungTu);
                    if (giaohang != null)
                        return giaohang.Id;
                }
            }
            catch (Exception ex)
            { }
            return Guid.Empty;
        }
        public ServiceObjectRepsonse<List<ViewBaoCaoHangMucGiaoHang>> GetBaoCaoHangMucGiaoHang(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay)
        {
            // Widens the range to whole days: the start moves to 00:00:00 and the end to 23:59:59
            // of their own dates. A start passed as 14:30 still includes that morning. Note that
            // the filter below uses the line date NgayThang, not the note date.
            TimeSpan t1 = new TimeSpan(0, 0, 0);
            TuNgay = TuNgay.Date + t1;
            t1 = new TimeSpan(23, 59, 59);
            DenNgay = DenNgay.Date + t1;
            ServiceObjectRepsonse<List<ViewBaoCaoHangMucGiaoHang>> ServiceObject = new ServiceObjectRepsonse<List<ViewBaoCaoHangMucGiaoHang>>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    // Runs in SQL: lines of the chosen branches in the range, one group per
                    // material id, summing area and count with nulls as 0. Lines with a null
                    // material id fall into one group reported as 0. An empty branch list matches
                    // no line.
                    var list = (from p in _db.GiaoHangChiTiets
                                where p.NgayThang >= TuNgay && p.NgayThang <= DenNgay && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value)
                                group p by p.ChatLieu_Id into a
                                select new ViewBaoCaoHangMucGiaoHang()
                                {
                                    ChatLieu_Id = a.Key ?? 0,
                                    SoM2 = a.Sum(b => b.SoM2 ?? 0),
                                    SoLuong = a.Sum(b => b.SoLuong ?? 0)
                                }
                              ).ToList();
                    // list is already in memory, so this join runs in LINQ to Objects and
                    // enumerates the whole ChatLieus table when ToList is called below. The left
                    // join keeps groups whose material row is missing, with code and name null.
                    var list_xk = (from a in list
                                   join t5 in _db.ChatLieus on a.ChatLieu_Id equals t5.Id into gt5
                                   from t5 in gt5.DefaultIfEmpty()
                                   select new ViewBaoCaoHangMucGiaoHang
                                   {
                                       MaChatLieu = t5 != null ? t5.Ma : null,
                                       TenChatLieu = t5 != null ? t5.Ten : null,
                                       ChatLieu_Id = a.ChatLieu_Id,
                                       SoM2 = a.SoM2,
                                       SoLuong = a.SoLuong
                                   }
                              );
                    // A LINQ query object is never null, so Success is set whenever both steps ran
                    // without an exception, including for an empty list.
                    if (list_xk != null)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                        ServiceObject.ObjectValue = list_xk.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                ServiceObject.Description = ex.Message;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;
        }
        /// <summary>
        /// Mirrors a customer-return line onto the delivery line it came from and onto that line's
        /// note. '+' adds the returned count to SoLuongDaTraLai and the return amount to DaTraHang;
        /// '-' takes them back. Example: SoLuongDaTraLai null, ct.SoLuong 3 and '+' give 3, and a
        /// later '-' with the same line gives 0.
        /// </summary>
        public ServiceResponse CapNhatTraHangFromKhachTraHangChiTiet(KhachTraHangChiTiet ct, string type)
        {
            ServiceResponse ServiceObject = new ServiceResponse();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    var ghct = _db.GiaoHangChiTiets.FirstOrDefault(x => x.Id == ct.GiaoHangChiTiet_Id);
                    if (ghct != null)
                    {
                        // type is trimmed before comparing, so ' + ' counts as '+'. Any other text
                        // leaves both totals untouched, and a null type throws, which ends in
                        // Error.
                        if (type.Trim() == "+")
                            ghct.SoLuongDaTraLai = (ghct.SoLuongDaTraLai ?? 0) + ct.SoLuong;
                        else if (type.Trim() == "-")
                            ghct.SoLuongDaTraLai = (ghct.SoLuongDaTraLai ?? 0) - ct.SoLuong;

                        // The note is found through the delivery line's GiaoHang_Id, so no note is
                        // updated when the line itself is missing.
                        var gh = _db.GiaoHangs.FirstOrDefault(x => x.Id == ghct.GiaoHang_Id);
                        if (gh != null)
                        {
                            if (type.Trim() == "+")
                                gh.DaTraHang = (gh.DaTraHang ?? 0) + ct.ThanhTien;
                            else if (type.Trim() == "-")
                                gh.DaTraHang = (gh.DaTraHang ?? 0) - ct.ThanhTien;
                        }
                    }
                    // Runs even when the line was not found. Nothing is then tracked as changed,
                    // zero rows come back, and the status keeps the ServiceResponse default rather
                    // than Success.
                    int numOfRowUpdate = _db.SaveChanges();
                    if (numOfRowUpdate > 0)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                    }
                }
            }
            catch (Exception ex)
            {
                ServiceObject.Description = ex.Message;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;
        }
        /// <summary>
        /// Routes one cash line by its LoaiThuChi_Id code to the record named by ThamChieu_Id and
        /// moves that record's paid total by SoTien, '+' adding and '-' subtracting. Debt receipts
        /// go to the note, debt payments to a stock-in record, salary and advance payments to a
        /// detail row and its header, and commission payments back to the note. A line with no
        /// ThamChieu_Id or an unknown code changes nothing.
        /// </summary>
        public ServiceResponse CapNhatThanhToanFromChungTuQuyChiTiet(ChungTuQuyChiTiet ct, string type)
        {
            ServiceResponse ServiceObject = new ServiceResponse();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    // THU_CONGNO: ThamChieu_Id is a delivery note id. Example: DaThanhToan 500,
                    // SoTien 200 and '+' give 700, and reversing with '-' gives 500 again.
                    if (ct.LoaiThuChi_Id == "THU_CONGNO" && ct.ThamChieu_Id.HasValue)
                    {
                        var gh = _db.GiaoHangs.FirstOrDefault(x => x.Id == ct.ThamChieu_Id);
                        if (gh != null)
                        {
                            if (type.Trim() == "+")
                                gh.DaThanhToan = (gh.DaThanhToan ?? 0) + ct.SoTien;
                            else if (type.Trim() == "-")
                                gh.DaThanhToan = (gh.DaThanhToan ?? 0) - ct.SoTien;

                            int numOfRowUpdate = _db.SaveChanges();
                            if (numOfRowUpdate > 0)
                            {
                                ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                            }
                        }
                    }
                    else if (ct.LoaiThuChi_Id == "CHI_CONGNO" && ct.ThamChieu_Id.HasValue)
                    {
                        // CHI_CONGNO: ThamChieu_Id is a stock-in (NhapKhoes) id, and its
                        // DaThanhToan is moved by SoTien with the same signs.
                        var nk = _db.NhapKhoes.FirstOrDefault(x => x.Id == ct.ThamChieu_Id);
                        if (nk != null)
                        {
                            if (type.Trim() == "+")
                                nk.DaThanhToan = nk.DaThanhToan + ct.SoTien;
                            else if (type.Trim() == "-")
                                nk.DaThanhToan = nk.DaThanhToan - ct.SoTien;

                            int numOfRowUpdate = _db.SaveChanges();
                            if (numOfRowUpdate > 0)
                            {
                                ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                            }
                        }
                    }
                    else if (ct.LoaiThuChi_Id == "CHI_LUONG" && ct.ThamChieu_Id.HasValue)
                    {
                        // CHI_LUONG: the payroll detail row and its BangLuong header are moved by
                        // the same amount in one SaveChanges, so the header total moves in step
                        // with the row. A missing header still lets the row update save.
                        var blct = _db.BangLuongChiTiets.FirstOrDefault(x => x.Id == ct.ThamChieu_Id);
                        if (blct != null)
                        {
                            if (type.Trim() == "+")
                                blct.DaChiLuong = (blct.DaChiLuong ?? 0) + ct.SoTien;
                            else if (type.Trim() == "-")
                                blct.DaChiLuong = (blct.DaChiLuong ?? 0) - ct.SoTien;

                            var bl = _db.BangLuongs.FirstOrDefault(x => x.Id == blct.BangLuong_Id);
                            if (bl != null)
                            {
                                if (type.Trim() == "+")
                                    bl.TongDaChiLuong = (bl.TongDaChiLuong ?? 0) + ct.SoTien;
                                else if (type.Trim() == "-")
                                    bl.TongDaChiLuong = (bl.TongDaChiLuong ?? 0) - ct.SoTien;
                            }

                            int numOfRowUpdate = _db.SaveChanges();
                            if (numOfRowUpdate > 0)
                            {
                                ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                            }
                        }
                    }
                    else if (ct.LoaiThuChi_Id == "CHI_TAMUNG" && ct.ThamChieu_Id.HasValue)
                    {
                        // CHI_TAMUNG: the same two-level update as salary, for an advance detail
                        // row (DaChi) and its TamUngs header (TongDaChi).
                        var blct = _db.TamUngChiTiets.FirstOrDefault(x => x.Id == ct.ThamChieu_Id);
                        if (blct != null)
                        {
                            if (type.Trim() == "+")
                                blct.DaChi = (blct.DaChi ?? 0) + ct.SoTien;
                            else if (type.Trim() == "-")
                                blct.DaChi = (blct.DaChi ?? 0) - ct.SoTien;

                            var bl = _db.TamUngs.FirstOrDefault(x => x.Id == blct.TamUng_Id);
                            if (bl != null)
                            {
                                if (type.Trim() == "+")
                                    bl.TongDaChi = (bl.TongDaChi ?? 0) + ct.SoTien;
                                else if (type.Trim() == "-")
                                    bl.TongDaChi = (bl.TongDaChi ?? 0) - ct.SoTien;
                            }

                            int numOfRowUpdate = _db.SaveChanges();
                            if (numOfRowUpdate > 0)
                            {
                                ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                            }
                        }
                    }
                    // This is a separate if, placed after the chain, but LoaiThuChi_Id can equal
                    // only one code, so at most one branch runs. CHI_HOAHONG raises the note's
                    // TienHoaHongDaChi, which GetGiaoHangChuaChiHoaHong subtracts from TienHoaHong
                    // to find the unpaid commission.
                    if (ct.LoaiThuChi_Id == "CHI_HOAHONG" && ct.ThamChieu_Id.HasValue)
                    {
                        var gh = _db.GiaoHangs.FirstOrDefault(x => x.Id == ct.ThamChieu_Id);
                        if (gh != null)
                        {
                            if (type.Trim() == "+")
                                gh.TienHoaHongDaChi = (gh.TienHoaHongDaChi ?? 0) + ct.SoTien;
                            else if (type.Trim() == "-")
                                gh.TienHoaHongDaChi = (gh.TienHoaHongDaChi ?? 0) - ct.SoTien;

                            int numOfRowUpdate = _db.SaveChanges();
                            if (numOfRowUpdate > 0)
                            {
                                ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServiceObject.Description = ex.Message;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;
        }
        /// <summary>
        /// Applies a customer payment line to the note named by its XuatKho_Id, which is looked up
        /// among GiaoHangs, moving DaThanhToan by ThanhToan. This running total feeds ConNo in
        /// GetListGiaoHang and the open-balance filter in GetGiaoHangChuaThanhToan.
        /// </summary>
        public ServiceResponse CapNhatThanhToanFromKhachThanhToanChiTiet(KhachThanhToanChiTiet ct, string type)
        {
            ServiceResponse ServiceObject = new ServiceResponse();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    var xuatkho = _db.GiaoHangs.FirstOrDefault(x => x.Id == ct.XuatKho_Id);
                    if (xuatkho != null)
                    {
                        if (type.Trim() == "+")
                            xuatkho.DaThanhToan = (xuatkho.DaThanhToan ?? 0) + ct.ThanhToan;
                        else if (type.Trim() == "-")
                            xuatkho.DaThanhToan = (xuatkho.DaThanhToan ?? 0) - ct.ThanhToan;

                        int numOfRowUpdate = _db.SaveChanges();
                        if (numOfRowUpdate > 0)
                        {
                            ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServiceObject.Description = ex.Message;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;
        }
        /// <summary>
        /// Success here means the number is already taken. A free number leaves the status at its
        /// ServiceResponse default, so a caller tests for Success to detect a duplicate.
        /// </summary>
        public ServiceResponse CheckTrungSoChungTuGiaoHang(string SoChungTu)
        {
            ServiceResponse ServiceObject = new ServiceResponse();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    var trungsct = _db.GiaoHangs.Any(x => x.SoChungTu == SoChungTu);
                    if (trungsct)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                        return ServiceObject;
                    }
                }
            }
            catch (Exception ex)
            {
                ServiceObject.Description = ex.Message;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;
        }
        /// <summary>
        /// Adds the note and all its lines in one SaveChanges, which EF runs in a single
        /// transaction, so both are written or neither is. Only after that are request quantities
        /// raised line by line and the touched requests' status refreshed.
        /// </summary>
        public ServiceObjectRepsonse<GiaoHang> InsertGiaoHang(GiaoHang data, List<GiaoHangChiTiet> chitietList)
        {
            ServiceObjectRepsonse<GiaoHang> ServiceObject = new ServiceObjectRepsonse<GiaoHang>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    // Exact match on SoChungTu. An existing number returns Exist before anything
                    // is tracked, so no request is built and nothing is saved.
                    var trungsct = _db.GiaoHangs.Any(x => x.SoChungTu == data.SoChungTu);
                    if (trungsct)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.Exist;
                        ServiceObject.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return ServiceObject;
                    }
                    // Add only marks the note as added. It is inserted together with its lines at
                    // SaveChanges below.
                    _db.GiaoHangs.Add(data);

                    #region update cong no

                    // Called before SaveChanges, from the note's own values with sign '+'.
                    // UpdateGiaoHang pairs a '-' from the stored note with a '+' from the new one.
                    var ctUpdate = _CongNoService.CreateRequestCongNo(data, "+");
                    var ctUpdate_HoaHong = _CongNoService.CreateRequestCongNoHoaHong(data, "+");
                    #endregion

                    foreach (var ct in chitietList)
                    {
                        // LineNo is the 1-based position in chitietList, so three lines become 1,
                        // 2 and 3. IndexOf returns the first equal item, so the same line object
                        // listed twice would get the first position both times.
                        ct.LineNo = chitietList.IndexOf(ct) + 1;
                        _db.GiaoHangChiTiets.Add(ct);
                    }
                    // The note's own row counts as well, so a note with no lines still yields a
                    // count of at least 1 when the insert succeeds.
                    int numOfRowUpdate = _db.SaveChanges();
                    if (numOfRowUpdate > 0)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                        ServiceObject.ObjectValue = data;

                        #region update ke hoach
                        // Runs only after the save has completed. Every line needs DeNghi_Id,
                        // DeNghiChiTiet_Id, ChatLieu_Id and SoLuong. A null one throws at .Value
                        // and the method returns Error, although the note and its lines are
                        // already saved.
                        foreach (var ct in chitietList)
                        {
                            var ctUpdateDeNghi = new RequestUpdateDeNghiChiTiet();
                            ctUpdateDeNghi.DeNghi_Id = ct.DeNghi_Id.Value;
                            ctUpdateDeNghi.DeNghiChiTiet_Id = ct.DeNghiChiTiet_Id.Value;
                            ctUpdateDeNghi.ChatLieu_Id = ct.ChatLieu_Id.Value;
                            ctUpdateDeNghi.SoLuongGiaoHang = ct.SoLuong.Value;
                            ctUpdateDeNghi.Type = "+";
                            _DeNghiService.UpdateDeNghiSoLuongGiaoHang(ctUpdateDeNghi);
                        }
                        // Distinct collapses lines from the same request, so each request's status
                        // is refreshed once however many lines point at it.
                        var denghiList = chitietList.Select(x => x.DeNghi_Id).Distinct().ToList();
                        _DeNghiService.UpdateTinhTrangDeNghi(denghiList);
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                ServiceObject.Description = ex.Message;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;

        }
        /// <summary>
        /// Overwrites DaThanhToan with an absolute amount and stamps NgaySua, unlike the CapNhat
        /// methods, which add or subtract a delta. Example: DaThanhToan 700 and SoTien 1,000 give
        /// 1,000, not 1,700.
        /// </summary>
        public ServiceResponse UpdateDaThanhToan(Guid Id, decimal SoTien)
        {
            ServiceResponse ServiceObject = new ServiceResponse();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {

                    var q = _db.GiaoHangs.FirstOrDefault(x => x.Id == Id);

                    // A missing note returns NotFound with a message. The update methods below use
                    // the same check and text.
                    if (q == null)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.NotFound;
                        ServiceObject.Description = "Chứng từ này không tồn tại!";
                        return ServiceObject;
                    }

                    q.DaThanhToan = SoTien;
                    q.NgaySua = DateTime.Now;

                    int numOfRowUpdate = _db.SaveChanges();
                    if (numOfRowUpdate > 0)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                    }
                }
            }
            catch (Exception ex)
            {
                ServiceObject.Description = ex.Message;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;
        }
        /// <summary>
        /// Replaces a note and all its lines. The debt is reversed with the stored values, the new
        /// values are copied in, and the debt is applied again. Old lines are deleted and the given
        /// ones inserted, and after one SaveChanges the request quantities get the same
        /// minus-then-plus treatment.
        /// </summary>
        public ServiceObjectRepsonse<GiaoHang> UpdateGiaoHang(GiaoHang data, List<GiaoHangChiTiet> chitietList)
        {
            ServiceObjectRepsonse<GiaoHang> ServiceObject = new ServiceObjectRepsonse<GiaoHang>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    // Excludes the note itself, so keeping its own number is not a duplicate.
                    var trungsct = _db.GiaoHangs.Any(x => x.SoChungTu == data.SoChungTu && x.Id != data.Id);
                    if (trungsct)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.Exist;
                        ServiceObject.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return ServiceObject;
                    }
                    // Loaded so the context tracks it, which SetValues below needs.
                    var entity = _db.GiaoHangs.FirstOrDefault(x => x.Id == data.Id);
                    if (entity == null)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.NotFound;
                        ServiceObject.Description = "Chứng từ này không tồn tại!";
                        return ServiceObject;
                    }

                    #region update cong no
                    // Must run before SetValues. entity still holds the stored amounts here, so
                    // the '-' requests reverse exactly what was recorded.
                    var ctUpdate = _CongNoService.CreateRequestCongNo(entity, "-");
                    var ctUpdate_HoaHong = _CongNoService.CreateRequestCongNoHoaHong(entity, "-");
                    #endregion

                    // Copies data's scalar property values onto the tracked entity by name, and EF
                    // then writes only properties whose value changed. data itself is not attached
                    // and is returned as ObjectValue.
                    _db.Entry(entity).CurrentValues.SetValues(data);

                    #region update cong no
                    // Built from data after the copy, so the '+' requests carry the new amounts.
                    var ctUpdateNew = _CongNoService.CreateRequestCongNo(data, "+");
                    var ctUpdateNew_HoaHong = _CongNoService.CreateRequestCongNoHoaHong(data, "+");
                    #endregion

                    // Every stored line is removed rather than matched by Id. The removed objects
                    // keep their values in memory and are reused below to undo their request
                    // quantities.
                    var giaoHangSanPhamList = _db.GiaoHangChiTiets.Where(p => p.GiaoHang_Id == data.Id).ToList();
                    foreach (var ct in giaoHangSanPhamList)
                    {
                        _db.GiaoHangChiTiets.Remove(ct);
                    }

                    // New lines are numbered from 1 by list position, as in InsertGiaoHang.
                    foreach (var ct in chitietList)
                    {
                        ct.LineNo = chitietList.IndexOf(ct) + 1;
                        _db.GiaoHangChiTiets.Add(ct);
                    }
                    int numOfRowUpdate = _db.SaveChanges();
                    // The count includes the deleted and inserted lines, so it is above zero
                    // whenever either list is non-empty, even if no header field changed.
                    if (numOfRowUpdate > 0)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                        ServiceObject.ObjectValue = data;

                        #region update ke hoach
                        // Old lines are subtracted first and new ones added after, so a line kept
                        // with the same quantity nets to no change in its request. Example: old
                        // SoLuong 10 and new 12 on the same request line give -10 then +12, a net
                        // +2.
                        foreach (var ct in giaoHangSanPhamList)
                        {
                            var ctUpdateDeNghi = new RequestUpdateDeNghiChiTiet();
                            ctUpdateDeNghi.DeNghi_Id = ct.DeNghi_Id.Value;
                            ctUpdateDeNghi.DeNghiChiTiet_Id = ct.DeNghiChiTiet_Id.Value;
                            ctUpdateDeNghi.ChatLieu_Id = ct.ChatLieu_Id.Value;
                            ctUpdateDeNghi.SoLuongGiaoHang = ct.SoLuong.Value;
                            ctUpdateDeNghi.Type = "-";
                            _DeNghiService.UpdateDeNghiSoLuongGiaoHang(ctUpdateDeNghi);
                        }
                        foreach (var ct in chitietList)
                        {
                            var ctUpdateDeNghi = new RequestUpdateDeNghiChiTiet();
                            ctUpdateDeNghi.DeNghi_Id = ct.DeNghi_Id.Value;
                            ctUpdateDeNghi.DeNghiChiTiet_Id = ct.DeNghiChiTiet_Id.Value;
                            ctUpdateDeNghi.ChatLieu_Id = ct.ChatLieu_Id.Value;
                            ctUpdateDeNghi.SoLuongGiaoHang = ct.SoLuong.Value;
                            ctUpdateDeNghi.Type = "+";
                            _DeNghiService.UpdateDeNghiSoLuongGiaoHang(ctUpdateDeNghi);
                        }
                        // Requests on both the old and the new lines are refreshed, each once.
                        var denghiList = giaoHangSanPhamList.Select(x => x.DeNghi_Id).Concat(chitietList.Select(x => x.DeNghi_Id)).Distinct().ToList();
                        _DeNghiService.UpdateTinhTrangDeNghi(denghiList);
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                ServiceObject.Description = ex.Message;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;
        }
        /// <summary>
        /// Deletes by the caller's object. Its lines are loaded and removed, then data is attached
        /// and removed, all in one SaveChanges. Request quantities are then reduced per removed
        /// line, and the collected requests are refreshed.
        /// </summary>
        public ServiceResponse DeleteGiaoHang(GiaoHang data)
        {
            ServiceResponse ServiceObject = new ServiceResponse();
            try
            {
                var denghiList = new List<Guid?>();
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    var giaoHangSanPhamList = _db.GiaoHangChiTiets.Where(p => p.GiaoHang_Id == data.Id).ToList();
                    // Collected while the lines are still loaded, before removal, for the status
                    // refresh after the save.
                    denghiList = giaoHangSanPhamList.Select(x => x.DeNghi_Id).Distinct().ToList();
                    foreach (var ct in giaoHangSanPhamList)
                    {
                        _db.GiaoHangChiTiets.Remove(ct);
                    }
                    #region update cong no

                    // Built from data as passed in, not from a reloaded row, so it reflects
                    // whatever amounts the caller's object holds.
                    var ctUpdate = _CongNoService.CreateRequestCongNo(data, "-");
                    #endregion

                    // Attach starts tracking data as unchanged so that Remove can mark it deleted
                    // by its key without first querying the note.
                    _db.GiaoHangs.Attach(data);
                    _db.GiaoHangs.Remove(data);
                    int numOfRowUpdate = _db.SaveChanges();
                    if (numOfRowUpdate > 0)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.Success;

                        #region update ke hoach
                        // Runs only when rows were deleted. Each line's quantity is subtracted
                        // with '-', and a line missing any of the four ids throws at .Value after
                        // the delete is already saved.
                        foreach (var ct in giaoHangSanPhamList)
                        {
                            var ctUpdateDeNghi = new RequestUpdateDeNghiChiTiet();
                            ctUpdateDeNghi.DeNghi_Id = ct.DeNghi_Id.Value;
                            ctUpdateDeNghi.DeNghiChiTiet_Id = ct.DeNghiChiTiet_Id.Value;
                            ctUpdateDeNghi.ChatLieu_Id = ct.ChatLieu_Id.Value;
                            ctUpdateDeNghi.SoLuongGiaoHang = ct.SoLuong.Value;
                            ctUpdateDeNghi.Type = "-";
                            _DeNghiService.UpdateDeNghiSoLuongGiaoHang(ctUpdateDeNghi);
                        }
                        _DeNghiService.UpdateTinhTrangDeNghi(denghiList);
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                ServiceObject.Description = ex.Message;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;
        }
        /// <summary>
        /// SingleOrDefault on the key. A missing note leaves ObjectValue null and StatusCode at its
        /// default, not the NotFound used by the update methods.
        /// </summary>
        public ServiceObjectRepsonse<GiaoHang> GetGiaoHangById(Guid Id)
        {
            ServiceObjectRepsonse<GiaoHang> ServiceObject = new ServiceObjectRepsonse<GiaoHang>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    var entity = _db.GiaoHangs.SingleOrDefault(p => p.Id == Id);
                    if (entity != null)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                        ServiceObject.ObjectValue = entity;
                    }
                }
            }
            catch (Exception ex)
            {
                ServiceObject.Description = ex.Message;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;
        }

        /// <summary>
        /// The unit price of the most recent delivery line of this material to this customer.
        /// ObjectValue stays null, with Success, when there is none.
        /// </summary>
        public ServiceObjectRepsonse<ViewGiaBanGanNhat> GetGiaGanNhat(int KhachHang_Id, int ChatLieu_Id)
        {
            ServiceObjectRepsonse<ViewGiaBanGanNhat> ServiceObject = new ServiceObjectRepsonse<ViewGiaBanGanNhat>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    // Only notes of this customer count, through the inner join on GiaoHang_Id.
                    // The tie-breakers pick the higher SoChungTu on the same date, then the higher
                    // LineNo on the same note. A line with no price reports 0.
                    var data = (from x in _db.GiaoHangChiTiets
                                where x.ChatLieu_Id == ChatLieu_Id
                                join p in _db.GiaoHangs on x.GiaoHang_Id equals p.Id
                                where p.KhachHang_Id == KhachHang_Id
                                orderby p.NgayChungTu descending, p.SoChungTu descending, x.LineNo descending
                                select new ViewGiaBanGanNhat
                                {
                                    KhachHangId = KhachHang_Id,
                                    ChatLieuId = ChatLieu_Id,
                                    DonGia = x.DonGia ?? 0
                                }).FirstOrDefault();
                    ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                    ServiceObject.ObjectValue = data;
                }
            }
            catch (Exception ex)
            {
                ServiceObject.Description = ex.Message;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;
        }
        /// <summary>
        /// The lines of a delivery note in LineNo order, with the material and the number of the
        /// request each line came from; a missing row leaves its fields empty.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewGiaoHangChiTiet>> GetListGiaoHangChiTiet(Guid GiaoHang_Id)
        {
            ServiceObjectRepsonse<List<ViewGiaoHangChiTiet>> ServiceObject = new ServiceObjectRepsonse<List<ViewGiaoHangChiTiet>>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    // Both joins are left joins, so a line is still listed when its material or
                    // request row is missing. Null numbers become 0, a null flag becomes false and
                    // null request ids become Guid.Empty, while TyLeHoaHong and TienHoaHong pass
                    // through unchanged.
                    var data = (from x in _db.GiaoHangChiTiets
                                where x.GiaoHang_Id == GiaoHang_Id
                                join jy in _db.ChatLieus on x.ChatLieu_Id equals jy.Id into gy
                                from y in gy.DefaultIfEmpty()
                                join jdn in _db.DeNghis on x.DeNghi_Id equals jdn.Id into gdn
                                from dn in gdn.DefaultIfEmpty()
                                orderby x.LineNo
                                select new ViewGiaoHangChiTiet
                                {
                                    LineNo = x.LineNo,
                                    Id = x.Id,
                                    SoDeNghi = dn.SoChungTu,
                                    NoiDungIn = x.NoiDungIn,
                                    GiaCong = x.GiaCong,
                                    ChatLieu_Id = x.ChatLieu_Id ?? 0,
                                    MaChatLieu = y.Ma,
                                    TenChatLieu = y.Ten,
                                    KhoIn = x.KhoIn ?? 0,
                                    ChieuDai = x.ChieuDai ?? 0,
                                    SoLuong = x.SoLuong ?? 0,
                                    TinhDonGiaTheoM2 = x.TinhDonGiaTheoM2 ?? false,
                                    SoM2 = x.SoM2 ?? 0,
                                    SoLuongDaTraLai = x.SoLuongDaTraLai ?? 0,
                                    DonGia = x.DonGia ?? 0,
                                    TienHang = x.TienHang ?? 0,
                                    TyLeThue = x.TyLeThue ?? 0,
                                    TienThue = x.TienThue ?? 0,
                                    ThanhTien = x.ThanhTien ?? 0,
                                    TyLeHoaHong = x.TyLeHoaHong,
                                    TienHoaHong = x.TienHoaHong,
                                    GhiChu = x.GhiChu,
                                    DeNghi_Id = x.DeNghi_Id ?? Guid.Empty,
                                    DeNghiChiTiet_Id = x.DeNghiChiTiet_Id ?? Guid.Empty
                                }).ToList();
                    ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                    ServiceObject.ObjectValue = data;
                }
            }
            catch (Exception ex)
            {
                ServiceObject.Description = ex.Message;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;
        }
        /// <summary>
        /// One row per delivery line of the given branches in the whole-day range, newest note
        /// first. A customer, staff or material filter of 0 means no filter on it.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewGiaoHangChiTietAll>> GetListGiaoHangChiTietAll(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay, int KhachHang_Id, int NhanVien_Id, int ChatLieu_Id)
        {
            // Whole-day bounds: the start at 00:00:00 and the end at 23:59:59 of their dates.
            TuNgay = TuNgay.Date + new TimeSpan(0, 0, 0);
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);
            ServiceObjectRepsonse<List<ViewGiaoHangChiTietAll>> ServiceObject = new ServiceObjectRepsonse<List<ViewGiaoHangChiTietAll>>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    // Header filters apply to the note and the material filter to each line. The
                    // inner join with lines drops notes that have no lines. Customer type comes
                    // through the customer row, so a missing customer also leaves LoaiKhachHang
                    // null. Id is the note's key, repeated on each of its rows, and IdDetails is
                    // the line's key. ThanhTien is the note total and ThanhTienDetails the line
                    // amount.
                    var data = (from p in _db.GiaoHangs
                                where p.NgayChungTu >= TuNgay && p.NgayChungTu <= DenNgay && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value)
                                && (KhachHang_Id == 0 || p.KhachHang_Id == KhachHang_Id) && (NhanVien_Id == 0 || p.NhanVien_Id == NhanVien_Id)
                                join x in _db.GiaoHangChiTiets on p.Id equals x.GiaoHang_Id
                                where ChatLieu_Id == 0 || x.ChatLieu_Id == ChatLieu_Id
                                join jcn in _db.ChiNhanhs on p.ChiNhanh_Id equals jcn.Id into gcn
                                from cn in gcn.DefaultIfEmpty()
                                join jkh in _db.DoiTuongs on p.KhachHang_Id equals jkh.Id into gkh
                                from kh in gkh.DefaultIfEmpty()
                                join jlkh in _db.LoaiKhachHangs on kh.LoaiKhachHang equals jlkh.Id into glkh
                                from lkh in glkh.DefaultIfEmpty()
                                join jnv in _db.DoiTuongs on p.NhanVien_Id equals jnv.Id into gnv
                                from nv in gnv.DefaultIfEmpty()
                                join jxn in _db.DoiTuongs on p.NguoiXacNhanDaGiaoHang equals jxn.Id into gxn
                                from xn in gxn.DefaultIfEmpty()
                                join jdn in _db.DeNghis on x.DeNghi_Id equals jdn.Id into gdn
                                from dn in gdn.DefaultIfEmpty()
                                join jy in _db.ChatLieus on x.ChatLieu_Id equals jy.Id into gy
                                from y in gy.DefaultIfEmpty()
                                orderby p.NgayChungTu descending, p.SoChungTu descending, x.LineNo
                                select new ViewGiaoHangChiTietAll
                                {
                                    Id = p.Id,
                                    MaChiNhanh = cn.Ma,
                                    SoChungTu = p.SoChungTu,
                                    NgayChungTu = p.NgayChungTu,
                                    LoaiKhachHang = lkh.Ten,
                                    MaKhachHang = kh.MaDoiTuong,
                                    TenKhachHang = kh.Ten,
                                    TenNhanVien = nv.Ten,
                                    DienGiai = p.DienGiai,
                                    NguoiDatHang = p.NguoiDatHang,
                                    ThoiGianGiaoHang = p.ThoiGianGiaoHang,
                                    IsDaGiaoHang = p.IsDaGiaoHang ?? false,
                                    TenNguoiXacNhanDaGiaoHang = xn.Ten,
                                    ThoiGianXacNhanGiaoHang = p.ThoiGianXacNhanGiaoHang,
                                    ThanhTien = p.ThanhTien ?? 0,
                                    LineNo = x.LineNo,
                                    IdDetails = x.Id,
                                    SoDeNghi = dn.SoChungTu,
                                    DeNghi_Id = x.DeNghi_Id,
                                    ChatLieu_Id = x.ChatLieu_Id ?? 0,
                                    NoiDungIn = x.NoiDungIn,
                                    GiaCong = x.GiaCong,
                                    MaChatLieu = y.Ma,
                                    TenChatLieu = y.Ten,
                                    KhoIn = x.KhoIn ?? 0,
                                    ChieuDai = x.ChieuDai ?? 0,
                                    TinhDonGiaTheoM2 = x.TinhDonGiaTheoM2 ?? false,
                                    SoM2 = x.SoM2 ?? 0,
                                    SoLuong = x.SoLuong ?? 0,
                                    DonGia = x.DonGia ?? 0,
                                    ThanhTienDetails = x.ThanhTien ?? 0,
                                    GhiChu = x.GhiChu
                                }).ToList();
                    ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                    ServiceObject.ObjectValue = data;
                }
            }
            catch (Exception ex)
            {
                ServiceObject.Description = ex.Message;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;
        }
        /// <summary>
        /// Sums TienHang of the notes dated in the whole-day range for the given branches. Each of
        /// the three staff ids filters NhanVien_Id, NhanVienThietKe_Id or NhanVienKinhDoanh_Id only
        /// when it is non-zero. Example: two matching notes with TienHang 300 and null add up to
        /// 300.
        /// </summary>
        public decimal GetSumDoanhSo(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay, int NhanVien_Id, int NhanVienTK_Id, int NhanVienKD_Id)
        {
            TimeSpan t1 = new TimeSpan(0, 0, 0);
            TuNgay = TuNgay.Date + t1;
            t1 = new TimeSpan(23, 59, 59);
            DenNgay = DenNgay.Date + t1;
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    // When nothing matches, SQL returns NULL for the sum and EF cannot materialize
                    // it as a decimal, so it throws. The catch then returns 0.
                    var list = (from p in _db.GiaoHangs
                                where p.NgayChungTu >= TuNgay && p.NgayChungTu <= DenNgay && (NhanVien_Id == 0 || p.NhanVien_Id == NhanVien_Id) && (NhanVienTK_Id == 0 || p.NhanVienThietKe_Id == NhanVienTK_Id) && (NhanVienKD_Id == 0 || p.NhanVienKinhDoanh_Id == NhanVienKD_Id) && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value)
                                select p.TienHang ?? 0
                       ).Sum();
                    return list;
                }
            }
            catch (Exception ex)
            {
                return 0;
            }
        }
        /// <summary>
        /// Delivery notes of the given branches dated in the whole-day range, newest first; a
        /// customer of 0 means every customer. ConNo is ThanhTien less what was returned and paid;
        /// SoNgayConHanThanhToan counts the days from today to the due date. IsSendSMS tells
        /// whether an SMS line points at the note.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewGiaoHang>> GetListGiaoHang(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay, int KhachHang_Id)
        {
            TuNgay = TuNgay.Date + new TimeSpan(00, 00, 00);
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);
            ServiceObjectRepsonse<List<ViewGiaoHang>> ServiceObject = new ServiceObjectRepsonse<List<ViewGiaoHang>>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    // For IsSendSMS, each row also runs a per-note EXISTS on SMSMsgChiTiets. Four
                    // separate left joins on DoiTuongs fetch the staff member, the delivery
                    // confirmer, the invoice confirmer and the commission beneficiary, each by its
                    // own id column.
                    var data = (from p in _db.GiaoHangs
                                where p.NgayChungTu >= TuNgay && p.NgayChungTu <= DenNgay && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value)
                                && (KhachHang_Id == 0 || p.KhachHang_Id == KhachHang_Id)
                                join jcn in _db.ChiNhanhs on p.ChiNhanh_Id equals jcn.Id into gcn
                                from cn in gcn.DefaultIfEmpty()
                                join jkh in _db.DoiTuongs on p.KhachHang_Id equals jkh.Id into gkh
                                from kh in gkh.DefaultIfEmpty()
                                join jlkh in _db.LoaiKhachHangs on kh.LoaiKhachHang equals jlkh.Id into glkh
                                from lkh in glkh.DefaultIfEmpty()
                                join jnv in _db.DoiTuongs on p.NhanVien_Id equals jnv.Id into gnv
                                from nv in gnv.DefaultIfEmpty()
                                join jgh in _db.DoiTuongs on p.NguoiXacNhanDaGiaoHang equals jgh.Id into ggh
                                from xngh in ggh.DefaultIfEmpty()
                                join jhd in _db.DoiTuongs on p.NguoiXacNhanDaXuatHoaDon equals jhd.Id into ghd
                                from xnhd in ghd.DefaultIfEmpty()
                                join jth in _db.DoiTuongs on p.ThuHuongHoaHong_Id equals jth.Id into gth
                                from th in gth.DefaultIfEmpty()
                                orderby p.NgayChungTu descending, p.SoChungTu descending
                                select new ViewGiaoHang
                                {
                                    // Example for ConNo: ThanhTien 1,000, DaTraHang 150 and
                                    // DaThanhToan 600 give 250, with any null amount counted as 0.
                                    Id = p.Id,
                                    KhachHangId = p.KhachHang_Id ?? 0,
                                    ChiNhanhId = p.ChiNhanh_Id ?? 0,
                                    MaChiNhanh = cn.Ma,
                                    IsSendSMS = _db.SMSMsgChiTiets.Any(x => x.GiaoHang_Id == p.Id),
                                    SoChungTu = p.SoChungTu,
                                    NgayChungTu = p.NgayChungTu,
                                    LoaiKhachHang = lkh.Ten,
                                    TenKhachHang = kh.Ten,
                                    DienThoai = kh.DienThoai,
                                    DienThoai2 = kh.DienThoai2,
                                    TenNhanVien = nv.Ten,
                                    ThoiGianGiaoHang = p.ThoiGianGiaoHang,
                                    NguoiDatHang = p.NguoiDatHang,
                                    XuatHoaDon = p.XuatHoaDon ?? false,
                                    IsDaXuatHoaDon = p.IsDaXuatHoaDon ?? false,
                                    TenNguoiXacNhanDaXuatHoaDon = xnhd.Ten,
                                    ThoiGianXacNhanXuatHoaDon = p.ThoiGianXacNhanXuatHoaDon,
                                    IsDaGiaoHang = p.IsDaGiaoHang ?? false,
                                    TenNguoiXacNhanDaGiaoHang = xngh.Ten,
                                    ThoiGianXacNhanGiaoHang = p.ThoiGianXacNhanGiaoHang,
                                    TienHang = p.TienHang ?? 0,
                                    TienThue = p.TienThue ?? 0,
                                    ThanhTien = p.ThanhTien ?? 0,
                                    DaTraHang = p.DaTraHang ?? 0,
                                    DaThanhToan = p.DaThanhToan ?? 0,
                                    ConNo = (p.ThanhTien ?? 0) - (p.DaTraHang ?? 0) - (p.DaThanhToan ?? 0),
                                    SoNgayCongNo = p.SoNgayCongNo ?? 0,
                                    HanThanhToan = p.HanThanhToan,
                                    TenThuHuongHoaHong = th.Ten,
                                    TienHoaHong = p.TienHoaHong ?? 0,
                                    TienHoaHongDaChi = p.TienHoaHongDaChi ?? 0,
                                    DienGiai = p.DienGiai
                                }).ToList();
                    // Computed in memory after ToList, from dates only, so neither the due time of
                    // day nor the current hour matters. Example: a due date three days from today
                    // gives 3, today gives 0 and yesterday gives -1; a note with no due date gives
                    // null.
                    data.ForEach(x => x.SoNgayConHanThanhToan = x.HanThanhToan.HasValue ? (int?)(x.HanThanhToan.Value.Date - DateTime.Today).Days : null);
                    ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                    ServiceObject.ObjectValue = data;
                }
            }
            catch (Exception ex)
            {
                ServiceObject.Description = ex.Message;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;
        }
        /// <summary>
        /// Starts from the lines that point at the request and left-joins their notes. Distinct
        /// then keeps each note once when several of its lines belong to the request.
        /// </summary>
        public ServiceObjectRepsonse<List<GiaoHang>> GetListGiaoHangByDeNghi(Guid DeNghi_Id)
        {
            ServiceObjectRepsonse<List<GiaoHang>> ServiceObject = new ServiceObjectRepsonse<List<GiaoHang>>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    var data = (from p in _db.GiaoHangChiTiets
                                where p.DeNghi_Id == DeNghi_Id
                                join gh in _db.GiaoHangs on p.GiaoHang_Id equals gh.Id into gt1
                                from t1 in gt1.DefaultIfEmpty()
                                orderby t1.NgayChungTu descending, t1.SoChungTu descending
                                select t1
                               ).Distinct().ToList();

                    // ToList never returns null, so Success is set for any run without an
                    // exception, including an empty list.
                    if (data != null)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                        ServiceObject.ObjectValue = data;
                    }
                }
            }
            catch (Exception ex)
            {
                ServiceObject.Description = ex.Message;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;
        }
        /// <summary>
        /// Lists notes whose open balance is not zero: ThanhTien less DaTraHang less DaThanhToan,
        /// with nulls as 0. Overpaid notes with a negative balance are therefore listed too.
        /// Example: 1,000 - 200 - 800 = 0 is left out, while 1,000 - 200 - 900 = -100 is kept.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewGiaoHangChuaThanhToan>> GetGiaoHangChuaThanhToan(List<int> ChiNhanh_Ids, int KhachHang_Id, DateTime TuNgay, DateTime DenNgay)
        {
            TimeSpan t1 = new TimeSpan(0, 0, 0);
            TuNgay = TuNgay.Date + t1;
            t1 = new TimeSpan(23, 59, 59);
            DenNgay = DenNgay.Date + t1;
            ServiceObjectRepsonse<List<ViewGiaoHangChuaThanhToan>> ServiceObject = new ServiceObjectRepsonse<List<ViewGiaoHangChuaThanhToan>>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    // The inner join on NhanVien_Id drops notes that have no staff member or whose
                    // staff row is missing. Results come oldest first, the reverse of
                    // GetListGiaoHang.
                    var data = (from p in _db.GiaoHangs
                                where (KhachHang_Id == 0 || p.KhachHang_Id == KhachHang_Id) && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value) && p.NgayChungTu >= TuNgay && p.NgayChungTu <= DenNgay && (p.ThanhTien ?? 0) - (p.DaTraHang ?? 0) - (p.DaThanhToan ?? 0) != 0
                                join y in _db.DoiTuongs on p.NhanVien_Id equals y.Id
                                select new ViewGiaoHangChuaThanhToan
                                {
                                    Id = p.Id,
                                    SoChungTu = p.SoChungTu,
                                    NgayChungTu = p.NgayChungTu,
                                    TenNhanVien = y.Ten.Trim(),
                                    DienGiai = p.DienGiai,
                                    ThanhTien = p.ThanhTien ?? 0,
                                    DaTraHang = p.DaTraHang ?? 0,
                                    DaThanhToan = p.DaThanhToan ?? 0,
                                    ConNo = (p.ThanhTien ?? 0) - (p.DaTraHang ?? 0) - (p.DaThanhToan ?? 0)
                                }).OrderBy(p => p.NgayChungTu).ThenBy(p => p.SoChungTu).ToList();
                    if (data != null)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                        ServiceObject.ObjectValue = data.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                ServiceObject.Description = ex.Message;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;
        }
        /// <summary>
        /// Same pattern as GetGiaoHangChuaThanhToan, but the balance is TienHoaHong less
        /// TienHoaHongDaChi, which CapNhatThanhToanFromChungTuQuyChiTiet raises for CHI_HOAHONG
        /// lines. The filter is on the beneficiary ThuHuongHoaHong_Id, with 0 meaning all, while
        /// TenNhanVien still names the note's staff member through the same inner join.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewGiaoHangChuaChiHoaHong>> GetGiaoHangChuaChiHoaHong(List<int> ChiNhanh_Ids, int ThuHuongHoaHong_Id, DateTime TuNgay, DateTime DenNgay)
        {
            TimeSpan t1 = new TimeSpan(0, 0, 0);
            TuNgay = TuNgay.Date + t1;
            t1 = new TimeSpan(23, 59, 59);
            DenNgay = DenNgay.Date + t1;
            ServiceObjectRepsonse<List<ViewGiaoHangChuaChiHoaHong>> ServiceObject = new ServiceObjectRepsonse<List<ViewGiaoHangChuaChiHoaHong>>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    var data = (from p in _db.GiaoHangs
                                where (ThuHuongHoaHong_Id == 0 || p.ThuHuongHoaHong_Id == ThuHuongHoaHong_Id) && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value) && p.NgayChungTu >= TuNgay && p.NgayChungTu <= DenNgay && (p.TienHoaHong ?? 0) - (p.TienHoaHongDaChi ?? 0) != 0
                                join y in _db.DoiTuongs on p.NhanVien_Id equals y.Id
                                select new ViewGiaoHangChuaChiHoaHong
                                {
                                    Id = p.Id,
                                    SoChungTu = p.SoChungTu,
                                    NgayChungTu = p.NgayChungTu,
                                    TenNhanVien = y.Ten.Trim(),
                                    DienGiai = p.DienGiai,
                                    ThanhTien = p.ThanhTien ?? 0,
                                    HoaHong = p.TienHoaHong ?? 0,
                                    HoaHongDaChi = p.TienHoaHongDaChi ?? 0,
                                    ConNo = (p.TienHoaHong ?? 0) - (p.TienHoaHongDaChi ?? 0)
                                }).OrderBy(p => p.NgayChungTu).ThenBy(p => p.SoChungTu).ToList();
                    if (data != null)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                        ServiceObject.ObjectValue = data.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                ServiceObject.Description = ex.Message;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;
        }
        /// <summary>
        /// Builds the print rows of one delivery note, reading the header values once and repeating
        /// them on every line row. With IsTongHop, rows are merged by material name, width, length
        /// and price, and quantities and amounts are summed.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewReportPhieuGiaoHang>> GetDataPhieuGiaoHang(Guid GiaoHang_Id, bool IsTongHop)
        {
            ServiceObjectRepsonse<List<ViewReportPhieuGiaoHang>> ServiceObject = new ServiceObjectRepsonse<List<ViewReportPhieuGiaoHang>>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    var xuatkho = _db.GiaoHangs.FirstOrDefault(x => x.Id == GiaoHang_Id);
                    if (xuatkho == null)
                    {
                        // A missing note returns NotFound with no Description.
                        ServiceObject.StatusCode = ServiceResponseStatusCode.NotFound;
                        return ServiceObject;
                    }

                    // A note without NgayChungTu also fails: ngayChungTu.Value throws, and the
                    // method ends in Error.
                    var ngayChungTu = xuatkho.NgayChungTu;
                    // The creator may be null. The projection then throws, and the method
                    // returns Error with the stack trace in Description. A missing customer leaves
                    // its name and phone empty.
                    var khachhang = _db.DoiTuongs.FirstOrDefault(x => x.Id == xuatkho.KhachHang_Id);
                    var tenKhachHang = khachhang != null ? khachhang.Ten : null;
                    var dienThoaiKhachHang = khachhang != null ? khachhang.DienThoai : null;
                    var nguoilap = _db.DoiTuongs.FirstOrDefault(x => x.Id == xuatkho.NhanVien_Id);

                    // The inner join on ChatLieus leaves out any line without a material or whose
                    // material row is missing, so such lines are neither printed nor summed.
                    var list = (from p in from x in _db.GiaoHangChiTiets where x.GiaoHang_Id == xuatkho.Id select x
                                join y in _db.ChatLieus on p.ChatLieu_Id equals y.Id
                                select new ViewReportPhieuGiaoHang
                                {
                                    SoChungTu = xuatkho.SoChungTu,
                                    NgayChungTu = ngayChungTu.Value,
                                    TenKhachHang = tenKhachHang,
                                    DiaChiKhachHang = xuatkho.DiaChiGiaoHang,
                                    BoPhan = xuatkho.BoPhanGiaoHang,
                                    ChanhXe = xuatkho.ChanhXe,
                                    DienThoaiKhachHang = dienThoaiKhachHang,
                                    NguoiDatHang = xuatkho.NguoiDatHang,
                                    MaCT = xuatkho.MaCT,
                                    ThoiGianGiaoHang = xuatkho.ThoiGianGiaoHang,
                                    DaThanhToan = xuatkho.DaThanhToan ?? 0,
                                    DaTraHang = xuatkho.DaTraHang ?? 0,
                                    ConLai = (xuatkho.ThanhTien ?? 0) - (xuatkho.DaThanhToan ?? 0) - (xuatkho.DaTraHang ?? 0),
                                    NguoiLap = nguoilap.Ten,
                                    DienThoaiNguoiLap = nguoilap.DienThoai,
                                    LineNo = p.LineNo,
                                    TenChatLieu = y.Ten,
                                    KhoIn = p.KhoIn ?? 0,
                                    ChieuDai = p.ChieuDai ?? 0,
                                    SoLuong = p.SoLuong ?? 0,
                                    SoM2 = p.SoM2 ?? 0,
                                    DonGia = p.DonGia ?? 0,
                                    TienHang = p.TienHang ?? 0,
                                    TyLeThue = p.TyLeThue ?? 0,
                                    TienThue = p.TienThue ?? 0,
                                    ThanhTien = p.ThanhTien ?? 0,
                                    NoiDungIn = p.NoiDungIn,
                                    GiaCong = p.GiaCong
                                }

                                ).OrderBy(p => p.LineNo).ToList();
                    if (IsTongHop)
                    {
                        // Groups come out in the order their key first appears, and list is
                        // already in LineNo order, so merged rows follow the first line of each
                        // group. Example: two lines of one material with equal width, length and
                        // price and quantities 2 and 3 become one row with SoLuong 5. LineNo
                        // becomes 0, NoiDungIn and GiaCong become empty, and TyLeThue is not
                        // assigned, so it keeps the view's default.
                        list = list.GroupBy(x => new { x.TenChatLieu, x.ChieuDai, x.KhoIn, x.DonGia }).Select(g =>
                        {
                            var ghct = new ViewReportPhieuGiaoHang();
                            ghct.SoChungTu = xuatkho.SoChungTu;
                            ghct.NgayChungTu = ngayChungTu.Value;
                            ghct.TenKhachHang = tenKhachHang;
                            ghct.DiaChiKhachHang = xuatkho.DiaChiGiaoHang;
                            ghct.BoPhan = xuatkho.BoPhanGiaoHang;
                            ghct.ChanhXe = xuatkho.ChanhXe;
                            ghct.DienThoaiKhachHang = dienThoaiKhachHang;
                            ghct.NguoiDatHang = xuatkho.NguoiDatHang;
                            ghct.MaCT = xuatkho.MaCT;
                            ghct.ThoiGianGiaoHang = xuatkho.ThoiGianGiaoHang;
                            ghct.DaThanhToan = xuatkho.DaThanhToan ?? 0;
                            ghct.DaTraHang = xuatkho.DaTraHang ?? 0;
                            ghct.ConLai = (xuatkho.ThanhTien ?? 0) - (xuatkho.DaThanhToan ?? 0) - (xuatkho.DaTraHang ?? 0);
                            ghct.NguoiLap = nguoilap.Ten;
                            ghct.DienThoaiNguoiLap = nguoilap.DienThoai;
                            ghct.LineNo = 0;
                            ghct.TenChatLieu = g.Key.TenChatLieu;
                            ghct.KhoIn = g.Key.KhoIn;
                            ghct.ChieuDai = g.Key.ChieuDai;
                            ghct.SoLuong = g.Sum(x => x.SoLuong);
                            ghct.SoM2 = g.Sum(x => x.SoM2);
                            ghct.DonGia = g.Key.DonGia;
                            ghct.TienHang = g.Sum(x => x.TienHang);
                            ghct.TienThue = g.Sum(x => x.TienThue);
                            ghct.ThanhTien = g.Sum(x => x.ThanhTien);
                            ghct.NoiDungIn = "";
                            ghct.GiaCong = "";
                            return ghct;
                        }).ToList();
                    }
                    ServiceObject.ObjectValue = list;
                    ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                }
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this one appends the stack trace to the message.
                ServiceObject.Description = ex.Message + ex.StackTrace;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;
        }
        /// <summary>
        /// Returns the numeric tail of the highest SoChungTu among notes dated on the same calendar
        /// day as NgayChungTu. The time of day is ignored.
        /// </summary>
        public ServiceValueResponse<int> SelectSoChungTuGiaoHangMax(DateTime NgayChungTu)
        {
            ServiceValueResponse<int> ServiceObject = new ServiceValueResponse<int>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    // Ordering is by string, so the chosen number is the largest in text order,
                    // not by its numeric tail.
                    var sochungtu = _db.GiaoHangs.Where(p => p.NgayChungTu.Value.Year == NgayChungTu.Year && p.NgayChungTu.Value.Month == NgayChungTu.Month && p.NgayChungTu.Value.Day == NgayChungTu.Day).OrderByDescending(p => p.SoChungTu).Select(p => p.SoChungTu).FirstOrDefault();
                    // A day with no note, or a number shorter than five characters, yields 0 with
                    // Success.
                    if (sochungtu == null || sochungtu.Length < 5)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                        ServiceObject.ObjectValue = 0;
                        return ServiceObject;
                    }
                    // The last five characters must be digits, so a number ending in 00042 gives
                    // 42. A non-numeric tail makes int.Parse throw, which ends in Error.
                    var str = sochungtu.Substring(sochungtu.Length - 5);
                    var sochungtuInt = int.Parse(str);
                    ServiceObject.StatusCode = ServiceResponseStatusCode.Success;
                    ServiceObject.ObjectValue = sochungtuInt;
                    return ServiceObject;
                }
            }
            catch (Exception ex)
            {
                ServiceObject.Description = ex.Message;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;
        }
        /// <summary>
        /// Sets the invoice request flag and its text. The note is already tracked from the query,
        /// so Attach changes nothing. Setting the state to Modified marks every property as
        /// modified, so SaveChanges writes the whole row and returns 1 even when the values are
        /// unchanged.
        /// </summary>
        public ServiceResponse UpdateGiaoHang_ThongTinXuatHoaDon(Guid GiaoHangId, bool isXuatHoaDon, string thongTinXuatHoaDon)
        {
            ServiceResponse ServiceObject = new ServiceResponse();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    GiaoHang data = _db.GiaoHangs.FirstOrDefault(x => x.Id == GiaoHangId);

                    if (data == null)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.NotFound;
                        ServiceObject.Description = "Chứng từ này không tồn tại!";
                        return ServiceObject;
                    }

                    _db.GiaoHangs.Attach(data);
                    _db.Entry(data).State = System.Data.Entity.EntityState.Modified;
                    data.XuatHoaDon = isXuatHoaDon;
                    data.ThongTinXuatHoaDon = thongTinXuatHoaDon;

                    int numOfRowUpdate = _db.SaveChanges();
                    if (numOfRowUpdate > 0)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.Success;

                    }
                }
            }
            catch (Exception ex)
            {
                ServiceObject.Description = ex.Message;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;
        }
        /// <summary>
        /// Flips the delivered flag only when it really changes state, with null counting as not
        /// delivered. Example: null with value false is Invalid, while null with true saves true.
        /// Both directions record NhanVien_Id and the current time as the confirmation, which
        /// GetListGiaoHang joins to show the confirmer's name.
        /// </summary>
        public ServiceResponse UpdateGiaoHang_IsDaGiaoHang(Guid GiaoHang_Id, bool value, int NhanVien_Id)
        {
            ServiceResponse ServiceObject = new ServiceResponse();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    GiaoHang data = _db.GiaoHangs.FirstOrDefault(x => x.Id == GiaoHang_Id);

                    if (data == null)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.NotFound;
                        ServiceObject.Description = "Chứng từ này không tồn tại!";
                        return ServiceObject;
                    }

                    if (data.IsDaGiaoHang == true && value)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.Invalid;
                        ServiceObject.Description = "Phiếu giao hàng đã được xác nhận đã giao hàng trước đó rồi!";
                        return ServiceObject;
                    }
                    if (data.IsDaGiaoHang != true && !value)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.Invalid;
                        ServiceObject.Description = "Phiếu giao hàng đã được xác nhận chưa giao hàng trước đó rồi!";
                        return ServiceObject;
                    }
                    // As in UpdateGiaoHang_ThongTinXuatHoaDon, Attach does nothing on the tracked
                    // entity and the Modified state makes SaveChanges write every column.
                    _db.GiaoHangs.Attach(data);
                    _db.Entry(data).State = System.Data.Entity.EntityState.Modified;
                    data.IsDaGiaoHang = value;
                    data.NguoiXacNhanDaGiaoHang = NhanVien_Id;
                    data.ThoiGianXacNhanGiaoHang = DateTime.Now;

                    int numOfRowUpdate = _db.SaveChanges();
                    if (numOfRowUpdate > 0)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.Success;

                    }
                }
            }
            catch (Exception ex)
            {
                ServiceObject.Description = ex.Message;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;
        }
        /// <summary>
        /// Follows the same rules as UpdateGiaoHang_IsDaGiaoHang, applied to the invoice-issued
        /// flag. It records NguoiXacNhanDaXuatHoaDon and ThoiGianXacNhanXuatHoaDon, which
        /// GetListGiaoHang joins to show the invoice confirmer.
        /// </summary>
        public ServiceResponse UpdateGiaoHang_IsDaXuatHoaDon(Guid GiaoHang_Id, bool value, int NhanVien_Id)
        {
            ServiceResponse ServiceObject = new ServiceResponse();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    GiaoHang data = _db.GiaoHangs.FirstOrDefault(x => x.Id == GiaoHang_Id);

                    if (data == null)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.NotFound;
                        ServiceObject.Description = "Chứng từ này không tồn tại!";
                        return ServiceObject;
                    }

                    if (data.IsDaXuatHoaDon == true && value)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.Invalid;
                        ServiceObject.Description = "Phiếu giao hàng đã được xác nhận đã xuất hóa đơn trước đó rồi!";
                        return ServiceObject;
                    }
                    if (data.IsDaXuatHoaDon != true && !value)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.Invalid;
                        ServiceObject.Description = "Phiếu giao hàng đã được xác nhận chưa xuất hóa đơn trước đó rồi!";
                        return ServiceObject;
                    }
                    _db.GiaoHangs.Attach(data);
                    _db.Entry(data).State = System.Data.Entity.EntityState.Modified;
                    data.IsDaXuatHoaDon = value;
                    data.NguoiXacNhanDaXuatHoaDon = NhanVien_Id;
                    data.ThoiGianXacNhanXuatHoaDon = DateTime.Now;

                    int numOfRowUpdate = _db.SaveChanges();
                    if (numOfRowUpdate > 0)
                    {
                        ServiceObject.StatusCode = ServiceResponseStatusCode.Success;

                    }
                }
            }
            catch (Exception ex)
            {
                ServiceObject.Description = ex.Message;
                ServiceObject.StatusCode = ServiceResponseStatusCode.Error;
            }
            return ServiceObject;
        }
    }
}
