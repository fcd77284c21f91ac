/*
 * Logs in through FormDriver the way the login button does, then checks the static Session fields
 * it fills and the message shown for each refusal. It also checks that a refused login leaves an
 * earlier successful session in place.
 */
using System.Linq;
using WIN_PROJECT.Common.Sercuritys;
using Xunit;

namespace WIN_PROJECT.Tests.Forms
{
    // Frm_DangNhap.DangNhap, as the login button calls it, against the seed's users (db/seed.sql).
    [Collection("Forms")]
    public class LoginTests
    {
        [Fact]
        public void Admin_FillsTheSession()
        {
            // Every Session field is cleared first, so the asserts below pass only if this login
            // filled them, not an earlier test in the collection.
            Session.currentNguoiDung = null; Session.currentNhanVien = null; Session.currentChiNhanh = null;
            Session.currentDonVi = null; Session.currentListChiNhanh = null;
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                Assert.Empty(d.Messages);
                Assert.Equal(1, Session.currentNguoiDung.Id);
                Assert.Equal(1, Session.currentNhanVien.Id); // admin's DoiTuong
                Assert.Equal(1, Session.currentChiNhanh.Id);
                Assert.Equal(1, Session.currentDonVi.Id);
                // The branch list begins with an extra entry of Id 0, named "Tất cả", ahead of
                // branch 1.
                Assert.Equal(new[] { 0, 1 }, Session.currentListChiNhanh.Select(c => c.Id));
                Assert.Equal("Tất cả", Session.currentListChiNhanh[0].Ten);
            }
        }

        [Fact]
        public void WrongPassword_IsRefused_AndTheSessionStays()
        {
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var admin = Session.currentNguoiDung;

                Assert.False(d.Login("nhanvien", "admin"));
                Assert.Equal(new[] { "Tên đăng nhập hoặc mật khẩu không đúng!" }, d.Messages);
                // The session keeps the very same user object after the refused login, not a copy
                // or a replacement.
                Assert.Same(admin, Session.currentNguoiDung);
            }
        }

        [Fact]
        public void EmptyName_IsRefused()
        {
            using (var d = new FormDriver())
            {
                // A name of only spaces gets the missing-name message, not the wrong-password one.
                Assert.False(d.Login("  ", "admin"));
                Assert.Equal(new[] { "Chưa nhập tên đăng nhập" }, d.Messages);
            }
        }
    }
}
