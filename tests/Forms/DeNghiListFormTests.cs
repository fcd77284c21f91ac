/*
 * The request list is checked against three requests saved through the service: two on the same
 * day for different customers and staff, and one four days later. Listed refreshes the list and
 * returns the Id of every data row. Pick answers the customer or staff picker by a grid column and
 * a code. The filters are set one after another on the same form, so each check depends on the
 * filters left by the step before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Document;
using WIN_PROJECT.DoiTuongs;
using WIN_PROJECT.KhoHang;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Tests.Services;
using Xunit;

namespace WIN_PROJECT.Tests.Forms
{
    // The request list Frm_DeNghiList, opened from the main window's menu, over requests saved through DeNghiService.
    [Collection("Forms")]
    public class DeNghiListFormTests
    {
        /// <summary>
        /// Ten hex characters of a new Guid keep customer codes unique.
        /// </summary>
        static string So() => Guid.NewGuid().ToString("N").Substring(0, 10);

        static DoiTuong Customer()
        {
            var kh = new DoiTuong { LoaiDoiTuong = (int)LoaiDoiTuong.KhachHang, MaDoiTuong = "KH" + So(), Ten = "Khách " + So(), LoaiKhachHang = LoaiKhachHang.KhachCongNo, HienThi = true, ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new DoiTuongService().InsertKhachHang(kh));
            return kh;
        }

        static DeNghi Request(DoiTuong kh, int nhanVien, DateTime ngay)
        {
            // The number carries the day and a random five-digit suffix. Every request is worth
            // 1,000 and starts as Chua_Xuat_Hang.
            var dn = new DeNghi { Id = Guid.NewGuid(), ChiNhanh_Id = 1, SoChungTu = "DN-" + ngay.ToString("yyMMdd") + "-" + new Random().Next(10000, 99999), NgayChungTu = ngay, NhanVien_Id = nhanVien, KhachHang_Id = kh.Id, TinhTrang = (int)EnumTinhTrangDeNghi.Chua_Xuat_Hang, ThanhTien = 1000 };
            ServiceAssert.Ok(new DeNghiService().InsertDeNghi(dn, new List<DeNghiChiTiet>()));
            return dn;
        }

        static List<Guid> Listed(Frm_DeNghiList f)
        {
            FormDriver.Button(f, "cmdRefresh").PerformClick();
            var grid = (C1FlexGrid)FormDriver.Find(f, "WList");
            // Counting rows from 1 skips the header; each data row's Id is read as a Guid.
            return Enumerable.Range(1, grid.Rows.Count - 1).Select(r => (Guid)grid[r, "Id"]).ToList();
        }

        static void Pick(FormDriver d, Form f, string button, string col, string ma)
        {
            // The picker's row is found by the given column and code, and cmdChon closes the
            // picker with that row.
            d.OnDialog<Frm_ChonDoiTuong>(p => { var g = (C1FlexGrid)FormDriver.Find(p, "WList"); FormDriver.SelectRow(g, col, ma); ((Button)FormDriver.Find(p, "cmdChon")).PerformClick(); });
            ((Button)FormDriver.Find(f, button)).PerformClick();
        }

        [Fact]
        public void List_FiltersByDateCustomerAndStaff_OpensARequest_AndMakesItsDeliveryNote()
        {
            var a = Customer();
            var b = Customer();
            var day = new DateTime(2029, 7, 11, 9, 0, 0);
            var r1 = Request(a, 1, day);
            var r2 = Request(b, 2, day.AddHours(5));
            var r3 = Request(a, 1, day.AddDays(4));
            var ours = new[] { r1.Id, r2.Id, r3.Id };
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = d.Open<Frm_DeNghiList>("Kho hàng", "Đề nghị");
                ((DateTimePicker)FormDriver.Find(f, "txtTuNgay")).Value = day.Date.AddDays(-1);
                ((DateTimePicker)FormDriver.Find(f, "txtDenNgay")).Value = day.Date.AddDays(1);
                // The range runs from the day before to the day after, so r3, four days later, is
                // left out. Intersect ignores other tests' requests on those days.
                Assert.Equal(new[] { r1.Id, r2.Id }.OrderBy(x => x), Listed(f).Intersect(ours).OrderBy(x => x));

                Pick(d, f, "cmdChonKH", "MaKhachHang", a.MaDoiTuong);
                // Customer a within the same dates leaves only r1. Because the customer is new, no
                // other request can appear.
                Assert.Equal(new[] { r1.Id }, Listed(f));
                ((Button)FormDriver.Find(f, "cmdXoaKH")).PerformClick();
                // The customer filter has just been cleared, so the staff filter alone narrows the
                // list.
                Pick(d, f, "cmdChonNV", "MaNhanVien", "NV0001");
                // Of this test's requests, only r2 remains under the staff member picked by code
                // NV0001.
                Assert.Equal(new[] { r2.Id }, Listed(f).Intersect(ours));

                // A double click opens the request.
                var grid = (C1FlexGrid)FormDriver.Find(f, "WList");
                FormDriver.SelectRow(grid, "Id", r2.Id);
                // The double click acts on the grid's selected row, which SelectRow has just set.
                FormDriver.Raise(f, "WList_DoubleClick", grid, EventArgs.Empty);
                var opened = Application.OpenForms.OfType<Frm_DeNghi>().Single();
                Assert.Equal((r2.Id, r2.SoChungTu), (opened.cFrm_Guid, FormDriver.Find(opened, "txtSoChungTu").Text));
                Assert.Empty(d.Messages);

                // Delivery notes: a new one made from the selected request, for its customer; the list of notes.
                string khachHang = null;
                d.OnDialog<Frm_GiaoHang>(g => { khachHang = FormDriver.Find(g, "txtTenKH").Text; g.Dispose(); });
                // The note is made from the selected row, r2, so it takes customer b's name. The
                // dialog is disposed inside the handler.
                grid.ContextMenuStrip.Items["cmdLapPGH"].PerformClick();
                Assert.Equal(b.Ten, khachHang);
                FormDriver.Button(f, "toolStripButton1").PerformClick();
                Assert.Single(Application.OpenForms.OfType<Frm_GiaoHangList>());
            }
        }
    }
}
