/*
 * Builds debt figures for customers, suppliers and employee salaries from the tables reached
 * through QUARIRELEntities, and wraps them in response objects. The CreateRequestCongNo overloads
 * only copy a document's branch, partner, date and amount into a RequestUpdateCongNo, putting the
 * amount in the field that fits the document kind. The ledger and summary reports share one path.
 * GetPhatSinhKhachHang or GetPhatSinhNhaCungCap sums movements per partner and branch into
 * ViewCongNo rows through GetCongNoRow. GetCongNoTongHop adds the stored opening balances and
 * turns those rows into summary rows, while GetSoCongNo carries a running balance down the detail
 * rows. GetCongNoHanMuc reads the customer ledger to compare the closing debt with the credit
 * limit, and the other public database methods catch every exception and put its message and an
 * Error status in the response.
 */
using System;
namespace WIN_PROJECT.Services
{
    using System.Collections.Generic;
    using System.Linq;
    using WIN_PROJECT.Common.Response;
    using WIN_PROJECT.Common.Sercuritys;
    using WIN_PROJECT.Document;
    using WIN_PROJECT.Models.Base;
    using WIN_PROJECT.Models.Enum;
    public partial class CongNoService
    {
        #region QUARIREL-CongNo
        /// <summary>
        /// Compares customer KhachHang_Id's limit HanMucNo with the closing balance of its ledger
        /// over every branch in Session.currentListChiNhanh except Id 0. At most one of ConDuocNo
        /// and DaVuotQua ends up non-zero. For example, limit 100 and debt 30 give ConDuocNo 70 and
        /// DaVuotQua 0, while limit 100 and debt 130 give ConDuocNo 0 and DaVuotQua 30. An unknown
        /// customer, or any exception, returns the dto as it was filled up to that point.
        /// </summary>
        public ViewCongNoHanMuc GetCongNoHanMuc(int KhachHang_Id)
        {
            // The dto is created before the try, so the early return and the catch both hand back
            // this same object with whatever fields were already set.
            ViewCongNoHanMuc dto = new ViewCongNoHanMuc();
            try
            {
                // A new DoiTuongService is made on each call. A customer that is not found shows
                // up as a null ObjectValue, which is checked next.
                ServiceObjectRepsonse<DoiTuong> kh = new WIN_PROJECT.Services.DoiTuongService().GetKhachHangById(KhachHang_Id);
                if (kh.ObjectValue == null)
                {
                    return dto;
                }
                // A customer with no limit is treated as limit 0, so any positive debt lands in
                // DaVuotQua.
                dto.HanMucNo = kh.ObjectValue.HanMucNo ?? 0;

                // Entries with Id 0 in the session's branch list are skipped. The remaining ids
                // are the branches whose documents and opening balances enter the ledger.
                List<int> ids =  (from x in Session.currentListChiNhanh where x.Id != 0 select x.Id).ToList();
                // The ledger is read over a fixed date range rather than up to the current date.
                // Its last row therefore holds the balance after every document inside that range,
                // added to the opening balance built from everything before the range start.
                ServiceObjectRepsonse<List<ViewBaoCaoCongNoChiTiet>> cndoisos = GetBaoCaoCongNoKhachHangChiTiet(ids, new DateTime(2018, 3, 1), new DateTime(2030, 1, 1), KhachHang_Id);

                // The closing debt is the TonCuoiKy of the last report row. If the report returns
                // no rows, the closing debt is 0.
                var lastRow = cndoisos.ObjectValue.LastOrDefault();
                // GetSoCongNo always puts the opening row first, so a successful ledger is never
                // empty. When there are no documents, its last row is the opening balance itself.
                dto.NoCuoiKy = lastRow != null ? lastRow.TonCuoiKy : 0;

                // The comparison is strict. A debt equal to the limit falls into the else branch
                // and leaves both ConDuocNo and DaVuotQua at 0.
                if (dto.HanMucNo > dto.NoCuoiKy)
                {
                    dto.ConDuocNo = dto.HanMucNo - dto.NoCuoiKy;
                    dto.DaVuotQua = 0;
                }
                else
                {
                    dto.ConDuocNo = 0;
                    dto.DaVuotQua = dto.NoCuoiKy - dto.HanMucNo;
                }

                return dto;
            }
            catch
            {
                return dto;
            }
        }

        /// <summary>
        /// Maps a goods receipt to a debt update against its supplier: ThanhTien goes to MuaHang,
        /// the same column GetPhatSinhNhaCungCap fills from NhapKhoes. A missing branch becomes 0,
        /// and NgayChungTu.Value throws InvalidOperationException when the receipt has no date.
        /// type is passed through unchanged.
        /// </summary>
        public RequestUpdateCongNo CreateRequestCongNo(NhapKho q, string type)
        {
            var requCongNo = new RequestUpdateCongNo()
            {
                ChiNhanh_Id = q.ChiNhanh_Id ?? 0,
                DoiTuong_Id = q.NhaCungCap_Id,
                NgayChungTu = q.NgayChungTu.Value,

                MuaHang = q.ThanhTien,
                Type = type
            };
            return requCongNo;
        }

        /// <summary>
        /// Only an issue whose LoaiXuat is XuatTraNCC carries an amount, placed in TraHang. Any
        /// other kind of issue yields a request with branch, partner, date and type but no amount
        /// set.
        /// </summary>
        public RequestUpdateCongNo CreateRequestCongNo(XuatKho q, string type)
        {
            var requCongNo = new RequestUpdateCongNo()
            {
                ChiNhanh_Id = q.ChiNhanh_Id ?? 0,
                DoiTuong_Id = q.DoiTuong_Id,
                NgayChungTu = q.NgayChungTu.Value,
                Type = type
            };
            if (q.LoaiXuat == (int)LoaiXuat.XuatTraNCC) requCongNo.TraHang = q.ThanhTien;
            return requCongNo;
        }

        /// <summary>
        /// A payment maps to ThanhToan. The branch and customer fall back to 0 when null, but a
        /// null NgayChungTu or TongThanhToan throws InvalidOperationException.
        /// </summary>
        public RequestUpdateCongNo CreateRequestCongNo(KhachThanhToan q, string type)
        {
            var requCongNo = new RequestUpdateCongNo()
            {
                ChiNhanh_Id = q.ChiNhanh_Id ?? 0,
                DoiTuong_Id = q.KhachHang_Id ?? 0,
                NgayChungTu = q.NgayChungTu.Value,
                ThanhToan = q.TongThanhToan.Value,
                Type = type
            };
            return requCongNo;
        }

        /// <summary>
        /// A customer return maps to TraHang. As with the payment, a null date or ThanhTien throws,
        /// while a missing branch or customer becomes 0.
        /// </summary>
        public RequestUpdateCongNo CreateRequestCongNo(KhachTraHang q, string type)
        {
            var requCongNo = new RequestUpdateCongNo()
            {
                ChiNhanh_Id = q.ChiNhanh_Id ?? 0,
                DoiTuong_Id = q.KhachHang_Id ?? 0,
                NgayChungTu = q.NgayChungTu.Value,
                TraHang = q.ThanhTien.Value,
                Type = type
            };
            return requCongNo;
        }

        /// <summary>
        /// A delivery maps to MuaHang against its customer, matching how GetPhatSinhKhachHang
        /// counts GiaoHangs for KhachHang_Id.
        /// </summary>
        public RequestUpdateCongNo CreateRequestCongNo(GiaoHang q, string type)
        {
            var requCongNo = new RequestUpdateCongNo()
            {
                ChiNhanh_Id = q.ChiNhanh_Id ?? 0,
                DoiTuong_Id = q.KhachHang_Id ?? 0,
                NgayChungTu = q.NgayChungTu.Value,
                MuaHang = q.ThanhTien.Value,
                Type = type
            };
            return requCongNo;
        }

