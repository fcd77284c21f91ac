/*
 * Drives the production-request desk end to end. Each test saves fresh request lines through the
 * services, logs in through FormDriver and opens the form from the menu. It then works the WList
 * grid and its context menu, and checks both what the grid lists and what the store holds
 * afterwards. Dialog answers are queued with OnDialog before the click that opens the dialog, and
 * the first test relies on two answers for the same dialog type being used in the order they were
 * registered. Helpers find grid rows by the Guid in the IdDetails column.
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
using WIN_PROJECT.Services.HETHONG;
using WIN_PROJECT.Tests.Services;
using Xunit;

namespace WIN_PROJECT.Tests.Forms
{
    // The production desk Frm_XuLyDeNghi, opened from the main window's menu, over requests saved through DeNghiService
    // on the seed's printer type 1 (the one admin is in charge of).
    [Collection("Forms")]
    public class XuLyDeNghiFormTests
    {
        /// <summary>
        /// Takes the first 10 characters of a new Guid in "N" format (hex digits, no dashes), so
        /// codes and names made by each run do not clash with data left by earlier runs.
        /// </summary>
        static string So() => Guid.NewGuid().ToString("N").Substring(0, 10);

        // A request of a customer of its own with one line a quantity, on the seed's material 1 and printer type 1.
        static List<DeNghiChiTiet> Request(params decimal[] soLuong)
        {
            // The customer is inserted first because the request below points at kh.Id, which the
            // insert is expected to fill in.
            var kh = new DoiTuong { LoaiDoiTuong = (int)LoaiDoiTuong.KhachHang, MaDoiTuong = "KH" + So(), Ten = "Khách " + So(), LoaiKhachHang = LoaiKhachHang.KhachCongNo, HienThi = true, ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new DoiTuongService().InsertKhachHang(kh));
            // Dated on a day of their own: numbers that do not end in five digits stop the numbering of their day.
            var dn = new DeNghi { Id = Guid.NewGuid(), ChiNhanh_Id = 1, SoChungTu = "DN-" + So(), NgayChungTu = new DateTime(2030, 1, 2), NhanVien_Id = 1, KhachHang_Id = kh.Id, TinhTrang = (int)EnumTinhTrangDeNghi.Chua_Xuat_Hang };
            // Quantity i of the argument list becomes line LineNo i+1 priced at 2000. For example,
            // Request(7) gives one line with TienHang and ThanhTien 14000, and Request(3, 4, 5)
            // gives three lines at 6000, 8000 and 10000.
            var lines = soLuong.Select((sl, i) => new DeNghiChiTiet
            {
                Id = Guid.NewGuid(), DeNghi_Id = dn.Id, ChiNhanh_Id = 1, NgayThang = dn.NgayChungTu.Value, LineNo = i + 1, ChatLieu_Id = 1, KhoIn = 0, ChieuDai = 0,
                SoLuong = sl, SoM2 = 0, DonGia = 2000, TienHang = 2000 * sl, ThanhTien = 2000 * sl, LoaiMayIn_Id = 1, IsInHoanTat = false,
                NoiDungIn = "Tờ rơi " + So(), LSX_InAB = true, LSX_Cat = true
            }).ToList();
            // Header and lines are saved in one call, and ServiceAssert.Ok fails the test if the
            // service reports a failure.
            ServiceAssert.Ok(new DeNghiService().InsertDeNghi(dn, lines));
            // The returned lines keep the Ids set here, which the tests use to find their rows in
            // the grid and to re-read them from the store.
            return lines;
        }

        /// <summary>
        /// Reads the line back through the service, so assertions see what the form stored rather
        /// than the in-memory object built by Request.
        /// </summary>
        static DeNghiChiTiet Line(Guid id) => new DeNghiService().GetDeNghiChiTietById(id).ObjectValue;

        static List<Guid> Listed(Frm_XuLyDeNghi f)
        {
            var grid = (C1FlexGrid)FormDriver.Find(f, "WList");
            // Row 0 of the grid is the header, so data rows run from 1 to Count-1, and each one's
            // IdDetails cell holds a detail line's Guid.
            return Enumerable.Range(1, grid.Rows.Count - 1).Select(r => (Guid)grid[r, "IdDetails"]).ToList();
        }

        static void Select(Frm_XuLyDeNghi f, Guid idDetails) => FormDriver.SelectRow((C1FlexGrid)FormDriver.Find(f, "WList"), "IdDetails", idDetails);

        /// <summary>
        /// Context menu items are looked up by their Name, so a renamed item yields null and the
        /// test fails when it is clicked.
        /// </summary>
        static ToolStripItem Menu(Frm_XuLyDeNghi f, string name) => ((C1FlexGrid)FormDriver.Find(f, "WList")).ContextMenuStrip.Items[name];

        [Fact]
        public void LineMarkedComplete_AsksTheQuantityUntilItIsRight_AndShowsItsProductionDetail()
        {
            var line = Request(7).Single();
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = d.Open<Frm_XuLyDeNghi>("Kho hàng", "Xử lý đề nghị");
                Assert.Contains(line.Id, Listed(f));
                Select(f, line.Id);

                List<string> detail = null;
                // Turns the detail list view into "label: value" strings from the first two
                // subitems, then closes the dialog so the menu click returns to the test.
                d.OnDialog<Frm_DetaiLSX>(p => { detail = ((ListView)FormDriver.Find(p, "lvChiTiet")).Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + ": " + i.SubItems[1].Text).ToList(); p.Close(); });
                Menu(f, "mnuOpenLSX").PerformClick();
                Assert.Contains("Chất liệu: Couche 150", detail);
                Assert.Contains("Nội dung in: " + line.NoiDungIn, detail);
                Assert.Contains("Tùy chọn: In AB, Cắt", detail);

                // The completion action asks for the quantity. The first answer of 5 does not
                // match the line's 7, so the form reports a wrong quantity and asks again. The
                // second answer of 7 lets completion go ahead.
                d.OnDialog<Frm_XuLyDeNghi_CheckSoLuong>(p => { p.txtSoLuong.Text = "5"; ((Button)FormDriver.Find(p, "cmdDongY")).PerformClick(); });
                d.OnDialog<Frm_XuLyDeNghi_CheckSoLuong>(p => { p.txtSoLuong.Text = "7"; ((Button)FormDriver.Find(p, "cmdDongY")).PerformClick(); });
                Menu(f, "mnuCapNhatXuLy").PerformClick();
                // d.Messages records message boxes in the order they were shown: the confirmation,
                // the wrong-quantity notice, then the completion notice.
                Assert.Equal(new[] { "Bạn có chắc muốn hoàn tất đề nghị chi tiết đang chọn không ?", "Số lượng nhập không đúng, vui lòng kiểm tra lại.", "Đã hoàn tất đề nghị chi tiết này!" }, d.Messages);
                var done = Line(line.Id);
                // Completion sets IsInHoanTat and records the completing employee, which the test
                // expects to be id 1 for the admin login.
                Assert.Equal((true, 1), (done.IsInHoanTat, done.NhanVienHoanTat_Id));
                // The default view lists only unfinished lines, so the completed line drops out.
                // Checking radDaHoanTat switches to finished lines and brings it back.
                Assert.DoesNotContain(line.Id, Listed(f));

                ((RadioButton)FormDriver.Find(f, "radDaHoanTat")).Checked = true;
                Assert.Contains(line.Id, Listed(f));
            }
        }

        // Rights of nhanvien's group (2) on XU_LY_DE_NGHI (ChucNang 13).
        static void GroupRights(bool xem) => ServiceAssert.Ok(new ChucNangService().UpdateQuyenNhomNguoiDung(new List<NhomNguoiDungChucNang> {
            new NhomNguoiDungChucNang { NhomNguoiDung_Id = 2, ChucNang_Id = 13, Xem = xem, Them = false, Sua = xem, Xoa = false, XuatExcel = false } }));

        [Fact]
        public void BulkComplete_IsForAdminOnly_AndCompletesTheTickedLines()
        {
            var lines = Request(3, 4, 5);
            // Rights are granted before any login and withdrawn in finally, so a failed assertion
            // does not leave group 2 with rights that other tests would see.
            GroupRights(true);
            try
            {
                using (var d = new FormDriver())
                {
                    Assert.True(d.Login("nhanvien", "nhanvien"));
                    var f = d.Open<Frm_XuLyDeNghi>("Kho hàng", "Xử lý đề nghị");
                    // For nhanvien both the check-all box and the bulk-complete menu item are
                    // hidden, and none of the new lines are listed for that user.
                    Assert.False(FormDriver.Find(f, "chkCheckAll").Visible || Menu(f, "cmdHoanTatSelected").Visible);
                    Assert.Empty(Listed(f).Intersect(lines.Select(l => l.Id)));

                    // Logging in again on the same driver switches the user, and the form is
                    // opened anew so that it takes on admin's rights.
                    Assert.True(d.Login("admin", "admin"));
                    f = d.Open<Frm_XuLyDeNghi>("Kho hàng", "Xử lý đề nghị");
                    var grid = (C1FlexGrid)FormDriver.Find(f, "WList");
                    // Ticking is done by writing true into the Chon cell of the selected row, and
                    // only the first two lines are ticked.
                    foreach (var l in lines.Take(2)) { Select(f, l.Id); grid[grid.Row, "Chon"] = true; }
                    Menu(f, "cmdHoanTatSelected").PerformClick();
                    // Only the ticked lines are completed. The third stays unfinished and is still
                    // the only one of the three listed.
                    Assert.Equal(new[] { true, true, false }, lines.Select(l => Line(l.Id).IsInHoanTat));
                    Assert.Equal(new[] { lines[2].Id }, Listed(f).Intersect(lines.Select(l => l.Id)));
                }
            }
            finally { GroupRights(false); }
        }
    }
}
