/*
 * Tests the cash and bank voucher form end to end. Helpers create a customer, a supplier and their
 * documents through the services. The form is driven through its toolbar, line buttons and grid
 * events. The tests then read back the voucher, its lines, and the paid amount of the document
 * each line references. A line that points at a delivery note or goods receipt moves that
 * document's paid amount with the voucher on save, edit and delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Tests.Services;
using WIN_PROJECT.ThuChi;
using Xunit;

namespace WIN_PROJECT.Tests.Forms
{
    // The cash and bank voucher Frm_ChungTuQuy, opened from the main window's menu (Thu chi) and driven through its
    // toolbar and line buttons; its lines are written into WList as the forms that open it write them.
    [Collection("Forms")]
    public class ChungTuQuyFormTests
    {
        internal static int KhachHang()
        {
            // Twelve hex characters of a new Guid keep the code and name unique between runs.
            string so = Guid.NewGuid().ToString("N").Substring(0, 12);
            var kh = new DoiTuong { LoaiDoiTuong = (int)LoaiDoiTuong.KhachHang, MaDoiTuong = "KH" + so, Ten = "Khách " + so, LoaiKhachHang = LoaiKhachHang.KhachCongNo, HienThi = true, ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new DoiTuongService().InsertKhachHang(kh));
            // The Id is read after the insert, which fills it.
            return kh.Id;
        }

        static GiaoHang GiaoHang(Guid id)
        {
            // A fresh context on each call, so the paid amount reflects the latest save.
            using (var db = new QUARIRELEntities()) return db.GiaoHangs.Single(x => x.Id == id);
        }

        static void Line(C1FlexGrid grid, int khachHang, Guid? thamChieu, decimal soTien)
        {
            // The last row is the one cmdAddRow has just appended. A null thamChieu leaves the
            // line without a linked document.
            var row = grid.Rows[grid.Rows.Count - 1];
            row["LoaiThuChi_Id"] = "THU_CONGNO";
            row["TenLoaiThuChi"] = "Thu tiền công nợ";
            row["DoiTuong_Id"] = khachHang;
            row["ThamChieu_Id"] = thamChieu;
            row["SoTien"] = soTien;
        }

        [Fact]
        public void PhieuThu_TwoLinesSavedWithTheirTotal_SettleTheLinkedDeliveryNote_UntilDeleted()
        {
            int kh = KhachHang();
            // The total is 500 with nothing paid, so every change in DaThanhToan comes from the
            // voucher.
            var gh = new GiaoHang { Id = Guid.NewGuid(), SoChungTu = Guid.NewGuid().ToString("N").Substring(0, 16), NgayChungTu = new DateTime(2032, 6, 15), KhachHang_Id = kh, ThanhTien = 500, DaThanhToan = 0, DaTraHang = 0, ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new GiaoHangService().InsertGiaoHang(gh, new List<GiaoHangChiTiet>()));

            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = d.Open<Frm_ChungTuQuy>("Thu chi", "Phiếu thu, chi, báo có, báo nợ");
                ((ToolStripDropDownButton)FormDriver.Button(f, "cmdAdd")).DropDownItems["cmdAdd_PhieuThu"].PerformClick();
                var cmdAddRow = (Button)FormDriver.Find(f, "cmdAddRow");
                cmdAddRow.PerformClick();
                // A linked line of 200 and an unlinked line of 50 make a voucher total of 250.
                Line(f.WList, kh, gh.Id, 200);
                cmdAddRow.PerformClick();
                Line(f.WList, kh, null, 50);
                f.txtDienGiai.Text = "Thu tiền";
                FormDriver.Button(f, "cmdSave").PerformClick();
                // No recorded message means the save passed its checks.
                Assert.Empty(d.Messages);

                var service = new ChungTuQuyService();
                var ctq = service.GetChungTuQuyById(f.cFrm_Guid).ObjectValue;
                Assert.Equal((int)LoaiCTQ.PhieuThu, ctq.LoaiChungTuQuy);
                // Receipt numbers start with PT-, followed by today's yyMMdd and a dash.
                Assert.StartsWith("PT-" + DateTime.Now.ToString("yyMMdd") + "-", ctq.SoChungTu);
                Assert.Equal(250, ctq.SoTien);
                // The amounts are sorted so the check does not depend on the order the lines come
                // back in.
                Assert.Equal(new[] { 50m, 200m }, service.GetListChungTuQuyChiTiet(ctq.Id).ObjectValue.Select(x => x.SoTien).OrderBy(x => x));
                // Only the linked 200 counts toward the delivery note, because the 50 line has no
                // reference.
                Assert.Equal(200, GiaoHang(gh.Id).DaThanhToan);
                Assert.Equal(new[] { 200m }, service.GetListChungTuQuyChiTiet_ChungTuThamChieu_Id(gh.Id).ObjectValue.Select(x => x.SoTien));

                // Printed as a Phiếu thu of the voucher's total.
                List<string> parameters = null;
                // Registered before the print click. The handler keeps the parameter strings the
                // viewer lists and then closes the viewer.
                d.OnDialog<BaoCao.Frm_ViewReport>(v =>
                {
                    parameters = v.Controls.OfType<CrystalDecisions.Windows.Forms.CrystalReportViewer>().Single().Controls.OfType<ListBox>().Single().Items.Cast<string>().ToList();
                    v.Close();
                });
                FormDriver.Button(f, "cmdPrint").PerformClick();
                Assert.Contains("RTieuDe = PHIẾU THU", parameters);
                Assert.Contains("RSoChungTu = " + ctq.SoChungTu, parameters);

                FormDriver.Button(f, "cmdEdit").PerformClick();
                // Row 0 is the header. Raising the linked line from 200 to 300 gives a total of
                // 350, and the paid amount becomes 300, not 500, so the old amount is replaced
                // rather than added to.
                f.WList.Rows.Cast<Row>().Skip(1).Single(r => (decimal)r["SoTien"] == 200)["SoTien"] = 300m;
                FormDriver.Button(f, "cmdSave").PerformClick();
                Assert.Empty(d.Messages);
                Assert.Equal(350, service.GetChungTuQuyById(ctq.Id).ObjectValue.SoTien);
                Assert.Equal(300, GiaoHang(gh.Id).DaThanhToan);

                FormDriver.Button(f, "cmdDel").PerformClick();
                // One message appears, after which the voucher is gone and the delivery note is
                // back to nothing paid.
                Assert.Single(d.Messages);
                Assert.Null(service.GetChungTuQuyById(ctq.Id).ObjectValue);
                Assert.Equal(0, GiaoHang(gh.Id).DaThanhToan);
            }
        }

        // A Phiếu chi of a supplier's debt: the line's supplier picked, then the supplier's unpaid goods receipt through
        // the receipt picker (the line's reference cell); saved, it pays the receipt.
        [Fact]
        public void PhieuChi_TheSuppliersReceiptPickedOnTheLine_IsPaid()
        {
            string so = Guid.NewGuid().ToString("N").Substring(0, 12);
            // A new supplier, so the receipt below is its only unpaid one.
            var ncc = new DoiTuong { LoaiDoiTuong = (int)LoaiDoiTuong.NhaCungCap, MaDoiTuong = "NCC" + so, Ten = "Nhà cung cấp " + so, HienThi = true, ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new DoiTuongService().InsertNhaCungCap(ncc));
            // A receipt of 700000 with nothing paid yet.
            var nk = new NhapKho { Id = Guid.NewGuid(), LoaiNhap = (int)LoaiNhap.NhapTuNhaCungCap, SoChungTu = "PN-" + so, NgayChungTu = DateTime.Now, NhaCungCap_Id = ncc.Id, NhanVien_Id = 1, ChiNhanh_Id = 1, TienHang = 700000, ThanhTien = 700000 };
            ServiceAssert.Ok(new NhapKhoService().InsertNhapKho(nk, new List<NhapKhoChiTiet>()));

            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = d.Open<Frm_ChungTuQuy>("Thu chi", "Phiếu thu, chi, báo có, báo nợ");
                ((ToolStripDropDownButton)FormDriver.Button(f, "cmdAdd")).DropDownItems["cmdAdd_PhieuChi"].PerformClick();
                ((Button)FormDriver.Find(f, "cmdAddRow")).PerformClick();
                // A new line on a Phiếu chi defaults to the supplier-debt type.
                Assert.Equal("CHI_CONGNO", f.WList[1, "LoaiThuChi_Id"]);
                // Handlers are registered before the event that opens their dialog. This one
                // searches for the supplier by code and picks it.
                d.OnDialog<DoiTuongs.Frm_ChonDoiTuong>(p => { FormDriver.Find(p, "txtTimKiem").Text = ncc.MaDoiTuong; ((Button)FormDriver.Find(p, "cmdChon")).PerformClick(); });
                // Raise calls the form's cell-button handler as a click on row 1 in the supplier
                // column would.
                FormDriver.Raise(f, "WList_CellButtonClick", f.WList, new RowColEventArgs(1, f.WList.Cols["MaDoiTuong"].Index));
                // Ticks the first row of the receipt picker, which is the new supplier's only
                // unpaid receipt.
                d.OnDialog<KhoHang.Frm_ChonNhapKhoThanhToan>(p => { ((C1FlexGrid)FormDriver.Find(p, "WList"))[1, "Chon"] = true; ((Button)FormDriver.Find(p, "cmdChon")).PerformClick(); });
                FormDriver.Raise(f, "WList_CellButtonClick", f.WList, new RowColEventArgs(1, f.WList.Cols["SoChungTuThamChieu"].Index));
                // The line now holds the supplier, the receipt and its full 700000.
                Assert.Equal((ncc.Id, nk.Id, 700000m), ((int)f.WList[1, "DoiTuong_Id"], (Guid)f.WList[1, "ThamChieu_Id"], (decimal)f.WList[1, "SoTien"]));
                FormDriver.Button(f, "cmdSave").PerformClick();
                Assert.Empty(d.Messages);

                var ctq = new ChungTuQuyService().GetChungTuQuyById(f.cFrm_Guid).ObjectValue;
                Assert.Equal(((int)LoaiCTQ.PhieuChi, 700000m), (ctq.LoaiChungTuQuy, ctq.SoTien.Value));
                Assert.StartsWith("PC-", ctq.SoChungTu);
                // The voucher pays the receipt in full.
                Assert.Equal(700000, new NhapKhoService().GetNhapKhoById(nk.Id).ObjectValue.DaThanhToan);
            }
        }
    }
}
