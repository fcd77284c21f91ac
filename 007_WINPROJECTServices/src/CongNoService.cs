using System;
namespace WIN_PROJECT.Services
{
    using System.Collections.Generic;
    using System.Linq;
    using WIN_PROJECT.Common.Response;
    using WIN_PROJECT.Common.Sercuritys;
    using WIN_PROJECT.Document;
    using WIN_PROJECT.Models.Base;
    public partial class CongNoService
    {
        #region QUARIREL-CongNo
        /// <summary>
        /// Returns the customer's credit limit, closing debt, remaining headroom and amount over
        /// the limit. Any exception is swallowed, and the caller gets whatever fields were filled
        /// before the failure.
        /// </summary>
        public ViewCongNoHanMuc GetCongNoHanMuc(int KhachHang_Id)
        {
            ViewCongNoHanMuc dto = new ViewCongNoHanMuc();
            try
            {
                ServiceObjectRepsonse<DoiTuong> kh = new WIN_PROJECT.Services.DoiTuongService().GetKhachHangById(KhachHang_Id);
                // If the customer is not found, the result keeps every field at its default.
                if (kh.ObjectValue == null)
                {
                    return dto;
                }
                dto.HanMucNo = kh.ObjectValue.HanMucNo ?? 0;

                // Only the session's branches with a non-zero Id are included in the debt report.
                List<int> ids =  (from x in Session.currentListChiNhanh where x.Id != 0 select (int)x.Id).ToList();
                ServiceObjectRepsonse<List<ViewBaoCaoCongNoChiTiet>> cndoisos = GetBaoCaoCongNoKhachHangChiTiet(ids, new DateTime(2018, 3, 1), new DateTime(2030, 1, 1), KhachHang_Id);

                // The closing debt is the TonCuoiKy of the last report row. If the report returns
                // no rows, LastOrDefault yields null and this line throws. The catch then returns
                // the result with only HanMucNo set.
                dto.NoCuoiKy = cndoisos.ObjectValue.LastOrDefault().TonCuoiKy;

                // For a limit of 100 and a debt of 30, ConDuocNo is 70 and DaVuotQua is 0. For a
                // limit of 100 and a debt of 130, ConDuocNo is 0 and DaVuotQua is 30. When the
                // debt equals the limit, both are 0.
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
        /// A goods receipt is booked against the supplier as a purchase of ThanhTien.
        /// NgayChungTu.Value throws if the receipt has no date, and nothing in these builders
        /// catches that.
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
        /// The counterparty, branch and date are always set, but an amount is set only for some
        /// issue types.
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
            // Only LoaiXuat 0 carries ThanhTien as a return. Any other issue type produces a
            // request with no amount.
            if (q.LoaiXuat == 0) requCongNo.TraHang = q.ThanhTien;
            return requCongNo;
        }

        /// <summary>
        /// A customer payment is booked as ThanhToan. A missing customer becomes DoiTuong_Id 0.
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
        /// A customer return is booked as TraHang against the customer.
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
        /// A delivery is booked as a purchase by the customer for its ThanhTien.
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
        /// The commission is booked against the beneficiary rather than the customer. A missing
        /// beneficiary becomes object 0, and a missing amount becomes 0.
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
        /// The branch and employee come from the detail line, but the date comes from the payroll
        /// header. One request is produced per employee line.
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
        /// Builds one row per employee and branch with opening balance, salary due, advances,
        /// salary paid and closing balance for the period. Any exception is returned as an Error
        /// status with the message.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBaoCaoCongNoLuongNhanVienTongHop>> GetBaoCaoCongNoNhanVienTongHop(
            List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay)
        {
            var responseInfo = new ServiceObjectRepsonse<List<ViewBaoCaoCongNoLuongNhanVienTongHop>>();
            try
            {
                // The start is moved to midnight and the end to 23:59:59, so the <= comparisons
                // below include the whole last day. For example, a DenNgay at 10:00 on some day
                // becomes 23:59:59 on that day.
                TimeSpan span = new TimeSpan(0, 0, 0);
                TuNgay = TuNgay.Date + span;
                span = new TimeSpan(23, 59, 59);
                DenNgay = DenNgay.Date + span;


                string nam = TuNgay.ToString("yyyyMM");
                using (var context = new QUARIRELEntities())
                {


                    //Lay ra du lieu
                    var query = context.SoDuDauKyLuongNhanViens.Where(p => ChiNhanh_Ids.Contains((int)p.ChiNhanh_Id)).Select(p => new ViewCongNo
                    {
                        ChiNhanh_Id = (int)p.ChiNhanh_Id,
                        DoiTuong_Id = (int)p.DoiTuong_Id,

                        DauKy = (decimal)p.SoTien,
                        LuongPhaiTra = 0,
                        TamUng = 0,
                        LuongDaChi = 0

                    }).ToList();

                    // The opening balance is rolled forward to TuNgay. Payroll dated before the
                    // period is added to the stored opening figure, and advances and salary
                    // payments before it are subtracted below. This must run before the in-period
                    // sums so that DauKy is complete.
                    var baolanh = context.BangLuongChiTiets.Where(p => p.NgayChungTu.Value < TuNgay && ChiNhanh_Ids.Contains((int)p.ChiNhanh_Id)).GroupBy(a => new { a.NhanVien_Id, a.ChiNhanh_Id }).Select(a => new { a.Key.NhanVien_Id, a.Key.ChiNhanh_Id, TongThuNhap = a.Sum(b => b.TongThuNhap) }).ToList();
                    foreach (var item in baolanh)
                    {
                        // SingleOrDefault throws if the list already holds two rows for the same
                        // employee and branch. Duplicate stored opening rows therefore make the
                        // whole report return Error.
                        var row = query.SingleOrDefault(p => p.DoiTuong_Id == item.NhanVien_Id && p.ChiNhanh_Id == item.ChiNhanh_Id.Value);
                        if (row != null)
                        {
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
                    // Only fund lines with a non-zero DoiTuong_Id are counted. A payment with no
                    // counterparty never reaches any employee's balance.
                    var chitiet3 = context.ChungTuQuyChiTiets.Where(p => p.NgayThang < TuNgay && p.LoaiThuChi_Id == "CHI_TAMUNG" && p.DoiTuong_Id != 0 && ChiNhanh_Ids.Contains((int)p.ChiNhanh_Id)).GroupBy(a => new { a.DoiTuong_Id, a.ChiNhanh_Id }).Select(a => new { a.Key.DoiTuong_Id, a.Key.ChiNhanh_Id, SoTien = a.Sum(b => b.SoTien) }).ToList();
                    foreach (var item in chitiet3)
                    {
                        var row = query.SingleOrDefault(p => p.DoiTuong_Id == item.DoiTuong_Id && p.ChiNhanh_Id == item.ChiNhanh_Id.Value);
                        if (row != null)
                        {
                            // An advance paid before the period lowers the opening amount owed to
                            // the employee. If no row exists yet, it starts a negative opening
                            // balance.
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

                    // In-period payroll goes to LuongPhaiTra, not DauKy. A new row here uses
                    // TongThuNhap.Value, so a group whose sum is null throws, unlike the ?? 0 used
                    // before the period.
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


                    // Advances and salary payments inside the period fill their own columns. They
                    // are kept apart from DauKy so that the report can show each movement.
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

                    // Because query is an in-memory list, this join runs in memory against the
                    // employee and branch sets. A missing employee or branch gives empty codes and
                    // names instead of dropping the row.
                    var result = (from a in query
                                  join jt1 in context.DoiTuongs on a.DoiTuong_Id equals jt1.Id into gt1
                                  from t1 in gt1.DefaultIfEmpty()
                                  join jt5 in context.ChiNhanhs on a.ChiNhanh_Id equals jt5.Id into gt5
                                  from t5 in gt5.DefaultIfEmpty()
                                  select new ViewBaoCaoCongNoLuongNhanVienTongHop
                                  {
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
                    responseInfo.StatusCode = ServiceResponseStatusCode.Success;
                    responseInfo.ObjectValue = result;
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
        /// Replaces the whole opening-balance table with the given list. The removals and inserts
        /// are saved in one SaveChanges, so a failure keeps the old rows.
        /// </summary>
        public ServiceResponse UpdateSoDuDauKyCongNo(List<SoDuDauKyCongNo> chitietList)
        {
            var responseInfo = new ServiceResponse();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    //Xoa du lieu
                    List<SoDuDauKyCongNo> chitiet = context.SoDuDauKyCongNoes.ToList();
                    // Every existing row is deleted, not only the branches or objects present in
                    // the list. An empty list therefore clears the table.
                    foreach (var item in chitiet)
                    {
                        context.SoDuDauKyCongNoes.Remove(item);
                    }

                    //Cap nhat lai du lieu
                    foreach (var item in chitietList)
                    {
                        context.SoDuDauKyCongNoes.Add(item);
                    }
                    var num = context.SaveChanges();
                    // If nothing was deleted or added, SaveChanges returns 0 and the status is
                    // left unset rather than Success.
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
        /// Same replace-all rule as above, applied to the employee salary opening balances that
        /// GetBaoCaoCongNoNhanVienTongHop reads as DauKy.
        /// </summary>
        public ServiceResponse UpdateSoDuDauKyCongNoLuongNhanVien(List<SoDuDauKyLuongNhanVien> chitietList)
        {
            var responseInfo = new ServiceResponse();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    //Xoa du lieu
                    List<SoDuDauKyLuongNhanVien> chitiet = context.SoDuDauKyLuongNhanViens.ToList();
                    foreach (var item in chitiet)
                    {
                        context.SoDuDauKyLuongNhanViens.Remove(item);
                    }

                    //Cap nhat lai du lieu
                    foreach (var item in chitietList)
                    {
                        context.SoDuDauKyLuongNhanViens.Add(item);
                    }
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
        #endregion
    }
}
