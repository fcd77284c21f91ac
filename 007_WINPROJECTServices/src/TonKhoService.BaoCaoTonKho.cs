/*
 * Builds a stock balance report for a date range, one row per combination of branch, warehouse,
 * goods item, KhoIn and ChieuDai, with opening quantity and value, receipts, issues and closing
 * figures. Six grouped database queries over NhapKhoChiTiets and XuatKhoChiTiets are folded one
 * after another into a shared in-memory list of ViewTonKho rows. Three of them cover movements
 * before the start date and three cover movements inside the range. That list is then left-joined
 * to goods, warehouses, units and branches, filtered by goods group and projected into
 * ViewBaoCaoTonKho rows, and an average cost is computed last. Any exception is reported through
 * the response object instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
namespace WIN_PROJECT.Services
{
    public partial class TonKhoService
    {
        /// <summary>
        /// ChiNhanh_Ids picks the branches to include, and only rows whose branch is in that list
        /// are read, so an empty list gives an empty report. The response carries either the report
        /// list with Success or the exception message with Error.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBaoCaoTonKho>> GetBaoCaoTonKho(List<int> ChiNhanh_Ids,DateTime TuNgay,DateTime DenNgay,int KhoHang_Id,int NhomHangHoa_Id)
        {
            var tuNgay = TuNgay;
            var denNgay = DenNgay;
            // A KhoHang_Id of 0 means every warehouse, a NhomHangHoa_Id of 0 every goods group.
            int khoHang_Id = KhoHang_Id;
            List<int> chiNhanh_Ids = ChiNhanh_Ids;
            int nhomHangHoa_Id = NhomHangHoa_Id;
            // Returned in both outcomes; ObjectValue is assigned only on success.
            var reponse = new ServiceObjectRepsonse<List<ViewBaoCaoTonKho>>();
            try
            {
                // Widens the range to whole days: TuNgay becomes its midnight and DenNgay the last
                // second of its day, so a DenNgay with any time of day still takes in that day's
                // movements up to 23:59:59. Movements strictly before tuNgay count toward the
                // opening balance, and those from tuNgay through denNgay count as period
                // movements.
                tuNgay = tuNgay.Date + new TimeSpan(0, 0, 0);
                denNgay = denNgay.Date + new TimeSpan(23, 59, 59);
                // Every query below is materialized with ToList inside this block, so nothing
                // reads from the context after it is disposed.
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    // Accumulator keyed by branch, goods, warehouse, KhoIn and ChieuDai. Each
                    // query either updates the row for a key or adds a new one, so each key
                    // appears at most once.
                    List<ViewTonKho> viewTonKho = new List<ViewTonKho>();
                    
                    // Opening receipts are receipt lines dated before tuNgay, grouped by the
                    // five-part key. Quantity is scaled by HeSo per line before summing, while
                    // value sums TienHang unscaled; for example, two lines of 3 with HeSo 10 and 2
                    // with HeSo 1 give 32. Zero-quantity lines are skipped.
                    var nhapKhoDauKi = db.NhapKhoChiTiets.Where(p => (khoHang_Id == 0 || p.KhoHang_Id == KhoHang_Id) && chiNhanh_Ids.Contains(p.ChiNhanh_Id.Value) && p.SoLuong != 0 && p.NgayThang < tuNgay).GroupBy(a => new { a.HangHoa_Id, a.ChiNhanh_Id, a.KhoHang_Id, a.KhoIn, a.ChieuDai }).Select(a => new { a.Key.HangHoa_Id,a.Key.ChiNhanh_Id,a.Key.KhoHang_Id,a.Key.KhoIn,a.Key.ChieuDai, SoLuong = a.Sum(b => b.SoLuong * (decimal)b.HeSo), TienHang = a.Sum(b => b.TienHang) }).ToList();
                    foreach (var item in nhapKhoDauKi)
                    {
                        // SingleOrDefault depends on the one-row-per-key rule above, because a
                        // second row with the same key would make it throw. Each lookup scans the
                        // whole list.
                        var a = viewTonKho.SingleOrDefault(p => p.ChiNhanh_Id == item.ChiNhanh_Id && p.HangHoa_Id == item.HangHoa_Id && p.KhoHang_Id == item.KhoHang_Id&&p.KhoIn==item.KhoIn&&p.ChieuDai==item.ChieuDai);
                        if (a != null)
                        {
                            a.SoLuongTonDau += item.SoLuong;
                            a.TriGiaTonDau += item.TienHang;
                        }
                         else
                            viewTonKho.Add(new ViewTonKho() { ChiNhanh_Id = item.ChiNhanh_Id.Value, KhoHang_Id = item.KhoHang_Id, HangHoa_Id = item.HangHoa_Id,KhoIn=item.KhoIn,ChieuDai=item.ChieuDai, SoLuongTonDau = item.SoLuong, TriGiaTonDau = item.TienHang });
                    }
                        // XuatKhoChiTiets lines before tuNgay with a nonzero SoLuongNhap add to
                        // the opening balance, valued at TienVon.
                        var xuatKhoDauKi1 = db.XuatKhoChiTiets.Where(p =>( khoHang_Id==0||p.KhoHang_Id==KhoHang_Id)&&chiNhanh_Ids.Contains(p.ChiNhanh_Id.Value) && p.SoLuongNhap != 0 &&p.NgayThang<tuNgay).GroupBy(a => new { a.HangHoa_Id,a.ChiNhanh_Id,a.KhoHang_Id,a.KhoIn,a.ChieuDai }).Select(a => new { a.Key.HangHoa_Id, a.Key.ChiNhanh_Id, a.Key.KhoHang_Id, a.Key.KhoIn, a.Key.ChieuDai, SoLuong = a.Sum(b => b.SoLuongNhap * (decimal)b.HeSo), TienVon = a.Sum(b => b.TienVon) }).ToList();
                    foreach (var item in xuatKhoDauKi1)
                    {
                        var a = viewTonKho.SingleOrDefault(p => p.ChiNhanh_Id == item.ChiNhanh_Id && p.HangHoa_Id == item.HangHoa_Id && p.KhoHang_Id == item.KhoHang_Id&& p.KhoIn == item.KhoIn && p.ChieuDai == item.ChieuDai);
                        if (a != null)
                        {
                            a.SoLuongTonDau += item.SoLuong;
                            a.TriGiaTonDau += item.TienVon;
                          
                        }
                        else
                            viewTonKho.Add(new ViewTonKho() { ChiNhanh_Id = item.ChiNhanh_Id.Value, KhoHang_Id = item.KhoHang_Id, HangHoa_Id = item.HangHoa_Id, KhoIn = item.KhoIn, ChieuDai = item.ChieuDai, SoLuongTonDau = item.SoLuong, TriGiaTonDau = item.TienVon });
                    }
                        // The SoLuongXuat side of the same table before tuNgay lowers the opening
                        // balance. A key seen here first starts with negative quantity and value.
                        var xuatKhoDauKi2 = db.XuatKhoChiTiets.Where(p => (khoHang_Id == 0 || p.KhoHang_Id == KhoHang_Id) && chiNhanh_Ids.Contains(p.ChiNhanh_Id.Value) && p.SoLuongXuat != 0 && p.NgayThang < tuNgay).GroupBy(a => new { a.HangHoa_Id, a.ChiNhanh_Id, a.KhoHang_Id, a.KhoIn, a.ChieuDai }).Select(a => new { a.Key.HangHoa_Id, a.Key.ChiNhanh_Id, a.Key.KhoHang_Id, a.Key.KhoIn, a.Key.ChieuDai, SoLuong = a.Sum(b => b.SoLuongXuat * (decimal)b.HeSo), TienVon = a.Sum(b => b.TienVon) }).ToList();
                    foreach (var item in xuatKhoDauKi2)
                    {
                        var a = viewTonKho.SingleOrDefault(p => p.ChiNhanh_Id == item.ChiNhanh_Id && p.HangHoa_Id == item.HangHoa_Id && p.KhoHang_Id == item.KhoHang_Id && p.KhoIn == item.KhoIn && p.ChieuDai == item.ChieuDai);
                        if (a != null)
                        {
                            a.SoLuongTonDau -= item.SoLuong;
                            a.TriGiaTonDau -= item.TienVon;

                        }
                        else
                            viewTonKho.Add(new ViewTonKho() { ChiNhanh_Id = item.ChiNhanh_Id.Value, KhoHang_Id = item.KhoHang_Id, HangHoa_Id = item.HangHoa_Id, KhoIn = item.KhoIn, ChieuDai = item.ChieuDai, SoLuongTonDau = -item.SoLuong, TriGiaTonDau = -item.TienVon });
                    }
                        // Receipts inside the range go to the period receipt columns instead of
                        // the opening ones.
                        var nhapKho = db.NhapKhoChiTiets.Where(p => (khoHang_Id == 0 || p.KhoHang_Id == KhoHang_Id) && chiNhanh_Ids.Contains(p.ChiNhanh_Id.Value) && p.SoLuong != 0 &&p.NgayThang>=tuNgay && p.NgayThang<=denNgay).GroupBy(a => new { a.HangHoa_Id,a.ChiNhanh_Id,a.KhoHang_Id,a.KhoIn,a.ChieuDai }).Select(a => new { a.Key.HangHoa_Id, a.Key.ChiNhanh_Id, a.Key.KhoHang_Id, a.Key.KhoIn, a.Key.ChieuDai, SoLuong = a.Sum(b => b.SoLuong * (decimal)b.HeSo), TienHang = a.Sum(b => b.TienHang) }).ToList();
                    foreach (var item in nhapKho)
                    {
                        var a = viewTonKho.SingleOrDefault(p => p.ChiNhanh_Id == item.ChiNhanh_Id && p.HangHoa_Id == item.HangHoa_Id && p.KhoHang_Id == item.KhoHang_Id&&p.KhoIn==item.KhoIn&&p.ChieuDai==item.ChieuDai);
                        if (a != null)
                        {
                            a.SoLuongNhap += item.SoLuong;
                            a.TriGiaNhap += item.TienHang;
                        }
                        else
                            viewTonKho.Add(new ViewTonKho() { ChiNhanh_Id = item.ChiNhanh_Id.Value, HangHoa_Id = item.HangHoa_Id, KhoHang_Id = item.KhoHang_Id,KhoIn=item.KhoIn,ChieuDai=item.ChieuDai, SoLuongNhap = item.SoLuong, TriGiaNhap = item.TienHang });
                    }
                        // In-range XuatKhoChiTiets lines with SoLuongNhap are also counted as
                        // period receipts, valued at TienVon rather than TienHang.
                        var xuatKho = db.XuatKhoChiTiets.Where(p => (khoHang_Id == 0 || p.KhoHang_Id == KhoHang_Id) && chiNhanh_Ids.Contains(p.ChiNhanh_Id.Value) && p.SoLuongNhap != 0 && p.NgayThang >= tuNgay && p.NgayThang <= denNgay).GroupBy(a => new { a.HangHoa_Id,a.ChiNhanh_Id,a.KhoHang_Id,a.KhoIn,a.ChieuDai }).Select(a => new { a.Key.HangHoa_Id, a.Key.ChiNhanh_Id, a.Key.KhoHang_Id, a.Key.KhoIn, a.Key.ChieuDai, SoLuong = a.Sum(b => b.SoLuongNhap * (decimal)b.HeSo), TienVon = a.Sum(b => b.TienVon) }).ToList();
                    foreach (var item in xuatKho)
                    {
                        var a = viewTonKho.SingleOrDefault(p => p.ChiNhanh_Id == item.ChiNhanh_Id && p.HangHoa_Id == item.HangHoa_Id && p.KhoHang_Id == item.KhoHang_Id && p.KhoIn == item.KhoIn && p.ChieuDai == item.ChieuDai);
                        if (a != null)
                        {
                            a.SoLuongNhap += item.SoLuong;
                            a.TriGiaNhap += item.TienVon;
                        }
                        else
                            viewTonKho.Add(new ViewTonKho() { ChiNhanh_Id = item.ChiNhanh_Id.Value, KhoHang_Id = item.KhoHang_Id, HangHoa_Id = item.HangHoa_Id, KhoIn = item.KhoIn, ChieuDai = item.ChieuDai, SoLuongNhap = item.SoLuong, TriGiaNhap = item.TienVon });
                    }
                        // In-range SoLuongXuat lines are the only source of the issue columns.
                        var xuatKho1 = db.XuatKhoChiTiets.Where(p => (khoHang_Id==0||p.KhoHang_Id==KhoHang_Id)&&chiNhanh_Ids.Contains(p.ChiNhanh_Id.Value) && p.SoLuongXuat != 0 && p.NgayThang >= tuNgay && p.NgayThang <= denNgay).GroupBy(a => new {a.HangHoa_Id,a.ChiNhanh_Id,a.KhoHang_Id,a.KhoIn,a.ChieuDai }).Select(a => new { a.Key.HangHoa_Id, a.Key.ChiNhanh_Id, a.Key.KhoHang_Id, a.Key.KhoIn, a.Key.ChieuDai, SoLuong = a.Sum(b => b.SoLuongXuat * (decimal)b.HeSo), TienVon = a.Sum(b => b.TienVon) }).ToList();
                    foreach (var item in xuatKho1)
                    {
                        var a = viewTonKho.SingleOrDefault(p => p.ChiNhanh_Id == item.ChiNhanh_Id && p.HangHoa_Id == item.HangHoa_Id && p.KhoHang_Id == item.KhoHang_Id&& p.KhoIn == item.KhoIn && p.ChieuDai == item.ChieuDai);
                        if (a != null)
                        {
                            a.SoLuongXuat += item.SoLuong;
                            a.TriGiaXuat += item.TienVon;
                        }
                        else
                            viewTonKho.Add(new ViewTonKho() { ChiNhanh_Id = item.ChiNhanh_Id.Value, KhoHang_Id = item.KhoHang_Id, HangHoa_Id = item.HangHoa_Id, KhoIn = item.KhoIn, ChieuDai = item.ChieuDai, SoLuongXuat = item.SoLuong, TriGiaXuat = item.TienVon });
                    }
                        // viewTonKho is an in-memory list, so these GroupJoins run as LINQ to
                        // Objects against the enumerated tables. DefaultIfEmpty makes each join a
                        // left join, and every join wraps the previous pair in a new anonymous
                        // object. In the projection, a.a.a.a.a.a.a.a.p is the ViewTonKho row,
                        // a.a.a.a.a.a.a.p1 the goods, a.a.a.a.a.p2 the warehouse, a.a.a.p3 the
                        // unit and a.p6 the branch. The goods-group filter is applied here, after
                        // all movements are summed. Closing figures are opening plus receipts
                        // minus issues, for example 10 + 5 − 4 = 11.
                        var result = viewTonKho.GroupJoin(db.HangHoas, p => p.HangHoa_Id, p1 => p1.Id, (p, gp1) => new { p = p, gp1 = gp1 }).SelectMany(a => a.gp1.DefaultIfEmpty(), (a, p1) => new { a = a, p1 = p1 }).GroupJoin(db.KhoHangs, a => a.a.p.KhoHang_Id, p2 => p2.Id, (a, gp2) => new { a = a, gp2 = gp2 }).SelectMany(a => a.gp2.DefaultIfEmpty(), (a, p2) => new { a = a, p2 = p2 }).GroupJoin(db.DonViTinhs, a => a.a.a.p1.DonViTinh_Id, p3 => p3.Id, (a, gp3) => new { a = a, gp3 = gp3 }).SelectMany(a => a.gp3.DefaultIfEmpty(), (a, p3) => new { a = a, p3 = p3 }).GroupJoin(db.ChiNhanhs, a => a.a.a.a.a.a.p.ChiNhanh_Id, p6 => p6.Id, (a, gp6) => new { a = a, gp6 = gp6 }).SelectMany(a => a.gp6.DefaultIfEmpty(), (a, p6) => new { a = a, p6 = p6 }).Where(d=>nhomHangHoa_Id==0||d.a.a.a.a.a.a.p1.NhomHangHoa_Id==nhomHangHoa_Id).Select(a => new ViewBaoCaoTonKho()
                        {
                            MaChiNhanh = a.p6.Ma,
                            KhoHang_Id = a.a.a.a.a.a.a.a.p.KhoHang_Id,
                            TenKhoHang = a.a.a.a.a.p2.Ten ?? "",
                            HangHoa_Id=a.a.a.a.a.a.a.a.p.HangHoa_Id,
                            TenHangHoa = a.a.a.a.a.a.a.p1.Ten ?? "",
                            MaHangHoa = a.a.a.a.a.a.a.p1.Ma ?? "",
                            DonViTinh_Id = a.a.a.a.a.a.a.p1.DonViTinh_Id ?? 0,
                            TenDonViTinh = a.a.a.p3?.Ten ?? "",
                            KhoIn = a.a.a.a.a.a.a.a.p.KhoIn,
                            ChieuDai = a.a.a.a.a.a.a.a.p.ChieuDai,
                            SoLuongTonDau = a.a.a.a.a.a.a.a.p.SoLuongTonDau,
                            SoLuongNhap = a.a.a.a.a.a.a.a.p.SoLuongNhap,
                            SoLuongXuat = a.a.a.a.a.a.a.a.p.SoLuongXuat,
                            SoLuongTonCuoi = a.a.a.a.a.a.a.a.p.SoLuongTonDau + a.a.a.a.a.a.a.a.p.SoLuongNhap - a.a.a.a.a.a.a.a.p.SoLuongXuat,
                            TriGiaTonDau = a.a.a.a.a.a.a.a.p.TriGiaTonDau,
                            TriGiaNhap = a.a.a.a.a.a.a.a.p.TriGiaNhap,
                            TriGiaXuat = a.a.a.a.a.a.a.a.p.TriGiaXuat,
                            TriGiaTonCuoi = a.a.a.a.a.a.a.a.p.TriGiaTonDau + a.a.a.a.a.a.a.a.p.TriGiaNhap - a.a.a.a.a.a.a.a.p.TriGiaXuat,
                            GiaVon=0
                        }).ToList();
                        // Rows whose opening plus received quantity is zero keep GiaVon at 0,
                        // which avoids dividing by zero.
                        foreach(var d in result.Where(x=>x.SoLuongTonDau+x.SoLuongNhap!=0))
                        {
                            // Weighted average cost of the stock on hand plus what came in: an
                            // opening of 10 units worth 1000 and receipts of 5 worth 650 give 1650
                            // / 15 = 110.00. Math.Round with two digits uses the default to-even
                            // rule at midpoints.
                            d.GiaVon = System.Math.Round((d.TriGiaTonDau + d.TriGiaNhap) / (d.SoLuongTonDau + d.SoLuongNhap), 2);
                        }
                        reponse.StatusCode = ServiceResponseStatusCode.Success;
                        reponse.ObjectValue = result;
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept, and ObjectValue is not assigned on this path.
                reponse.Description = ex.Message;
                reponse.StatusCode = ServiceResponseStatusCode.Error;
            }
            return reponse;
        }
    }
}
