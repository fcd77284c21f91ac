/*
 * Builds one supplier through the services with an opening balance, two receipts, a return and a
 * payment. It then checks the summary and detail supplier debt reports for the period against
 * figures traced by hand. The detail test goes on to drive the documents opened from the report:
 * it edits the receipt, edits and deletes the return, and drafts a payment for the receipt.
 * Supplier, goods and document numbers are all fresh, so each test's single-supplier assertions
 * see no rows from other tests or runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.BaoCao;
using WIN_PROJECT.DoiTuongs;
using WIN_PROJECT.KhoHang;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Tests.Services;
using WIN_PROJECT.ThuChi;
using Xunit;

namespace WIN_PROJECT.Tests.Forms
{
    // The supplier debt reports (Báo cáo menu) over a supplier inserted for each test and its documents saved through
    // the services, in branch 1, for the period 10-20 March 2032: an opening balance of 30; a receipt of 40 on the
    // last evening before the period; in it a receipt of 2 x 100 + 1 x 50 in its first minute, a return to the
    // supplier of 50 and a payment of 100 against the receipt.
    [Collection("Forms")]
    public class SupplierDebtReportTests
    {
        /// <summary>
        /// The period's bounds, shared by the documents' dates and by both reports' date pickers.
        /// </summary>
        static readonly DateTime TuNgay = new DateTime(2032, 3, 10), DenNgay = new DateTime(2032, 3, 20);

        /// <summary>
        /// Twelve hex characters of a new GUID, used to make codes, names and document numbers
        /// unique.
        /// </summary>
        static string So() => Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>
        /// Inserts a new goods item, then a receipt for it with one line per (SoLuong, DonGia)
        /// pair. Each line costs SoLuong × DonGia, and the header total is their sum; for example,
        /// (2, 100) and (1, 50) give 200 + 50 = 250.
        /// </summary>
        static NhapKho NhapKho(int nhaCungCap, DateTime ngay, params (decimal SoLuong, decimal DonGia)[] lines)
        {
            var hh = ServiceAssert.Ok(new HangHoaService().InsertHangHoa(new Models.Base.HangHoa { Ma = "HH" + So(), Ten = "Giấy " + So(), HienThi = true })).ObjectValue;
            var nk = new NhapKho { Id = Guid.NewGuid(), SoChungTu = "PNK" + So(), NgayChungTu = ngay, NhaCungCap_Id = nhaCungCap, NhanVien_Id = 1, ChiNhanh_Id = 1, DienGiai = "Nhập giấy" };
            // RowIndex counts from 1 in the order the lines are passed.
            var chiTiets = lines.Select((l, i) => new NhapKhoChiTiet { Id = Guid.NewGuid(), RowIndex = i + 1, NgayThang = ngay, NhapKho_Id = nk.Id, HangHoa_Id = hh.Id, HeSo = 1, SoLuong = l.SoLuong, DonGia = l.DonGia, TienHang = l.SoLuong * l.DonGia, ThanhTien = l.SoLuong * l.DonGia, ChiNhanh_Id = 1 }).ToList();
            nk.TienHang = nk.ThanhTien = chiTiets.Sum(p => p.ThanhTien);
            ServiceAssert.Ok(new NhapKhoService().InsertNhapKho(nk, chiTiets));
            return nk;
        }

        static (DoiTuong NhaCungCap, NhapKho NhapKho, XuatKho TraHang) SupplierWithDocuments()
        {
            var ncc = ServiceAssert.Ok(new DoiTuongService().InsertNhaCungCap(new DoiTuong { LoaiDoiTuong = (int)LoaiDoiTuong.NhaCungCap, MaDoiTuong = "NCC" + So(), Ten = "Nhà cung cấp " + So(), HienThi = true, ChiNhanh_Id = 1 })).ObjectValue;
            using (var db = new QUARIRELEntities())
            {
                // The opening balance of 30 is written through the context directly rather than
                // through a service.
                db.SoDuDauKyCongNoes.Add(new SoDuDauKyCongNo { NamThang = "201803", DoiTuong_Id = ncc.Id, SoTien = 30, ChiNhanh_Id = 1 });
                db.SaveChanges();
            }
            // One minute before TuNgay, so the 40 falls before the period and adds to the opening
            // balance: 30 + 40 = 70.
            NhapKho(ncc.Id, TuNgay.AddMinutes(-1), (1, 40));
            // Dated exactly TuNgay, so this receipt of 250 counts as a purchase within the period.
            var nk = NhapKho(ncc.Id, TuNgay, (2, 100), (1, 50));

            // A return to the supplier of one unit at 50, two days into the period, with a cost of
            // 40 a unit.
            var xk = new XuatKho { Id = Guid.NewGuid(), LoaiXuat = (int)LoaiXuat.XuatTraNCC, SoChungTu = "PXK" + So(), NgayChungTu = TuNgay.AddDays(2), DoiTuong_Id = ncc.Id, NhanVien_Id = 1, TienHang = 50, ThanhTien = 50, ChiNhanh_Id = 1 };
            var xkct = new XuatKhoChiTiet { Id = Guid.NewGuid(), RowIndex = 1, NgayThang = xk.NgayChungTu.Value, XuatKho_Id = xk.Id, HeSo = 1, SoLuongXuat = 1, DonGia = 50, TienHang = 50, ThanhTien = 50, GiaVon = 40, TienVon = 40, ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new XuatKhoService().InsertXuatKho(xk, new List<XuatKhoChiTiet> { xkct }));

            // A payment of 100, three days into the period; its line's ThamChieu_Id points at the
            // receipt nk, which later lets the report work out what is still owed on it.
            var ctq = new ChungTuQuy { Id = Guid.NewGuid(), LoaiChungTuQuy = (int)LoaiCTQ.PhieuChi, NganHang_Id = 0, SoChungTu = "PC" + So(), NgayChungTu = TuNgay.AddDays(3), ChiNhanh_Id = 1, SoTien = 100 };
            var chi = new ChungTuQuyChiTiet { Id = Guid.NewGuid(), ChungTuQuy_Id = ctq.Id, NgayThang = TuNgay.AddDays(3), DoiTuong_Id = ncc.Id, LoaiThuChi_Id = "CHI_CONGNO", SoTien = 100, ThamChieu_Id = nk.Id, ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new ChungTuQuyService().InsertChungTuQuy(ctq, new List<ChungTuQuyChiTiet> { chi }));
            return (ncc, nk, xk);
        }

        /// <summary>
        /// Both reports take their period from the same two pickers, set here to the test's bounds.
        /// </summary>
        static void SetPeriod(Form report)
        {
            ((DateTimePicker)FormDriver.Find(report, "txtTuNgay")).Value = TuNgay;
            ((DateTimePicker)FormDriver.Find(report, "txtDenNgay")).Value = DenNgay;
        }

        /// <summary>
        /// Skips the fixed header rows and returns only the data rows.
        /// </summary>
        static List<Row> Rows(C1FlexGrid grid) => grid.Rows.Cast<Row>().Skip(grid.Rows.Fixed).ToList();

        [Fact]
        public void Summary_SumsTheSuppliersOpeningBalanceAndTheMovementsOfThePeriod()
        {
            var ncc = SupplierWithDocuments().NhaCungCap;
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = d.Open<Frm_BaoCaoCongNoNhaCungCap_TongHop>("Báo cáo", "Công nợ nhà cung cấp tổng hợp");
                SetPeriod(f);
                FormDriver.Button(f, "cmdRefresh").PerformClick();

                var grid = (C1FlexGrid)FormDriver.Find(f, "WList");
                var row = Rows(grid).Single(r => (int)r["DoiTuong_Id"] == ncc.Id);
                // Opening 70, purchases 250, returns 50, payments 100, so closing is 70 + 250 − 50
                // − 100 = 170.
                Assert.Equal(new[] { 70m, 250m, 50m, 100m, 170m }, new[] { "CongNoDauKy", "MuaHang", "TraHang", "ThanhToan", "CongNoCuoiKy" }.Select(c => (decimal)row[c]));

                // The supplier's detail, opened as a dialog from its row and closed with Thoát, leaves the summary usable.
                string detail = null;
                // Registered before the menu click, because the detail report opens as a modal
                // dialog during that click.
                d.OnDialog<Frm_BaoCaoCongNoNhaCungCap_ChiTiet>(x =>
                {
                    detail = FormDriver.Find(x, "txtMaKH").Text;
                    FormDriver.Button(x, "cmdQuit").PerformClick();
                });
                // Selecting the supplier's row first is what makes the detail open on its code.
                grid.Select(row.Index, 1);
                grid.ContextMenuStrip.Items["cmdXemCongNoChiTiet"].PerformClick();
                Assert.Equal(ncc.MaDoiTuong, detail);
                // Once the dialog has closed, the summary form is enabled again.
                Assert.True(f.Enabled);
                Assert.Empty(d.Messages);
            }
        }

        [Fact]
        public void Detail_OfThePickedSupplier_OpensItsReceiptAndReturn_AndDraftsAPaymentForTheReceipt()
        {
            var (ncc, nk, xk) = SupplierWithDocuments();
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = d.Open<Frm_BaoCaoCongNoNhaCungCap_ChiTiet>("Báo cáo", "Công nợ nhà cung cấp chi tiết");
                SetPeriod(f);
                // The picker's handler searches by the supplier's code, then takes row 1 of the
                // filtered grid and confirms it.
                d.OnDialog<Frm_ChonDoiTuong>(picker =>
                {
                    FormDriver.Find(picker, "txtTimKiem").Text = ncc.MaDoiTuong;
                    ((C1FlexGrid)FormDriver.Find(picker, "WList")).Select(1, 1);
                    ((Button)FormDriver.Find(picker, "cmdChon")).PerformClick();
                });
                ((Button)FormDriver.Find(f, "cmdChonKH")).PerformClick();

                var grid = (C1FlexGrid)FormDriver.Find(f, "WList");
                // The opening-balance row has no document type, and the receipt, return and
                // payment follow it in date order.
                Assert.Equal(new[] { "", "PNK", "PXK", "CTQ" }, Rows(grid).Select(r => (string)r["LoaiChungTu"]));
                // A running balance: 70, then +250 = 320, then −50 = 270, then −100 = 170.
                Assert.Equal(new[] { 70m, 320m, 270m, 170m }, Rows(grid).Select(r => (decimal)r["TonCuoiKy"]));

                // The receipt opens in edit mode: a changed quantity is saved and the report shows it.
                FormDriver.DoubleClick(grid, 2);
                // The double-click on the receipt's row opened a receipt form, the only one open.
                var phieuNhap = Application.OpenForms.OfType<Frm_NhapKho>().Single();
                // cFrm_Guid holds the receipt's Id, and the supplier's name is filled in on the
                // form.
                Assert.Equal((nk.Id, ncc.Ten), (phieuNhap.cFrm_Guid, FormDriver.Find(phieuNhap, "txtTenDoiTuong").Text));
                // The first line goes from 2 to 3: 3 × 100 + 1 × 50 = 350.
                FormDriver.EditCell((C1FlexGrid)FormDriver.Find(phieuNhap, "WList"), 1, "SoLuong", "3");
                FormDriver.Button(phieuNhap, "cmdSave").PerformClick();
                Assert.Equal(350m, ServiceAssert.Ok(new NhapKhoService().GetNhapKhoById(nk.Id)).ObjectValue.ThanhTien);
                Assert.Equal(new[] { 3m, 1m }, new NhapKhoService().GetListNhapKhoChiTiet(nk.Id).ObjectValue.Select(p => p.SoLuong));
                FormDriver.Button(f, "cmdRefresh").PerformClick();
                // Grid row 2 is still the receipt's row, and after Refresh it shows the new 350.
                Assert.Equal(350m, (decimal)grid[2, "MuaHang"]);

                // The return opens with its line; its quantity edited is saved with the amount and the cost at the new
                // quantity; and it is deleted from its form.
                FormDriver.DoubleClick(grid, 3);
                var phieuXuat = Application.OpenForms.OfType<Frm_XuatKho>().Single();
                // The return opens with its single line of one unit.
                Assert.Equal(new[] { 1m }, Rows((C1FlexGrid)FormDriver.Find(phieuXuat, "WList")).Select(r => (decimal)r["SoLuongXuat"]));
                FormDriver.Button(phieuXuat, "cmdEdit").PerformClick();
                // Two units give 2 × 50 = 100 in amount and 2 × 40 = 80 in cost, on the line and
                // on the header alike.
                FormDriver.EditCell((C1FlexGrid)FormDriver.Find(phieuXuat, "WList"), 1, "SoLuongXuat", "2");
                FormDriver.Button(phieuXuat, "cmdSave").PerformClick();
                var traHang = new XuatKhoService().GetListXuatKhoChiTiet(xk.Id).ObjectValue.Single();
                Assert.Equal((100m, 80m), (traHang.ThanhTien, traHang.TienVon));
                var phieu = new XuatKhoService().GetXuatKhoById(xk.Id).ObjectValue;
                Assert.Equal((100m, 80m), (phieu.ThanhTien, phieu.TienVon));
                FormDriver.Button(phieuXuat, "cmdDel").PerformClick();
                // Deleting the return also closes its form.
                Assert.True(phieuXuat.IsDisposed);
                Assert.Null(new XuatKhoService().GetXuatKhoById(xk.Id).ObjectValue);
                FormDriver.Button(f, "cmdRefresh").PerformClick();
                // After Refresh the return is gone, leaving the opening row, the receipt and the
                // payment.
                Assert.Equal(new[] { "", "PNK", "CTQ" }, Rows(grid).Select(r => (string)r["LoaiChungTu"]));

                // A payment voucher drafted from the receipt's row, for what is still owed on it.
                grid.Select(2, 1);
                // Drafts a payment from the receipt's row, which is row 2 once more after the
                // return was removed.
                grid.ContextMenuStrip.Items["mnuLapPhieuChi"].PerformClick();
                var phieuChi = Application.OpenForms.OfType<Frm_ChungTuQuy>().Single();
                // The drafted line is the payment grid's last row.
                var line = phieuChi.WList.Rows[phieuChi.WList.Rows.Count - 1];
                // What is still owed on the receipt: 350 after the edit, less the 100 already paid
                // against it, leaves 250.
                Assert.Equal(("CHI_CONGNO", ncc.Id, nk.Id, 250m), ((string)line["LoaiThuChi_Id"], (int)line["DoiTuong_Id"], (Guid)line["ThamChieu_Id"], (decimal)line["SoTien"]));
                // The only message of the test is the confirmation from deleting the return.
                Assert.Equal(new[] { "Bạn có chắc chắn muốn xóa dữ liệu này không?" }, d.Messages);
            }
        }
    }
}
