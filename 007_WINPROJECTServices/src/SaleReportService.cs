/*
 * Builds sales report lists from the GiaoHangs table, limited to the given branch ids and a date
 * window, and returns each list inside a ServiceObjectRepsonse. Each method opens its own
 * QUARIRELEntities context and runs one query. If anything inside the try throws, the method
 * returns Error status with the exception message. Two methods sum documents per calendar day or
 * per NhanVienKinhDoanh_Id. The other two first check that KhachHangId is a customer-type
 * DoiTuongs record. They then list what that customer still owes up to the end date, either per
 * document or per detail line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Document;

namespace WIN_PROJECT.Services
{
    /// <summary>
    /// Has no fields and keeps no state between calls, so the methods can be called in any order
    /// and each call stands alone.
    /// </summary>
    public class SaleReportService
    {
        /// <summary>
        /// Returns one row per calendar day that has at least one GiaoHangs document from a listed
        /// branch, with the document count and summed amounts for that day.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBaoCaoTongHopTheoNgay>> GetBaoCaoDoanhThuTheoNgay(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay)
        {
            // Any time of day on the inputs is dropped, so the window runs from midnight of TuNgay
            // through 23:59:59 of DenNgay.
            TuNgay = TuNgay.Date + new TimeSpan(0, 0, 0);
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);
            var result = new ServiceObjectRepsonse<List<ViewBaoCaoTongHopTheoNgay>>();

            try
            {
                using (var ctx = new QUARIRELEntities())
                {
                    // The Where runs in SQL, and ChiNhanh_Ids.Contains becomes an IN list. An
                    // empty ChiNhanh_Ids matches no rows, which gives Success with an empty list.
                    List<ViewBaoCaoTongHopTheoNgay> list = (from x in ctx.GiaoHangs.Where(x => x.NgayChungTu.Value >= TuNgay && x.NgayChungTu.Value <= DenNgay && ChiNhanh_Ids.Contains(x.ChiNhanh_Id.Value))
                                                            orderby x.NgayChungTu
                                                            group x by new
                                                            {
                                                                // Grouping on year, month and day rather than on the
                                                                // full timestamp puts all documents of one calendar
                                                                // day into a single group, whatever their times.
                                                                y = x.NgayChungTu.Value.Year,
                                                                m = x.NgayChungTu.Value.Month,
                                                                d = x.NgayChungTu.Value.Day
                                                            } into q
                                                            select new ViewBaoCaoTongHopTheoNgay
                                                            {
                                                                // Null amounts count as 0, and ThanhToan is the
                                                                // day's ThanhTien minus its DaTraHang. For example,
                                                                // two documents with ThanhTien 100 and 50 and
                                                                // DaTraHang 20 and null give SoHoaDon 2, ThanhTien
                                                                // 150, DaTraHang 20 and ThanhToan 130.
                                                                Ngay = q.Key.d,
                                                                Thang = q.Key.m,
                                                                Nam = q.Key.y,
                                                                SoHoaDon = q.Count(),
                                                                ThanhTien = q.Sum(x => x.ThanhTien ?? 0),
                                                                DaTraHang = q.Sum(x => x.DaTraHang ?? 0),
                                                                ThanhToan = q.Sum(x => x.ThanhTien ?? 0) - q.Sum(x=> x.DaTraHang ?? 0)
                                                            }).ToList();

                    if (list != null)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Success;
                        // ObjectValue is set only on this path, as a copy of the query result.
                        result.ObjectValue = list.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure ObjectValue is left unset, and Description carries the exception text
                // for the caller.
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Error;
            }

            return result;
        }

        /// <summary>
        /// Totals documents per sales employee in two steps. The first is a grouped SQL query. The
        /// second adds each employee's code and name from DoiTuongs.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBaoCaoTongHopTheoNhanVienKD>> GetBaoCaoDoanhThuTheoNhanVienKD(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay)
        {
            TuNgay = TuNgay.Date + new TimeSpan(0, 0, 0);
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);
            var result = new ServiceObjectRepsonse<List<ViewBaoCaoTongHopTheoNhanVienKD>>();

            try
            {
                using (var ctx = new QUARIRELEntities())
                {
                    List<ViewBaoCaoTongHopTheoNhanVienKD> pbc = (from x in ctx.GiaoHangs.Where(x => x.NgayChungTu.Value >= TuNgay && x.NgayChungTu.Value <= DenNgay && ChiNhanh_Ids.Contains(x.ChiNhanh_Id.Value))
                                                          group x by new
                                                          {
                                                              // All documents with a null NhanVienKinhDoanh_Id
                                                              // fall into one group, which becomes NhanVienKD_Id 0
                                                              // below.
                                                              x.NhanVienKinhDoanh_Id
                                                          } into q
                                                          select new ViewBaoCaoTongHopTheoNhanVienKD
                                                          {
                                                              NhanVienKD_Id = q.Key.NhanVienKinhDoanh_Id ?? 0,
                                                              SoHoaDon = q.Count(),
                                                              ThanhTien = q.Sum(x => x.ThanhTien ?? 0),
                                                              DaTraHang = q.Sum(x => x.DaTraHang ?? 0),
                                                              ThanhToan = q.Sum(x => x.ThanhTien ?? 0) - q.Sum(x=> x.DaTraHang ?? 0)
                                                          }).ToList();

                    // pbc is already an in-memory list, so this left join runs in memory. Any
                    // group without a matching DoiTuongs Id, such as the 0 group for null staff
                    // ids, keeps its totals but gets empty MaNhanVien and TenNhanVien.
                    var list = (from a in pbc
                                join t in ctx.DoiTuongs on a.NhanVienKD_Id equals t.Id into gt
                                from t2 in gt.DefaultIfEmpty()
                                select new ViewBaoCaoTongHopTheoNhanVienKD
                                {
                                    NhanVienKD_Id = a.NhanVienKD_Id,
                                    MaNhanVien = t2 != null ? t2.MaDoiTuong : "",
                                    TenNhanVien = t2 != null ? t2.Ten : "",
                                    SoHoaDon = a.SoHoaDon,
                                    ThanhTien = a.ThanhTien,
                                    DaTraHang = a.DaTraHang,
                                    ThanhToan = a.ThanhToan
                                }).ToList();

                    if (list != null)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Success;
                        // Rows are sorted by ThanhToan in ascending order, so the smallest totals
                        // come first.
                        result.ObjectValue = list.OrderBy(x=> x.ThanhToan).ToList();
                    }

                  
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Error;
            }

            return result;
        }

        /// <summary>
        /// Lists each document of one customer dated up to the end of DenNgay that still has a
        /// nonzero balance. There is no lower date bound. The balance ConNo is ThanhTien -
        /// DaTraHang - DaThanhToan, with nulls counted as 0. For example, 500, 100 and 150 leave
        /// 250, so that document is listed. Values of 500, 100 and 400 leave 0, so it is dropped.
        /// An overpaid document has a negative ConNo and is still listed.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBaoCaoGiaoHangChuaThanhToan>> ViewBaoCaoGiaoHangChuaThanhToan(List<int> ChiNhanh_Ids, DateTime DenNgay, int KhachHangId)
        {
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);
            var result = new ServiceObjectRepsonse<List<ViewBaoCaoGiaoHangChuaThanhToan>>();

            try
            {
                using (var ctx = new QUARIRELEntities())
                {
                    // LoaiDoiTuong.KhachHang restricts the lookup to DoiTuongs records of that type. Any
                    // other Id, or one of another type, stops the report with an error and no
                    // list.
                    var khachhang = ctx.DoiTuongs.FirstOrDefault(x => x.Id == KhachHangId && x.LoaiDoiTuong == (int)LoaiDoiTuong.KhachHang);
                    // Returns early, before any GiaoHangs query, with Error status and a fixed
                    // not-found message in Description.
                    if (khachhang == null)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Error;
                        result.Description = "Không tìm thấy khách hàng";
                        return result;
                    }

                    // The inner join to ChiNhanhs leaves out any document whose branch id has no
                    // ChiNhanhs row. The customer code and name are taken from the khachhang
                    // record already loaded, and the same values fill every row.
                    List<ViewBaoCaoGiaoHangChuaThanhToan> pbc = (from x in ctx.GiaoHangs.Where(x => x.NgayChungTu.Value <= DenNgay && x.KhachHang_Id == KhachHangId && ((x.ThanhTien ?? 0) - (x.DaTraHang ?? 0) - (x.DaThanhToan ?? 0)) != 0 && ChiNhanh_Ids.Contains(x.ChiNhanh_Id.Value))
                                                                 join y in ctx.ChiNhanhs on x.ChiNhanh_Id equals y.Id
                                                                 select new ViewBaoCaoGiaoHangChuaThanhToan
                                                                 {
                                                                     Id = x.Id,
                                                                     MaChiNhanh = y.Ma,
                                                                     NgayThang = (DateTime)x.NgayChungTu,
                                                                     SoChungTu = x.SoChungTu,
                                                                     MaKhachHang = khachhang.MaDoiTuong,
                                                                     TenKhachHang = khachhang.Ten,
                                                                     ThanhTien = x.ThanhTien ?? 0,
                                                                     DaTraHang = x.DaTraHang ?? 0,
                                                                     DaThanhToan = x.DaThanhToan ?? 0,
                                                                     ConNo = (x.ThanhTien ?? 0) - (x.DaTraHang ?? 0) - (x.DaThanhToan ?? 0)
                                                                 }).OrderBy(x=> x.SoChungTu).ToList();

                    if (pbc != null)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Success;
                        result.ObjectValue = pbc.Where(x=> x.ConNo != 0).ToList();
                    }

                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Error;
            }

            return result;
        }

        /// <summary>
        /// Returns one row per detail line of the customer's documents dated up to DenNgay that
        /// have no positive payment recorded. DaThanhToan &lt;= 0 is false for a null DaThanhToan,
        /// so such documents are left out. Each line is joined to its ChatLieus material and its
        /// branch, so a line whose material or branch has no row is dropped.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBaoCaoChiTietGiaoHangChuaThanhToan>> GetBaoCaoChiTietHoaDonChuaThanhToan(List<int> ChiNhanh_Ids, DateTime DenNgay, int KhachHangId)
        {
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);
            var result = new ServiceObjectRepsonse<List<ViewBaoCaoChiTietGiaoHangChuaThanhToan>>();

            try
            {
                using (var ctx = new QUARIRELEntities())
                {
                    var khachhang = ctx.DoiTuongs.FirstOrDefault(x => x.Id == KhachHangId && x.LoaiDoiTuong == (int)LoaiDoiTuong.KhachHang);
                    if (khachhang == null)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Error;
                        result.Description = "Không tìm thấy khách hàng";
                        return result;
                    }


                    List<ViewBaoCaoChiTietGiaoHangChuaThanhToan> pbc = (from x in ctx.GiaoHangs.Where(x => x.NgayChungTu.Value <= DenNgay && x.KhachHang_Id == KhachHangId && x.DaThanhToan <= 0 && ChiNhanh_Ids.Contains(x.ChiNhanh_Id.Value))
                                                                        join y in ctx.GiaoHangChiTiets on x.Id equals y.GiaoHang_Id
                                                                        join z in ctx.ChatLieus on y.ChatLieu_Id equals z.Id
                                                                        join q in ctx.ChiNhanhs on x.ChiNhanh_Id equals q.Id
                                                                        select new ViewBaoCaoChiTietGiaoHangChuaThanhToan
                                                                        {
                                                                            // TienHangDaTraLai prices the returned quantity.
                                                                            // Materials with TinhDonGiaTheoM2 true are priced by
                                                                            // area, and a null or false flag prices by quantity
                                                                            // alone. For example, KhoIn 1.2, ChieuDai 3, 2
                                                                            // returned and DonGia 50 give 1.2 × 3 × 2 × 50 = 360
                                                                            // by area, and 2 × 50 = 100 by quantity.
                                                                            Id = x.Id,
                                                                            MaChiNhanh = q.Ma,
                                                                            NgayThang = (DateTime)x.NgayChungTu,
                                                                            SoChungTu = x.SoChungTu,
                                                                            MaKhachHang = khachhang.MaDoiTuong,
                                                                            TenKhachHang = khachhang.Ten,
                                                                            TenChatLieu = z.Ten,
                                                                            QuyCachKhoIn = y.KhoIn ?? 0,
                                                                            ChieuDai = y.ChieuDai ?? 0,
                                                                            SoLuong = y.SoLuong ?? 0,
                                                                            SoLuongDaTraLai = y.SoLuongDaTraLai ?? 0,
                                                                            DonGia = y.DonGia ?? 0,
                                                                            TienHang = y.ThanhTien ?? 0,
                                                                            TienHangDaTraLai = z.TinhDonGiaTheoM2 == true ? (y.KhoIn ?? 0) * (y.ChieuDai ?? 0) * (y.SoLuongDaTraLai ?? 0) * (y.DonGia ?? 0) : (y.SoLuongDaTraLai ?? 0) * (y.DonGia ?? 0),
                                                                            ThanhTien = y.ThanhTien ?? 0,
                                                                            DaThanhToan = x.DaThanhToan ?? 0
                                                                        }).OrderBy(x => x.SoChungTu).ToList();

                    // These adjustments run in memory after the query. ThanhTien must be reduced
                    // first, because ConNo is worked out from the reduced value. DaThanhToan is
                    // the document-level figure repeated on every line. For example, a line with
                    // ThanhTien 1000, a return worth 360 and DaThanhToan 0 ends with ThanhTien 640
                    // and ConNo 640.
                    foreach(var t in pbc){
                        t.ThanhTien = t.ThanhTien - t.TienHangDaTraLai;
                        t.ConNo = t.ThanhTien - t.DaThanhToan;
                    }

                    if (pbc != null)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Success;
                        // ConNo exists only after the loop, so lines whose returns fully cancel
                        // their amount are filtered out here rather than in SQL.
                        result.ObjectValue = pbc.Where(x=> x.ConNo != 0).ToList();
                    }

                }
            }
            catch (Exception ex)
            {
                // The customer check and the query share this handler, so a database failure in
                // either one reports Error with the exception message.
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Error;
            }

            return result;
        }
    }
}
