using System;
using System.Collections.Generic;
using System.Linq;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.KhoHang;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Tests.Services;
using Xunit;

namespace WIN_PROJECT.Tests.Forms
{
    // The stock receipt and issue forms over documents that the tests save through the services.
    [Collection("Forms")]
    public class StockFormsTests
    {
        static string So() => Guid.NewGuid().ToString("N").Substring(0, 12);

        internal static DoiTuong NhaCungCap()
        {
            var ncc = new DoiTuong { LoaiDoiTuong = (int)LoaiDoiTuong.NhaCungCap, MaDoiTuong = "NCC" + So(), Ten = "Nhà cung cấp " + So(), HienThi = true, ChiNhanh_Id = 1 };
            return ServiceAssert.Ok(new DoiTuongService().InsertNhaCungCap(ncc)).ObjectValue;
        }

        // A receipt from the supplier on the day: 2 x 100 and 1 x 50 of an item of its own.
        internal static NhapKho NhapKho(int nhaCungCap, DateTime ngay)
        {
            var hh = ServiceAssert.Ok(new HangHoaService().InsertHangHoa(new Models.Base.HangHoa { Ma = "HH" + So(), Ten = "Giấy " + So(), HienThi = true })).ObjectValue;
            var nk = new NhapKho { Id = Guid.NewGuid(), SoChungTu = "PNK" + So(), NgayChungTu = ngay, NhaCungCap_Id = nhaCungCap, NhanVien_Id = 1, TienHang = 250, ThanhTien = 250, ChiNhanh_Id = 1, DienGiai = "Nhập giấy" };
            var lines = new[] { (2m, 100m), (1m, 50m) }.Select((l, i) => new NhapKhoChiTiet { Id = Guid.NewGuid(), RowIndex = i + 1, NgayThang = ngay, NhapKho_Id = nk.Id, HangHoa_Id = hh.Id, HeSo = 1, SoLuong = l.Item1, DonGia = l.Item2, TienHang = l.Item1 * l.Item2, ThanhTien = l.Item1 * l.Item2, ChiNhanh_Id = 1 }).ToList();
            ServiceAssert.Ok(new NhapKhoService().InsertNhapKho(nk, lines));
            return nk;
        }

        [Fact]
        public void StockReceipt_ShowsItsLines_SavesAChangedQuantity_AndDeletes()
        {
            var ncc = NhaCungCap();
            var nk = NhapKho(ncc.Id, DateTime.Today);
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = new Frm_NhapKho { cFrm_Guid = nk.Id, cFrm_Task = FormTask.EDIT };
                f.Show();
                var grid = (C1FlexGrid)FormDriver.Find(f, "WList");
                Assert.Equal(ncc.Ten, FormDriver.Find(f, "txtTenDoiTuong").Text);
                Assert.Equal(new[] { 200m, 50m }, new[] { 1, 2 }.Select(r => (decimal)grid[r, "ThanhTien"]));

                FormDriver.EditCell(grid, 1, "SoLuong", "3");
                FormDriver.Find(f, "txtDienGiai").Text = "Nhập thêm giấy";
                FormDriver.Button(f, "cmdSave").PerformClick();
                Assert.Empty(d.Messages);
                var saved = ServiceAssert.Ok(new NhapKhoService().GetNhapKhoById(nk.Id)).ObjectValue;
                Assert.Equal((350m, "Nhập thêm giấy"), (saved.ThanhTien, saved.DienGiai));
                Assert.Equal(new[] { 3m, 1m }, new NhapKhoService().GetListNhapKhoChiTiet(nk.Id).ObjectValue.Select(p => p.SoLuong));

                FormDriver.Button(f, "cmdDel").PerformClick();
                Assert.True(f.IsDisposed);
                Assert.Null(new NhapKhoService().GetNhapKhoById(nk.Id).ObjectValue);
                Assert.Empty(new NhapKhoService().GetListNhapKhoChiTiet(nk.Id).ObjectValue);
            }
        }
    }
}
