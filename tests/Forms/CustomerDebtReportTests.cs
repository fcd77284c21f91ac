/*
 * Two form tests share one setup: CustomerWithDeliveryNote saves a fresh customer and a delivery
 * note of 500 through the services. Each test then logs in through FormDriver, opens a report from
 * the Báo cáo menu and follows its context menu and buttons into the receipt voucher, the
 * unpaid-notes report, the customer catalogue and the printable summary. Rows reads the report
 * grids without their fixed header rows, and Opened finds the form that a click has just shown.
 * Each test also checks that d.Messages stays empty, so any message box a form raises fails the
 * test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.BaoCao;
using WIN_PROJECT.DoiTuongs;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Tests.Services;
using WIN_PROJECT.ThuChi;
using Xunit;

namespace WIN_PROJECT.Tests.Forms
{
    // The customer debt reports (Báo cáo menu) over a customer of each test's own with a delivery note of 500 today,
    // which the test saves through the services.
    [Collection("Forms")]
    public class CustomerDebtReportTests
    {
        /// <summary>
        /// Each call makes a customer of its own, so reports filtered to that customer show only
        /// this note, whatever other tests have saved.
        /// </summary>
        static (DoiTuong KhachHang, GiaoHang GiaoHang) CustomerWithDeliveryNote()
        {
            // Twelve hex characters of a new Guid keep the customer's code and name unique between
            // runs.
            string so = Guid.NewGuid().ToString("N").Substring(0, 12);
            var kh = new DoiTuong { LoaiDoiTuong = (int)LoaiDoiTuong.KhachHang, MaDoiTuong = "KH" + so, Ten = "Khách " + so, LoaiKhachHang = LoaiKhachHang.KhachCongNo, HienThi = true, ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new DoiTuongService().InsertKhachHang(kh));
            // Numbered as the program numbers the day's notes: a number of another form would break the day's numbering.
            var gh = new GiaoHang { Id = Guid.NewGuid(), SoChungTu = PayrollFormTests.So("GH", new GiaoHangService().SelectSoChungTuGiaoHangMax(DateTime.Today)), NgayChungTu = DateTime.Today, KhachHang_Id = kh.Id, NhanVien_Id = 1, ThanhTien = 500, DaThanhToan = 0, DaTraHang = 0, ChiNhanh_Id = 1 };
            // The note is saved with no lines, so the reports read only its ThanhTien of 500, with
            // nothing paid and nothing returned.
            ServiceAssert.Ok(new GiaoHangService().InsertGiaoHang(gh, new List<GiaoHangChiTiet>()));
            return (kh, gh);
        }

        /// <summary>
        /// Fixed rows are the grid's header rows, so index 0 of the result is the first data row.
        /// </summary>
        static List<Row> Rows(C1FlexGrid grid) => grid.Rows.Cast<Row>().Skip(grid.Rows.Fixed).ToList();

        /// <summary>
        /// Single throws when no open, undisposed form of the type exists, or when more than one
        /// does. A click that fails to open the form, or a form left open by an earlier step,
        /// therefore fails the test here.
        /// </summary>
        static T Opened<T>() where T : Form => Application.OpenForms.OfType<T>().Single(f => !f.IsDisposed);

        [Fact]
        public void Detail_DraftsAReceiptForTheDeliveryNote_ShowsItOnceSaved_AndPrintsTheSummary()
        {
            var (kh, gh) = CustomerWithDeliveryNote();
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = d.Open<Frm_BaoCaoCongNoKhachHang_ChiTiet>("Báo cáo", "Công nợ khách hàng chi tiết");
                // The picker's handler is given before cmdChonKH is clicked, because that click is
                // what brings the picker up. The handler filters by the customer's code and
                // chooses the first row.
                d.OnDialog<Frm_ChonDoiTuong>(p =>
                {
                    FormDriver.Find(p, "txtTimKiem").Text = kh.MaDoiTuong;
                    ((C1FlexGrid)FormDriver.Find(p, "WList")).Select(1, 1);
                    ((Button)FormDriver.Find(p, "cmdChon")).PerformClick();
                });
                ((Button)FormDriver.Find(f, "cmdChonKH")).PerformClick();
                var grid = (C1FlexGrid)FormDriver.Find(f, "WList");
                // Before any payment, the detail report holds a row with an empty LoaiChungTu and
                // 0, followed by the note's PGH row carrying its 500.
                Assert.Equal(new[] { ("", 0m), ("PGH", 500m) }, Rows(grid).Select(r => ((string)r["LoaiChungTu"], (decimal)r["TonCuoiKy"])));

                // Lập phiếu thu on the delivery note's row: a receipt for what is owed, of which 200 is collected.
                grid.Select(2, 1);
                // The menu acts on the selected row, so grid row 2, chosen just before, is the
                // note's row.
                grid.ContextMenuStrip.Items["mnuLapPhieuThu"].PerformClick();
                var phieuThu = Opened<Frm_ChungTuQuy>();
                var line = phieuThu.WList.Rows[phieuThu.WList.Rows.Count - 1];
                // The voucher's last line is drafted as THU_CONGNO for this customer, referencing
                // the note by its Id, for the full 500 still owed.
                Assert.Equal(("THU_CONGNO", kh.Id, gh.Id, 500m), ((string)line["LoaiThuChi_Id"], (int)line["DoiTuong_Id"], (Guid)line["ThamChieu_Id"], (decimal)line["SoTien"]));
                // Lowering the line to 200 before the save is what makes the later figures
                // partial: 500 − 200 leaves 300.
                line["SoTien"] = 200m;
                FormDriver.Button(phieuThu, "cmdSave").PerformClick();
                Assert.Empty(d.Messages);

                FormDriver.Button(f, "cmdRefresh").PerformClick();
                // After the refresh, a CTQ row follows the PGH row, and its TonCuoiKy is 300: the
                // 500 owed less the 200 collected.
                Assert.Equal(new[] { ("", 0m), ("PGH", 500m), ("CTQ", 300m) }, Rows(grid).Select(r => ((string)r["LoaiChungTu"], (decimal)r["TonCuoiKy"])));
                // PGH_ConNo on the note's row drops from 500 to 300 by the same 200.
                Assert.Equal(300m, (decimal)grid[2, "PGH_ConNo"]);

                // The printable summary of this customer.
                FormDriver.Button(f, "cmdPrintBaoCaoTongHop").PerformClick();
                var tongHop = Opened<Frm_BaoCaoTongHopCongNoKhachHang>();
                // DoEvents pumps pending window messages before the summary's grid is read.
                Application.DoEvents();
                Assert.Equal(new[] { (kh.Id, 300m) }, Rows((C1FlexGrid)FormDriver.Find(tongHop, "WList")).Select(r => ((int)r["DoiTuong_Id"], (decimal)r["CongNoCuoiKy"])));
                List<string> report = null;
                // The viewer's handler reads the shown report as text lines and closes the viewer.
                // report[0] holds the report's name, and the other lines hold "name = value"
                // parameters.
                d.OnDialog<Frm_ViewReport>(v => { report = FormDriver.Report(v); v.Close(); });
                FormDriver.Button(tongHop, "cmdPrint").PerformClick();
                Assert.Equal("Rpt_BaoCaoTongHopCongNoKhachHang", report[0]);
                Assert.Contains("RKhachHang = " + kh.Ten, report);
                Assert.Contains("RTongCongNoCuoiKy = 300", report);
                Assert.Empty(d.Messages);
            }
        }

        [Fact]
        public void Summary_ListsTheCustomer_AndOpensItsUnpaidNotes_ItsDetail_ItsCatalogue_AndAPaymentVoucher()
        {
            var (kh, gh) = CustomerWithDeliveryNote();
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = d.Open<Frm_BaoCaoCongNoKhachHang_TongHop>("Báo cáo", "Công nợ khách hàng tổng hợp");
                var grid = (C1FlexGrid)FormDriver.Find(f, "WList");
                var row = Rows(grid).Single(r => (int)r["DoiTuong_Id"] == kh.Id);
                // With nothing paid, MuaHang and CongNoCuoiKy both equal the note's 500.
                Assert.Equal((500m, 500m), ((decimal)row["MuaHang"], (decimal)row["CongNoCuoiKy"]));
                var menu = grid.ContextMenuStrip.Items;

                // The menu items act on the selected row, so the row is selected once here and
                // serves every item that follows.
                grid.Select(row.Index, 1);
                menu["mnuXemHoaDonChuaThanhToan"].PerformClick();
                var chuaThanhToan = Opened<Frm_BaoCaoChiTietHoaDonChuaThanhToan>();
                // The customer's single note is the only unpaid one, and it still owes the whole
                // 500.
                Assert.Equal(new[] { (gh.SoChungTu, 500m) }, Rows((C1FlexGrid)FormDriver.Find(chuaThanhToan, "WList")).Select(r => ((string)r["SoChungTu"], (decimal)r["ConNo"])));

                menu["cmdXemCongNoChiTiet"].PerformClick();
                var chiTiet = Opened<Frm_BaoCaoCongNoKhachHang_ChiTiet>();
                // The detail report opens on the customer of the selected row, as its
                // cFrm_KhachHang_Id shows.
                Assert.Equal(kh.Id, chiTiet.cFrm_KhachHang_Id);
                Assert.Equal(new[] { "", "PGH" }, Rows((C1FlexGrid)FormDriver.Find(chiTiet, "WList")).Select(r => (string)r["LoaiChungTu"]));

                menu["mnuLapPC"].PerformClick();
                // The payment voucher's last line is drafted as CHI_CONGNO for the same customer.
                var line = Opened<Frm_ChungTuQuy>().WList.Rows[Opened<Frm_ChungTuQuy>().WList.Rows.Count - 1];
                Assert.Equal(("CHI_CONGNO", kh.Id), ((string)line["LoaiThuChi_Id"], (int)line["DoiTuong_Id"]));

                bool catalogue = false;
                // The catalogue is caught as a dialog and closed at once; the flag proves that it
                // was shown.
                d.OnDialog<Frm_KhachHang>(k => { catalogue = true; k.Close(); });
                menu["mnuXemKhachHang"].PerformClick();
                Assert.True(catalogue);

                FormDriver.Button(f, "cmdPrintBaoCaoTongHop").PerformClick();
                var tongHop = Opened<Frm_BaoCaoTongHopCongNoKhachHang>();
                Application.DoEvents();
                // Contains is used rather than an exact list, because the summary also lists other
                // customers.
                Assert.Contains((kh.Id, 500m), Rows((C1FlexGrid)FormDriver.Find(tongHop, "WList")).Select(r => ((int)r["DoiTuong_Id"], (decimal)r["CongNoCuoiKy"])));
                Assert.Empty(d.Messages);
            }
        }
    }
}
