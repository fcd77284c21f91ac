/*
 * Saves invoices with XHD numbers through XuatHoaDonService and checks that the day's highest
 * number is read from its NNNNN part, whatever the hour. It also checks that the same number can't
 * be saved twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Services;
using Xunit;

namespace WIN_PROJECT.Tests.Services
{
    // The VAT invoice numbers XHD-yyMMdd-NNNNN that Frm_XuatHoaDon makes from the day's highest number.
    [Collection("Database")]
    public class XuatHoaDonServiceTests
    {
        [Fact]
        public void SelectSoChungTuXuatHoaDonMax_IsTheDaysHighestNumberWhateverTheHour_AndANumberIsTakenOnce()
        {
            var service = new XuatHoaDonService();
            var day = new DateTime(2033, 1, 5);
            foreach (var (so, ngay) in new[] { ("XHD-330105-00009", day.AddHours(8)), ("XHD-330105-00041", day.AddHours(23.5)), ("XHD-330106-00100", day.AddDays(1)) })
                ServiceAssert.Ok(service.InsertXuatHoaDon(new XuatHoaDon { Id = Guid.NewGuid(), SoChungTu = so, NgayChungTu = ngay, ChiNhanh_Id = 1 }, new List<XuatHoaDonChiTiet>()));

            // At noon the day's highest is 41, not 9, and the next day's 100 is not counted; the
            // day before has no numbers, so it gives 0.
            Assert.Equal(new[] { 41, 0 }, new[] { day.AddHours(12), day.AddDays(-1) }.Select(d => ServiceAssert.Ok(service.SelectSoChungTuXuatHoaDonMax(d)).ObjectValue));
            var again = service.InsertXuatHoaDon(new XuatHoaDon { Id = Guid.NewGuid(), SoChungTu = "XHD-330105-00041", NgayChungTu = day, ChiNhanh_Id = 1 }, new List<XuatHoaDonChiTiet>());
            // Saving 00041 a second time is refused with the duplicate-number message.
            Assert.Equal("Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!", again.Description);
        }
    }
}
