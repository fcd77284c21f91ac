using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Services;
using Xunit;

namespace WIN_PROJECT.Tests.Services
{
    // A request's lines as DeNghiService saves and lists them: the service numbers LineNo in the order given, and the
    // list is ordered by it. The request is dated on a day of its own: its number is not one of the program's, which
    // would break the numbering of the requests made after it on that day.
    [Collection("Database")]
    public class DeNghiServiceTests
    {
        // The lines' Ids fall as they are entered: Entity Framework inserts the lines of one save in the order of their
        // keys, so lines numbered by the database in the order inserted would be listed backwards.
        [Fact]
        public void Lines_AreNumberedAndListedInTheOrderEntered_OnInsertAndOnUpdate()
        {
            var service = new DeNghiService();
            var dn = new DeNghi { Id = Guid.NewGuid(), ChiNhanh_Id = 1, SoChungTu = "DN-" + Guid.NewGuid().ToString("N").Substring(0, 12), NgayChungTu = new DateTime(2034, 4, 4, 9, 0, 0), NhanVien_Id = 1, KhachHang_Id = 0 };
            var noiDung = new[] { "Poster A3", "Decal dan kinh", "Banner" };
            List<DeNghiChiTiet> Lines() => noiDung.Select((n, i) => new DeNghiChiTiet
            {
                Id = new Guid("f" + (9 - i) + "000000-0000-0000-0000-" + Guid.NewGuid().ToString("N").Substring(0, 12)),
                DeNghi_Id = dn.Id, ChiNhanh_Id = 1, NgayThang = dn.NgayChungTu.Value, ChatLieu_Id = 1, LoaiMayIn_Id = 1, NoiDungIn = n, SoLuong = 1
            }).ToList();

            void InOrder()
            {
                var lines = ServiceAssert.Ok(service.GetListDeNghiChiTiet(dn.Id)).ObjectValue;
                Assert.Equal(noiDung, lines.Select(p => p.NoiDungIn));
                Assert.Equal(new[] { 1, 2, 3 }, lines.Select(p => p.LineNo));
            }

            ServiceAssert.Ok(service.InsertDeNghi(dn, Lines()));
            InOrder();
            ServiceAssert.Ok(service.UpdateDeNghi(dn, Lines()));
            InOrder();
        }
    }
}
