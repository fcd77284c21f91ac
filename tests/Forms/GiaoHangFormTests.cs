/*
 * These tests drive the delivery note form and the forms around it after setting up their data
 * through the services: the request list, the note list, the return form, receipt vouchers and the
 * line report. Shared helpers make the data: ChatLieu creates a material in a group of its own,
 * DeNghi a two-line request on NgayDeNghi, and Saved a one-line note of 2 at a price; customers
 * come from ChungTuQuyFormTests.KhachHang. Dialogs that a click opens are answered by handlers
 * given to FormDriver before the click. Results are then checked through the services or directly
 * in the database. The last test calls the service alone, without forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Document;
using WIN_PROJECT.KhoHang;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Tests.Services;
using Xunit;

namespace WIN_PROJECT.Tests.Forms
{
    // The delivery note Frm_GiaoHang and the forms around it, opened from the main window's menu: made from saved
    // requests, paid, found in the line report, and a return of one of its lines.
    [Collection("Forms")]
    public class GiaoHangFormTests
    {
        /// <summary>
        /// Twelve hex characters of a new Guid keep codes, names and numbers unique between runs.
        /// </summary>
        static string So() => Guid.NewGuid().ToString("N").Substring(0, 12);

        // A material of a group of its own (the material picker lists materials with their group).
        internal static int ChatLieu(decimal donGia)
        {
            var nhom = new NhomChatLieu { Ten = "Nhóm " + So(), HienThi = true };
            ServiceAssert.Ok(new ChatLieuService().InsertNhomChatLieu(nhom));
            var cl = new ChatLieu { Ma = "CL" + So(), Ten = "Decal " + So(), HienThi = true, TinhDonGiaTheoM2 = false, DonGia = donGia, NhomChatLieu_Id = nhom.Id };
            ServiceAssert.Ok(new ChatLieuService().InsertChatLieu(cl));
            // Only the Id is returned, so tests that need the code read it back from the database.
            return cl.Id;
        }

        // A saved request of the customer, dated 1 August 2032: 3 × 100,000 of one material and 2 × 50,000 of another.
        internal static readonly DateTime NgayDeNghi = new DateTime(2032, 8, 1, 9, 30, 0);
        internal static DeNghi DeNghi(int khachHang)
        {
            // The number's day part is NgayDeNghi's, in the form the program gives its numbers,
            // followed by a random five-digit suffix.
            var dn = new DeNghi { Id = Guid.NewGuid(), SoChungTu = "DN-320801-" + new Random().Next(10000, 99999), NgayChungTu = NgayDeNghi, KhachHang_Id = khachHang, NhanVien_Id = 1, ChiNhanh_Id = 1,
                DienGiai = "In tờ rơi", NguoiDatHang = "Anh Ba", TienHang = 400000, TyLeThue = 0, TienThue = 0, ThanhTien = 400000, NguoiTao_Id = 1, NguoiSua_Id = 1 };
            // Each line gets a new material priced at its DonGia, with LineNo 1 and 2 taken from
            // the index. 3 × 100,000 + 2 × 50,000 = 400,000, the request's TienHang and ThanhTien.
            var lines = new[] { (3m, 100000m), (2m, 50000m) }.Select((x, i) => new DeNghiChiTiet { Id = Guid.NewGuid(), LineNo = i + 1, NgayThang = DateTime.Now, DeNghi_Id = dn.Id,
                ChatLieu_Id = ChatLieu(x.Item2), SoLuong = x.Item1, DonGia = x.Item2, TienHang = x.Item1 * x.Item2, ThanhTien = x.Item1 * x.Item2, ChiNhanh_Id = 1,
                NoiDungIn = "", GiaCong = "", Ghichu = "" }).ToList();
            ServiceAssert.Ok(new DeNghiService().InsertDeNghi(dn, lines));
            return dn;
        }

        /// <summary>
        /// A plain cast of FormDriver.Find, which throws InvalidCastException when the control is
        /// of another type.
        /// </summary>
        static T Field<T>(Form f, string name) where T : Control => (T)FormDriver.Find(f, name);

        // What the report viewer shows: the report's rows and its parameters ("name = value").
        static (int, List<string>) Shown(BaoCao.Frm_ViewReport v)
        {
            var viewer = v.Controls.OfType<CrystalDecisions.Windows.Forms.CrystalReportViewer>().Single();
            // Returns the row count of the viewer's DataGridView and the items of its ListBox,
            // read as strings.
            return (viewer.Controls.OfType<DataGridView>().Single().Rows.Count, viewer.Controls.OfType<ListBox>().Single().Items.Cast<string>().ToList());
        }

        // Kho hàng → Đề nghị: two requests of a customer chosen in the list become one delivery note (right-click →
        // Chuyển lập phiếu giao hàng); saved, it is found in Kho hàng → Phiếu giao hàng, printed with its prices and
        // without, and confirmed delivered.
        [Fact]
        public void CopiedFromTheRequestsChosenInTheList_SavedFoundPrintedAndConfirmedDelivered()
        {
            int kh = ChungTuQuyFormTests.KhachHang();
            var requests = new[] { DeNghi(kh), DeNghi(kh) };
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var list = d.Open<Frm_DeNghiList>("Kho hàng", "Đề nghị");
                Field<DateTimePicker>(list, "txtTuNgay").Value = NgayDeNghi.Date;
                Field<DateTimePicker>(list, "txtDenNgay").Value = NgayDeNghi.Date;
                FormDriver.Button(list, "cmdRefresh").PerformClick();
                var rows = Field<C1FlexGrid>(list, "WList");
                // There are three rows: the header and this test's two requests, which must be the
                // only ones on that day.
                Assert.Equal(3, rows.Rows.Count);
                // Both rows selected, as with the mouse.
                foreach (DataGridViewRow r in rows.Controls.OfType<DataGridView>().Single().Rows) r.Selected = true;

                (int Lines, decimal Total, string So, Guid Id) copied = default;
                d.OnDialog<Frm_GiaoHang>(f =>
                {
                    copied = (Field<C1FlexGrid>(f, "WList").Rows.Count - 1, (decimal)Field<C1.Win.C1Input.C1NumericEdit>(f, "txtTongThanhTien").Value, Field<TextBox>(f, "txtSoChungTu").Text, Guid.Empty);
                    FormDriver.Button(f, "cmdSave").PerformClick();
                    copied.Id = f.cFrm_Guid;
                    FormDriver.Button(f, "cmdQuit").PerformClick();
                });
                // cmdLapPGH opens the note, which the handler saves and quits before the click
                // returns.
                rows.ContextMenuStrip.Items["cmdLapPGH"].PerformClick();
                Assert.Empty(d.Messages);
                // The note has closed and left the list usable.
                Assert.True(list.Enabled);
                // The note takes the requests' date, and is numbered in that day's sequence.
                Assert.Equal((4, 800000m), (copied.Lines, copied.Total));
                Assert.StartsWith("GH-320801-", copied.So);

                var service = new GiaoHangService();
                var gh = service.GetGiaoHangById(copied.Id).ObjectValue;
                Assert.Equal((kh, 800000m, "Anh Ba", copied.So), (gh.KhachHang_Id.Value, gh.ThanhTien.Value, gh.NguoiDatHang, gh.SoChungTu));
                // The note's lines reference both requests by DeNghi_Id, and Distinct leaves one
                // Id for each request.
                Assert.Equal(requests.Select(x => x.Id).OrderBy(x => x), service.GetListGiaoHangChiTiet(gh.Id).ObjectValue.Select(x => x.DeNghi_Id).Distinct().OrderBy(x => x));
                // The requests are now wholly delivered: none of their lines is left open.
                Assert.All(requests, x => Assert.Empty(new DeNghiService().GetListDeNghiChiTietOpen(x.Id).ObjectValue));

                var notes = d.Open<Frm_GiaoHangList>("Kho hàng", "Phiếu giao hàng");
                Field<DateTimePicker>(notes, "txtTuNgay").Value = NgayDeNghi.Date;
                Field<DateTimePicker>(notes, "txtDenNgay").Value = NgayDeNghi.Date;
                FormDriver.Button(notes, "cmdRefresh").PerformClick();
                FormDriver.SelectRow(Field<C1FlexGrid>(notes, "WList"), "SoChungTu", gh.SoChungTu);
                FormDriver.Button(notes, "cmdEdit").PerformClick();
                // Only a visible note form is taken: the one cmdEdit has just shown.
                var g = Application.OpenForms.OfType<Frm_GiaoHang>().Single(x => x.Visible);
                Assert.Equal(gh.SoChungTu, Field<TextBox>(g, "txtSoChungTu").Text);
                // There are five rows: the header and the note's four lines.
                Assert.Equal(5, Field<C1FlexGrid>(g, "WList").Rows.Count);
                // Printed with its prices, and without.
                var shown = new List<(int, string)>();
                foreach (string item in new[] { "cmdInPhieuGiaoHang", "cmdInPhieuAnGia" })
                {
                    // A new handler is given for each item, because each print opens its own
                    // viewer. Only the RIsShowDG parameter is kept.
                    d.OnDialog<BaoCao.Frm_ViewReport>(v => { var (n, ps) = Shown(v); shown.Add((n, ps.Single(p => p.StartsWith("RIsShowDG")))); v.Close(); });
                    ((ToolStripDropDownButton)FormDriver.Button(g, "cmdPrint")).DropDownItems[item].PerformClick();
                }
                // Both prints show the four lines; only RIsShowDG differs, True with prices and
                // False without.
                Assert.Equal(new[] { (4, "RIsShowDG = True"), (4, "RIsShowDG = False") }, shown);

                // cmdXNDaGiaoHang sets IsDaGiaoHang on the saved note and updates the label
                // straight away.
                Field<Button>(g, "cmdXNDaGiaoHang").PerformClick();
                Assert.True(service.GetGiaoHangById(gh.Id).ObjectValue.IsDaGiaoHang);
                Assert.Equal("Đã giao hàng", Field<Label>(g, "lblTinhTrangGiaoHang").Text);
            }
        }

        [Fact]
        public void KhachTraHang_ReturnsOneLineOfADeliveryNote_UntilDeleted()
        {
            int kh = ChungTuQuyFormTests.KhachHang();
            var ngay = new DateTime(2032, 7, 1);
            // The note is saved directly rather than from a request, so its lines carry empty
            // DeNghi_Id and DeNghiChiTiet_Id values.
            var gh = new GiaoHang { Id = Guid.NewGuid(), SoChungTu = "GH-" + So(), NgayChungTu = ngay, KhachHang_Id = kh, NhanVien_Id = 1, ThanhTien = 400000, DaThanhToan = 0, DaTraHang = 0, ChiNhanh_Id = 1 };
            // The two lines are 3 × 100,000 and 2 × 50,000, together the note's 400,000.
            var lines = new[] { (3m, 100000m), (2m, 50000m) }.Select(x => new GiaoHangChiTiet { Id = Guid.NewGuid(), NgayThang = DateTime.Now, GiaoHang_Id = gh.Id, ChatLieu_Id = ChatLieu(x.Item2),
                SoLuong = x.Item1, SoLuongDaTraLai = 0, DonGia = x.Item2, TienHang = x.Item1 * x.Item2, ThanhTien = x.Item1 * x.Item2, DeNghi_Id = Guid.Empty, DeNghiChiTiet_Id = Guid.Empty, ChiNhanh_Id = 1 }).ToList();
            ServiceAssert.Ok(new GiaoHangService().InsertGiaoHang(gh, lines));

            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = d.Open<Frm_KhachTraHang>("Kho hàng", "Khách trả hàng");
                d.OnDialog<DoiTuongs.Frm_ChonDoiTuong>(p =>
                {
                    // The picker is searched by the customer's code, read back from the service
                    // because KhachHang returns only the Id.
                    Field<TextBox>(p, "txtTimKiem").Text = new DoiTuongService().GetKhachHangById(kh).ObjectValue.MaDoiTuong;
                    Field<Button>(p, "cmdChon").PerformClick();
                });
                Field<Button>(f, "cmdChonKH").PerformClick();
                // Both handlers below serve the single cmdAddRow click: first the line picker,
                // then, inside it, the note list that cmdChonHoaDon brings up.
                d.OnDialog<Frm_ChonChatLieuTraLai>(p =>
                {
                    Field<Button>(p, "cmdChonHoaDon").PerformClick();
                    var rows = Field<C1FlexGrid>(p, "WList");
                    // The first line of the note: 3 × 100,000.
                    rows[rows.Rows.Cast<Row>().Skip(1).Single(r => (decimal)r["DonGia"] == 100000).Index, "Chon"] = true;
                    Field<Button>(p, "cmdChon").PerformClick();
                });
                d.OnDialog<Frm_GiaoHangList>(p =>
                {
                    // The list starts on this month: the note's day is looked for by the dates.
                    Field<DateTimePicker>(p, "txtTuNgay").Value = ngay;
                    Field<DateTimePicker>(p, "txtDenNgay").Value = ngay;
                    FormDriver.Button(p, "cmdRefresh").PerformClick();
                    var list = Field<C1FlexGrid>(p, "WList");
                    list.Select(list.Rows.Cast<Row>().Skip(1).Single(r => (string)r["SoChungTu"] == gh.SoChungTu).Index, 3);
                    // OnDoubleClick is protected, so reflection calls it on the grid to raise
                    // DoubleClick as a user's double click would, choosing the selected note.
                    typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
                });
                Field<Button>(f, "cmdAddRow").PerformClick();
                // There are two rows: the header and the one returned line.
                Assert.Equal(2, Field<C1FlexGrid>(f, "WList").Rows.Count);
                FormDriver.Button(f, "cmdSave").PerformClick();
                Assert.Empty(d.Messages);

                var service = new KhachTraHangService();
                var kth = service.GetKhachTraHangById(f.cFrm_Guid).ObjectValue;
                Assert.Equal(kh, kth.KhachHang_Id);
                // Returning 3 × 100,000 gives 300,000.
                Assert.Equal(300000, kth.ThanhTien);
                Assert.Equal(3, service.GetListKhachTraHangChiTiet(kth.Id).ObjectValue.Single().SoLuong);
                using (var db = new QUARIRELEntities())
                {
                    // The note's DaTraHang takes the 300,000 returned.
                    Assert.Equal(300000, db.GiaoHangs.Single(x => x.Id == gh.Id).DaTraHang);
                    // Only the first line's SoLuongDaTraLai becomes 3. When ordered, the untouched
                    // line's 0 comes first.
                    Assert.Equal(new[] { 0m, 3m }, db.GiaoHangChiTiets.Where(x => x.GiaoHang_Id == gh.Id).Select(x => x.SoLuongDaTraLai ?? 0).OrderBy(x => x).ToArray());
                }

                int printed = 0;
                d.OnDialog<BaoCao.Frm_ViewReport>(v => { printed = Shown(v).Item1; v.Close(); });
                FormDriver.Button(f, "cmdPrint").PerformClick();
                // One row is printed: the single returned line.
                Assert.Equal(1, printed);

                FormDriver.Button(f, "cmdDel").PerformClick();
                // The single message is the delete confirmation. The return is deleted, and the
                // note's DaTraHang goes back to 0.
                Assert.Single(d.Messages);
                Assert.Null(service.GetKhachTraHangById(kth.Id).ObjectValue);
                using (var db = new QUARIRELEntities()) Assert.Equal(0, db.GiaoHangs.Single(x => x.Id == gh.Id).DaTraHang);
            }
        }

        // A saved note of the customer: 2 of a material at the price.
        static GiaoHang Saved(int khachHang, DateTime ngay, int? chatLieu = null, decimal donGia = 250000)
        {
            // ThanhTien is 2 × donGia, which is 500,000 at the default price.
            var gh = new GiaoHang { Id = Guid.NewGuid(), SoChungTu = "GH-" + So(), NgayChungTu = ngay, KhachHang_Id = khachHang, NhanVien_Id = 1, ThanhTien = 2 * donGia, DaThanhToan = 0, DaTraHang = 0, ChiNhanh_Id = 1 };
            // Without chatLieu, a new material priced at donGia is made; passing one lets a test
            // reuse a material the customer has already bought.
            var line = new GiaoHangChiTiet { Id = Guid.NewGuid(), NgayThang = ngay, GiaoHang_Id = gh.Id, ChatLieu_Id = chatLieu ?? ChatLieu(donGia), SoLuong = 2, SoLuongDaTraLai = 0, DonGia = donGia,
                TienHang = 2 * donGia, ThanhTien = 2 * donGia, DeNghi_Id = Guid.Empty, DeNghiChiTiet_Id = Guid.Empty, ChiNhanh_Id = 1, GhiChu = "", NoiDungIn = "", GiaCong = "" };
            ServiceAssert.Ok(new GiaoHangService().InsertGiaoHang(gh, new List<GiaoHangChiTiet> { line }));
            return gh;
        }

        // The note's Thanh toán menu: a receipt started from the note and saved, then a receipt line of the customer
        // that references nothing, linked to the note through the picker; both are listed under the note.
        [Fact]
        public void Payments_AReceiptMadeFromTheNoteAndALinkedReceiptLine_AreCountedAsPaid()
        {
            int kh = ChungTuQuyFormTests.KhachHang();
            var gh = Saved(kh, new DateTime(2032, 9, 1));
            // This receipt of 100,000 for the customer has one THU_CONGNO line with no
            // ThamChieu_Id. It is the line that the picker later links to the note.
            var ctq = new ChungTuQuy { Id = Guid.NewGuid(), LoaiChungTuQuy = (int)LoaiCTQ.PhieuThu, NganHang_Id = 0, SoChungTu = "PT-" + So(), NgayChungTu = gh.NgayChungTu, ChiNhanh_Id = 1, SoTien = 100000 };
            ServiceAssert.Ok(new ChungTuQuyService().InsertChungTuQuy(ctq, new List<ChungTuQuyChiTiet> { new ChungTuQuyChiTiet { Id = Guid.NewGuid(), ChungTuQuy_Id = ctq.Id,
                NgayThang = gh.NgayChungTu.Value, DoiTuong_Id = kh, LoaiThuChi_Id = "THU_CONGNO", SoTien = 100000, ChiNhanh_Id = 1 } }));
            // DaThanhToan is read anew on each call, so it reflects each step.
            Func<decimal?> daThanhToan = () => new GiaoHangService().GetGiaoHangById(gh.Id).ObjectValue.DaThanhToan;
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var g = new Frm_GiaoHang { cFrm_Guid = gh.Id };
                g.Show();
                var thanhToan = (ToolStripDropDownButton)FormDriver.Button(g, "cmdUpdateDaThanhToan");

                thanhToan.DropDownItems["mnuLapPhieuThu"].PerformClick();
                var phieuThu = Application.OpenForms.OfType<ThuChi.Frm_ChungTuQuy>().Single();
                var row = phieuThu.WList.Rows[phieuThu.WList.Rows.Count - 1];
                // The receipt drafted from the note references the note and proposes the full
                // 500,000 owed.
                Assert.Equal((gh.Id, 500000m), ((Guid)row["ThamChieu_Id"], (decimal)row["SoTien"]));
                row["SoTien"] = 200000m;
                FormDriver.Button(phieuThu, "cmdSave").PerformClick();
                Assert.Empty(d.Messages);
                // Saving the 200,000 line raises DaThanhToan to 200,000.
                Assert.Equal(200000, daThanhToan());

                d.OnDialog<ThuChi.Frm_ChonChungTuQuyChiTietChuaThamChieu>(p =>
                {
                    var lines = Field<C1FlexGrid>(p, "WList");
                    // There are two rows: the header and the earlier receipt's line, the
                    // customer's only line that references nothing.
                    Assert.Equal(2, lines.Rows.Count);
                    lines[1, "Chon"] = true;
                    Field<Button>(p, "cmdChon").PerformClick();
                });
                thanhToan.DropDownItems["mnuThamChieuPhieuThu"].PerformClick();
                // The linked 100,000 adds to the 200,000, making 300,000 paid and leaving 500,000
                // − 300,000 = 200,000 in txtTongConNo.
                Assert.Equal(300000, daThanhToan());
                Assert.Equal(200000m, Field<C1.Win.C1Input.C1NumericEdit>(g, "txtTongConNo").Value);
                // The voucher's line now names the note and what it still owes.
                var linked = new ChungTuQuyService().GetListChungTuQuyChiTiet(ctq.Id).ObjectValue.Single();
                // ThamChieuConNo on the linked line is 200,000, the same remaining amount.
                Assert.Equal((gh.Id, gh.SoChungTu, 200000m), (linked.ThamChieu_Id.Value, linked.SoChungTuThamChieu, linked.ThamChieuConNo));

                // mnuDSPT is filled when the drop-down opens, so the event is raised by hand. The
                // menu then lists the two receipts.
                FormDriver.Raise(g, "cmdUpdateDaThanhToan_DropDownOpening", thanhToan, EventArgs.Empty);
                Assert.Equal(2, ((ToolStripMenuItem)thanhToan.DropDownItems["mnuDSPT"]).DropDownItems.Count);
            }
        }

        // Báo cáo → Danh sách giao hàng chi tiết: the lines of the customer's notes, by the customer and the dates; a
        // line opens its note.
        [Fact]
        public void DanhSachGiaoHangChiTiet_FindsTheLinesOfTheCustomersNote_AndOpensIt()
        {
            int kh = ChungTuQuyFormTests.KhachHang();
            var ngay = new DateTime(2032, 10, 1);
            var gh = Saved(kh, ngay);
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = d.Open<BaoCao.Frm_DanhSachGiaoHangChiTiet>("Báo cáo", "Danh sách giao hàng chi tiết");
                d.OnDialog<DoiTuongs.Frm_ChonDoiTuong>(p =>
                {
                    Field<TextBox>(p, "txtTimKiem").Text = new DoiTuongService().GetKhachHangById(kh).ObjectValue.MaDoiTuong;
                    Field<Button>(p, "cmdChon").PerformClick();
                });
                Field<Button>(f, "cmdChonKH").PerformClick();
                Field<DateTimePicker>(f, "txtTuNgay").Value = ngay;
                Field<DateTimePicker>(f, "txtDenNgay").Value = ngay;
                FormDriver.Button(f, "cmdRefresh").PerformClick();
                var grid = Field<C1FlexGrid>(f, "WList");
                // There are two rows: the header and the note's one line of 2 × 250,000 = 500,000.
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal((gh.SoChungTu, 500000m), ((string)grid[1, "SoChungTu"], (decimal)grid[1, "ThanhTienDetails"]));

                grid.Row = 1;
                // The double click opens the note on the grid's current row, which has just been
                // set to 1.
                FormDriver.Raise(f, "WList_DoubleClick", grid, EventArgs.Empty);
                Assert.Equal(gh.SoChungTu, Field<TextBox>(Application.OpenForms.OfType<Frm_GiaoHang>().Single(), "txtSoChungTu").Text);
            }
        }

        // Kho hàng → Phiếu giao hàng → Thêm mới: a new note for a customer, its lines through the material picker, the
        // customer's last price taking the place of the catalogue's; a quantity typed in makes the line and the totals.
        [Fact]
        public void NewNote_LinesThroughThePicker_AtTheCustomersLastPrice()
        {
            int kh = ChungTuQuyFormTests.KhachHang();
            // daMua is bought first at 90,000, against its catalogue price of 100,000; the
            // customer has never bought moi.
            int daMua = ChatLieu(100000), moi = ChatLieu(50000);
            // This earlier note on the material provides the customer's last price of 90,000.
            Saved(kh, new DateTime(2032, 11, 1), daMua, 90000);
            string[] ma;
            // ChatLieu returns Ids, so the codes used to search the picker are read from the
            // database.
            using (var db = new QUARIRELEntities()) ma = new[] { daMua, moi }.Select(id => db.ChatLieus.Single(x => x.Id == id).Ma).ToArray();
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var list = d.Open<Frm_GiaoHangList>("Kho hàng", "Phiếu giao hàng");
                (decimal[] Prices, decimal Total, Guid Id) made = default;
                // The handlers nest: the note's handler gives the pickers' handlers before its own
                // clicks, and all of them run inside cmdAdd's click.
                d.OnDialog<Frm_GiaoHang>(f =>
                {
                    d.OnDialog<DoiTuongs.Frm_ChonDoiTuong>(p =>
                    {
                        Field<TextBox>(p, "txtTimKiem").Text = new DoiTuongService().GetKhachHangById(kh).ObjectValue.MaDoiTuong;
                        Field<Button>(p, "cmdChon").PerformClick();
                    });
                    Field<Button>(f, "cmdChonKH").PerformClick();
                    d.OnDialog<HangHoa.Frm_ChonChatLieu>(p =>
                    {
                        Field<TextBox>(p, "txtMa").Text = ma[0]; Field<C1FlexGrid>(p, "WList").Row = 1; Field<Button>(p, "cmdThem").PerformClick();
                        Field<TextBox>(p, "txtMa").Text = ma[1]; Field<C1FlexGrid>(p, "WList").Row = 1; Field<Button>(p, "cmdChon").PerformClick();
                    });
                    Field<Button>(f, "cmdAddHangHoa").PerformClick();
                    var grid = Field<C1FlexGrid>(f, "WList");
                    // Only the second line gets a quantity: 4 × 50,000 = 200,000.
                    grid[2, "SoLuong"] = 4m;
                    FormDriver.Raise(f, "WList_AfterEdit", grid, new RowColEventArgs(2, grid.Cols["SoLuong"].Index));
                    made = (new[] { (decimal)grid[1, "DonGia"], (decimal)grid[2, "DonGia"] }, (decimal)Field<C1.Win.C1Input.C1NumericEdit>(f, "txtTongThanhTien").Value, Guid.Empty);
                    FormDriver.Button(f, "cmdSave").PerformClick();
                    made.Id = f.cFrm_Guid;
                    FormDriver.Button(f, "cmdQuit").PerformClick();
                });
                FormDriver.Button(list, "cmdAdd").PerformClick();
                Assert.Empty(d.Messages);
                Assert.Equal(new[] { 90000m, 50000m }, made.Prices);
                // 90,000 + 200,000 = 290,000, which holds only if the first line counts once at
                // the customer's last price.
                Assert.Equal(290000m, made.Total);
                var gh = new GiaoHangService().GetGiaoHangById(made.Id).ObjectValue;
                Assert.Equal((kh, 290000m), (gh.KhachHang_Id.Value, gh.ThanhTien.Value));
                // The list, refreshed once the note is closed, shows it.
                var rows = Field<C1FlexGrid>(list, "WList");
                Assert.Contains(gh.SoChungTu, Enumerable.Range(1, rows.Rows.Count - 1).Select(r => (string)rows[r, "SoChungTu"]));
            }
        }

        // A saved note opened from the list: an edit undone, an edit saved, its invoice details set through their
        // dialog; a paid note is not deleted, an unpaid one is.
        [Fact]
        public void SavedNote_EditedUndoneSaved_InvoiceDetailsSet_DeletedOnlyUnpaid()
        {
            int kh = ChungTuQuyFormTests.KhachHang();
            var ngay = new DateTime(2032, 12, 1);
            var gh = Saved(kh, ngay);
            var service = new GiaoHangService();
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var list = d.Open<Frm_GiaoHangList>("Kho hàng", "Phiếu giao hàng");
                Field<DateTimePicker>(list, "txtTuNgay").Value = ngay;
                Field<DateTimePicker>(list, "txtDenNgay").Value = ngay;
                FormDriver.Button(list, "cmdRefresh").PerformClick();
                FormDriver.SelectRow(Field<C1FlexGrid>(list, "WList"), "SoChungTu", gh.SoChungTu);
                FormDriver.Button(list, "cmdEdit").PerformClick();
                var g = Application.OpenForms.OfType<Frm_GiaoHang>().Single(x => x.Visible);
                var grid = Field<C1FlexGrid>(g, "WList");
                var tong = Field<C1.Win.C1Input.C1NumericEdit>(g, "txtTongThanhTien");
                Action<decimal> soLuong = n =>
                {
                    grid[1, "SoLuong"] = n;
                    FormDriver.Raise(g, "WList_AfterEdit", grid, new RowColEventArgs(1, grid.Cols["SoLuong"].Index));
                };

                // Each change on the saved note starts with cmdEdit.
                FormDriver.Button(g, "cmdEdit").PerformClick();
                soLuong(3);
                // 3 × 250,000 = 750,000.
                Assert.Equal(750000m, tong.Value);
                FormDriver.Button(g, "cmdUnSave").PerformClick();
                // cmdUnSave brings back the saved 500,000 and the quantity of 2.
                Assert.Equal((500000m, 2m), ((decimal)tong.Value, (decimal)grid[1, "SoLuong"]));

                FormDriver.Button(g, "cmdEdit").PerformClick();
                soLuong(4);
                FormDriver.Button(g, "cmdSave").PerformClick();
                // 4 × 250,000 = 1,000,000 is saved, still on the single line.
                Assert.Equal(1000000, service.GetGiaoHangById(gh.Id).ObjectValue.ThanhTien);
                Assert.Equal(4, service.GetListGiaoHangChiTiet(gh.Id).ObjectValue.Single().SoLuong);

                d.OnDialog<frmEditThongTinXuatHoaDon>(p =>
                {
                    p.chkXuatHoaDon.Checked = true;
                    p.txtThongTinXHD.Text = "Công ty Ánh Dương, MST 0101234567";
                    Field<Button>(p, "cmdOK").PerformClick();
                });
                var link = Field<LinkLabel>(g, "lblEditInfoXHD");
                // The link data is null; the handler is raised directly, and the dialog's handler
                // answers it.
                FormDriver.Raise(g, "lblEditInfoXHD_LinkClicked", link, new LinkLabelLinkClickedEventArgs(null));
                var saved = service.GetGiaoHangById(gh.Id).ObjectValue;
                Assert.Equal((true, "Công ty Ánh Dương, MST 0101234567"), (saved.XuatHoaDon.Value, saved.ThongTinXuatHoaDon));
                // The form's own box shows the saved details as well.
                Assert.Equal("Công ty Ánh Dương, MST 0101234567", Field<TextBox>(g, "txtThongTinXHD").Text);
                // Earlier messages are cleared, so the next check sees only the delete's message.
                d.Messages.Clear();

                // The payment is set through the service, and cmdRefresh then makes the open form
                // reload the note before the delete.
                ServiceAssert.Ok(service.UpdateDaThanhToan(gh.Id, 100000));
                FormDriver.Button(g, "cmdRefresh").PerformClick();
                FormDriver.Button(g, "cmdDel").PerformClick();
                // The delete is refused while DaThanhToan is 100,000.
                Assert.Equal(new[] { "Phiếu giao hàng này đã có thanh toán, không thể xóa" }, d.Messages);
                Assert.NotNull(service.GetGiaoHangById(gh.Id).ObjectValue);

                ServiceAssert.Ok(service.UpdateDaThanhToan(gh.Id, 0));
                FormDriver.Button(g, "cmdRefresh").PerformClick();
                FormDriver.Button(g, "cmdDel").PerformClick();
                // With DaThanhToan back at 0, the delete goes through and the note is gone.
                Assert.Null(service.GetGiaoHangById(gh.Id).ObjectValue);
            }
        }

        // A saved note's tax typed in by hand: the line total and the commission on it follow, and are saved.
        [Fact]
        public void SavedNote_TaxTypedIn_CommissionFollowsTheLineTotal()
        {
            var gh = Saved(ChungTuQuyFormTests.KhachHang(), new DateTime(2032, 12, 2));
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var g = new Frm_GiaoHang { cFrm_Guid = gh.Id };
                g.Show();
                var grid = Field<C1FlexGrid>(g, "WList");
                FormDriver.Button(g, "cmdEdit").PerformClick();
                // The commission rate of 10 is typed in before the tax.
                grid[1, "TyLeHoaHong"] = 10m;
                FormDriver.Raise(g, "WList_AfterEdit", grid, new RowColEventArgs(1, grid.Cols["TyLeHoaHong"].Index));
                grid[1, "TienThue"] = 50000m;
                FormDriver.Raise(g, "WList_AfterEdit", grid, new RowColEventArgs(1, grid.Cols["TienThue"].Index));
                FormDriver.Button(g, "cmdSave").PerformClick();
                Assert.Empty(d.Messages);
                var saved = new GiaoHangService().GetGiaoHangById(gh.Id).ObjectValue;
                // 500,000 plus the 50,000 tax makes a ThanhTien of 550,000, and 10% of that is the
                // 55,000 commission.
                Assert.Equal((550000m, 55000m), (saved.ThanhTien.Value, saved.TienHoaHong.Value));
            }
        }

        // A note edited to deliver another request instead: the request it no longer delivers goes back to not delivered.
        [Fact]
        public void UpdateGiaoHang_RefreshesTheStatusOfARequestLeftOffTheNote()
        {
            int kh = ChungTuQuyFormTests.KhachHang();
            var a = DeNghi(kh);
            var b = DeNghi(kh);
            var gh = new GiaoHang { Id = Guid.NewGuid(), SoChungTu = "GH-" + So(), NgayChungTu = new DateTime(2032, 7, 2), KhachHang_Id = kh, NhanVien_Id = 1, ThanhTien = 400000, DaThanhToan = 0, DaTraHang = 0, ChiNhanh_Id = 1 };
            // This local function makes one note line per line of the request. Each keeps
            // DeNghi_Id and DeNghiChiTiet_Id, tying the note line to the request line it delivers.
            List<GiaoHangChiTiet> Lines(DeNghi dn)
            {
                // ToList runs the query first, so the new GiaoHangChiTiet objects are built in
                // memory rather than inside the database query.
                using (var db = new QUARIRELEntities())
                    return db.DeNghiChiTiets.Where(x => x.DeNghi_Id == dn.Id).ToList().Select(x => new GiaoHangChiTiet { Id = Guid.NewGuid(), NgayThang = DateTime.Now, GiaoHang_Id = gh.Id, ChatLieu_Id = x.ChatLieu_Id, SoLuong = x.SoLuong, SoLuongDaTraLai = 0, DonGia = x.DonGia, TienHang = x.TienHang, ThanhTien = x.ThanhTien, DeNghi_Id = x.DeNghi_Id, DeNghiChiTiet_Id = x.Id, ChiNhanh_Id = 1 }).ToList();
            }
            // The note first delivers all of request a.
            ServiceAssert.Ok(new GiaoHangService().InsertGiaoHang(gh, Lines(a)));
            // The update replaces a's lines with b's on the same note.
            ServiceAssert.Ok(new GiaoHangService().UpdateGiaoHang(gh, Lines(b)));
            // Request a goes back to Chua_Xuat_Hang, and request b becomes Da_Xuat_Het.
            Assert.Equal(((int)EnumTinhTrangDeNghi.Chua_Xuat_Hang, (int)EnumTinhTrangDeNghi.Da_Xuat_Het), (new DeNghiService().GetDeNghiById(a.Id).ObjectValue.TinhTrang, new DeNghiService().GetDeNghiById(b.Id).ObjectValue.TinhTrang));
        }
    }
}