        /// <summary>
        /// The partner here is the commission beneficiary ThuHuongHoaHong_Id, not the buying
        /// customer, and a missing TienHoaHong becomes 0. One delivery can therefore feed two
        /// requests: this one and the plain GiaoHang overload.
        /// </summary>
        public RequestUpdateCongNo CreateRequestCongNoHoaHong(GiaoHang q, string type)
        {
            var requCongNo = new RequestUpdateCongNo()
            {
                ChiNhanh_Id = q.ChiNhanh_Id ?? 0,
                DoiTuong_Id = q.ThuHuongHoaHong_Id ?? 0,
                NgayChungTu = q.NgayChungTu.Value,
                HoaHong = q.TienHoaHong ?? 0,
                Type = type
            };
            return requCongNo;
        }

        /// <summary>
        /// The branch and employee come from the detail line qct, while the date comes from the
        /// header q. The employee's TongThuNhap goes to LuongPhaiTra; a null TongThuNhap or header
        /// date throws.
        /// </summary>
        public RequestUpdateCongNo CreateRequestCongNo(BangLuong q, BangLuongChiTiet qct, string type)
        {

            var requCongNo = new RequestUpdateCongNo()
            {
                ChiNhanh_Id = qct.ChiNhanh_Id ?? 0,
                DoiTuong_Id = qct.NhanVien_Id ?? 0,
                NgayChungTu = q.NgayChungTu.Value,
                LuongPhaiTra = qct.TongThuNhap.Value,
                Type = type
            };
            return requCongNo;
        }

