/*
 * Builds financial report figures for a set of branches over a date range, summing amounts from
 * several document tables. Each Get method widens the range to whole days, opens and disposes its
 * own QUARIRELEntities context, filters by date and branch list, loads the matching rows into
 * memory and sums one amount column. Any exception turns these totals into 0.
 * GetBaoCaoThongKeDoanhSo loads two document sets, uses EachDay to cut the range into day, month
 * or year buckets, sums each bucket and wraps the result in a ServiceObjectRepsonse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;

namespace WIN_PROJECT.Services
{
    public class BaoCaoService
    {
        /// <summary>
        /// Returns the start of each period from `from` to `thru`, inclusive. "Ngay" steps by day,
        /// "Thang" by month and "Nam" by year, and any other Type returns an empty list. If `from`
        /// is after `thru`, no period starts in range and the list is also empty.
        /// </summary>
        public List<DateTime> EachDay(DateTime from, DateTime thru, String Type)
        {
            var GetBack = new List<DateTime>();
            if (Type == "Ngay")
            {
                for (var day = from.Date; day.Date <= thru.Date; day = day.AddDays(1))
                    GetBack.Add(day);
            }
            else if (Type == "Thang")
            {
                // Starts at the first of `from`'s month, so a range beginning mid-month still
                // includes that month. For example, 15 Jan to 10 Mar yields 1 Jan, 1 Feb and 1
                // Mar.
                for (var day = new DateTime(from.Year, from.Month, 1); day.Date <= thru.Date; day = day.AddMonths(1))
                    GetBack.Add(day);
            }
            else if (Type == "Nam")
            {
                // Starts at 1 January of `from`'s year, so the first year is included even when
                // the range starts late in it.
                for (var day = new DateTime(from.Year, 1, 1); day.Date <= thru.Date; day = day.AddYears(1))
                    GetBack.Add(day);
            }
            return GetBack;
        }

        public Decimal GetTongDoanhThuPGH(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay)
        {
            // Covers the whole of both end days, from 00:00:00 on the first day to 23:59:59 on the
            // last, so documents stamped with a time of day still match.
            TuNgay = TuNgay.Date + new TimeSpan(0, 0, 0);
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);

            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // The branch test becomes an IN over ChiNhanh_Ids. Rows are loaded with
                    // ToList, and the sum is taken in memory.
                    var query = context.GiaoHangs.Where(t => t.NgayChungTu >= TuNgay
                                                                            && t.NgayChungTu <= DenNgay
                                                                            && ChiNhanh_Ids.Contains(t.ChiNhanh_Id.Value)).ToList();
                    // A null TienHang counts as 0. An empty result sums to 0.
                    var TienHang = query.Sum(x => (x.TienHang ?? 0));

                    return TienHang;
                }
            }
            catch
            {
                // A failure, such as a connection error, yields 0 and cannot be told apart from a
                // period with no deliveries.
                return 0;
            }
        }

        public Decimal GetTongXuatKhoNVL(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay)
        {
            TuNgay = TuNgay.Date + new TimeSpan(0, 0, 0);
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);

            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // Only issues of LoaiXuat.XuatNoiBo are counted.
                    var query = context.XuatKhoes.Where(t => t.NgayChungTu >= TuNgay
                                                                            && t.NgayChungTu <= DenNgay
                                                                            && t.LoaiXuat == (int)LoaiXuat.XuatNoiBo
                                                                            && ChiNhanh_Ids.Contains(t.ChiNhanh_Id.Value)).ToList();

                    // TienVon is summed without a null fallback. With no matching rows, the total
                    // is 0.
                    return query.Sum(x => x.TienVon);
                }
            }
            catch
            {
                return 0;
            }
        }

        public Decimal GetTongLuongNhanVien(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay)
        {
            TuNgay = TuNgay.Date + new TimeSpan(0, 0, 0);
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);

            try
            {
                using (var context = new QUARIRELEntities())
                {
                    var query = context.BangLuongs.Where(t => t.NgayChungTu >= TuNgay
                                                                            && t.NgayChungTu <= DenNgay
                                                                            && ChiNhanh_Ids.Contains(t.ChiNhanh_Id.Value)).ToList();

                    // A null TongThuNhap counts as 0. Rows are chosen by the payroll document
                    // date, NgayChungTu.
                    return query.Sum(x => (x.TongThuNhap ?? 0));
                }
            }
            catch
            {
                return 0;
            }
        }

        public Decimal GetTongPhanBo(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay)
        {
            TuNgay = TuNgay.Date + new TimeSpan(0, 0, 0);
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);

            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // Allocated costs are filtered by their allocation date, NgayPhanBo, not by a
                    // document date.
                    var query = context.ChiPhiPhanBoChiTiets.Where(t => t.NgayPhanBo >= TuNgay
                                                                            && t.NgayPhanBo <= DenNgay
                                                                            && ChiNhanh_Ids.Contains(t.ChiNhanh_Id.Value)).ToList();

                    return query.Sum(x => (x.SoTien ?? 0));
                }
            }
            catch
            {
                return 0;
            }

        }

        /// <summary>
        /// Sums cash-fund detail lines whose LoaiThuChi_Id is one of the five listed expense codes
        /// and whose LoaiGhiChuThuChi_Id equals LoaiGhiChu_Id exactly, within the branches and days
        /// given.
        /// </summary>
        public Decimal GetTongChiPhiGiamTru(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay, int LoaiGhiChu_Id)
        {
            TuNgay = TuNgay.Date + new TimeSpan(0, 0, 0);
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);

            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // The date filter uses NgayThang on the detail line itself.
                    var query = context.ChungTuQuyChiTiets.Where(t => t.NgayThang >= TuNgay
                                                                            && t.NgayThang <= DenNgay
                                                                            && ChiNhanh_Ids.Contains(t.ChiNhanh_Id.Value)
                                                                            && (
                                                                                t.LoaiThuChi_Id == "CHI_CONGNO"
                                                                             || t.LoaiThuChi_Id == "CHI_HOAHONG"
                                                                             || t.LoaiThuChi_Id == "CHI_KHAC"
                                                                             || t.LoaiThuChi_Id == "CHI_LUONG"
                                                                             || t.LoaiThuChi_Id == "CHI_TAMUNG"
                                                                                )
                                                                            && t.LoaiGhiChuThuChi_Id == LoaiGhiChu_Id
                                                                            ).ToList();

                    return query.Sum(x => x.SoTien);
                }
            }
            catch
            {
                return 0;
            }

        }
        /// <summary>
        /// Returns one row per period with the request total and the delivery total. A
        /// KhachHang_Id, NhanVienTK_Id or NhanVienKD_Id of 0 turns that filter off. Type picks the
        /// period size, as in EachDay.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewThongKeDoanhSoResult>> GetBaoCaoThongKeDoanhSo(List<int> ChiNhanh_Ids,
            DateTime TuNgay, DateTime DenNgay, String Type,
            int KhachHang_Id, int NhanVienTK_Id, int NhanVienKD_Id
            )
        {
            TuNgay = TuNgay.Date + new TimeSpan(0, 0, 0);
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);

            var GetBack = new ServiceObjectRepsonse<List<ViewThongKeDoanhSoResult>>();
            try
            {
                using (var context = new QUARIRELEntities())
                {
                    // Request documents are projected so that only NgayThang and TongTienDeNghi
                    // are filled, with a null TienHang counting as 0. The whole filtered set is
                    // loaded once and then grouped in memory.
                    var query_PhieuThu = context.DeNghis.Where(t => t.NgayChungTu >= TuNgay
                                                                        && t.NgayChungTu <= DenNgay
                                                                        && (NhanVienTK_Id == 0 || t.NhanVienThietKe_Id == NhanVienTK_Id)
                                                                        && (NhanVienKD_Id == 0 || t.NhanVienKinhDoanh_Id == NhanVienKD_Id)
                                                                        && (KhachHang_Id == 0 || t.KhachHang_Id == KhachHang_Id)
                                                                        && ChiNhanh_Ids.Contains(t.ChiNhanh_Id.Value)).Select(t => new ViewThongKeDoanhSo
                                                                        {
                                                                            NgayThang = t.NgayChungTu.Value,
                                                                            TongTienDeNghi = (t.TienHang ?? 0)
                                                                        }).ToList();
                    // Delivery documents use the same filters and fill only TongTienGiaoHang, so
                    // the two lists can be summed separately per period.
                    var query_GiaoHang = context.GiaoHangs.Where(t => t.NgayChungTu >= TuNgay
                                                                        && t.NgayChungTu <= DenNgay
                                                                        && (NhanVienTK_Id == 0 || t.NhanVienThietKe_Id == NhanVienTK_Id)
                                                                        && (NhanVienKD_Id == 0 || t.NhanVienKinhDoanh_Id == NhanVienKD_Id)
                                                                        && (KhachHang_Id == 0 || t.KhachHang_Id == KhachHang_Id)
                                                                        && ChiNhanh_Ids.Contains(t.ChiNhanh_Id.Value)).Select(t => new ViewThongKeDoanhSo
                                                                        {
                                                                            NgayThang = t.NgayChungTu.Value,
                                                                            TongTienGiaoHang = (t.TienHang ?? 0)
                                                                        }).ToList();

                    var view = new List<ViewThongKeDoanhSoResult>();

                    // Receives the range already widened to whole days. An unrecognised Type gives
                    // no periods, so the response reports success with an empty list.
                    var listTime = EachDay(TuNgay, DenNgay, Type);
                    foreach (var day in listTime)
                    {
                        var item = new ViewThongKeDoanhSoResult();
                        // Each period is matched by date components rather than by a date range,
                        // so the time of day on a document never affects which bucket it falls in.
                        if (Type == "Ngay")
                        {
                            // The label holds only the day of the month. Over a range longer than
                            // one month, labels such as "05" repeat for different months.
                            item.NgayThang = day.ToString("dd");
                            var s1 = query_PhieuThu.Where(x => x.NgayThang.Day == day.Day && x.NgayThang.Month == day.Month && x.NgayThang.Year == day.Year).Sum(x => x.TongTienDeNghi);
                            var deNghi_NK = query_GiaoHang.Where(x => x.NgayThang.Day == day.Day && x.NgayThang.Month == day.Month && x.NgayThang.Year == day.Year).Sum(x => x.TongTienGiaoHang);
                            item.TongTienDeNghi = s1;
                            item.TongTienGiaoHang = deNghi_NK;
                        }
                        else if (Type == "Thang")
                        {
                            // A document dated 20 Feb 2024 falls into the 02/2024 bucket, whose
                            // start date is 1 Feb 2024.
                            item.NgayThang = day.ToString("MM/yyyy");
                            var s1 = query_PhieuThu.Where(x => x.NgayThang.Month == day.Month && x.NgayThang.Year == day.Year).Sum(x => x.TongTienDeNghi);
                            var deNghi_NK = query_GiaoHang.Where(x => x.NgayThang.Month == day.Month && x.NgayThang.Year == day.Year).Sum(x => x.TongTienGiaoHang);
                            item.TongTienDeNghi = s1;
                            item.TongTienGiaoHang = deNghi_NK;
                        }
                        else if (Type == "Nam")
                        {
                            // The year bucket matches on year alone. Because the document lists
                            // were already limited to TuNgay..DenNgay, a partial first or last
                            // year sums only the days in range.
                            item.NgayThang = day.ToString("yyyy");
                            var s1 = query_PhieuThu.Where(x => x.NgayThang.Year == day.Year).Sum(x => x.TongTienDeNghi);
                            var deNghi_NK = query_GiaoHang.Where(x => x.NgayThang.Year == day.Year).Sum(x => x.TongTienGiaoHang);
                            item.TongTienDeNghi = s1;
                            item.TongTienGiaoHang = deNghi_NK;
                        }

                        // Periods where both totals are zero are left out, so the list can skip
                        // days or months. For example, with Ngay over 1 to 3 March and documents
                        // only on 1 and 3 March, two rows are returned.
                        if (item.TongTienDeNghi != 0
                           || item.TongTienGiaoHang != 0)
                        {
                            view.Add(item);
                        }
                    }
                    // `view` is never null here, so Success is set whenever no exception was
                    // thrown, even when no rows qualify.
                    if (view != null)
                    {
                        GetBack.StatusCode = ServiceResponseStatusCode.Success;
                        // A new list built from `view` is stored as the response value.
                        GetBack.ObjectValue = view.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure, ObjectValue is not set. The caller gets only the exception message
                // and the exception status code.
                GetBack.Description = ex.Message;
                GetBack.StatusCode = ServiceResponseStatusCode.ExeptionException;
            }
            // The same response object is returned on both the success path and the failure path.
            return GetBack;
        }
    }
}
