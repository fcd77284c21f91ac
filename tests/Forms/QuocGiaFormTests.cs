/*
 * Exercises the countries form, first as admin and then as the limited user nhanvien. One test
 * runs add, edit and delete from the toolbar and checks each step against both the database and
 * the grid. Another shows that Refresh clears the details, so Delete then removes nothing. The
 * last test rewrites the group's and the user's rights on function 1 between openings of the form,
 * and restores them in finally so other tests start from the same rights.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.DungChung;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Services.HETHONG;
using WIN_PROJECT.Tests.Services;
using Xunit;

namespace WIN_PROJECT.Tests.Forms
{
    // The countries catalogue Frm_QuocGia, opened from the main window's menu and driven through its toolbar.
    [Collection("Forms")]
    public class QuocGiaFormTests
    {
        /// <summary>
        /// Uses a new context per call; returns null when no row matches and throws if more than
        /// one does.
        /// </summary>
        static QuocGia Row(Expression<Func<QuocGia, bool>> where)
        {
            using (var db = new QUARIRELEntities()) return db.QuocGias.SingleOrDefault(where);
        }

        /// <summary>
        /// Reads the Ten column of the non-fixed rows only; for example, with one fixed row and
        /// Count 4, Range(1, 3) reads rows 1, 2 and 3.
        /// </summary>
        static List<string> GridNames(Frm_QuocGia f)
        {
            var grid = (C1FlexGrid)FormDriver.Find(f, "WList");
            return Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Select(i => (string)grid.Rows[i]["Ten"]).ToList();
        }

        [Fact]
        public void AddEditDelete_WriteTheDatabase()
        {
            // A full 32-character GUID keeps the name unique, so the lookup by Ten matches a
            // single row.
            string name = "Quốc gia " + Guid.NewGuid().ToString("N");
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = d.Open<Frm_QuocGia>("Danh mục", "Quốc gia");
                var txtTen = FormDriver.Find(f, "txtTen");

                FormDriver.Button(f, "cmdAdd").PerformClick();
                txtTen.Text = name;
                FormDriver.Button(f, "cmdSave").PerformClick();
                Assert.Empty(d.Messages);
                var row = Row(p => p.Ten == name);
                // The row is stamped with creator 1, the Id the admin login puts in
                // Session.currentNguoiDung.
                Assert.Equal(1, row.NguoiTao_Id);
                // The Id is kept because the lookups after the edit cannot match on the old name.
                int id = row.Id;
                Assert.Contains(name, GridNames(f));

                FormDriver.Button(f, "cmdEdit").PerformClick();
                txtTen.Text = name + " (sửa)";
                FormDriver.Button(f, "cmdSave").PerformClick();
                Assert.Equal(name + " (sửa)", Row(p => p.Id == id).Ten);
                Assert.Contains(name + " (sửa)", GridNames(f));

                FormDriver.Button(f, "cmdDel").PerformClick();
                // The confirmation prompt is recorded, and the deletion still goes ahead, as the
                // next two asserts show.
                Assert.Equal(new[] { "Bạn có chắc chắn muốn xóa dữ liệu này không?" }, d.Messages);
                Assert.Null(Row(p => p.Id == id));
                Assert.DoesNotContain(name + " (sửa)", GridNames(f));
            }
        }

        // Refresh empties the details: Delete then has no record to remove, rather than the one no longer shown.
        [Fact]
        public void DeleteAfterRefresh_RemovesNoRecordThatIsNotShown()
        {
            string name = "Quốc gia " + Guid.NewGuid().ToString("N");
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = d.Open<Frm_QuocGia>("Danh mục", "Quốc gia");
                FormDriver.Button(f, "cmdAdd").PerformClick();
                FormDriver.Find(f, "txtTen").Text = name;
                FormDriver.Button(f, "cmdSave").PerformClick();
                int id = Row(p => p.Ten == name).Id;

                FormDriver.Button(f, "cmdRefresh").PerformClick();
                // After Refresh the name box is empty, so no record is in the details.
                Assert.Equal("", FormDriver.Find(f, "txtTen").Text);
                FormDriver.Button(f, "cmdDel").PerformClick();
                // No confirmation is asked for, because Delete had nothing to act on; the row is
                // still in the database and in the grid.
                Assert.Empty(d.Messages);
                Assert.NotNull(Row(p => p.Id == id));
                Assert.Contains(name, GridNames(f));
            }
        }

        // nhanvien (group 2) on QUOC_GIA (ChucNang 1): the user's own row and the group's row, as the rights forms
        // save them.
        static void SetRights(bool groupXem, bool userThem)
        {
            // Writes the rights through the same service calls the rights forms use: the group row
            // grants only Xem, and the user row grants only Them.
            var service = new ChucNangService();
            ServiceAssert.Ok(service.UpdateQuyenNhomNguoiDung(new List<NhomNguoiDungChucNang> {
                new NhomNguoiDungChucNang { NhomNguoiDung_Id = 2, ChucNang_Id = 1, Xem = groupXem, Them = false, Sua = false, Xoa = false, XuatExcel = false } }));
            ServiceAssert.Ok(service.UpdateQuyenNguoiDung(new List<NguoiDungChucNang> {
                new NguoiDungChucNang { NguoiDung_Id = 2, ChucNang_Id = 1, Xem = false, Them = userThem, Sua = false, Xoa = false, XuatExcel = false } }));
        }

        [Fact]
        public void RightsOfTheUserAndOfItsGroup_DecideWhatTheFormAllows()
        {
            // Starts with neither the group's view right nor the user's add right.
            SetRights(groupXem: false, userThem: false);
            try
            {
                using (var d = new FormDriver())
                {
                    Assert.True(d.Login("nhanvien", "nhanvien"));
                    // Without the view right the form comes back already disposed, after showing
                    // the no-access message.
                    Assert.True(d.Open<Frm_QuocGia>("Danh mục", "Quốc gia").IsDisposed);
                    Assert.Equal(new[] { "Bạn không có quyền truy cập chức năng này!" }, d.Messages);

                    SetRights(groupXem: true, userThem: false);
                    var f = d.Open<Frm_QuocGia>("Danh mục", "Quốc gia");
                    // The group's view right alone opens the form, but leaves Add, Edit and Delete
                    // disabled.
                    Assert.False(FormDriver.Button(f, "cmdAdd").Enabled || FormDriver.Button(f, "cmdEdit").Enabled || FormDriver.Button(f, "cmdDel").Enabled);
                    // Disposing the form makes the next Open build a new one that reads the rights
                    // just written.
                    f.Dispose();

                    SetRights(groupXem: true, userThem: true);
                    f = d.Open<Frm_QuocGia>("Danh mục", "Quốc gia");
                    // The user's own Them right combines with the group's Xem: Add is enabled,
                    // while Edit and Delete stay off.
                    Assert.True(FormDriver.Button(f, "cmdAdd").Enabled);
                    Assert.False(FormDriver.Button(f, "cmdEdit").Enabled || FormDriver.Button(f, "cmdDel").Enabled);
                    // Over the whole test the only message is the access refusal from the first
                    // opening.
                    Assert.Single(d.Messages);
                }
            }
            finally { SetRights(groupXem: false, userThem: false); }
        }
    }
}
