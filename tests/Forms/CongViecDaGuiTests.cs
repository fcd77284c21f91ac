/*
 * Tests the sent-notes view. The constructor adds a note type and a result that ends processing,
 * and Insert writes notes with those ids and a per-test title prefix. The tests show the view from
 * the main menu, set its filters and compare the listed titles. Titles drops every row without the
 * prefix, so notes that other tests leave in the same database do not affect the expected lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Inbox;
using WIN_PROJECT.Models.Base;
using Xunit;

namespace WIN_PROJECT.Tests.Forms
{
    // The sent work notes ctrCongViecDaGui, shown in the main window from its menu, filtered through its radio buttons,
    // date pickers and search button, and cancelling through its grid's context menu. The notes are inserted for the
    // test, their titles starting with a prefix of the test's own.
    [Collection("Forms")]
    public class CongViecDaGuiTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own prefix.
        /// </summary>
        readonly string _prefix = Guid.NewGuid().ToString("N") + " ";
        readonly int _loai, _ketQua;

        public CongViecDaGuiTests()
        {
            using (var db = new QUARIRELEntities())
            {
                var loai = db.LoaiGhiChuCongViecs.Add(new LoaiGhiChuCongViec { Ten = "Giao việc", NguoiTao_Id = 1, NgayTao = DateTime.Now, NguoiSua_Id = 1, NgaySua = DateTime.Now });
                var ketQua = db.KetQuaXuLies.Add(new KetQuaXuLy { Ten = "Đã hoàn thành", IsKetThucXuLy = true, NguoiTao_Id = 1, NguoiSua_Id = 1 });
                // The ids are read after SaveChanges, which fills the generated keys.
                db.SaveChanges();
                _loai = loai.Id;
                _ketQua = ketQua.Id;
            }
        }

        // A note to staff member 2; the sender is admin's staff record 1 unless given.
        int Insert(string tieuDe, DateTime ngayGui, int nguoiGui = 1, DateTime? ngayXuLy = null, DateTime? ngayHuy = null)
        {
            using (var db = new QUARIRELEntities())
            {
                // A processing date links the note to the ending result; otherwise the result is
                // 0. The note counts as cancelled exactly when a cancel date is given.
                var note = db.GhiChuCongViecs.Add(new GhiChuCongViec
                {
                    LoaiGhiChuCongViec_Id = _loai, TieuDeGhiChu = _prefix + tieuDe, NguoiGui_Id = nguoiGui, NgayGui = ngayGui, NguoiNhan_Id = 2,
                    KetQuaXuLy_Id = ngayXuLy.HasValue ? _ketQua : 0, NgayXuLy = ngayXuLy, IsHuy = ngayHuy.HasValue, NgayHuy = ngayHuy
                });
                db.SaveChanges();
                return note.Id;
            }
        }

        static GhiChuCongViec Note(int id)
        {
            // A new context, so the cancel flag saved by the view is read from the database.
            using (var db = new QUARIRELEntities()) return db.GhiChuCongViecs.Find(id);
        }

        // The titles the grid lists, in its order, of this test's notes.
        List<string> Titles(ctrCongViecDaGui c)
        {
            var grid = (C1FlexGrid)FormDriver.Find(c, "WList");
            // Data rows start after the fixed rows. The prefix is stripped so the expected lists
            // can use the short titles.
            return Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Select(i => (string)grid.Rows[i]["TieuDeCongViec"])
                .Where(t => t.StartsWith(_prefix)).Select(t => t.Substring(_prefix.Length)).ToList();
        }

        static void Search(ctrCongViecDaGui c, string radio)
        {
            ((RadioButton)FormDriver.Find(c, radio)).Checked = true;
            ((Button)FormDriver.Find(c, "btnSearch")).PerformClick();
        }

        [Fact]
        public void ListsOnlyTheUsersSentNotes_WithinTheChosenStateAndDates()
        {
            // The notes sit around a range running from the first to the last day of one month.
            // They are: one sent half an hour before the range ends, one processed inside it, one
            // processed just after it, one sent just after, one sent just before, one from another
            // sender, and one cancelled inside it.
            Insert("chưa xử lý, cuối ngày cuối", new DateTime(2001, 3, 31, 23, 30, 0));
            Insert("đã xử lý", new DateTime(2001, 3, 12, 8, 0, 0), ngayXuLy: new DateTime(2001, 3, 20, 9, 0, 0));
            Insert("đã xử lý sau khoảng", new DateTime(2001, 3, 13, 8, 0, 0), ngayXuLy: new DateTime(2001, 4, 1, 0, 0, 0));
            Insert("gửi sau khoảng", new DateTime(2001, 4, 1, 0, 0, 0));
            Insert("gửi trước khoảng", new DateTime(2001, 2, 28, 23, 59, 59));
            Insert("của người khác", new DateTime(2001, 3, 15, 8, 0, 0), nguoiGui: 2);
            Insert("đã hủy", new DateTime(2001, 3, 11, 8, 0, 0), ngayHuy: new DateTime(2001, 3, 25, 8, 0, 0));
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var c = d.Show<ctrCongViecDaGui>("Hộp thư", "Công việc đã gửi");
                // Each state filters on its own pair of pickers, so all three pairs get the same
                // month.
                foreach (var picker in new[] { "txtNgayGui", "txtXuLy", "txtNgayHuy" })
                {
                    ((DateTimePicker)FormDriver.Find(c, picker + "TuNgay")).Value = new DateTime(2001, 3, 1);
                    ((DateTimePicker)FormDriver.Find(c, picker + "DenNgay")).Value = new DateTime(2001, 3, 31);
                }

                Search(c, "radAll");
                // All lists notes sent within the range, newest first. The note sent late on the
                // last day is included, so the end date covers that whole day. A note processed
                // after the range still shows by its send date. The cancelled note and the other
                // sender's note are left out.
                Assert.Equal(new[] { "chưa xử lý, cuối ngày cuối", "đã xử lý sau khoảng", "đã xử lý" }, Titles(c));
                Search(c, "radChuaXuLy");
                Assert.Equal(new[] { "chưa xử lý, cuối ngày cuối" }, Titles(c));
                Search(c, "radDaXuLy");
                // The note whose processing date lies after the range drops out here.
                Assert.Equal(new[] { "đã xử lý" }, Titles(c));
                var grid = (C1FlexGrid)FormDriver.Find(c, "WList");
                // The processed note shows its result's name.
                Assert.Equal("Đã hoàn thành", grid.Rows[grid.Rows.Count - 1]["TenKetQuaXuLy"]);
                Search(c, "radDaHuy");
                // The cancelled note appears only under its own state.
                Assert.Equal(new[] { "đã hủy" }, Titles(c));
                Assert.Empty(d.Messages);
            }
        }

        [Fact]
        public void CancellingTheCheckedNotes_IsSaved()
        {
            // Sent today, so within the send dates the control starts with.
            int kept = Insert("giữ lại", DateTime.Today.AddMinutes(1));
            int cancelled = Insert("hủy", DateTime.Today.AddMinutes(2));
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var c = d.Show<ctrCongViecDaGui>("Hộp thư", "Công việc đã gửi");
                var grid = (C1FlexGrid)FormDriver.Find(c, "WList");
                var mnuHuy = grid.ContextMenuStrip.Items["mnuHuy"];
                Assert.Equal(new[] { "hủy", "giữ lại" }, Titles(c));

                mnuHuy.PerformClick();
                // With nothing ticked, the menu item only warns and cancels nothing.
                Assert.Equal(new[] { "Chưa chọn ghi chú nào để hủy!" }, d.Messages);

                int row = Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Single(i => (int)grid.Rows[i]["Id"] == cancelled);
                grid.Rows[row]["Select"] = true;
                // NgayHuy must fall between this moment, less a second of slack, and the end of
                // the click.
                var before = DateTime.Now;
                mnuHuy.PerformClick();
                Assert.Single(d.Messages);
                var note = Note(cancelled);
                Assert.True(note.IsHuy);
                Assert.InRange(note.NgayHuy.Value, before.AddSeconds(-1), DateTime.Now);
                Assert.False(Note(kept).IsHuy);
                // The cancelled note leaves the default list and is found under Đã hủy.
                Assert.Equal(new[] { "giữ lại" }, Titles(c));

                Search(c, "radDaHuy");
                Assert.Equal(new[] { "hủy" }, Titles(c));
            }
        }
    }
}
