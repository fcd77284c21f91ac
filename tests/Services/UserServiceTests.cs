/*
 * Creates users through UserService as the user form does and looks them up by login name as the
 * login does. Each test makes a fresh login name, so rows from other runs don't collide with it.
 */
using System;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Services.HETHONG;
using Xunit;

namespace WIN_PROJECT.Tests.Services
{
    // Users as Frm_NguoiDung creates them and the login finds them, through UserService.
    [Collection("Database")]
    public class UserServiceTests
    {
        readonly UserService _service = new UserService();

        /// <summary>
        /// Every user is put in NhomNguoiDung 2, and the insert result reports back that group's
        /// name.
        /// </summary>
        static NguoiDung NewUser(string tenDangNhap, string matKhau) =>
            new NguoiDung { TenDangNhap = tenDangNhap, MatKhau = matKhau, NhomNguoiDung_Id = 2, DoiTuong_Id = 1, NguoiTao_Id = 1, NguoiSua_Id = 1, ChiNhanhDangNhap = "1|" };

        [Fact]
        public void InsertNguoiDung_StoresThePasswordHashed_AndTheLoginFindsTheUserInAnyCase()
        {
            var name = "nv" + Guid.NewGuid().ToString("N").Substring(0, 12);
            var inserted = _service.InsertNguoiDung(NewUser(name, "admin"));
            ServiceAssert.Ok(inserted);
            Assert.Equal("Nhân viên", inserted.ObjectValue.TenNhomNguoiDung);

            // The name is looked up in upper case, so a match shows that the lookup ignores case.
            var found = _service.GetNguoiDungByTenDangNhap(name.ToUpperInvariant());
            Assert.NotNull(found);
            Assert.Equal(inserted.ObjectValue.Id, found.Id);
            // MD5 of "admin" as 32 lowercase hex digits, the form the seed's admin password has
            Assert.Equal("21232f297a57a5a743894a0e4a801fc3", found.MatKhau);
        }

        [Fact]
        public void InsertNguoiDung_RefusesATakenLoginName()
        {
            var name = "nv" + Guid.NewGuid().ToString("N").Substring(0, 12);
            ServiceAssert.Ok(_service.InsertNguoiDung(NewUser(name, "a")));

            var refused = _service.InsertNguoiDung(NewUser(name, "b"));
            Assert.Equal(ServiceResponseStatusCode.Error, refused.StatusCode);
            Assert.Equal("Tên đăng nhập này đã tồn tại, vui lòng kiểm tra lại!", refused.Description);
            // The stored password is still the MD5 of the first one, so the refused insert changed
            // nothing.
            Assert.Equal(WIN_PROJECT.Common.Sercuritys.Sercuriry.MD5Encrypt("a"), _service.GetNguoiDungByTenDangNhap(name).MatKhau);
        }
    }
}
