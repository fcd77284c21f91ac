/*
 * These tests drive the allowance and overtime list, its single-slip dialog and its two-step bulk
 * entry through FormDriver, clicking toolbar buttons and filling controls found by name. The
 * helpers imported from PayrollFormTests (NhanVien, PhuCap, So, Pick) create the staff and slips
 * beforehand. Each result is then read back from the database through Slip or a fresh context. The
 * FormDriver timer answers every message box and records its text in Messages, which the tests
 * compare in order. Sharing the "Forms" collection keeps xUnit from running these tests alongside
 * the other form tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.QuanLyLuong;
using WIN_PROJECT.Services;
using WIN_PROJECT.Tests.Services;
using Xunit;
using static WIN_PROJECT.Tests.Forms.PayrollFormTests;

namespace WIN_PROJECT.Tests.Forms
{
    // The allowance and overtime list (Frm_PhuCapTangCaList) on the Lương menu, its slip form and its bulk entry.
    [Collection("Forms")]
    public class AllowanceFormTests
    {
        /// <summary>
        /// A new context reads what the form stored, not a cached entity; SingleOrDefault gives
        /// null once the slip is deleted, which the delete check relies on.
        /// </summary>
        static PhuCapTangLuong Slip(Guid id)
        {
            using (var db = new QUARIRELEntities()) return db.PhuCapTangLuongs.SingleOrDefault(x => x.Id == id);
        }

        // Makes the list's row of the slip the current one.
        static C1FlexGrid Select(Form list, Guid id)
        {
            var grid = (C1FlexGrid)FormDriver.Find(list, "WList");
            // Row 0 is the header, so rows 1 to Count-1 are searched; Single throws when the slip
            // is missing or listed twice, e.g. when the list was not refreshed after an add.
            grid.Row = Enumerable.Range(1, grid.Rows.Count - 1).Single(i => (Guid)grid.Rows[i]["Id"] == id);
            return grid;
        }

        [Fact]
        public void SlipInAPayroll_IsNeitherEditedNorDeleted_OtherSlipsAre()
        {
            int nv = NhanVien(5200000);
            // Both slips belong to the same employee; only "taken" is linked to the payroll below,
            // so they differ in that alone.
            Guid taken = PhuCap(nv, 100000), free = PhuCap(nv, 200000);
            // The sheet number is built from the day's current highest, as the program would
            // number it.
            var sheet = new BangLuong { Id = Guid.NewGuid(), SoChungTu = So("BL", new QuanLyLuongService().SelectSoChungTuBangLuongMax(DateTime.Today)), NgayChungTu = DateTime.Today, ChiNhanh_Id = 1 };
            var line = new BangLuongChiTiet { Id = Guid.NewGuid(), BangLuong_Id = sheet.Id, NhanVien_Id = nv, ChiNhanh_Id = 1 };
            // The detail line tying the payroll line to "taken" is what makes that slip
            // referenced; "free" has no such line.
            ServiceAssert.Ok(new QuanLyLuongService().InsertBangLuong(sheet, new List<BangLuongChiTiet> { line }, new List<BangLuongChiTietTamUng>(),
                new List<BangLuongChiTietPhuCapTangLuong> { new BangLuongChiTietPhuCapTangLuong { Id = Guid.NewGuid(), BangLuong_Id = sheet.Id, BangLuongChiTiet_Id = line.Id, PhuCapTangLuong_Id = taken, NhanVien_Id = nv, SoTien = 100000 } },
                new List<BangLuongChiTietNghiKhongPhep>()));
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var list = d.Open<Frm_PhuCapTangCaList>("Lương", "Phụ cấp, tăng ca");

                Select(list, taken);
                // The referenced slip never opens: the list shows the warning instead, so
                // Frm_PhuCapTangCa is not shown and Dialog throws InvalidOperationException.
                Assert.Throws<InvalidOperationException>(() => FormDriver.Dialog<Frm_PhuCapTangCa>(() => FormDriver.Button(list, "cmdEdit").PerformClick(), f => { }));
                Assert.Equal(new[] { "Phiếu phụ cấp này không thể sửa vì đã được tham chiếu với bảng lương rồi, vui lòng kiểm tra lại." }, d.Messages);

                Select(list, free);
                // The unreferenced slip opens, and its amount changed to 250,000 and saved reaches
                // the database.
                FormDriver.Dialog<Frm_PhuCapTangCa>(() => FormDriver.Button(list, "cmdEdit").PerformClick(), f =>
                {
                    ((NumericUpDown)FormDriver.Find(f, "txtSoTien")).Value = 250000;
                    FormDriver.Button(f, "cmdSave").PerformClick();
                });
                Assert.Equal(250000m, Slip(free).SoTien);

                // A new slip: the employee, the type and the amount.
                Guid added = Guid.Empty;
                FormDriver.Dialog<Frm_PhuCapTangCa>(() => FormDriver.Button(list, "cmdAdd").PerformClick(), f =>
                {
                    // Pick opens the staff picker from the slip's own button and chooses the
                    // employee by code.
                    Pick(() => ((Button)FormDriver.Find(f, "cmdChonNV")).PerformClick(), nv);
                    ((ComboBox)FormDriver.Find(f, "cboLoaiPhuCap")).SelectedValue = 2;
                    ((NumericUpDown)FormDriver.Find(f, "txtSoTien")).Value = 500000;
                    FormDriver.Find(f, "txtDienGiai").Text = "Thưởng";
                    FormDriver.Button(f, "cmdSave").PerformClick();
                    // The id is read inside the dialog after save and before the dialog closes, so
                    // it is the id of the slip just stored.
                    added = f.cFrm_Guid;
                });
                var slip = Slip(added);
                Assert.Equal(new object[] { nv, 2, 500000m, "Thưởng" }, new object[] { slip.NhanVien_Id, slip.LoaiPhuCap, slip.SoTien, slip.DienGiai });
                // The number starts with the slip prefix and today's yyMMdd, followed by a
                // sequence part.
                Assert.StartsWith("PCTC-" + DateTime.Today.ToString("yyMMdd") + "-", slip.SoChungTu);

                // Deleting the ticked slips leaves the one in the payroll.
                FormDriver.Button(list, "cmdRefresh").PerformClick();
                // Select is called again for each slip because it returns the grid after moving
                // its current row, and the tick goes on that row.
                var grid = Select(list, taken);
                grid[grid.Row, "Chon"] = true;
                grid = Select(list, free);
                grid[grid.Row, "Chon"] = true;
                ((Button)FormDriver.Find(list, "button1")).PerformClick();
                // Both slips were ticked, yet the referenced one survives and only the free one is
                // gone.
                Assert.NotNull(Slip(taken));
                Assert.Null(Slip(free));
            }
        }

        [Fact]
        public void BulkEntry_StartsWithTheBirthdaysOfTheMonth_AndSavesASlipEach()
        {
            int nv = NhanVien(5200000);
            using (var db = new QUARIRELEntities())
            {
                // The birth date and IsGioiTinh are set so that the employee matches the birthday
                // filter chosen below (gender index 2, month index 6).
                var dt = db.DoiTuongs.Single(x => x.Id == nv);
                dt.NgaySinh = new DateTime(1990, 7, 15);
                dt.IsGioiTinh = 2;
                db.SaveChanges();
            }
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var list = d.Open<Frm_PhuCapTangCaList>("Lương", "Phụ cấp, tăng ca");
                // The inner Dialog clicks cmdAddMulti and fills the option dialog; its OK leads to
                // the bulk entry, which the outer Dialog's timer picks up inside that modal loop.
                FormDriver.Dialog<Frm_PhuCapTangCa_AddMulti>(() => FormDriver.Dialog<Frm_PhuCapTangCa_AddMultiOption>(() => FormDriver.Button(list, "cmdAddMulti").PerformClick(), o =>
                {
                    ((ComboBox)FormDriver.Find(o, "cboLoaiPhuCap")).SelectedValue = 2;
                    ((RadioButton)FormDriver.Find(o, "radSinhNhat")).Checked = true;
                    ((ComboBox)FormDriver.Find(o, "cboNamNu")).SelectedIndex = 2;
                    ((ComboBox)FormDriver.Find(o, "cboThang")).SelectedIndex = 6;
                    ((NumericUpDown)FormDriver.Find(o, "txtSoTien")).Value = 300000;
                    FormDriver.Find(o, "txtDienGiai").Text = "Sinh nhật";
                    ((Button)FormDriver.Find(o, "cmdOK")).PerformClick();
                }), m =>
                {
                    var grid = (C1FlexGrid)FormDriver.Find(m, "WList");
                    // The birthday filter has already filled a line for the employee, carrying the
                    // option dialog's type name, amount and text.
                    int r = Enumerable.Range(1, grid.Rows.Count - 1).Single(i => (int)grid.Rows[i]["NhanVien_Id"] == nv);
                    Assert.Equal(new object[] { "Thưởng", 300000m, "Sinh nhật" }, new[] { grid[r, "TenLoaiPhuCap"], grid[r, "SoTien"], grid[r, "DienGiai"] });
                    // A time still being typed when the toolbar's save is clicked is saved too.
                    FormDriver.EditCell(grid, r, "GioVao", "08:15", leaveOpen: true);
                    FormDriver.Button(m, "cmdSave").PerformClick();
                });
                // The save asks for confirmation and then reports success; both boxes are answered
                // Yes.
                Assert.Equal(new[] { "Bạn có chắc muốn lưu dữ liệu này?", "Đã thêm mới xong!" }, d.Messages);
                // The list is usable again once the bulk entry has closed.
                Assert.True(list.Enabled);
            }
            using (var db = new QUARIRELEntities())
            {
                // Single proves the save stored exactly one slip for this employee.
                var slip = db.PhuCapTangLuongs.Single(x => x.NhanVien_Id == nv);
                Assert.Equal(new object[] { 2, 300000m, "Sinh nhật", "08:15" }, new object[] { slip.LoaiPhuCap, slip.SoTien, slip.DienGiai, slip.GioVao });
            }
        }

        // A line added after the birthday lines takes their type and amount, not the type the hidden type editor last held.
        [Fact]
        public void BulkEntry_ALineAddedAfterThePresetLines_TakesTheirType()
        {
            // "them" has no birth date set, so only "nv" is preset by the filter and "them" must
            // be added by hand.
            int nv = NhanVien(5200000), them = NhanVien(5200000);
            using (var db = new QUARIRELEntities())
            {
                var dt = db.DoiTuongs.Single(x => x.Id == nv);
                dt.NgaySinh = new DateTime(1991, 11, 20);
                dt.IsGioiTinh = 2;
                db.SaveChanges();
            }
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var list = d.Open<Frm_PhuCapTangCaList>("Lương", "Phụ cấp, tăng ca");
                FormDriver.Dialog<Frm_PhuCapTangCa_AddMulti>(() => FormDriver.Dialog<Frm_PhuCapTangCa_AddMultiOption>(() => FormDriver.Button(list, "cmdAddMulti").PerformClick(), o =>
                {
                    ((ComboBox)FormDriver.Find(o, "cboLoaiPhuCap")).SelectedValue = 2;
                    ((RadioButton)FormDriver.Find(o, "radSinhNhat")).Checked = true;
                    ((ComboBox)FormDriver.Find(o, "cboNamNu")).SelectedIndex = 2;
                    ((ComboBox)FormDriver.Find(o, "cboThang")).SelectedIndex = 10;
                    ((NumericUpDown)FormDriver.Find(o, "txtSoTien")).Value = 300000;
                    ((Button)FormDriver.Find(o, "cmdOK")).PerformClick();
                }), m =>
                {
                    // The add-line button opens the staff picker, and the chosen employee becomes
                    // a new line after the preset one.
                    Pick(() => ((Button)FormDriver.Find(m, "cmdAddHangHoa")).PerformClick(), them);
                    var grid = (C1FlexGrid)FormDriver.Find(m, "WList");
                    int r = Enumerable.Range(1, grid.Rows.Count - 1).Single(i => (int)grid.Rows[i]["NhanVien_Id"] == them);
                    // Type 2 and 300,000 come from the preset lines, checked by value and by name.
                    Assert.Equal(new object[] { 2, "Thưởng", 300000m }, new[] { grid[r, "LoaiPhuCap"], grid[r, "TenLoaiPhuCap"], grid[r, "SoTien"] });
                });
            }
        }
    }
}
