/*
 * Stores and reads cash vouchers (ChungTuQuy) and their detail lines (ChungTuQuyChiTiet). Each
 * public method opens its own QUARIRELEntities context, disposes it before returning, and turns
 * any exception into an Exception status carrying the message. Insert, update and delete first
 * stage the voucher and all its lines in one context and commit them with a single SaveChanges.
 * Only after a successful save are the affected lines passed to
 * GiaoHangService.CapNhatThanhToanFromChungTuQuyChiTiet, with "+" for lines being applied and "-"
 * for lines being taken back. The query methods share the private ListChiTiet projection, which
 * adds type, object and note-type names to each line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;

namespace WIN_PROJECT.Services
{
    /// <summary>
    ///  Class ChungTuQuyService
    /// </summary>
    public class ChungTuQuyService
    {
        /// <summary>
        /// Khởi tạo Services
        /// </summary>
        private CongNoService _CongNoService;
        /// <summary>
        /// Created once in the constructor and shared by every call made on this instance.
        /// </summary>
        private TonQuyService _TonQuyService;
        private GiaoHangService _GiaoHangService;

        /// <summary>
        /// Khởi tạo Class
        /// </summary>
        public ChungTuQuyService()
        {
            _TonQuyService = new TonQuyService();
            _CongNoService = new CongNoService();
            _GiaoHangService = new GiaoHangService();
        }

        /// <summary>
        /// GetIdBySoChungTu
        /// </summary>
        /// <param name="SoChungTu"></param>
        /// <returns></returns>
        public Guid GetIdBySoChungTu(string SoChungTu)
        {
            // Any exception gives Guid.Empty, the same result as a missing number, so callers
            // cannot tell the two apart. SingleOrDefault also throws when two vouchers share the
            // number, which lands here too.
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    var data = _db.ChungTuQuys.SingleOrDefault(p => p.SoChungTu == SoChungTu);
                    if (data != null)
                    {
                        return data.Id;
                    } 
                }
            }
            catch (Exception)
            {
            }
            return Guid.Empty;
        }

        /// <summary>
        /// GetListLoaiThuChi
        /// </summary>
        /// <param name="Loai"></param>
        /// <returns></returns>
        public ServiceObjectRepsonse<List<LoaiThuChi>> GetListLoaiThuChi(string Loai)
        {
            ServiceObjectRepsonse<List<LoaiThuChi>> response = new ServiceObjectRepsonse<List<LoaiThuChi>>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    // ToList loads the whole table first, so the filter, Substring and ordering
                    // run in memory. An empty Loai keeps every active type; otherwise an Id's
                    // first three characters must equal Loai, e.g. Loai "THU" matches
                    // "THU_CONGNO". An Id shorter than three characters makes Substring throw,
                    // which becomes an Exception status.
                    var data = _db.LoaiThuChis.ToList().Where(x => x.Active && (Loai == "" || x.Id.Substring(0, 3) == Loai)).OrderBy(p => p.Id.Substring(0, 3)).ThenBy(p => p.ThuTu);
                    // Where never returns null, so a filter that matches nothing still gives
                    // Success with an empty list.
                    if (data != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = data.ToList(); 
                    } 
                }
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }

        /// <summary>
        /// GetLoaiThuChi
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public ServiceObjectRepsonse<LoaiThuChi> GetLoaiThuChi(string Id)
        {
            ServiceObjectRepsonse<LoaiThuChi> response = new ServiceObjectRepsonse<LoaiThuChi>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    var data = _db.LoaiThuChis.SingleOrDefault(p => p.Id == Id);
                    // On no match, StatusCode is never set to Success and ObjectValue stays unset.
                    if (data != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = data; 
                    } 
                }
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }

        /// <summary>
        /// SelectSoChungTuQuyMax
        /// </summary>
        /// <param name="NgayChungTu"></param>
        /// <param name="LoaiChungTuQuy"></param>
        /// <returns></returns>
        public ServiceValueResponse<int> SelectSoChungTuQuyMax(DateTime NgayChungTu, int LoaiChungTuQuy)
        {
            ServiceValueResponse<int> response = new ServiceValueResponse<int>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    // Finds the greatest SoChungTu, compared as a string, among vouchers of the
                    // same type whose date falls on the same calendar day as NgayChungTu. The time
                    // of day is ignored.
                    var SoChungTuQuyMax = (from row in _db.ChungTuQuys
                                              where (row.LoaiChungTuQuy == LoaiChungTuQuy && row.NgayChungTu.Value.Year == NgayChungTu.Year && row.NgayChungTu.Value.Month == NgayChungTu.Month && row.NgayChungTu.Value.Day == NgayChungTu.Day)
                                              orderby row.SoChungTu descending
                                              select row.SoChungTu
                                               ).FirstOrDefault();

                    // No voucher that day, or a number too short to hold a five-character tail,
                    // counts as sequence 0.
                    if(SoChungTuQuyMax == null || SoChungTuQuyMax.Length < 5)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = 0;
                        return response;
                    }

                    // The last five characters are read as the sequence, e.g. "ABC00012" gives
                    // "00012" and then 12. A tail that is not digits makes int.Parse throw, and
                    // the method returns an Exception status instead of a number.
                    string stringSoChungTu = SoChungTuQuyMax.Substring(SoChungTuQuyMax.Length - 5);
                    int valueSTT = int.Parse(stringSoChungTu);

                    response.StatusCode = ServiceResponseStatusCode.Success;
                    response.ObjectValue = valueSTT;
                }
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }

        /// <summary>
        /// Cập nhật Chứng Từ Thu
        /// </summary>
        /// <param name="q"></param>
        /// <returns></returns>
        public ServiceObjectRepsonse<ChungTuQuy> InsertChungTuQuy(ChungTuQuy q, List<ChungTuQuyChiTiet> chitietList)
        {
            ServiceObjectRepsonse<ChungTuQuy> response = new ServiceObjectRepsonse<ChungTuQuy>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    // A number already in use stops the insert before anything is staged, so
                    // nothing is saved.
                    bool exist = _db.ChungTuQuys.Any(x => x.SoChungTu == q.SoChungTu);
                    if (exist)
                    {
                        response.StatusCode = ServiceResponseStatusCode.DataExist;
                        response.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }

                    // The voucher and its lines are only staged here. Nothing reaches the database
                    // until SaveChanges, which writes them together.
                    _db.ChungTuQuys.Add(q);

                    // Cập nhật tồn quỹ
                    var requestQuy = _TonQuyService.CreateRequestTonQuy(q, "+");
                    // Cập nhật Chứng từ chi tiết
                    foreach (var item in chitietList)
                    {
                        _db.ChungTuQuyChiTiets.Add(item);
                    }

                    int result = _db.SaveChanges();
                    // Delivery payments are updated only after the save succeeds and through a
                    // separate service, which catches its own errors: the voucher is reported saved
                    // whatever those calls return.
                    if (result > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = q;

                        // Cập nhật thu chi cho Giao hàng
                        foreach (var item in chitietList)
                        {
                            // Each new line is applied with "+" once the rows exist in the
                            // database.
                            _GiaoHangService.CapNhatThanhToanFromChungTuQuyChiTiet(item, "+");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }

        /// <summary>
        /// Cập Nhật Chứng Từ Thu
        /// </summary>
        /// <param name="q"></param>
        /// <returns></returns>
        public ServiceObjectRepsonse<ChungTuQuy> UpdateChungTuQuy(ChungTuQuy q, List<ChungTuQuyChiTiet> chitietList)
        {
            ServiceObjectRepsonse<ChungTuQuy> response = new ServiceObjectRepsonse<ChungTuQuy>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    // The voucher's own row is excluded, so keeping its number is allowed, while
                    // taking another voucher's number is refused.
                    bool exist = _db.ChungTuQuys.Any(x => x.SoChungTu == q.SoChungTu && x.Id != q.Id);
                    if (exist)
                    {
                        response.StatusCode = ServiceResponseStatusCode.DataExist;
                        response.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }

                    // target is tracked by this context. It is passed to CreateRequestTonQuy with
                    // "-" while it still holds the stored values, before SetValues below
                    // overwrites them.
                    var target = _db.ChungTuQuys.FirstOrDefault(x => x.Id == q.Id);
                    if (target == null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.NotFound;
                        response.Description = "Chứng từ này không tồn tại!";
                        return response;
                    }

                    // Xóa bỏ tác động tồn quỹ cũ
                    var requestQuyOutTarget = _TonQuyService.CreateRequestTonQuy(target, "-");

                    // Copies q's scalar values onto the tracked row, so SaveChanges writes only
                    // the columns that changed.
                    _db.Entry(target).CurrentValues.SetValues(q);

                    // Cập Nhật tồn quỹ mới
                    var requestQuyIntarget = _TonQuyService.CreateRequestTonQuy(q, "+");
                    // The stored lines are removed and replaced by chitietList. The list is kept
                    // so that those old lines can be reversed after the save.
                    var list = _db.ChungTuQuyChiTiets.Where(p => p.ChungTuQuy_Id == q.Id).ToList();
                    foreach (var item in list)
                    {
                        _db.ChungTuQuyChiTiets.Remove(item);
                    }

                    foreach (var item in chitietList)
                    {
                        _db.ChungTuQuyChiTiets.Add(item);
                    }

                    // The voucher changes, the line deletions and the line inserts are committed
                    // together. If the save throws, none of them is kept and GiaoHangService is
                    // not called.
                    int result = _db.SaveChanges();
                    if (result > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = q;

                        // Cập nhật lại thu chi cho Giao hàng
                        foreach (var item in list)
                        {
                            // Old lines are reversed with "-" before the new lines are applied
                            // with "+". The earlier lines' effect is withdrawn first, then the
                            // current lines' effect is added.
                            _GiaoHangService.CapNhatThanhToanFromChungTuQuyChiTiet(item, "-");
                        }

                        foreach (var item in chitietList)
                        {
                            _GiaoHangService.CapNhatThanhToanFromChungTuQuyChiTiet(item, "+");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }

        /// <summary>
        /// Cập nhật mã tham chiếu cho ChungTuQuyChiTiet
        /// Khi tiến hành rút tiền (kéo ra khỏi đối tượng phiếu thu tiền)
        /// </summary>
        /// <param name="ChiTiet_Id">Id cũ</param>
        /// <param name="ThamChieu_Id">Id mới</param>
        /// <returns></returns>
        public ServiceResponse CapNhatThamChieuCTQChiTiet(Guid ChiTiet_Id, Guid ThamChieu_Id)
        {
            ServiceResponse response = new ServiceResponse();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    ChungTuQuyChiTiet chitietcu;
                    // The old line is read through a separate, short-lived context. Find in _db
                    // would return the same tracked object that is changed below, and chitietcu
                    // would then carry the new reference instead of the old one.
                    using (QUARIRELEntities _dbCu = new QUARIRELEntities())
                    {
                        chitietcu = _dbCu.ChungTuQuyChiTiets.Find(ChiTiet_Id);
                    }
                    var updatetarget = _db.ChungTuQuyChiTiets.Find(ChiTiet_Id);
                    if (updatetarget != null)
                    {
                        updatetarget.ThamChieu_Id = ThamChieu_Id;
                        // The SaveChanges result is not checked. The calls below run whenever the
                        // line was found.
                        _db.SaveChanges();

                        // Cập nhật thu chi cho Giao hàng
                        _GiaoHangService.CapNhatThanhToanFromChungTuQuyChiTiet(chitietcu, "-");
                        // The line is taken back under its old reference and applied under its new
                        // one, so the delivery-payment effect moves from one document to the
                        // other. If ChiTiet_Id is not found, nothing happens and no Success status
                        // is set.
                        _GiaoHangService.CapNhatThanhToanFromChungTuQuyChiTiet(updatetarget, "+");

                        response.StatusCode = ServiceResponseStatusCode.Success; 
                    }
                }
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }

        /// <summary>
        /// Xóa Thông Tin Chứng Từ
        /// </summary>
        /// <param name="q"></param>
        /// <returns></returns>
        public ServiceResponse DeleteChungTuQuy(ChungTuQuy q)
        {
            ServiceResponse response = new ServiceResponse();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    // Xóa hết các chi tiết của quỹ
                    var list = _db.ChungTuQuyChiTiets.Where(p => p.ChungTuQuy_Id == q.Id).ToList();
                    // ToList never returns null. An empty list just skips the removal and the
                    // later reversal.
                    if (list != null && list.Count() > 0)
                    {
                        foreach (var item in list)
                        {
                            _db.ChungTuQuyChiTiets.Remove(item);
                        }
                    }

                    // Cập nhật tồn quỹ
                    var requestQuy = _TonQuyService.CreateRequestTonQuy(q, "-");

                    // q comes from the caller without tracking. Attach followed by Remove marks it
                    // deleted without reloading it. If no row with q.Id exists, SaveChanges throws
                    // and the method returns an Exception status.
                    _db.ChungTuQuys.Attach(q);
                    _db.ChungTuQuys.Remove(q);

                    // The lines and the voucher are deleted in one commit.
                    int result = _db.SaveChanges();
                    if (result > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;

                        // Cập nhật thu chi cho Giao hàng
                        foreach (var item in list)
                        {
                            // Uses the lines loaded before deletion; they are reversed only after
                            // the rows are gone.
                            _GiaoHangService.CapNhatThanhToanFromChungTuQuyChiTiet(item, "-");
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }        

        /// <summary>
        /// The cash voucher lines that reference the given document (ThamChieu_Id), in date
        /// order. Type, object and note-type names are empty when their row is missing.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewChungTuQuyChiTiet>> GetListChungTuQuyChiTiet_ChungTuThamChieu_Id(Guid ChungTuThamChieu_Id)
        {
            ServiceObjectRepsonse<List<ViewChungTuQuyChiTiet>> response = new ServiceObjectRepsonse<List<ViewChungTuQuyChiTiet>>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    // A document that no line references gives Success with an empty list.
                    response.ObjectValue = ListChiTiet(_db, _db.ChungTuQuyChiTiets.Where(x => x.ThamChieu_Id == ChungTuThamChieu_Id));
                    response.StatusCode = ServiceResponseStatusCode.Success;
                }
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }

        /// <summary>
        /// The lines of one voucher, each with the number, date and what is still owed of the
        /// document it references: a delivery note (less what was returned and paid; its
        /// commission for CHI_HOAHONG), a goods receipt, an advance line or a payroll line.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewChungTuQuyChiTiet>> GetListChungTuQuyChiTiet(Guid ChungTuQuy_Id)
        {
            ServiceObjectRepsonse<List<ViewChungTuQuyChiTiet>> response = new ServiceObjectRepsonse<List<ViewChungTuQuyChiTiet>>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    var data = ListChiTiet(_db, _db.ChungTuQuyChiTiets.Where(x => x.ChungTuQuy_Id == ChungTuQuy_Id));
                    // Lines with no reference keep empty number, date and amount-owed fields.
                    foreach (var item in data.Where(x => x.ThamChieu_Id.HasValue))
                    {
                        Guid id = item.ThamChieu_Id.Value;
                        var gh = _db.GiaoHangs.FirstOrDefault(x => x.Id == id);
                        // A goods receipt is looked up only when no delivery note has the Id.
                        // Advance and payroll lines are queried every time, so each referenced
                        // line costs up to four queries.
                        var nk = gh == null ? _db.NhapKhoes.FirstOrDefault(x => x.Id == id) : null;
                        // Advance balance is SoTien minus DaChi, with nulls counted as 0, e.g. 800
                        // - 500 gives 300.
                        var tu = (from ct in _db.TamUngChiTiets
                                  where ct.Id == id
                                  join t in _db.TamUngs on ct.TamUng_Id equals t.Id
                                  select new { t.SoChungTu, t.NgayChungTu, ConNo = (ct.SoTien ?? 0) - (ct.DaChi ?? 0) }).FirstOrDefault();
                        // Payroll balance is ThucLinh minus DaChiLuong, with nulls counted as 0.
                        var bl = (from ct in _db.BangLuongChiTiets
                                  where ct.Id == id
                                  join b in _db.BangLuongs on ct.BangLuong_Id equals b.Id
                                  select new { b.SoChungTu, b.NgayChungTu, ConNo = (ct.ThucLinh ?? 0) - (ct.DaChiLuong ?? 0) }).FirstOrDefault();
                        // The first match wins, in the order delivery note, goods receipt, advance
                        // line, payroll line. If no table has the Id, the reference fields stay
                        // empty.
                        if (gh != null)
                        {
                            item.SoChungTuThamChieu = gh.SoChungTu;
                            item.NgayThamChieu = gh.NgayChungTu;
                            // Commission lines show the unpaid commission, e.g. TienHoaHong 500
                            // and TienHoaHongDaChi 200 give 300. Other lines show ThanhTien minus
                            // returned and paid, e.g. 1000 - 100 - 300 gives 600. Nulls count as
                            // 0.
                            item.ThamChieuConNo = item.LoaiThuChi_Id == "CHI_HOAHONG" ? (gh.TienHoaHong ?? 0) - (gh.TienHoaHongDaChi ?? 0) : (gh.ThanhTien ?? 0) - (gh.DaTraHang ?? 0) - (gh.DaThanhToan ?? 0);
                        }
                        else if (nk != null)
                        {
                            item.SoChungTuThamChieu = nk.SoChungTu;
                            item.NgayThamChieu = nk.NgayChungTu;
                            item.ThamChieuConNo = nk.ThanhTien - nk.DaThanhToan;
                        }
                        else if (tu != null)
                        {
                            item.SoChungTuThamChieu = tu.SoChungTu;
                            item.NgayThamChieu = tu.NgayChungTu;
                            item.ThamChieuConNo = tu.ConNo;
                        }
                        else if (bl != null)
                        {
                            item.SoChungTuThamChieu = bl.SoChungTu;
                            item.NgayThamChieu = bl.NgayChungTu;
                            item.ThamChieuConNo = bl.ConNo;
                        }
                    }
                    response.StatusCode = ServiceResponseStatusCode.Success;
                    response.ObjectValue = data;
                }
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }

        /// <summary>
        /// The customer's receipt lines (THU_CONGNO) of the given branch that reference no
        /// document yet, oldest first, for linking to a delivery note.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewChungTuQuyChiTietChuaThamChieu>> GetListChungTuQuyChiTietChuaThamChieu(int ChiNhanh_Id, int KhachHang_Id)
        {
            ServiceObjectRepsonse<List<ViewChungTuQuyChiTietChuaThamChieu>> response = new ServiceObjectRepsonse<List<ViewChungTuQuyChiTietChuaThamChieu>>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    // The inner join to ChungTuQuys drops lines whose voucher row is missing. The
                    // branch join is a left join, so MaChiNhanh is null when the branch row is
                    // missing.
                    response.ObjectValue = (from x in _db.ChungTuQuyChiTiets
                                            where x.LoaiThuChi_Id == "THU_CONGNO" && x.DoiTuong_Id == KhachHang_Id && x.ChiNhanh_Id == ChiNhanh_Id && x.ThamChieu_Id == null
                                            join c in _db.ChungTuQuys on x.ChungTuQuy_Id equals c.Id
                                            join jcn in _db.ChiNhanhs on x.ChiNhanh_Id equals jcn.Id into gcn
                                            from cn in gcn.DefaultIfEmpty()
                                            orderby c.NgayChungTu
                                            select new ViewChungTuQuyChiTietChuaThamChieu
                                            {
                                                ChungTuQuy_Id = c.Id,
                                                ChungTuQuyChiTiet_Id = x.Id,
                                                MaChiNhanh = cn.Ma,
                                                SoChungTu = c.SoChungTu,
                                                NgayChungTu = c.NgayChungTu,
                                                SoTien = x.SoTien,
                                                DienGiai = x.DienGiai
                                            }).ToList();
                    response.StatusCode = ServiceResponseStatusCode.Success;
                }
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }

        /// <summary>
        /// Builds one database query from the given line filter, with left joins so lines without a
        /// matching type, object or note type are kept. It must run while _db is open; ToList reads
        /// the rows before the caller disposes the context.
        /// </summary>
        private static List<ViewChungTuQuyChiTiet> ListChiTiet(QUARIRELEntities _db, IQueryable<ChungTuQuyChiTiet> lines)
        {
            return (from x in lines
                    join jl in _db.LoaiThuChis on x.LoaiThuChi_Id equals jl.Id into gl
                    from l in gl.DefaultIfEmpty()
                    join jd in _db.DoiTuongs on x.DoiTuong_Id equals jd.Id into gd
                    from d in gd.DefaultIfEmpty()
                    join jg in _db.LoaiGhiChuThuChis on x.LoaiGhiChuThuChi_Id equals jg.Id into gg
                    from g in gg.DefaultIfEmpty()
                    orderby x.NgayThang
                    select new ViewChungTuQuyChiTiet
                    {
                        Id = x.Id,
                        ChungTuQuy_Id = x.ChungTuQuy_Id,
                        LoaiThuChi_Id = x.LoaiThuChi_Id,
                        TenLoaiThuChi = l.Ten,
                        DoiTuong_Id = x.DoiTuong_Id,
                        MaDoiTuong = d.MaDoiTuong,
                        TenDoiTuong = d.Ten,
                        ThamChieu_Id = x.ThamChieu_Id,
                        SoTien = x.SoTien,
                        LoaiGhiChuThuChi_Id = x.LoaiGhiChuThuChi_Id,
                        TenLoaiGhiChuThuChi = g.Ten,
                        DienGiai = x.DienGiai
                    }).ToList();
        }

        /// <summary>
        /// GetChungTuQuyById
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public ServiceObjectRepsonse<ChungTuQuy> GetChungTuQuyById(Guid Id)
        {
            ServiceObjectRepsonse<ChungTuQuy> response = new ServiceObjectRepsonse<ChungTuQuy>();
            try
            {
                using (QUARIRELEntities _db = new QUARIRELEntities())
                {
                    // On no match, StatusCode is never set to Success and ObjectValue stays unset.
                    // A duplicate Id makes SingleOrDefault throw.
                    var data = _db.ChungTuQuys.SingleOrDefault(p => p.Id == Id);
                    if (data != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = data; 
                    } 
                }
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }
    }
}
