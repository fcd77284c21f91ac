/*
 * Checks the VAT invoice form end to end against the database. Each test first saves a customer, a
 * material and a delivery note through the services, opens that note, and clicks its invoice
 * button. The resulting Frm_XuatHoaDon dialog is handled by a callback that FormDriver runs when
 * the dialog appears. That callback checks or edits the invoice, saves it and records its Guid,
 * which the test then checks through XuatHoaDonService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Tests.Services;
using WIN_PROJECT.XuatHD;
using Xunit;

namespace WIN_PROJECT.Tests.Forms
{
    // The VAT invoice Frm_XuatHoaDon made from a delivery note (saved by the test through the services) with the note's
    // Xuất hóa đơn button, then read back from the invoice list (Kho hàng menu), printed and deleted.
    [Collection("Forms")]
    public class InvoiceFormTests
    {
        /// <summary>
        /// Takes 12 hex characters of a new Guid, so codes and names differ on every run and
        /// repeated runs do not collide with rows already saved.
        /// </summary>
        static string So() => Guid.NewGuid().ToString("N").Substring(0, 12);

        // A customer with a tax code, and a delivery note of today for it: 12.5 m2 at 85,000 and 2 m2 at 100,000.
        static (DoiTuong KhachHang, GiaoHang GiaoHang) DeliveryNote()
        {
            var kh = new DoiTuong { LoaiDoiTuong = (int)LoaiDoiTuong.KhachHang, MaDoiTuong = "KH" + So(), Ten = "Công ty " + So(), MST = "0101234567", DiaChi = "1 Phố Huế", LoaiKhachHang = LoaiKhachHang.KhachCongNo, HienThi = true, ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new DoiTuongService().InsertKhachHang(kh));
            // The material is saved on its own context before the lines are built, so that the
            // lines can refer to its Id.
            var chatLieu = new ChatLieu { Ma = "CL" + So(), Ten = "Decal " + So(), HienThi = true };
            using (var db = new QUARIRELEntities())
            {
                db.ChatLieus.Add(chatLieu);
                db.SaveChanges();
            }
            // Numbered as the program numbers the day's notes: a number of another form would break the day's numbering.
            var gh = new GiaoHang { Id = Guid.NewGuid(), SoChungTu = PayrollFormTests.So("GH", new GiaoHangService().SelectSoChungTuGiaoHangMax(DateTime.Today)), NgayChungTu = DateTime.Today, KhachHang_Id = kh.Id, NhanVien_Id = 1, ThanhTien = 1262500, DaThanhToan = 0, DaTraHang = 0, ChiNhanh_Id = 1 };
            // Each line's amount is m2 times price: 12.5 × 85,000 = 1,062,500 and 2 × 100,000 =
            // 200,000. Together they make the 1,262,500 set as the note's ThanhTien.
            var lines = new[] { (12.5m, 85000m), (2m, 100000m) }.Select((l, i) => new GiaoHangChiTiet { Id = Guid.NewGuid(), LineNo = i + 1, NgayThang = DateTime.Today, GiaoHang_Id = gh.Id, DeNghi_Id = Guid.NewGuid(), DeNghiChiTiet_Id = Guid.NewGuid(), ChatLieu_Id = chatLieu.Id, SoLuong = 1, SoM2 = l.Item1, DonGia = l.Item2, TienHang = l.Item1 * l.Item2, ThanhTien = l.Item1 * l.Item2, ChiNhanh_Id = 1 }).ToList();
            ServiceAssert.Ok(new GiaoHangService().InsertGiaoHang(gh, lines));
            return (kh, gh);
        }

        /// <summary>
        /// Reads a named C1NumericEdit on the form and returns its Value as a decimal.
        /// </summary>
        static decimal Value(Form f, string name) => Convert.ToDecimal(((C1NumericEdit)FormDriver.Find(f, name)).Value);

        [Fact]
        public void Invoice_FromADeliveryNote_IsNumbered_Saved_ReadBackFromTheList_Printed_AndDeleted()
        {
            var (kh, gh) = DeliveryNote();
            // The day's highest invoice number is read before the form opens. The new invoice
            // should then take the next one, as long as nothing else numbers an invoice in
            // between.
            int max = new XuatHoaDonService().SelectSoChungTuXuatHoaDonMax(DateTime.Today).ObjectValue;
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                // The delivery note, as the customer detail report opens it, makes the invoice (Xuất hóa đơn).
                var giaoHang = new KhoHang.Frm_GiaoHang { cFrm_Guid = gh.Id, cFrm_Task = FormTask.VIEW };
                giaoHang.Show();
                // For example, with a max of 41 this expects XHD-yyMMdd-00042, using today's date.
                string soChungTu = "XHD-" + DateTime.Today.ToString("yyMMdd") + "-" + (max + 1).ToString("00000");
                Guid id = Guid.Empty;
                // The handler is registered before cmdXHD is clicked, because the click opens the
                // dialog. Id is captured inside the handler and read only after the click returns.
                d.OnDialog<Frm_XuatHoaDon>(f =>
                {
                    Assert.Equal((soChungTu, kh.Ten, "0101234567"), (FormDriver.Find(f, "txtSoChungTu").Text, FormDriver.Find(f, "txtTenDoiTuong").Text, FormDriver.Find(f, "txtMaSoThue").Text));
                    // Rows 1 and 2 hold the note's two lines. The tax of 126,250 is 10% of
                    // 1,262,500, and the total is 1,262,500 + 126,250 = 1,388,750.
                    Assert.Equal(new[] { 1062500m, 200000m, 1262500m, 126250m, 1388750m },
                        new[] { 1, 2 }.Select(r => (decimal)((C1FlexGrid)FormDriver.Find(f, "WList"))[r, "ThanhTien"]).Concat(new[] { "txtTongTienHang", "txtTongTienThue", "txtTongThanhTien" }.Select(n => Value(f, n))));
                    FormDriver.Button(f, "cmdSave").PerformClick();
                    id = f.cFrm_Guid;
                    FormDriver.Button(f, "cmdQuit").PerformClick();
                });
                FormDriver.Button(giaoHang, "cmdXHD").PerformClick();
                // After the dialog is quit, the note form is checked to be enabled again, and no
                // message box is expected to have been shown.
                Assert.True(giaoHang.Enabled);
                Assert.Empty(d.Messages);
                var saved = ServiceAssert.Ok(new XuatHoaDonService().GetXuatHoaDonById(id)).ObjectValue;
                Assert.Equal((soChungTu, kh.Id, 1388750m), (saved.SoChungTu, saved.KhoaDoiTuong.Value, saved.TongCong.Value));

                var list = d.Open<Frm_XuatHoaDonList>("Kho hàng", "Xuất hóa đơn");
                var grid = (C1FlexGrid)FormDriver.Find(list, "WList");
                // Searches only the rows below the fixed ones. Single fails if the invoice number
                // is missing from the list or appears twice.
                int row = Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Single(r => (string)grid[r, "SoChungTu"] == soChungTu);
                FormDriver.DoubleClick(grid, row);
                // The first invoice form was closed by cmdQuit, so the only live Frm_XuatHoaDon is
                // the one opened by the double-click.
                var g = Application.OpenForms.OfType<Frm_XuatHoaDon>().Single(x => !x.IsDisposed);
                Assert.Equal((saved.Id, kh.Ten, 1388750m), (g.cFrm_Guid, FormDriver.Find(g, "txtTenDoiTuong").Text, Value(g, "txtTongThanhTien")));
                // The count minus one header row must equal the note's two lines.
                Assert.Equal(2, ((C1FlexGrid)FormDriver.Find(g, "WList")).Rows.Count - 1);

                List<string> report = null;
                // The viewer handler is set before cmdPrint, and it closes the viewer once its
                // report is captured. The first entry of the captured report is checked as the
                // report name.
                d.OnDialog<BaoCao.Frm_ViewReport>(viewer => { report = FormDriver.Report(viewer); viewer.Close(); });
                FormDriver.Button(g, "cmdPrint").PerformClick();
                Assert.Equal("Rpt_XuatHoaDon", report[0]);
                Assert.Contains("RTenDonVi = " + kh.Ten, report);
                Assert.Contains("R1 = 0", report);
                Assert.Contains("RTongCong = 1388750", report);

                // Deleting must remove both the invoice and its detail lines, as the next two
                // queries check.
                FormDriver.Button(g, "cmdDel").PerformClick();
                Assert.Null(new XuatHoaDonService().GetXuatHoaDonById(saved.Id).ObjectValue);
                Assert.Empty(new XuatHoaDonService().GetListXuatHoaDonChiTiet(saved.Id).ObjectValue);
            }
        }

        // A line put in above the first with the insert button and left without a number: the invoice is saved with it.
        [Fact]
        public void Invoice_WithALineInsertedAndLeftUnnumbered_IsSaved()
        {
            var (kh, gh) = DeliveryNote();
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var giaoHang = new KhoHang.Frm_GiaoHang { cFrm_Guid = gh.Id, cFrm_Task = FormTask.VIEW };
                giaoHang.Show();
                Guid id = Guid.Empty;
                d.OnDialog<Frm_XuatHoaDon>(f =>
                {
                    ((C1FlexGrid)FormDriver.Find(f, "WList")).Row = 1;
                    ((Button)FormDriver.Find(f, "cmdInsertHangHoa")).PerformClick();
                    FormDriver.Button(f, "cmdSave").PerformClick();
                    id = f.cFrm_Guid;
                    FormDriver.Button(f, "cmdQuit").PerformClick();
                });
                FormDriver.Button(giaoHang, "cmdXHD").PerformClick();
                Assert.Empty(d.Messages);
                // Three lines are expected: the note's two plus the unnumbered inserted one.
                Assert.Equal(3, new XuatHoaDonService().GetListXuatHoaDonChiTiet(id).ObjectValue.Count);
            }
        }
    }
}
