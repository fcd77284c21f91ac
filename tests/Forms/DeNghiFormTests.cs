/*
 * These tests drive the print-job request form as a user would, after building their data through
 * the services: Data provides a customer, two materials and a printer type. NewRequest shows a new
 * form, picks the customer and the materials through their dialogs, and gives each line the
 * printer type. Edit types a value into a cell and raises WList_AfterEdit. Saved reads the stored
 * request and its lines straight from the database. The tests follow a request through saving,
 * reopening for edit, printing, copying to a delivery note and deleting; they also cover the
 * numbering of new requests, a customer's debt against its limit, and a request copied from a
 * quotation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.BaoCao;
using WIN_PROJECT.DoiTuongs;
using WIN_PROJECT.HangHoa;
using WIN_PROJECT.KhoHang;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Tests.Services;
using Xunit;

namespace WIN_PROJECT.Tests.Forms
{
    // The print-job request Frm_DeNghi, opened as the request list opens it, driven through its own buttons, pickers
    // and grid handlers.
    [Collection("Forms")]
    public class DeNghiFormTests
    {
        /// <summary>
        /// Ten hex characters of a new Guid make codes and names unique, so a picker filtered by a
        /// code finds only this test's row.
        /// </summary>
        internal static string So() => Guid.NewGuid().ToString("N").Substring(0, 10);

        // What a request needs that no seed holds: a customer with a delivery address, two materials of a group of
        // their own (1,000 a piece, and 2,000 a square metre) and an active printer type of branch 1.
        internal class Data
        {
            public DoiTuong KhachHang;
            public ChatLieu ChatLieu1, ChatLieu2;
            public LoaiMayIn MayIn;

            /// <summary>
            /// hanMucNo sets the customer's HanMucNo. Tests that do not look at debt use the
            /// default of 0.
            /// </summary>
            public Data(decimal hanMucNo = 0)
            {
                KhachHang = new DoiTuong { LoaiDoiTuong = (int)LoaiDoiTuong.KhachHang, MaDoiTuong = "KH" + So(), Ten = "Khách " + So(), DiaChi = "1 Lê Lợi", HanMucNo = hanMucNo, LoaiKhachHang = LoaiKhachHang.KhachCongNo, HienThi = true, ChiNhanh_Id = 1 };
                ServiceAssert.Ok(new DoiTuongService().InsertKhachHang(KhachHang));
                var nhom = new NhomChatLieu { Ten = "Nhóm " + So(), HienThi = true };
                ServiceAssert.Ok(new ChatLieuService().InsertNhomChatLieu(nhom));
                ChatLieu1 = new ChatLieu { Ma = "CL" + So(), Ten = "Giấy " + So(), NhomChatLieu_Id = nhom.Id, DonGia = 1000, TinhDonGiaTheoM2 = false, HienThi = true };
                // TinhDonGiaTheoM2 set to true is what prices the second material by area. The
                // two-line test below gives that line a width and a length and expects a SoM2 on
                // it.
                ChatLieu2 = new ChatLieu { Ma = "CL" + So(), Ten = "Bạt " + So(), NhomChatLieu_Id = nhom.Id, DonGia = 2000, TinhDonGiaTheoM2 = true, HienThi = true };
                ServiceAssert.Ok(new ChatLieuService().InsertChatLieu(ChatLieu1));
                ServiceAssert.Ok(new ChatLieuService().InsertChatLieu(ChatLieu2));
                // The printer type is read by Id 1 rather than created, and its Ten is what the
                // printer picker is searched by.
                MayIn = new LookupService().GetLoaiMayInById(1).ObjectValue;
            }
        }

        static C1FlexGrid Grid(Control f, string name = "WList") => (C1FlexGrid)FormDriver.Find(f, name);
        static void Click(Control f, string name) => ((Button)FormDriver.Find(f, name)).PerformClick();

        // A cell typed in as the user does: the value, then the grid's AfterEdit.
        static void Edit(Frm_DeNghi f, int row, string col, object value)
        {
            var grid = Grid(f);
            grid[row, col] = value;
            // The handler gets the row and the column's index, as the grid would pass them after a
            // user's edit, so the form's own recalculation runs on that cell.
            FormDriver.Raise(f, "WList_AfterEdit", grid, new RowColEventArgs(row, grid.Cols[col].Index));
        }

        static (DeNghi, List<DeNghiChiTiet>) Saved(string soChungTu)
        {
            using (var db = new QUARIRELEntities())
            {
                var dn = db.DeNghis.SingleOrDefault(p => p.SoChungTu == soChungTu);
                // Both parts are null when no request has the number. Lines are ordered by SoLuong
                // so that tests can compare them in a fixed order.
                return (dn, dn == null ? null : db.DeNghiChiTiets.Where(p => p.DeNghi_Id == dn.Id).OrderBy(p => p.SoLuong).ToList());
            }
        }

        // A new request for the customer with the two materials, each on a line with the printer type.
        internal static Frm_DeNghi NewRequest(FormDriver d, Data data)
        {
            // ADD is set before Show, so the form opens as a new request.
            var f = new Frm_DeNghi { cFrm_Task = FormTask.ADD };
            f.Show();
            // The customer picker is searched by the customer's code and its first data row is
            // chosen; the cmdChonKH click that follows brings the picker up.
            d.OnDialog<Frm_ChonDoiTuong>(p => { FormDriver.Find(p, "txtTimKiem").Text = data.KhachHang.MaDoiTuong; Grid(p).Row = 1; Click(p, "cmdChon"); });
            Click(f, "cmdChonKH");
            d.OnDialog<Frm_ChonChatLieu>(p =>
            {
                // cmdThem adds the first material and keeps the picker open for the second, which
                // cmdChon adds before closing. The form therefore gets two lines, in this order.
                FormDriver.Find(p, "txtMa").Text = data.ChatLieu1.Ma; Grid(p).Row = 1; Click(p, "cmdThem");
                FormDriver.Find(p, "txtMa").Text = data.ChatLieu2.Ma; Grid(p).Row = 1; Click(p, "cmdChon");
            });
            Click(f, "cmdAddHangHoa");
            var grid = Grid(f);
            // Row 0 is the header, so each data row from 1 onward gets the printer type through
            // its own cell button. A new picker handler is given for each click.
            for (int r = 1; r < grid.Rows.Count; r++)
            {
                d.OnDialog<Frm_ChonMayIn>(p => { FormDriver.SelectRow(Grid(p), "Ten", data.MayIn.Ten); Click(p, "cmdChon"); });
                FormDriver.Raise(f, "WList_CellButtonClick", grid, new RowColEventArgs(r, grid.Cols["TenLoaiMayIn"].Index));
            }
            return f;
        }

        [Fact]
        public void Request_WithTwoLines_IsSavedEditedPrintedAndDelivered()
        {
            var data = new Data();
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = NewRequest(d, data);
                var grid = Grid(f);
                Assert.Equal("1 Lê Lợi", FormDriver.Find(f, "cboDiaChiGiaoHang").Text);
                // The lines follow the order in which the materials were picked, and the second
                // line also has the printer type.
                Assert.Equal(new object[] { data.ChatLieu1.Ma, data.ChatLieu2.Ma }, new[] { grid[1, "MaChatLieu"], grid[2, "MaChatLieu"] });
                Assert.Equal(data.MayIn.Ten, grid[2, "TenLoaiMayIn"]);

                // 3 pieces at 1,000; 2 sheets of 2 x 1.5 m (6 m2) at 2,000 a m2; then 10% tax on every line.
                Edit(f, 1, "SoLuong", 3m);
                Edit(f, 2, "KhoIn", 2m);
                Edit(f, 2, "ChieuDai", 1.5m);
                Edit(f, 2, "SoLuong", 2m);
                ((ComboBox)FormDriver.Find(f, "cboTyLeThue")).SelectedItem = "10";
                // 3 × 1,000 = 3,000 and 2 × (2 × 1.5) = 6 m2 at 2,000 = 12,000 make 15,000; 10%
                // tax adds 1,500, for 16,500. The separators are stripped so that the check does
                // not depend on the number format.
                Assert.Equal("16500", FormDriver.Find(f, "txtTongThanhTien").Text.Replace(",", "").Replace(".", ""));
                // The summary grid shows two rows after its header.
                Assert.Equal(2, Grid(f, "WListTongHop").Rows.Count - 1);
                // The number is read before the save, because Saved looks the request up by it.
                string soChungTu = FormDriver.Find(f, "txtSoChungTu").Text;
                FormDriver.Button(f, "cmdSave").PerformClick();
                Assert.Empty(d.Messages);

                var (dn, lines) = Saved(soChungTu);
                // The stored header holds the same figures: 15,000 for the goods, a rate of 10,
                // 1,500 of tax and 16,500 in all.
                Assert.Equal((15000m, 10m, 1500m, 16500m), (dn.TienHang, dn.TyLeThue, dn.TienThue, dn.ThanhTien));
                Assert.Equal(data.KhachHang.Id, dn.KhachHang_Id);
                // Ordered by SoLuong, the two-sheet line comes first: 6 m2 at 2,000 is 12,000 with
                // 1,200 tax. The three-piece line follows: 3 at 1,000 is 3,000 with 300 tax, and
                // it has no area.
                Assert.Equal(new[] { (data.ChatLieu2.Id, 2m, 6m, 12000m, 1200m), (data.ChatLieu1.Id, 3m, 0m, 3000m, 300m) },
                    lines.Select(l => (l.ChatLieu_Id.Value, l.SoLuong.Value, l.SoM2.Value, l.TienHang, l.TienThue)));
                Assert.All(lines, l => Assert.Equal(data.MayIn.Id, l.LoaiMayIn_Id));

                // Read back by a new form, edited there: 5 pieces instead of 3.
                f.Dispose();
                // Setting cFrm_Guid and EDIT before Show makes the new form load the saved
                // request.
                f = new Frm_DeNghi { cFrm_Guid = dn.Id, cFrm_Task = FormTask.EDIT };
                f.Show();
                Assert.Equal("16500", FormDriver.Find(f, "txtTongThanhTien").Text.Replace(",", "").Replace(".", ""));
                Assert.True(FormDriver.Button(f, "cmdSave").Enabled);
                FormDriver.SelectRow(Grid(f), "MaChatLieu", data.ChatLieu1.Ma);
                // SelectRow moves the grid's Row to the first material's line, which Edit then
                // changes.
                Edit(f, Grid(f).Row, "SoLuong", 5m);
                FormDriver.Button(f, "cmdSave").PerformClick();
                Assert.Empty(d.Messages);
                (dn, lines) = Saved(soChungTu);
                // 5 × 1,000 + 12,000 = 17,000; 10% tax is 1,700, for 18,700.
                Assert.Equal((17000m, 1700m, 18700m), (dn.TienHang, dn.TienThue, dn.ThanhTien));
                // There are still two lines, so the edit changed the existing line rather than
                // adding one.
                Assert.Equal(new[] { 2m, 5m }, lines.Select(l => l.SoLuong.Value));

                // Printed: the viewer gets the request without prices (the user's setting) with its two lines.
                string title = null; int rows = 0; List<string> parameters = null;
                // The viewer is read through its child controls: a Label with the report's name, a
                // DataGridView of rows and a ListBox of "name = value" parameters.
                d.OnDialog<Frm_ViewReport>(v =>
                {
                    var viewer = v.Controls.OfType<CrystalDecisions.Windows.Forms.CrystalReportViewer>().Single();
                    title = viewer.Controls.OfType<Label>().Single().Text;
                    rows = viewer.Controls.OfType<DataGridView>().Single().Rows.Count;
                    parameters = viewer.Controls.OfType<ListBox>().Single().Items.Cast<string>().ToList();
                    v.Close();
                });
                ((ToolStripDropDownButton)FormDriver.Button(f, "cmdPrint")).DropDownItems["cmdInPhieuGiaoHang"].PerformClick();
                Assert.Equal(("Rpt_PhieuDeNghi", 2), (title, rows));
                Assert.Contains("RNguoiLap = Quản trị hệ thống", parameters);

                // A delivery note made from it takes its two lines; the request then lists the note and can no longer
                // be deleted.
                int copied = 0;
                // The delivery note's handler counts its copied lines (all rows but the header),
                // then saves and closes inside the handler.
                d.OnDialog<Frm_GiaoHang>(g => { copied = Grid(g).Rows.Count - 1; FormDriver.Button(g, "cmdSave").PerformClick(); g.Close(); });
                var phieuGiaoHang = (ToolStripDropDownButton)FormDriver.Button(f, "cmdCopyTo");
                phieuGiaoHang.DropDownItems["cmdChuyenHoaDon"].PerformClick();
                Assert.Equal(2, copied);
                var daLap = (ToolStripMenuItem)phieuGiaoHang.DropDownItems["mnuPGHDaLap"];
                // The submenu is filled on DropDownOpening, so the event is raised by hand before
                // its items are read. Its single item is the new note's number.
                FormDriver.Raise(f, "mnuPGHDaLap_DropDownOpening", daLap, EventArgs.Empty);
                Assert.StartsWith("GH-", daLap.DropDownItems.Cast<ToolStripItem>().Single().Text);
                FormDriver.Button(f, "cmdDel").PerformClick();
                // The delete is refused with this message because a note now exists, and the
                // request stays saved.
                Assert.Equal(new[] { "Phiếu đề nghị này đã có phiếu xuất kho, không thể xóa" }, d.Messages);
                Assert.NotNull(Saved(soChungTu).Item1);
            }
        }

        // After a save the form's Thêm starts a request with no lines: its totals and summary grid are empty too, so the
        // saved request's totals are not saved again with it.
        [Fact]
        public void AddAfterASave_ShowsZeroTotalsAndAnEmptySummary()
        {
            var data = new Data();
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = NewRequest(d, data);
                // The first line gets a quantity, so the saved request has totals that Thêm must
                // not carry over.
                Edit(f, 1, "SoLuong", 3m);
                FormDriver.Button(f, "cmdSave").PerformClick();
                Assert.Empty(d.Messages);
                FormDriver.Button(f, "cmdAdd").PerformClick();
                // Both totals are read as decimals from their C1NumericEdit boxes; a request with
                // no lines sums to 0.
                Assert.Equal(new[] { 0m, 0m }, new[] { "txtTongTienHang", "txtTongThanhTien" }.Select(n => Convert.ToDecimal(((C1.Win.C1Input.C1NumericEdit)FormDriver.Find(f, n)).Value)));
                // The only row is the summary grid's header.
                Assert.Equal(1, Grid(f, "WListTongHop").Rows.Count);
            }
        }

        // A request of branch 2 on the day, saved through the service.
        static void SavedRequest(string soChungTu, DateTime ngay) =>
            ServiceAssert.Ok(new DeNghiService().InsertDeNghi(new DeNghi { Id = Guid.NewGuid(), ChiNhanh_Id = 2, SoChungTu = soChungTu, NgayChungTu = ngay, NhanVien_Id = 1, KhachHang_Id = 0 }, new List<DeNghiChiTiet>()));

        [Fact]
        public void NewRequestNumber_FollowsTheHighestNumberOfItsDay_InAnyBranch()
        {
            // The day is picked at random within a span of 3,000 days, so a repeated run is
            // unlikely to find its own numbers already saved on that day.
            var day = new DateTime(2032, 1, 2).AddDays(new Random().Next(3000));
            // The day's highest number is 00007. The 00042 saved on the day before must not count.
            SavedRequest("DN-" + day.ToString("yyMMdd") + "-00007", day.AddHours(9));
            SavedRequest("DN-" + day.AddDays(-1).ToString("yyMMdd") + "-00042", day.AddDays(-1));
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = new Frm_DeNghi { cFrm_Task = FormTask.ADD };
                f.Show();
                var ngay = (DateTimePicker)FormDriver.Find(f, "txtNgayChungTu");
                ngay.Value = day;
                // With the picker set to that day, the number is the day's highest, 7, plus one,
                // in the same five digits, even though the saved request belongs to another
                // branch.
                Assert.Equal("DN-" + day.ToString("yyMMdd") + "-00008", FormDriver.Find(f, "txtSoChungTu").Text);
                ngay.Value = day.AddDays(1);
                // A day with no request starts at 00001, and the previous day's 00042 has no
                // effect on it.
                Assert.Equal("DN-" + day.AddDays(1).ToString("yyMMdd") + "-00001", FormDriver.Find(f, "txtSoChungTu").Text);
            }
        }

        // A customer with a debt limit who owes 150,000 for a delivery.
        static DoiTuong CustomerOwing(decimal hanMucNo)
        {
            var kh = new Data(hanMucNo).KhachHang;
            // The note's number is random and outside the day's numbering, because only its amount
            // matters here.
            var gh = new GiaoHang { Id = Guid.NewGuid(), SoChungTu = "GH-" + So(), NgayChungTu = new DateTime(2025, 6, 1), KhachHang_Id = kh.Id, ThanhTien = 150000, DaThanhToan = 0, DaTraHang = 0, ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new GiaoHangService().InsertGiaoHang(gh, new List<GiaoHangChiTiet>()));
            return kh;
        }

        [Fact]
        public void PickedCustomer_ShowsItsDebtAgainstItsLimit()
        {
            var over = CustomerOwing(100000);
            var under = CustomerOwing(200000);
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = new Frm_DeNghi { cFrm_Task = FormTask.ADD };
                f.Show();
                Func<decimal[]> boxes = () => new[] { "txtHanMucNo", "txtNoCuoiKy", "txtNoVuotQua", "txtConDuocNo" }
                    .Select(n => Convert.ToDecimal(((C1.Win.C1Input.C1NumericEdit)FormDriver.Find(f, n)).Value)).ToArray();
                foreach (var kh in new[] { over, under })
                {
                    // Picking the second customer replaces the first, so each pass shows only the
                    // chosen customer's figures.
                    d.OnDialog<Frm_ChonDoiTuong>(p => { FormDriver.Find(p, "txtTimKiem").Text = kh.MaDoiTuong; Grid(p).Row = 1; Click(p, "cmdChon"); });
                    Click(f, "cmdChonKH");
                    // A limit of 100,000 against a debt of 150,000 puts 50,000 in txtNoVuotQua and
                    // 0 in txtConDuocNo. A limit of 200,000 puts 0 and 50,000 in them instead.
                    Assert.Equal(kh == over ? new[] { 100000m, 150000m, 50000m, 0m } : new[] { 200000m, 150000m, 0m, 50000m }, boxes());
                }
                Click(f, "cmdXoaKH");
                // cmdXoaKH clears the customer and sets all four boxes back to 0.
                Assert.Equal(new[] { 0m, 0m, 0m, 0m }, boxes());
            }
        }

        // A quotation list hands the form its quotations to copy (COPY): the last one's customer and address, every
        // line, and a new number.
        [Fact]
        public void RequestCopiedFromAQuotation_TakesItsCustomerAndLines_AndIsDeleted()
        {
            var data = new Data();
            var bg = new BaoGia { Id = Guid.NewGuid(), SoChungTu = "BG-" + So(), NgayChungTu = DateTime.Today, ChiNhanh_Id = 1, KhachHang_Id = data.KhachHang.Id, DiaChi = "1 Lê Lợi", NhanVien_Id = 1, DienGiai = "Báo giá tờ rơi" };
            // The quotation has one line of 4 at 1,500, making 6,000, with its own NoiDungIn.
            ServiceAssert.Ok(new BaoGiaService().InsertBaoGia(bg, new List<BaoGiaChiTiet> {
                new BaoGiaChiTiet { Id = Guid.NewGuid(), BaoGia_Id = bg.Id, ChatLieu_Id = data.ChatLieu1.Id, KhoIn = 0, ChieuDai = 0, SoLuong = 4, SoM2 = 0, DonGia = 1500, TienHang = 6000, ThanhTien = 6000, NoiDungIn = "Tờ rơi A5" } }));
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                // Setting COPY and cFrm_GuidDH_List before Show makes the form load those
                // quotations instead of a saved request.
                var f = new Frm_DeNghi { cFrm_Task = FormTask.COPY, cFrm_GuidDH_List = new List<Guid> { bg.Id } };
                f.Show();
                Assert.Equal((data.KhachHang.Ten, "Báo giá tờ rơi"), (FormDriver.Find(f, "txtTenKH").Text, FormDriver.Find(f, "txtDienGiai").Text));
                var grid = Grid(f);
                // There are two rows, the header and the quotation's one line, which keeps its
                // text and its 6,000.
                Assert.Equal((2, "Tờ rơi A5", 6000m), (grid.Rows.Count, grid[1, "NoiDungIn"], grid[1, "ThanhTien"]));
                d.OnDialog<Frm_ChonMayIn>(p => { FormDriver.SelectRow(Grid(p), "Ten", data.MayIn.Ten); Click(p, "cmdChon"); });
                // The copied line comes without a printer type, so it is given one before the
                // save, as NewRequest does for its lines.
                FormDriver.Raise(f, "WList_CellButtonClick", grid, new RowColEventArgs(1, grid.Cols["TenLoaiMayIn"].Index));
                string soChungTu = FormDriver.Find(f, "txtSoChungTu").Text;
                // The request gets a new number in today's sequence, not the quotation's number.
                Assert.StartsWith("DN-" + DateTime.Today.ToString("yyMMdd") + "-", soChungTu);
                FormDriver.Button(f, "cmdSave").PerformClick();
                Assert.Empty(d.Messages);
                var (dn, lines) = Saved(soChungTu);
                Assert.Equal((data.KhachHang.Id, 6000m, "Tờ rơi A5"), (dn.KhachHang_Id.Value, dn.ThanhTien.Value, lines.Single().NoiDungIn));

                // The invoicing details are edited on the saved request and saved at once.
                d.OnDialog<frmEditThongTinXuatHoaDon>(x => { x.chkXuatHoaDon.Checked = true; x.txtThongTinXHD.Text = "Cty ABC, MST 0301"; Click(x, "cmdOK"); });
                var sua = (LinkLabel)FormDriver.Find(f, "lblEditInfoXHD");
                // The link's handler opens frmEditThongTinXuatHoaDon, answered by the handler
                // given just before. The details are stored without a click on cmdSave.
                FormDriver.Raise(f, "lblEditInfoXHD_LinkClicked", sua, new LinkLabelLinkClickedEventArgs(sua.Links[0]));
                dn = Saved(soChungTu).Item1;
                Assert.Equal((true, "Cty ABC, MST 0301"), (dn.XuatHoaDon.Value, dn.ThongTinXuatHoaDon));

                FormDriver.Button(f, "cmdDel").PerformClick();
                // The only message is the delete confirmation, and the request is gone afterwards.
                Assert.Equal(new[] { "Bạn có chắc chắn muốn xóa dữ liệu này không?" }, d.Messages);
                Assert.Null(Saved(soChungTu).Item1);
            }
        }
    }
}
