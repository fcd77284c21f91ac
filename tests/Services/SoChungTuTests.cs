using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Services;
using Xunit;

namespace WIN_PROJECT.Tests.Services
{
    // The numbering the delivery note and voucher forms build their numbers on ("GH-yyMMdd-" + the day's next
    // five-digit sequence): the highest sequence of the day, of the same kind of voucher; 0 on a day with none.
    [Collection("Database")]
    public class SoChungTuTests
    {
        [Fact]
        public void SelectSoChungTuMax_IsTheDaysHighestSequence_OfTheSameKindOfVoucher()
        {
            var day = new DateTime(2033, 3, 3, 8, 0, 0);
            var giaoHang = new GiaoHangService();
            foreach (var (so, ngay) in new[] { ("GH-330303-00007", day), ("GH-330303-00012", day.AddHours(9)), ("GH-330304-00099", day.AddDays(1)) })
                ServiceAssert.Ok(giaoHang.InsertGiaoHang(new GiaoHang { Id = Guid.NewGuid(), SoChungTu = so, NgayChungTu = ngay, ThanhTien = 0, ChiNhanh_Id = 1 }, new List<GiaoHangChiTiet>()));
            Assert.Equal(12, ServiceAssert.Ok(giaoHang.SelectSoChungTuGiaoHangMax(day.Date.AddHours(23))).ObjectValue);
            Assert.Equal(0, ServiceAssert.Ok(giaoHang.SelectSoChungTuGiaoHangMax(day.AddDays(2))).ObjectValue);

            var quy = new ChungTuQuyService();
            foreach (var (so, loai) in new[] { ("PT-330303-00004", 0), ("PC-330303-00009", 1) })
                ServiceAssert.Ok(quy.InsertChungTuQuy(new ChungTuQuy { Id = Guid.NewGuid(), LoaiChungTuQuy = loai, SoChungTu = so, NgayChungTu = day, NganHang_Id = 0, SoTien = 0, ChiNhanh_Id = 1 }, new List<ChungTuQuyChiTiet>()));
            Assert.Equal(new[] { 4, 9, 0 }, new[] { 0, 1, 2 }.Select(loai => quy.SelectSoChungTuQuyMax(day, loai).ObjectValue));
        }
    }
}
