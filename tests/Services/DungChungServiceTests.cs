using System;
using System.Linq;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Services;
using Xunit;

namespace WIN_PROJECT.Tests.Services
{
    // The countries catalogue (Frm_QuocGia) through DungChungService against the database of db/pg.sh.
    [Collection("Database")]
    public class DungChungServiceTests
    {
        readonly DungChungService _service = new DungChungService();

        static string Tag() => Guid.NewGuid().ToString("N");

        [Fact]
        public void QuocGia_InsertRefuseDuplicateUpdateDelete()
        {
            var tag = Tag();
            var q = new QuocGia { Ten = "Quốc gia " + tag, NguoiTao_Id = 1, NguoiSua_Id = 1 };
            ServiceAssert.Ok(_service.InsertQuocGia(q));
            Assert.True(q.Id > 0);

            var duplicate = _service.InsertQuocGia(new QuocGia { Ten = q.Ten });
            Assert.Equal(ServiceResponseStatusCode.ActionFailed, duplicate.StatusCode);
            Assert.Equal("Tên quốc gia này đã tồn tại, vui lòng kiểm tra lại!", duplicate.Description);

            q.Ten = "Quốc gia mới " + tag;
            ServiceAssert.Ok(_service.UpdateQuocGia(q));
            Assert.Equal(q.Ten, _service.GetQuocGiaById(q.Id).ObjectValue.Ten);

            ServiceAssert.Ok(_service.DeleteQuocGia(q));
            Assert.Null(_service.GetQuocGiaById(q.Id).ObjectValue);
        }

        // The duplicate check of an update leaves out the row itself: saving a country under its own name is
        // allowed, taking another country's name is not.
        [Fact]
        public void UpdateQuocGia_KeepsItsOwnNameButRefusesAnothers()
        {
            var tag = Tag();
            var a = new QuocGia { Ten = "A " + tag };
            var b = new QuocGia { Ten = "B " + tag };
            _service.InsertQuocGia(a);
            _service.InsertQuocGia(b);

            ServiceAssert.Ok(_service.UpdateQuocGia(a));

            b.Ten = a.Ten;
            var refused = _service.UpdateQuocGia(b);
            Assert.Equal(ServiceResponseStatusCode.ActionFailed, refused.StatusCode);
            Assert.Equal("B " + tag, _service.GetQuocGiaById(b.Id).ObjectValue.Ten);
        }

        // Names sort in Vietnamese alphabetical order: Ă after A, Đ after D (in code-point order Ă and Đ would come
        // after every plain letter).
        [Fact]
        public void GetListQuocGia_IsSortedByNameInVietnameseOrder()
        {
            var tag = " " + Tag();
            var names = new[] { "Estonia", "Đan Mạch", "Ăng-gô-la", "Dominica", "Azerbaijan" };
            foreach (var n in names)
                ServiceAssert.Ok(_service.InsertQuocGia(new QuocGia { Ten = n + tag }));

            var list = _service.GetListQuocGia();
            ServiceAssert.Ok(list);
            var mine = list.ObjectValue.Where(x => x.Ten.EndsWith(tag)).Select(x => x.Ten.Substring(0, x.Ten.Length - tag.Length));
            Assert.Equal(new[] { "Azerbaijan", "Ăng-gô-la", "Dominica", "Đan Mạch", "Estonia" }, mine);
        }
    }
}
