using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Models.View;
using WIN_PROJECT.Services;
using Xunit;

namespace WIN_PROJECT.Tests.Services
{
    // The program's namespaces WIN_PROJECT.HangHoa and WIN_PROJECT.KhoHang would hide these entities.
    using HangHoa = WIN_PROJECT.Models.Base.HangHoa;
    using KhoHang = WIN_PROJECT.Models.Base.KhoHang;

    // The stock function vFN_TonKhoChiTiet (which TonKhoService.GetListTonKho reports from) for an item of the test's
    // own, moved by receipts (NhapKhoService) and issues (XuatKhoService) dated around the period 10-20 March 2031.
    [Collection("Database")]
    public class TonKhoTests
    {
        static string So() => Guid.NewGuid().ToString("N").Substring(0, 16);

        static void NhapKho(HangHoa h, int kho, DateTime ngay, decimal soLuong, int heSo, decimal tienHang)
        {
            var nk = new NhapKho { Id = Guid.NewGuid(), SoChungTu = So(), NgayChungTu = ngay, NhaCungCap_Id = 1, NhanVien_Id = 1, TienHang = tienHang, ThanhTien = tienHang, ChiNhanh_Id = 1 };
            var ct = new NhapKhoChiTiet { Id = Guid.NewGuid(), NgayThang = ngay, NhapKho_Id = nk.Id, KhoHang_Id = kho, HangHoa_Id = h.Id, DonViTinh_Id = h.DonViTinh_Id ?? 0, HeSo = heSo, SoLuong = soLuong, TienHang = tienHang, ThanhTien = tienHang, ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new NhapKhoService().InsertNhapKho(nk, new List<NhapKhoChiTiet> { ct }));
        }

        static void XuatKho(HangHoa h, int kho, DateTime ngay, decimal soLuong, decimal tienVon)
        {
            var xk = new XuatKho { Id = Guid.NewGuid(), LoaiXuat = (int)LoaiXuat.XuatNoiBo, SoChungTu = So(), NgayChungTu = ngay, DoiTuong_Id = 1, NhanVien_Id = 1, TienVon = tienVon, ChiNhanh_Id = 1 };
            var ct = new XuatKhoChiTiet { Id = Guid.NewGuid(), NgayThang = ngay, XuatKho_Id = xk.Id, KhoHang_Id = kho, HangHoa_Id = h.Id, DonViTinh_Id = h.DonViTinh_Id ?? 0, HeSo = 1, SoLuongXuat = soLuong, GiaVon = tienVon / soLuong, TienVon = tienVon, ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new XuatKhoService().InsertXuatKho(xk, new List<XuatKhoChiTiet> { ct }));
        }

        static (HangHoa, KhoHang) ItemAndWarehouse()
        {
            var h = new HangHoa { Ma = "HH" + So(), Ten = "Giấy " + So(), IsTinhTonKho = true, HienThi = true, NguoiTao_Id = 1, NguoiSua_Id = 1 };
            ServiceAssert.Ok(new HangHoaService().InsertHangHoa(h));
            var kho = new KhoHang { Ten = "Kho " + So(), ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new LookupService().InsertKhoHang(kho));
            return (h, kho);
        }

        // Opening = lines before the first day; in and out = lines from the first day's midnight to the last day's
        // end; a receipt line's quantity counts times its factor HeSo.
        [Fact]
        public void StockFunctionAndReport_SplitOpeningInAndOutAtTheDayBoundaries()
        {
            var (h, kho) = ItemAndWarehouse();
            DateTime tu = new DateTime(2031, 3, 10), den = new DateTime(2031, 3, 20);

            NhapKho(h, kho.Id, tu.AddMinutes(-1), 10, 1, 100);       // opening
            NhapKho(h, kho.Id, tu, 5, 2, 60);                        // in: 5 packs of 2
            XuatKho(h, kho.Id, den.AddHours(23).AddMinutes(59), 3, 30); // out
            XuatKho(h, kho.Id, den.AddDays(1), 4, 40);              // after the period

            List<vFN_TonKhoChiTiet_Result> rows;
            using (var db = new QUARIRELEntities())
                rows = db.vFN_TonKhoChiTiet(tu, den, 0).Where(x => x.HangHoa_Id == h.Id).ToList();

            var r = Assert.Single(rows);
            Assert.Equal(new[] { 1, kho.Id }, new[] { r.ChiNhanh_Id, r.KhoHang_Id });
            Assert.Equal(new[] { 10m, 10m, 3m }, new[] { r.SoLuongTonDau, r.SoLuongNhap, r.SoLuongXuat });
            Assert.Equal(new[] { 100m, 60m, 30m }, new[] { r.TriGiaTonDau, r.TriGiaNhap, r.TriGiaXuat });

            // The stock report computes the same split in memory.
            var bc = Assert.Single(ServiceAssert.Ok(new TonKhoService().GetBaoCaoTonKho(new List<int> { 1 }, tu, den, kho.Id, 0)).ObjectValue, x => x.HangHoa_Id == h.Id);
            Assert.Equal(new[] { 10m, 10m, 3m, 17m }, new[] { bc.SoLuongTonDau, bc.SoLuongNhap, bc.SoLuongXuat, bc.SoLuongTonCuoi });
        }

        // The in/out report of one item and warehouse: an item first received in the period has its line, opening at 0.
        [Fact]
        public void InOutReport_AnItemWithNoStockBeforeThePeriod_HasItsLine()
        {
            var (h, kho) = ItemAndWarehouse();
            DateTime tu = new DateTime(2031, 3, 10), den = new DateTime(2031, 3, 20);
            NhapKho(h, kho.Id, tu.AddDays(2), 4, 1, 40);

            var line = Assert.Single(new TonKhoService().GetNhapXuatTon(tu, den, h.Id, kho.Id));
            Assert.Equal(new decimal?[] { 0, 4, 0, 4 }, new[] { line.TonDau, line.Nhap, line.Xuat, line.TonCuoi });
        }
    }
}
