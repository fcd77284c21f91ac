/*
 * Calls PrintReport's quotation and cash-book prints directly, on lists built in the test, and
 * reads back what the report viewer shows. Printed registers a handler for the Frm_ViewReport
 * dialog before it calls the print. The handler reads the viewer's report name, grid row count and
 * parameter list while the dialog is open, then closes it. The print's status code is checked once
 * the dialog has returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.BaoCao;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using Xunit;

namespace WIN_PROJECT.Tests.Forms
{
    // The prints that no form of the program calls yet (the quotation, the cash book), on data handed to them: the
    // viewer shows the report, its rows and its parameters.
    [Collection("Forms")]
    public class PrintReportTests
    {
        /// <summary>
        /// Returns the report name, the number of rows and the parameter strings; it stays the
        /// default tuple if no viewer dialog opened.
        /// </summary>
        static (string, int, List<string>) Printed(FormDriver d, Func<ServiceObjectRepsonse<string>> print)
        {
            (string, int, List<string>) shown = default;
            // This must be registered before print() runs, because the viewer dialog is shown
            // during that call.
            d.OnDialog<Frm_ViewReport>(v =>
            {
                var viewer = v.Controls.OfType<CrystalDecisions.Windows.Forms.CrystalReportViewer>().Single();
                // The viewer must hold exactly one Label, one DataGridView and one ListBox; Single
                // throws otherwise.
                shown = (viewer.Controls.OfType<Label>().Single().Text, viewer.Controls.OfType<DataGridView>().Single().Rows.Count,
                    viewer.Controls.OfType<ListBox>().Single().Items.Cast<string>().ToList());
                // Closing the dialog lets the print call return, so print() can complete and its
                // status be checked.
                v.Close();
            });
            Assert.Equal(ServiceResponseStatusCode.Success, print().StatusCode);
            return shown;
        }

        [Fact]
        public void QuotationAndCashBook_AreShownWithTheirRowsAndTotals()
        {
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var day = new DateTime(2031, 3, 5);
                // Lines of 1,234,000 and 565: 10% tax is 123,456.5, rounded half away from zero.
                var baoGia = new List<ViewReportPhieuBaoGia> {
                    new ViewReportPhieuBaoGia { SoChungTu = "BG-1", NgayChungTu = day, NguoiLap = "Lan", TenChatLieu = "Giấy", ThanhTien = 1234000 },
                    new ViewReportPhieuBaoGia { SoChungTu = "BG-1", NgayChungTu = day, NguoiLap = "Lan", TenChatLieu = "Bạt", ThanhTien = 565 } };
                // The returned tuple is deconstructed and later reused for the cash-book print.
                var (report, rows, parameters) = Printed(d, () => new PrintReport().PrintPhieuBaoGia(1, baoGia));
                Assert.Equal(("Rpt_PhieuBaoGia", 2), (report, rows));
                Assert.Contains("RTienThue = 123457", parameters);
                // 1,234,565 + 123,457 = 1,358,022.
                Assert.Contains("RTongCong = 1358022", parameters);

                // The book's first and last entries carry the opening and closing balances, not movements.
                var soQuy = new List<ViewTonQuyChiTiet> {
                    new ViewTonQuyChiTiet { DauKy = 500000, NgayChungTu = day },
                    new ViewTonQuyChiTiet { SoChungTu = "PT-1", NgayChungTu = day, Thu = 200000 },
                    new ViewTonQuyChiTiet { SoChungTu = "PC-1", NgayChungTu = day },
                    new ViewTonQuyChiTiet { NgayChungTu = day } };
                (report, rows, parameters) = Printed(d, () => new PrintReport().PrintSoQuy(1, soQuy, day, day.AddDays(30), "Vietcombank"));
                // Four entries go in but only two rows show, PT-1 and PC-1; the first entry's
                // DauKy of 500000 becomes the RDauKy parameter instead.
                Assert.Equal(("Rpt_SoQuy", 2), (report, rows));
                Assert.Contains("RDauKy = 500000", parameters);
                // The bank name passed as the last argument goes with the bank-deposit book's
                // title.
                Assert.Contains("RTieuDe = SỔ QUỸ TIỀN GỬI NGÂN HÀNG", parameters);
            }
        }
    }
}
