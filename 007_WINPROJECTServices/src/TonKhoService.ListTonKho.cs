/*
 * Builds the inventory report for a date range. It parses the document date to look up a region,
 * then loads per-item stock movements for that region between the two dates through the
 * vFN_TonKhoChiTiet function. It joins each row to its goods, warehouse, unit and branch records
 * and computes closing quantity and value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Document;
using WIN_PROJECT.Common.Helper;

namespace WIN_PROJECT.Services
{
    public partial class TonKhoService
    {
        /// <summary>
        /// Lấy list tồn kho
        /// </summary>
        /// <param name="ngayChungTu"></param>
        /// <param name="tuNgay"></param>
        /// <param name="denNgay"></param>
        /// <returns></returns>
        public List<ViewBaoCaoTonKho> GetListTonKho(string ngayChungTu, string tuNgay, string denNgay)
        {
            // The context is disposed when the method returns, so the result is fully built with
            // ToList before it leaves the block.
            using (var context = new QUARIRELEntities())
            {
                CultureInfo vi = new CultureInfo("vi-VN");
                DateTimeFormatInfo dfi = vi.DateTimeFormat;
                VungMienHelper vungmienHelper = new VungMienHelper();
                // The date string is parsed with vi-VN conventions, so day comes before month.
                // Because of NoCurrentDateDefault, a time-only string gets the date 1/1/0001
                // rather than today. Unparseable text throws FormatException.
                Models.Base.VungMien model = vungmienHelper.GetVungMien(DateTime.Parse(ngayChungTu, vi, DateTimeStyles.NoCurrentDateDefault));

                DateTime tngay = DateTimeHelper.StandardNgayChungTu(tuNgay);
                DateTime toi = DateTimeHelper.StandardNgayChungTu(denNgay);
                // ToList brings the function rows into memory, so the query below runs as LINQ to
                // Objects. That is why the null-conditional p3?.Ten is allowed there.
                var hanghoaquery = context.vFN_TonKhoChiTiet(tngay, toi, model.Id).ToList();

                // Only goods flagged IsTinhTonKho are kept. Rows whose opening quantity plus
                // incoming quantity is zero are dropped. For example, opening 0 with incoming 0 is
                // excluded even when outgoing is non-zero.
                List<ViewBaoCaoTonKho> listkho = (from p in hanghoaquery
                                                  join jp1 in context.HangHoas on p.HangHoa_Id equals jp1.Id into gp1
                                                  from p1 in gp1.DefaultIfEmpty()
                                                  join jp2 in context.KhoHangs on p.KhoHang_Id equals jp2.Id into gp2
                                                  from p2 in gp2.DefaultIfEmpty()
                                                  join jp3 in context.DonViTinhs on p1.DonViTinh_Id equals jp3.Id into gp3
                                                  from p3 in gp3.DefaultIfEmpty()
                                                  join jp6 in context.ChiNhanhs on p.ChiNhanh_Id equals jp6.Id into gp6
                                                  from p6 in gp6.DefaultIfEmpty()
                                                  where p1.IsTinhTonKho == true
                                                  select new ViewBaoCaoTonKho()
                                                  {
                                                      // Closing quantity is opening plus incoming minus
                                                      // outgoing, for example 10 + 5 - 3 = 12. Closing
                                                      // value is computed the same way. GiaVon is left at
                                                      // zero here.
                                                      MaChiNhanh = p6.Ma,
                                                      KhoHang_Id = p.KhoHang_Id,
                                                      TenKhoHang = p2.Ten ?? "",
                                                      HangHoa_Id = p.HangHoa_Id,
                                                      TenHangHoa = p1.Ten ?? "",
                                                      MaHangHoa = p1.Ma ?? "",
                                                      DonViTinh_Id = p1.DonViTinh_Id ?? 0,
                                                      TenDonViTinh = p3?.Ten ?? "",
                                                      KhoIn = p.KhoIn,
                                                      ChieuDai = p.ChieuDai,
                                                      SoLuongTonDau = p.SoLuongTonDau,
                                                      SoLuongNhap = p.SoLuongNhap,
                                                      SoLuongXuat = p.SoLuongXuat,
                                                      SoLuongTonCuoi = p.SoLuongTonDau + p.SoLuongNhap - p.SoLuongXuat,
                                                      TriGiaTonDau = p.TriGiaTonDau,
                                                      TriGiaNhap = p.TriGiaNhap,
                                                      TriGiaXuat = p.TriGiaXuat,
                                                      TriGiaTonCuoi = p.TriGiaTonDau + p.TriGiaNhap - p.TriGiaXuat,
                                                      GiaVon = decimal.Zero
                                                  }).Where(x=>x.SoLuongTonDau+x.SoLuongNhap != decimal.Zero).ToList();
                // Returns an empty list when no row passes the filters.
                return listkho;
            }
        }
    }
}