        /// <summary>
        /// Salary summary per employee and branch. DauKy is the stored SoDuDauKyLuongNhanVien
        /// amount, plus payroll TongThuNhap before TuNgay, minus CHI_TAMUNG and CHI_LUONG fund
        /// lines before TuNgay. The period columns take the same three sources from TuNgay to
        /// DenNgay. For example, opening 5,000,000, payroll 8,000,000, advances 2,000,000 and
        /// salary paid 6,000,000 give a closing balance of 5,000,000. Rows are found with
        /// SingleOrDefault here, not through GetCongNoRow.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBaoCaoCongNoLuongNhanVienTongHop>> GetBaoCaoCongNoNhanVienTongHop(
            List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay)
        {
            var responseInfo = new ServiceObjectRepsonse<List<ViewBaoCaoCongNoLuongNhanVienTongHop>>();
            try
            {
                // TuNgay is moved to the start of its day and DenNgay to 23:59:59 of its day. The
                // period filters below compare against these bounds with >= and <=.
                TimeSpan span = new TimeSpan(0, 0, 0);
                TuNgay = TuNgay.Date + span;
                span = new TimeSpan(23, 59, 59);
                DenNgay = DenNgay.Date + span;


                string nam = TuNgay.ToString("yyyyMM");
                // One context serves every query of the report and is disposed when the using
                // block ends.
                using (var context = new QUARIRELEntities())
                {


                    //Lay ra du lieu
                    var query = context.SoDuDauKyLuongNhanViens.Where(p => ChiNhanh_Ids.Contains((int)p.ChiNhanh_Id)).Select(p => new ViewCongNo
                    {
                        ChiNhanh_Id = (int)p.ChiNhanh_Id,
                        DoiTuong_Id = p.DoiTuong_Id,

                        DauKy = (decimal)p.SoTien,
                        LuongPhaiTra = 0,
                        TamUng = 0,
                        LuongDaChi = 0

                    }).ToList();

                    // query is already a list in memory, holding the stored opening rows of the
                    // chosen branches with no date filter. The loops below therefore look up and
                    // add rows in memory. This first loop adds payroll lines dated before TuNgay
                    // to DauKy, grouped by employee and branch.
                    var baolanh = context.BangLuongChiTiets.Where(p => p.NgayChungTu.Value < TuNgay && ChiNhanh_Ids.Contains((int)p.ChiNhanh_Id)).GroupBy(a => new { a.NhanVien_Id, a.ChiNhanh_Id }).Select(a => new { a.Key.NhanVien_Id, a.Key.ChiNhanh_Id, TongThuNhap = a.Sum(b => b.TongThuNhap) }).ToList();
                    foreach (var item in baolanh)
                    {
                        // SingleOrDefault expects at most one row per employee and branch. If two
                        // rows share the same pair, for instance two stored opening rows, it
                        // throws, and the catch turns that into an Error response.
                        var row = query.SingleOrDefault(p => p.DoiTuong_Id == item.NhanVien_Id && p.ChiNhanh_Id == item.ChiNhanh_Id.Value);
                        if (row != null)
                        {
                            // A null grouped sum counts as 0 here, so a payroll group with no
                            // TongThuNhap leaves DauKy unchanged.
                            row.DauKy += item.TongThuNhap ?? 0;
                        }
                        else
                        {
                            query.Add(new ViewCongNo()
                            {
                                ChiNhanh_Id = item.ChiNhanh_Id.Value,
                                DoiTuong_Id = item.NhanVien_Id.Value,
                                DauKy = item.TongThuNhap ?? 0,
                            });
                        }
                    }
                    // Advances (CHI_TAMUNG) paid before TuNgay lower the opening balance. Lines
                    // whose DoiTuong_Id is 0 are not tied to an employee and are left out.
                    var chitiet3 = context.ChungTuQuyChiTiets.Where(p => p.NgayThang < TuNgay && p.LoaiThuChi_Id == "CHI_TAMUNG" && p.DoiTuong_Id != 0 && ChiNhanh_Ids.Contains((int)p.ChiNhanh_Id)).GroupBy(a => new { a.DoiTuong_Id, a.ChiNhanh_Id }).Select(a => new { a.Key.DoiTuong_Id, a.Key.ChiNhanh_Id, SoTien = a.Sum(b => b.SoTien) }).ToList();
                    foreach (var item in chitiet3)
                    {
                        var row = query.SingleOrDefault(p => p.DoiTuong_Id == item.DoiTuong_Id && p.ChiNhanh_Id == item.ChiNhanh_Id.Value);
                        if (row != null)
                        {
                            // For example, an opening row of 3,000,000 with 1,000,000 advanced
                            // before the period leaves DauKy at 2,000,000.
                            row.DauKy -= item.SoTien;
                        }
                        else
                        {
                            // An employee who has only earlier advances, with no stored balance or
                            // earlier payroll, starts the report with a negative DauKy.
                            query.Add(new ViewCongNo()
                            {
                                ChiNhanh_Id = item.ChiNhanh_Id.Value,
                                DoiTuong_Id = item.DoiTuong_Id,
                                DauKy = -item.SoTien
                            });
                        }
                    }
                    // Salary payouts (CHI_LUONG) dated before TuNgay are subtracted from DauKy in
                    // the same way as advances.
                    var chitiet4 = context.ChungTuQuyChiTiets.Where(p => p.NgayThang < TuNgay && p.LoaiThuChi_Id == "CHI_LUONG" && p.DoiTuong_Id != 0 && ChiNhanh_Ids.Contains((int)p.ChiNhanh_Id)).GroupBy(a => new { a.DoiTuong_Id, a.ChiNhanh_Id }).Select(a => new { a.Key.DoiTuong_Id, a.Key.ChiNhanh_Id, SoTien = a.Sum(b => b.SoTien) }).ToList();
                    foreach (var item in chitiet4)
                    {
                        var row = query.SingleOrDefault(p => p.DoiTuong_Id == item.DoiTuong_Id && p.ChiNhanh_Id == item.ChiNhanh_Id.Value);
                        if (row != null)
                        {
                            row.DauKy -= item.SoTien;
                        }
                        else
                        {
                            query.Add(new ViewCongNo()
                            {
                                ChiNhanh_Id = item.ChiNhanh_Id.Value,
                                DoiTuong_Id = item.DoiTuong_Id,
                                DauKy = -item.SoTien
                            });
                        }
                    }

                    // In-period payroll fills LuongPhaiTra, using the inclusive NgayChungTu bounds
                    // from TuNgay to the 23:59:59 DenNgay.
                    var chitiet1 = context.BangLuongChiTiets.Where(p => p.NgayChungTu >= TuNgay && p.NgayChungTu <= DenNgay && ChiNhanh_Ids.Contains((int)p.ChiNhanh_Id)).GroupBy(a => new { a.NhanVien_Id, a.ChiNhanh_Id }).Select(a => new { a.Key.NhanVien_Id, a.Key.ChiNhanh_Id, TongThuNhap = a.Sum(b => b.TongThuNhap) }).ToList();
                    foreach (var item in chitiet1)
                    {
                        var row = query.SingleOrDefault(p => p.DoiTuong_Id == item.NhanVien_Id && p.ChiNhanh_Id == item.ChiNhanh_Id.Value);
                        if (row != null)
                        {
                            row.LuongPhaiTra += item.TongThuNhap ?? 0;
                        }
                        else
                        {
                            query.Add(new ViewCongNo()
                            {
                                ChiNhanh_Id = item.ChiNhanh_Id.Value,
                                DoiTuong_Id = item.NhanVien_Id.Value,
                                LuongPhaiTra = item.TongThuNhap.Value
                            });
                        }
                    }


                    // In-period advances accumulate in TamUng, which the closing formula
                    // subtracts.
                    var chitiet3a = context.ChungTuQuyChiTiets.Where(p => p.NgayThang >= TuNgay && p.NgayThang <= DenNgay && p.LoaiThuChi_Id == "CHI_TAMUNG" && p.DoiTuong_Id != 0 && ChiNhanh_Ids.Contains((int)p.ChiNhanh_Id)).GroupBy(a => new { a.DoiTuong_Id, a.ChiNhanh_Id }).Select(a => new { a.Key.DoiTuong_Id, a.Key.ChiNhanh_Id, SoTien = a.Sum(b => b.SoTien) }).ToList();
                    foreach (var item in chitiet3a)
                    {
                        var row = query.SingleOrDefault(p => p.DoiTuong_Id == item.DoiTuong_Id && p.ChiNhanh_Id == item.ChiNhanh_Id.Value);
                        if (row != null)
                        {
                            row.TamUng += item.SoTien;
                        }
                        else
                        {
                            query.Add(new ViewCongNo()
                            {
                                ChiNhanh_Id = item.ChiNhanh_Id.Value,
                                DoiTuong_Id = item.DoiTuong_Id,
                                TamUng = item.SoTien
                            });
                        }
                    }
                    // In-period salary payouts accumulate in LuongDaChi, which is also subtracted
                    // at closing.
                    var chitiet4a = context.ChungTuQuyChiTiets.Where(p => p.NgayThang >= TuNgay && p.NgayThang <= DenNgay && p.LoaiThuChi_Id == "CHI_LUONG" && p.DoiTuong_Id != 0 && ChiNhanh_Ids.Contains((int)p.ChiNhanh_Id)).GroupBy(a => new { a.DoiTuong_Id, a.ChiNhanh_Id }).Select(a => new { a.Key.DoiTuong_Id, a.Key.ChiNhanh_Id, SoTien = a.Sum(b => b.SoTien) }).ToList();
                    foreach (var item in chitiet4a)
                    {
                        var row = query.SingleOrDefault(p => p.DoiTuong_Id == item.DoiTuong_Id && p.ChiNhanh_Id == item.ChiNhanh_Id.Value);
                        if (row != null)
                        {
                            row.LuongDaChi += item.SoTien;
                        }
                        else
                        {
                            query.Add(new ViewCongNo()
                            {
                                ChiNhanh_Id = item.ChiNhanh_Id.Value,
                                DoiTuong_Id = item.DoiTuong_Id,
                                LuongDaChi = item.SoTien
                            });
                        }
                    }

                    // The joins start from the in-memory list, so they run through LINQ to Objects
                    // and read DoiTuongs and ChiNhanhs as whole sequences. Left joins keep rows
                    // whose employee or branch cannot be found. A row is dropped only when all
                    // four amounts are 0, and the rest are ordered by employee name in descending
                    // order.
                    var result = (from a in query
                                  join jt1 in context.DoiTuongs on a.DoiTuong_Id equals jt1.Id into gt1
                                  from t1 in gt1.DefaultIfEmpty()
                                  join jt5 in context.ChiNhanhs on a.ChiNhanh_Id equals jt5.Id into gt5
                                  from t5 in gt5.DefaultIfEmpty()
                                  select new ViewBaoCaoCongNoLuongNhanVienTongHop
                                  {
                                      // A missing branch or partner shows as empty strings rather
                                      // than removing the row.
                                      MaChiNhanh = t5 != null ? t5.Ma : "",
                                      DoiTuong_Id = a.DoiTuong_Id,
                                      MaDoiTuong = t1 != null ? t1.MaDoiTuong : "",
                                      TenDoiTuong = t1 != null ? t1.Ten : "",
                                      CongNoDauKy = a.DauKy,
                                      LuongPhaiTra = a.LuongPhaiTra,
                                      TamUng = a.TamUng,
                                      LuongDaChi = a.LuongDaChi,
                                      CongNoCuoiKy = (a.DauKy + a.LuongPhaiTra - a.TamUng - a.LuongDaChi)
                                  }).Where(x => (!(x.CongNoDauKy == 0 && x.LuongPhaiTra == 0 && x.TamUng == 0 && x.LuongDaChi == 0)) || x.CongNoCuoiKy != 0).OrderByDescending(p => p.TenDoiTuong).ToList();
                    // Success is set only after the whole list is built. Any exception before this
                    // point leaves ObjectValue unassigned.
                    responseInfo.StatusCode = ServiceResponseStatusCode.Success;
                    responseInfo.ObjectValue = result;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a duplicate pair found by SingleOrDefault, is reported
                // through the message and an Error status instead of being thrown.
                responseInfo.Description = ex.Message;
                responseInfo.StatusCode = ServiceResponseStatusCode.Error;
            }
            return responseInfo;
        }

        /// <summary>
        /// Replaces the opening balances of the branches and the kinds of partner (customers or
        /// suppliers) in the given list, as the forms show them, with the list. The removals and
        /// inserts are saved in one SaveChanges, so a failure keeps the old rows.
        /// </summary>
        public ServiceResponse UpdateSoDuDauKyCongNo(List<SoDuDauKyCongNo> chitietList)
        {
            var responseInfo = new ServiceResponse();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    //Xoa du lieu
                    var chiNhanh_Ids = chitietList.Select(p => p.ChiNhanh_Id).Distinct().ToList();
                    // Partner ids are collected from the incoming list in order to find which
                    // kinds of partner it holds.
                    var doiTuong_Ids = chitietList.Select(p => p.DoiTuong_Id).Distinct().ToList();
                    // The delete scope comes from these kinds. For example, a list holding only
                    // customers at branch 2 removes every stored customer balance at branch 2,
                    // including customers not in the list, and leaves supplier balances alone.
                    var loaiDoiTuongs = context.DoiTuongs.Where(p => doiTuong_Ids.Contains(p.Id)).Select(p => p.LoaiDoiTuong).Distinct().ToList();
                    // This is an inner join to DoiTuongs, so a stored balance whose partner no
                    // longer exists in DoiTuongs is never selected and never removed.
                    List<SoDuDauKyCongNo> chitiet = (from p in context.SoDuDauKyCongNoes
                                                     join d in context.DoiTuongs on p.DoiTuong_Id equals d.Id
                                                     where chiNhanh_Ids.Contains(p.ChiNhanh_Id) && loaiDoiTuongs.Contains(d.LoaiDoiTuong)
                                                     select p).ToList();
                    // Only those rows go; an empty list names no branch and removes nothing.
                    foreach (var item in chitiet)
                    {
                        context.SoDuDauKyCongNoes.Remove(item);
                    }

                    //Cap nhat lai du lieu
                    foreach (var item in chitietList)
                    {
                        // Each incoming row is added as a new entity and is not matched against
                        // the removed ones. Removals and inserts are written together by the
                        // SaveChanges below.
                        context.SoDuDauKyCongNoes.Add(item);
                    }
                    // SaveChanges returns the number of rows written. Success is set only when
                    // that count is above 0, so an empty list leaves the status as ServiceResponse
                    // starts it.
                    var num = context.SaveChanges();
                    // For a non-empty list, at least the inserts are counted, so a normal save
                    // reaches Success.
                    if (num > 0)
                    {
                        responseInfo.StatusCode = ServiceResponseStatusCode.Success;
                    }
                }
            }
            catch (Exception ex)
            {
                responseInfo.Description = ex.Message;
                responseInfo.StatusCode = ServiceResponseStatusCode.Error;
            }
            return responseInfo;

        }

        /// <summary>
        /// Same rule as above for the branches in the list, applied to the employee salary opening
        /// balances that GetBaoCaoCongNoNhanVienTongHop reads as DauKy.
        /// </summary>
        public ServiceResponse UpdateSoDuDauKyCongNoLuongNhanVien(List<SoDuDauKyLuongNhanVien> chitietList)
        {
            // Nothing is changed until SaveChanges. An exception from any step is reported through
            // Description and an Error status.
            var responseInfo = new ServiceResponse();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    //Xoa du lieu
                    var chiNhanh_Ids = chitietList.Select(p => p.ChiNhanh_Id).Distinct().ToList();
                    // Every salary opening row of the listed branches is removed, whatever
                    // employee it belongs to, because no partner or kind filter applies here.
                    List<SoDuDauKyLuongNhanVien> chitiet = context.SoDuDauKyLuongNhanViens.Where(p => chiNhanh_Ids.Contains(p.ChiNhanh_Id)).ToList();
                    foreach (var item in chitiet)
                    {
                        context.SoDuDauKyLuongNhanViens.Remove(item);
                    }

                    //Cap nhat lai du lieu
                    foreach (var item in chitietList)
                    {
                        // The new rows take the place of the removed ones for those branches.
                        // Branches not named in the list keep their rows.
                        context.SoDuDauKyLuongNhanViens.Add(item);
                    }
                    // As in UpdateSoDuDauKyCongNo, Success depends on at least one row being
                    // written.
                    var num = context.SaveChanges();
                    if (num > 0)
                    {
                        responseInfo.StatusCode = ServiceResponseStatusCode.Success;
                    }
                }
            }
            catch (Exception ex)
            {
                responseInfo.Description = ex.Message;
                responseInfo.StatusCode = ServiceResponseStatusCode.Error;
            }
            return responseInfo;

        }

        /// <summary>
        /// The opening debt balances of one branch for one kind of partner (customers or
        /// suppliers), with the partner's name, ordered by name. An empty list is a Success too.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewSoDuDauKyCongNo>> GetSoDuDauKyCongNo(int ChiNhanh_Id, WIN_PROJECT.Models.Enum.LoaiDoiTuong LoaiDoiTuong)
        {
            var responseInfo = new ServiceObjectRepsonse<List<ViewSoDuDauKyCongNo>>();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // The enum is compared by its int value against DoiTuongs.LoaiDoiTuong.
                    int loaiDoiTuong = (int)LoaiDoiTuong;
                    // This is an inner join, so a balance whose partner is missing from DoiTuongs
                    // is not listed. A null SoTien shows as 0, and GhiChu is always empty.
                    responseInfo.ObjectValue = (from p in context.SoDuDauKyCongNoes
                                                join d in context.DoiTuongs on p.DoiTuong_Id equals d.Id
                                                where p.ChiNhanh_Id == ChiNhanh_Id && d.LoaiDoiTuong == loaiDoiTuong
                                                orderby d.Ten
                                                select new ViewSoDuDauKyCongNo
                                                {
                                                    NamThang = p.NamThang,
                                                    DoiTuong_Id = p.DoiTuong_Id,
                                                    TenDoiTuong = d.Ten,
                                                    SoTien = p.SoTien ?? 0,
                                                    GhiChu = ""
                                                }).ToList();
                    // Success is set even when no rows match, so callers see an empty list rather
                    // than an error.
                    responseInfo.StatusCode = ServiceResponseStatusCode.Success;
                }
            }
            catch (Exception ex)
            {
                responseInfo.Description = ex.Message;
                responseInfo.StatusCode = ServiceResponseStatusCode.Error;
            }
            return responseInfo;
        }

        /// <summary>
        /// The opening salary balances of one branch, with the employee's name, ordered by name.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewSoDuDauKyCongNo>> GetSoDuDauKyCongNoLuongNhanVien(int ChiNhanh_Id)
        {
            var responseInfo = new ServiceObjectRepsonse<List<ViewSoDuDauKyCongNo>>();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // No kind filter applies here. Any partner in SoDuDauKyLuongNhanViens for the
                    // branch is listed, as long as it exists in DoiTuongs.
                    responseInfo.ObjectValue = (from p in context.SoDuDauKyLuongNhanViens
                                                join d in context.DoiTuongs on p.DoiTuong_Id equals d.Id
                                                where p.ChiNhanh_Id == ChiNhanh_Id
                                                orderby d.Ten
                                                select new ViewSoDuDauKyCongNo
                                                {
                                                    NamThang = p.NamThang,
                                                    DoiTuong_Id = p.DoiTuong_Id,
                                                    TenDoiTuong = d.Ten,
                                                    SoTien = p.SoTien ?? 0,
                                                    GhiChu = ""
                                                }).ToList();
                    // An empty result is a Success as well.
                    responseInfo.StatusCode = ServiceResponseStatusCode.Success;
                }
            }
            catch (Exception ex)
            {
                responseInfo.Description = ex.Message;
                responseInfo.StatusCode = ServiceResponseStatusCode.Error;
            }
            return responseInfo;
        }

        /// <summary>
        /// The debt ledger of one customer over the branches: a first row, with no document type,
        /// holding the balance before TuNgay, then one row per document from TuNgay to DenNgay in
        /// date order with the running balance, so the last row's TonCuoiKy is the closing debt.
        /// Deliveries (PGH) are purchases, or commission earned where the customer is the
        /// beneficiary; returns (KTH), payments (KTT) and debt receipts in fund vouchers (CTQ,
        /// THU_CONGNO) lower the debt; debt paid back (CHI_CONGNO) and commission paid out
        /// (CHI_HOAHONG) raise it.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBaoCaoCongNoChiTiet>> GetBaoCaoCongNoKhachHangChiTiet(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay, int KhachHang_Id)
        {
            // ObjectValue is assigned only on success. On failure the response carries the
            // exception message and an Error status.
            var responseInfo = new ServiceObjectRepsonse<List<ViewBaoCaoCongNoChiTiet>>();
            try
            {
                // Documents count from the start of TuNgay to the end of DenNgay.
                TuNgay = TuNgay.Date;
                // denNgay is the exclusive upper bound used by every query below with < denNgay.
                // For example, DenNgay of 31 March 15:00 becomes 1 April 00:00.
                DateTime denNgay = DenNgay.Date.AddDays(1);
                using (var context = new QUARIRELEntities())
                {
                    // The opening balance is the customer's stored balance at the chosen branches,
                    // plus every movement dated before TuNgay, counted from DateTime.MinValue.
                    // These movements use the same signs as GetSoCongNo. For example, stored
                    // 1,000, earlier purchases 5,000, returns 500 and payments 3,000 give dauKy
                    // 2,500.
                    decimal dauKy = (context.SoDuDauKyCongNoes.Where(p => p.DoiTuong_Id == KhachHang_Id && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value)).Sum(p => p.SoTien) ?? 0)
                                  + GetPhatSinhKhachHang(context, ChiNhanh_Ids, DateTime.MinValue, TuNgay, KhachHang_Id).Sum(p => p.MuaHang - p.TraHang - p.ThanhToan - p.HoaHong + p.HoaHongDaChi);

                    // PGH_ConNo is the unpaid part of each delivery, ThanhTien less DaThanhToan.
                    // It is shown beside the row but not used in the running balance.
                    var rows = context.GiaoHangs.Where(p => p.KhachHang_Id == KhachHang_Id && p.NgayChungTu >= TuNgay && p.NgayChungTu < denNgay && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value))
                        .Select(p => new ViewBaoCaoCongNoChiTiet { ChiNhanh_Id = p.ChiNhanh_Id.Value, ChungTu_Id = p.Id, NgayChungTu = p.NgayChungTu.Value, SoChungTu = p.SoChungTu, DienGiai = p.DienGiai, LoaiChungTu = "PGH", MuaHang = p.ThanhTien ?? 0, PGH_ConNo = (p.ThanhTien ?? 0) - (p.DaThanhToan ?? 0) }).ToList();
                    // Deliveries on which the customer is the commission beneficiary appear as a
                    // separate PGH row carrying only HoaHong. A delivery on which the customer is
                    // both buyer and beneficiary therefore shows twice.
                    rows.AddRange(context.GiaoHangs.Where(p => p.ThuHuongHoaHong_Id == KhachHang_Id && p.TienHoaHong != 0 && p.NgayChungTu >= TuNgay && p.NgayChungTu < denNgay && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value))
                        .Select(p => new ViewBaoCaoCongNoChiTiet { ChiNhanh_Id = p.ChiNhanh_Id.Value, ChungTu_Id = p.Id, NgayChungTu = p.NgayChungTu.Value, SoChungTu = p.SoChungTu, DienGiai = p.DienGiai, LoaiChungTu = "PGH", HoaHong = p.TienHoaHong ?? 0 }).ToList());
                    // Returns fill TraHang, which lowers the running balance.
                    rows.AddRange(context.KhachTraHangs.Where(p => p.KhachHang_Id == KhachHang_Id && p.NgayChungTu >= TuNgay && p.NgayChungTu < denNgay && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value))
                        .Select(p => new ViewBaoCaoCongNoChiTiet { ChiNhanh_Id = p.ChiNhanh_Id.Value, ChungTu_Id = p.Id, NgayChungTu = p.NgayChungTu.Value, SoChungTu = p.SoChungTu, DienGiai = p.DienGiai, LoaiChungTu = "KTH", TraHang = p.ThanhTien ?? 0 }).ToList());
                    // Customer payments fill ThanhToan. A null TongThanhToan counts as 0.
                    rows.AddRange(context.KhachThanhToans.Where(p => p.KhachHang_Id == KhachHang_Id && p.NgayChungTu >= TuNgay && p.NgayChungTu < denNgay && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value))
                        .Select(p => new ViewBaoCaoCongNoChiTiet { ChiNhanh_Id = p.ChiNhanh_Id.Value, ChungTu_Id = p.Id, NgayChungTu = p.NgayChungTu.Value, SoChungTu = p.SoChungTu, DienGiai = p.DienGiai, LoaiChungTu = "KTT", ThanhToan = p.TongThanhToan ?? 0 }).ToList());
                    // A fund voucher row opens the voucher, so it carries the voucher's Id and
                    // number. A receipt that names no delivery is shown as PT_KhongThamChieu.
                    var quy = (from ct in context.ChungTuQuyChiTiets
                               join h in context.ChungTuQuys on ct.ChungTuQuy_Id equals h.Id
                               where ct.DoiTuong_Id == KhachHang_Id && ct.NgayThang >= TuNgay && ct.NgayThang < denNgay && ChiNhanh_Ids.Contains(ct.ChiNhanh_Id.Value)
                                  && (ct.LoaiThuChi_Id == "THU_CONGNO" || ct.LoaiThuChi_Id == "CHI_CONGNO" || ct.LoaiThuChi_Id == "CHI_HOAHONG")
                               select new { ct.ChiNhanh_Id, h.Id, ct.NgayThang, h.SoChungTu, ct.DienGiai, ct.LoaiThuChi_Id, ct.SoTien, ct.ThamChieu_Id }).ToList();
                    // This projection runs in memory on the list fetched above. For example, a
                    // THU_CONGNO of 400 gives ThanhToan 400 and lowers the balance by 400. A
                    // CHI_CONGNO of 400 gives ThanhToan −400 and raises it by 400. A CHI_HOAHONG
                    // of 400 leaves ThanhToan at 0 and raises the balance through HoaHongDaChi.
                    rows.AddRange(quy.Select(p => new ViewBaoCaoCongNoChiTiet
                    {
                        ChiNhanh_Id = p.ChiNhanh_Id.Value,
                        ChungTu_Id = p.Id,
                        NgayChungTu = p.NgayThang,
                        SoChungTu = p.SoChungTu,
                        DienGiai = p.DienGiai,
                        LoaiChungTu = "CTQ",
                        ThanhToan = p.LoaiThuChi_Id == "THU_CONGNO" ? p.SoTien : p.LoaiThuChi_Id == "CHI_CONGNO" ? -p.SoTien : 0,
                        HoaHongDaChi = p.LoaiThuChi_Id == "CHI_HOAHONG" ? p.SoTien : 0,
                        PT_KhongThamChieu = p.LoaiThuChi_Id == "THU_CONGNO" && !p.ThamChieu_Id.HasValue ? p.SoTien : 0
                    }));

                    // GetSoCongNo sorts all collected rows together, fills in MaChiNhanh and the
                    // running balances, and puts the opening row first.
                    responseInfo.ObjectValue = GetSoCongNo(context, dauKy, TuNgay, rows);
                    responseInfo.StatusCode = ServiceResponseStatusCode.Success;
                }
            }
            catch (Exception ex)
            {
                responseInfo.Description = ex.Message;
                responseInfo.StatusCode = ServiceResponseStatusCode.Error;
            }
            return responseInfo;
        }

        /// <summary>
        /// The debt ledger of one supplier over the branches, laid out as the customer ledger:
        /// goods receipts (PNK) are purchases, returns to the supplier (PXK, LoaiXuat 0) and debt
        /// payments in fund vouchers (CTQ, CHI_CONGNO) lower what is owed, money the supplier pays
        /// back (THU_CONGNO) raises it. A payment that names no receipt is shown as
        /// PC_KhongThamChieu.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBaoCaoCongNoChiTiet>> GetBaoCaoCongNoNhaCungCapChiTiet(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay, int NhaCungCap_Id)
        {
            var responseInfo = new ServiceObjectRepsonse<List<ViewBaoCaoCongNoChiTiet>>();
            try
            {
                TuNgay = TuNgay.Date;
                // The period runs from the start of TuNgay up to, but not including, the day after
                // DenNgay, as in the customer ledger.
                DateTime denNgay = DenNgay.Date.AddDays(1);
                using (var context = new QUARIRELEntities())
                {
                    // The opening balance follows the same rule as the customer ledger, but
                    // supplier movements carry no commission terms, so only purchases, returns and
                    // payments count.
                    decimal dauKy = (context.SoDuDauKyCongNoes.Where(p => p.DoiTuong_Id == NhaCungCap_Id && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value)).Sum(p => p.SoTien) ?? 0)
                                  + GetPhatSinhNhaCungCap(context, ChiNhanh_Ids, DateTime.MinValue, TuNgay, NhaCungCap_Id).Sum(p => p.MuaHang - p.TraHang - p.ThanhToan);

                    // PNK_ConNo, the unpaid part of each receipt, is shown for display only. The
                    // balance uses MuaHang.
                    var rows = context.NhapKhoes.Where(p => p.NhaCungCap_Id == NhaCungCap_Id && p.NgayChungTu >= TuNgay && p.NgayChungTu < denNgay && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value))
                        .Select(p => new ViewBaoCaoCongNoChiTiet { ChiNhanh_Id = p.ChiNhanh_Id.Value, ChungTu_Id = p.Id, NgayChungTu = p.NgayChungTu.Value, SoChungTu = p.SoChungTu, DienGiai = p.DienGiai, LoaiChungTu = "PNK", MuaHang = p.ThanhTien, PNK_ConNo = p.ThanhTien - p.DaThanhToan }).ToList();
                    // Only issues to this supplier whose LoaiXuat is XuatTraNCC are read. They
                    // fill TraHang.
                    rows.AddRange(context.XuatKhoes.Where(p => p.DoiTuong_Id == NhaCungCap_Id && p.LoaiXuat == (int)LoaiXuat.XuatTraNCC && p.NgayChungTu >= TuNgay && p.NgayChungTu < denNgay && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value))
                        .Select(p => new ViewBaoCaoCongNoChiTiet { ChiNhanh_Id = p.ChiNhanh_Id.Value, ChungTu_Id = p.Id, NgayChungTu = p.NgayChungTu.Value, SoChungTu = p.SoChungTu, DienGiai = p.DienGiai, LoaiChungTu = "PXK", TraHang = p.ThanhTien }).ToList());
                    // Only fund lines of the two debt kinds are fetched, and each is joined to its
                    // header so the row can show the voucher number.
                    var quy = (from ct in context.ChungTuQuyChiTiets
                               join h in context.ChungTuQuys on ct.ChungTuQuy_Id equals h.Id
                               where ct.DoiTuong_Id == NhaCungCap_Id && ct.NgayThang >= TuNgay && ct.NgayThang < denNgay && ChiNhanh_Ids.Contains(ct.ChiNhanh_Id.Value)
                                  && (ct.LoaiThuChi_Id == "CHI_CONGNO" || ct.LoaiThuChi_Id == "THU_CONGNO")
                               select new { ct.ChiNhanh_Id, h.Id, ct.NgayThang, h.SoChungTu, ct.DienGiai, ct.LoaiThuChi_Id, ct.SoTien, ct.ThamChieu_Id }).ToList();
                    // For example, a CHI_CONGNO of 700 gives ThanhToan +700 and lowers what is
                    // owed. A THU_CONGNO of 700 gives −700 and raises it. Every line that is not
                    // CHI_CONGNO takes the negative sign, and the filter above limits those lines
                    // to THU_CONGNO.
                    rows.AddRange(quy.Select(p => new ViewBaoCaoCongNoChiTiet
                    {
                        ChiNhanh_Id = p.ChiNhanh_Id.Value,
                        ChungTu_Id = p.Id,
                        NgayChungTu = p.NgayThang,
                        SoChungTu = p.SoChungTu,
                        DienGiai = p.DienGiai,
                        LoaiChungTu = "CTQ",
                        ThanhToan = p.LoaiThuChi_Id == "CHI_CONGNO" ? p.SoTien : -p.SoTien,
                        PC_KhongThamChieu = p.LoaiThuChi_Id == "CHI_CONGNO" && !p.ThamChieu_Id.HasValue ? p.SoTien : 0
                    }));

                    // Returns the same layout as the customer ledger, with HoaHong and
                    // HoaHongDaChi left at 0.
                    responseInfo.ObjectValue = GetSoCongNo(context, dauKy, TuNgay, rows);
                    responseInfo.StatusCode = ServiceResponseStatusCode.Success;
                }
            }
            catch (Exception ex)
            {
                responseInfo.Description = ex.Message;
                responseInfo.StatusCode = ServiceResponseStatusCode.Error;
            }
            return responseInfo;
        }

        /// <summary>
        /// One row per customer and branch with the opening debt (the stored opening balance plus
        /// the movements before TuNgay), the movements from TuNgay to DenNgay and the closing debt,
        /// for the customers whose kind (LoaiKhachHang, none counting as 0) is in LoaiKhachHang_Ids.
        /// Rows without any figure are left out; the rest are sorted by closing debt as SapXep
        /// asks.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBaoCaoCongNoTongHop>> GetBaoCaoCongNoKhachHangTongHop_NEW(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay, List<int> LoaiKhachHang_Ids, WIN_PROJECT.Models.Enum.SapXep SapXep)
        {
            var responseInfo = new ServiceObjectRepsonse<List<ViewBaoCaoCongNoTongHop>>();
            try
            {
                TuNgay = TuNgay.Date;
                // denNgay is the exclusive end of the period, so documents on DenNgay itself are
                // included.
                DateTime denNgay = DenNgay.Date.AddDays(1);
                using (var context = new QUARIRELEntities())
                {
                    // The kind is fixed to KhachHang. The supplier summary uses NhaCungCap in the
                    // same place.
                    int loaiDoiTuong = (int)WIN_PROJECT.Models.Enum.LoaiDoiTuong.KhachHang;
                    // LoaiKhachHang is read as 0 when null. An empty LoaiKhachHang_Ids list
                    // matches no customer, so the report comes back empty.
                    var khachHangs = context.DoiTuongs.Where(p => p.LoaiDoiTuong == loaiDoiTuong && LoaiKhachHang_Ids.Contains(p.LoaiKhachHang ?? 0));
                    // Both movement lists take every customer (id 0): one runs from
                    // DateTime.MinValue to TuNgay for the opening debt, the other covers the
                    // period. For example, a customer with stored balance 0, 2,000 bought and 500
                    // paid before the period, then 1,000 bought in it, gets CongNoDauKy 1,500 and
                    // CongNoCuoiKy 2,500.
                    var result = GetCongNoTongHop(context, ChiNhanh_Ids, khachHangs,
                                                  GetPhatSinhKhachHang(context, ChiNhanh_Ids, DateTime.MinValue, TuNgay, 0),
                                                  GetPhatSinhKhachHang(context, ChiNhanh_Ids, TuNgay, denNgay, 0));
                    // Any SapXep value other than ConNoCuoiKy_Desc sorts in ascending order.
                    responseInfo.ObjectValue = SapXep == WIN_PROJECT.Models.Enum.SapXep.ConNoCuoiKy_Desc
                        ? result.OrderByDescending(p => p.CongNoCuoiKy).ToList()
                        : result.OrderBy(p => p.CongNoCuoiKy).ToList();
                    responseInfo.StatusCode = ServiceResponseStatusCode.Success;
                }
            }
            catch (Exception ex)
            {
                responseInfo.Description = ex.Message;
                responseInfo.StatusCode = ServiceResponseStatusCode.Error;
            }
            return responseInfo;
        }

        /// <summary>
        /// One row per supplier and branch with the opening debt, the movements from TuNgay to
        /// DenNgay and the closing debt (a positive closing debt is still owed to the supplier),
        /// ordered by the supplier's name. Rows without any figure are left out.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBaoCaoCongNoTongHop>> GetBaoCaoCongNoNhaCungCapTongHop(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay)
        {
            var responseInfo = new ServiceObjectRepsonse<List<ViewBaoCaoCongNoTongHop>>();
            try
            {
                TuNgay = TuNgay.Date;
                DateTime denNgay = DenNgay.Date.AddDays(1);
                using (var context = new QUARIRELEntities())
                {
                    int loaiDoiTuong = (int)WIN_PROJECT.Models.Enum.LoaiDoiTuong.NhaCungCap;
                    // All partners of kind NhaCungCap are taken, with no sub-kind filter.
                    var nhaCungCaps = context.DoiTuongs.Where(p => p.LoaiDoiTuong == loaiDoiTuong);
                    // GetPhatSinhNhaCungCap never fills the commission columns. The shared closing
                    // formula therefore reduces to DauKy + MuaHang − TraHang − ThanhToan here.
                    responseInfo.ObjectValue = GetCongNoTongHop(context, ChiNhanh_Ids, nhaCungCaps,
                                                                GetPhatSinhNhaCungCap(context, ChiNhanh_Ids, DateTime.MinValue, TuNgay, 0),
                                                                GetPhatSinhNhaCungCap(context, ChiNhanh_Ids, TuNgay, denNgay, 0))
                                                 .OrderBy(p => p.TenDoiTuong).ToList();
                    responseInfo.StatusCode = ServiceResponseStatusCode.Success;
                }
            }
            catch (Exception ex)
            {
                responseInfo.Description = ex.Message;
                responseInfo.StatusCode = ServiceResponseStatusCode.Error;
            }
            return responseInfo;
        }

        /// <summary>
        /// The customers' debt movements in documents dated from tu (inclusive) to den
        /// (exclusive), one row per customer and branch. KhachHang_Id 0 takes every customer. Fund
        /// voucher lines count for whichever partner they name, so callers keep the customers.
        /// </summary>
        private List<ViewCongNo> GetPhatSinhKhachHang(QUARIRELEntities context, List<int> ChiNhanh_Ids, DateTime tu, DateTime den, int KhachHang_Id)
        {
            // list is the accumulator. GetCongNoRow finds or adds the row for each branch and
            // partner, so the separate queries below merge into one row per pair.
            var list = new List<ViewCongNo>();
            // When KhachHang_Id is 0, the first test is always true and every delivery in range
            // counts, grouped by customer and branch. A null customer is grouped under partner 0.
            var muaHang = context.GiaoHangs.Where(p => (KhachHang_Id == 0 || p.KhachHang_Id == KhachHang_Id) && p.NgayChungTu >= tu && p.NgayChungTu < den && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value))
                .GroupBy(a => new { a.KhachHang_Id, a.ChiNhanh_Id }).Select(a => new { a.Key.KhachHang_Id, a.Key.ChiNhanh_Id, SoTien = a.Sum(b => b.ThanhTien) }).ToList();
            foreach (var item in muaHang)
                GetCongNoRow(list, item.ChiNhanh_Id.Value, item.KhachHang_Id ?? 0).MuaHang += item.SoTien ?? 0;
            // Commission on a delivery is owed to its beneficiary, which lowers that customer's
            // debt.
            var hoaHong = context.GiaoHangs.Where(p => p.ThuHuongHoaHong_Id != null && (KhachHang_Id == 0 || p.ThuHuongHoaHong_Id == KhachHang_Id) && p.NgayChungTu >= tu && p.NgayChungTu < den && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value))
                .GroupBy(a => new { a.ThuHuongHoaHong_Id, a.ChiNhanh_Id }).Select(a => new { a.Key.ThuHuongHoaHong_Id, a.Key.ChiNhanh_Id, SoTien = a.Sum(b => b.TienHoaHong) }).ToList();
            // The query excludes null beneficiaries, so ThuHuongHoaHong_Id.Value always has a
            // value here.
            foreach (var item in hoaHong)
                GetCongNoRow(list, item.ChiNhanh_Id.Value, item.ThuHuongHoaHong_Id.Value).HoaHong += item.SoTien ?? 0;
            // Returns add to TraHang, which the callers subtract.
            var traHang = context.KhachTraHangs.Where(p => (KhachHang_Id == 0 || p.KhachHang_Id == KhachHang_Id) && p.NgayChungTu >= tu && p.NgayChungTu < den && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value))
                .GroupBy(a => new { a.KhachHang_Id, a.ChiNhanh_Id }).Select(a => new { a.Key.KhachHang_Id, a.Key.ChiNhanh_Id, SoTien = a.Sum(b => b.ThanhTien) }).ToList();
            foreach (var item in traHang)
                GetCongNoRow(list, item.ChiNhanh_Id.Value, item.KhachHang_Id ?? 0).TraHang += item.SoTien ?? 0;
            // Payments add to ThanhToan. A null grouped sum adds 0.
            var thanhToan = context.KhachThanhToans.Where(p => (KhachHang_Id == 0 || p.KhachHang_Id == KhachHang_Id) && p.NgayChungTu >= tu && p.NgayChungTu < den && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value))
                .GroupBy(a => new { a.KhachHang_Id, a.ChiNhanh_Id }).Select(a => new { a.Key.KhachHang_Id, a.Key.ChiNhanh_Id, SoTien = a.Sum(b => b.TongThanhToan) }).ToList();
            foreach (var item in thanhToan)
                GetCongNoRow(list, item.ChiNhanh_Id.Value, item.KhachHang_Id ?? 0).ThanhToan += item.SoTien ?? 0;
            // Lines are grouped by partner, branch and kind of fund line, so that the loop below
            // can give each kind its own sign.
            var quy = context.ChungTuQuyChiTiets.Where(p => (KhachHang_Id == 0 || p.DoiTuong_Id == KhachHang_Id) && p.NgayThang >= tu && p.NgayThang < den && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value)
                                                         && (p.LoaiThuChi_Id == "THU_CONGNO" || p.LoaiThuChi_Id == "CHI_CONGNO" || p.LoaiThuChi_Id == "CHI_HOAHONG"))
                .GroupBy(a => new { a.DoiTuong_Id, a.ChiNhanh_Id, a.LoaiThuChi_Id }).Select(a => new { a.Key.DoiTuong_Id, a.Key.ChiNhanh_Id, a.Key.LoaiThuChi_Id, SoTien = a.Sum(b => b.SoTien) }).ToList();
            foreach (var item in quy)
            {
                var row = GetCongNoRow(list, item.ChiNhanh_Id.Value, item.DoiTuong_Id);
                // THU_CONGNO counts as a payment and CHI_CONGNO as a reversed payment. The
                // remaining kind, which the filter limits to CHI_HOAHONG, goes to HoaHongDaChi.
                if (item.LoaiThuChi_Id == "THU_CONGNO")
                    row.ThanhToan += item.SoTien;
                else if (item.LoaiThuChi_Id == "CHI_CONGNO")
                    row.ThanhToan -= item.SoTien;
                else
                    row.HoaHongDaChi += item.SoTien;
            }
            return list;
        }

        /// <summary>
        /// The suppliers' debt movements in documents dated from tu (inclusive) to den
        /// (exclusive), one row per supplier and branch. NhaCungCap_Id 0 takes every supplier.
        /// </summary>
        private List<ViewCongNo> GetPhatSinhNhaCungCap(QUARIRELEntities context, List<int> ChiNhanh_Ids, DateTime tu, DateTime den, int NhaCungCap_Id)
        {
            // As in the customer version, every query adds into this one list through
            // GetCongNoRow.
            var list = new List<ViewCongNo>();
            // NhaCungCap_Id and the summed ThanhTien are used here without ?? or .Value, unlike
            // the customer queries.
            var muaHang = context.NhapKhoes.Where(p => (NhaCungCap_Id == 0 || p.NhaCungCap_Id == NhaCungCap_Id) && p.NgayChungTu >= tu && p.NgayChungTu < den && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value))
                .GroupBy(a => new { a.NhaCungCap_Id, a.ChiNhanh_Id }).Select(a => new { a.Key.NhaCungCap_Id, a.Key.ChiNhanh_Id, SoTien = a.Sum(b => b.ThanhTien) }).ToList();
            foreach (var item in muaHang)
                GetCongNoRow(list, item.ChiNhanh_Id.Value, item.NhaCungCap_Id).MuaHang += item.SoTien;
            // Only issues of LoaiXuat 0 are returns to the supplier.
            var traHang = context.XuatKhoes.Where(p => (NhaCungCap_Id == 0 || p.DoiTuong_Id == NhaCungCap_Id) && p.LoaiXuat == (int)LoaiXuat.XuatTraNCC && p.NgayChungTu >= tu && p.NgayChungTu < den && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value))
                .GroupBy(a => new { a.DoiTuong_Id, a.ChiNhanh_Id }).Select(a => new { a.Key.DoiTuong_Id, a.Key.ChiNhanh_Id, SoTien = a.Sum(b => b.ThanhTien) }).ToList();
            // Returns to the supplier add to TraHang, keyed by the issue's DoiTuong_Id.
            foreach (var item in traHang)
                GetCongNoRow(list, item.ChiNhanh_Id.Value, item.DoiTuong_Id).TraHang += item.SoTien;
            // Both debt kinds are read together and told apart by LoaiThuChi_Id in the loop.
            var quy = context.ChungTuQuyChiTiets.Where(p => (NhaCungCap_Id == 0 || p.DoiTuong_Id == NhaCungCap_Id) && p.NgayThang >= tu && p.NgayThang < den && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value)
                                                         && (p.LoaiThuChi_Id == "CHI_CONGNO" || p.LoaiThuChi_Id == "THU_CONGNO"))
                .GroupBy(a => new { a.DoiTuong_Id, a.ChiNhanh_Id, a.LoaiThuChi_Id }).Select(a => new { a.Key.DoiTuong_Id, a.Key.ChiNhanh_Id, a.Key.LoaiThuChi_Id, SoTien = a.Sum(b => b.SoTien) }).ToList();
            foreach (var item in quy)
            {
                var row = GetCongNoRow(list, item.ChiNhanh_Id.Value, item.DoiTuong_Id);
                // CHI_CONGNO, money paid to the supplier, counts as ThanhToan. THU_CONGNO
                // subtracts from it, which raises what is owed.
                if (item.LoaiThuChi_Id == "CHI_CONGNO")
                    row.ThanhToan += item.SoTien;
                else
                    row.ThanhToan -= item.SoTien;
            }
            return list;
        }

        /// <summary>
        /// The row of the partner at the branch, added empty when the list has none yet.
        /// </summary>
        private static ViewCongNo GetCongNoRow(List<ViewCongNo> list, int ChiNhanh_Id, int DoiTuong_Id)
        {
            // This is a linear search, so its cost grows with the list. Each pair keeps a single
            // row only as long as every row is added through this method.
            var row = list.FirstOrDefault(p => p.ChiNhanh_Id == ChiNhanh_Id && p.DoiTuong_Id == DoiTuong_Id);
            if (row == null)
            {
                row = new ViewCongNo() { ChiNhanh_Id = ChiNhanh_Id, DoiTuong_Id = DoiTuong_Id };
                list.Add(row);
            }
            return row;
        }

        /// <summary>
        /// Builds the summary rows of the partners in doiTuongs: the stored opening balance and
        /// the movements before the period (truocKy) make CongNoDauKy, the movements of the period
        /// (trongKy) fill the columns. Debt rises with purchases and commission paid out and falls
        /// with returns, payments and commission earned.
        /// </summary>
        private List<ViewBaoCaoCongNoTongHop> GetCongNoTongHop(QUARIRELEntities context, List<int> ChiNhanh_Ids, IQueryable<DoiTuong> doiTuongs, List<ViewCongNo> truocKy, List<ViewCongNo> trongKy)
        {
            // The stored opening balances are read for every partner at the branches, customers
            // and suppliers alike. The join at the end keeps only the partners in doiTuongs.
            var query = new List<ViewCongNo>();
            foreach (var item in context.SoDuDauKyCongNoes.Where(p => ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value)).ToList())
                GetCongNoRow(query, item.ChiNhanh_Id.Value, item.DoiTuong_Id).DauKy += item.SoTien ?? 0;
            // Each truocKy row folds into DauKy using the closing formula. For example, MuaHang
            // 2,000, TraHang 200, ThanhToan 1,000, HoaHong 100 and HoaHongDaChi 50 add 750.
            foreach (var item in truocKy)
                GetCongNoRow(query, item.ChiNhanh_Id, item.DoiTuong_Id).DauKy += item.MuaHang - item.TraHang - item.ThanhToan - item.HoaHong + item.HoaHongDaChi;
            // Period figures are added rather than assigned, because the row may already exist
            // from a stored balance or an earlier movement.
            foreach (var item in trongKy)
            {
                // A partner with movements only in the period gets a row with DauKy 0.
                var row = GetCongNoRow(query, item.ChiNhanh_Id, item.DoiTuong_Id);
                row.MuaHang += item.MuaHang;
                row.TraHang += item.TraHang;
                row.ThanhToan += item.ThanhToan;
                row.HoaHong += item.HoaHong;
                row.HoaHongDaChi += item.HoaHongDaChi;
            }

            // query is a list, so these joins run in memory; partners outside doiTuongs drop out.
            return (from a in query
                    join t1 in doiTuongs on a.DoiTuong_Id equals t1.Id
                    join jt5 in context.ChiNhanhs on a.ChiNhanh_Id equals jt5.Id into gt5
                    from t5 in gt5.DefaultIfEmpty()
                    join jt6 in context.LoaiKhachHangs on t1.LoaiKhachHang equals jt6.Id into gt6
                    from t6 in gt6.DefaultIfEmpty()
                    select new ViewBaoCaoCongNoTongHop
                    {
                        // Partner fields are read directly from t1, since the inner join always
                        // provides it. The branch code and the customer kind name fall back to
                        // empty strings.
                        MaChiNhanh = t5 != null ? t5.Ma : "",
                        DoiTuong_Id = a.DoiTuong_Id,
                        MaDoiTuong = t1.MaDoiTuong,
                        TenDoiTuong = t1.Ten,
                        DienThoai = t1.DienThoai,
                        DienThoai2 = t1.DienThoai2,
                        CongNoDauKy = a.DauKy,
                        MuaHang = a.MuaHang,
                        TraHang = a.TraHang,
                        ThanhToan = a.ThanhToan,
                        HoaHong = a.HoaHong,
                        HoaHongDaChi = a.HoaHongDaChi,
                        CongNoCuoiKy = a.DauKy + a.MuaHang - a.TraHang - a.ThanhToan - a.HoaHong + a.HoaHongDaChi,
                        LoaiKhachHang = t6 != null ? t6.Ten : ""
                    }).Where(x => !(x.CongNoDauKy == 0 && x.MuaHang == 0 && x.TraHang == 0 && x.ThanhToan == 0 && x.HoaHong == 0 && x.HoaHongDaChi == 0)).ToList();
        }

        /// <summary>
        /// Puts the ledger rows in date order behind a first row holding the opening balance, and
        /// carries the balance down: each row's TonCuoiKy is its TonDauKy plus purchases and
        /// commission paid out, less returns, payments and commission earned.
        /// </summary>
        private List<ViewBaoCaoCongNoChiTiet> GetSoCongNo(QUARIRELEntities context, decimal dauKy, DateTime TuNgay, List<ViewBaoCaoCongNoChiTiet> rows)
        {
            // All branches are loaded once, so each row's branch code is looked up in memory.
            var chiNhanhs = context.ChiNhanhs.ToList();
            // The opening row has no branch, document or kind and is dated TuNgay. Its TonDauKy
            // and TonCuoiKy both equal dauKy.
            var result = new List<ViewBaoCaoCongNoChiTiet>
            {
                new ViewBaoCaoCongNoChiTiet { MaChiNhanh = "", NgayChungTu = TuNgay, SoChungTu = "", DienGiai = "Số dư đầu kỳ", LoaiChungTu = "", TonDauKy = dauKy, TonCuoiKy = dauKy }
            };
            // Rows from every source are merged into date order. Rows on the same date are ordered
            // by the text of SoChungTu.
            foreach (var row in rows.OrderBy(p => p.NgayChungTu).ThenBy(p => p.SoChungTu))
            {
                // A row whose branch is not found gets an empty MaChiNhanh.
                var chiNhanh = chiNhanhs.FirstOrDefault(p => p.Id == row.ChiNhanh_Id);
                row.MaChiNhanh = chiNhanh != null ? chiNhanh.Ma : "";
                // dauKy is reused as the running balance. For example, opening 1,000 followed by a
                // purchase of 500 and then a payment of 300 gives TonCuoiKy 1,500 and then 1,200.
                row.TonDauKy = dauKy;
                dauKy += row.MuaHang - row.TraHang - row.ThanhToan - row.HoaHong + row.HoaHongDaChi;
                row.TonCuoiKy = dauKy;
                // The caller's row objects are updated in place and added to the new list behind
                // the opening row.
                result.Add(row);
            }
            return result;
        }
        #endregion
    }
}
