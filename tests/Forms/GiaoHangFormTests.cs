using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.KhoHang;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Tests.Services;
using Xunit;

namespace WIN_PROJECT.Tests.Forms
{
    // The delivery note Frm_GiaoHang, made from a saved request as the request forms hand it over, and the customer
    // return Frm_KhachTraHang of one of its lines, opened from the main window's menu.
    [Collection("Forms")]
    public class GiaoHangFormTests
    {
        static string So() => Guid.NewGuid().ToString("N").Substring(0, 12);

        internal static int ChatLieu(decimal donGia)
        {
            var cl = new ChatLieu { Ma = "CL" + So(), Ten = "Decal " + So(), HienThi = true, TinhDonGiaTheoM2 = false, DonGia = donGia };
            ServiceAssert.Ok(new ChatLieuService().InsertChatLieu(cl));
            return cl.Id;
        }

        // A saved request of the customer, dated 1 August 2032: 3 × 100,000 of one material and 2 × 50,000 of another.
        internal static readonly DateTime NgayDeNghi = new DateTime(2032, 8, 1, 9, 30, 0);
        internal static DeNghi DeNghi(int khachHang)
        {
            var dn = new DeNghi { Id = Guid.NewGuid(), SoChungTu = "DN-320801-" + new Random().Next(10000, 99999), NgayChungTu = NgayDeNghi, KhachHang_Id = khachHang, NhanVien_Id = 1, ChiNhanh_Id = 1,
                DienGiai = "In tờ rơi", NguoiDatHang = "Anh Ba", TienHang = 400000, TyLeThue = 0, TienThue = 0, ThanhTien = 400000, NguoiTao_Id = 1, NguoiSua_Id = 1 };
            var lines = new[] { (3m, 100000m), (2m, 50000m) }.Select((x, i) => new DeNghiChiTiet { Id = Guid.NewGuid(), LineNo = i + 1, NgayThang = DateTime.Now, DeNghi_Id = dn.Id,
                ChatLieu_Id = ChatLieu(x.Item2), SoLuong = x.Item1, DonGia = x.Item2, TienHang = x.Item1 * x.Item2, ThanhTien = x.Item1 * x.Item2, ChiNhanh_Id = 1,
                NoiDungIn = "", GiaCong = "", Ghichu = "" }).ToList();
            ServiceAssert.Ok(new DeNghiService().InsertDeNghi(dn, lines));
            return dn;
        }

        static T Field<T>(Form f, string name) where T : Control => (T)FormDriver.Find(f, name);

        // What the report viewer shows: the report's rows and its parameters ("name = value").
        static (int, List<string>) Shown(BaoCao.Frm_ViewReport v)
        {
            var viewer = v.Controls.OfType<CrystalDecisions.Windows.Forms.CrystalReportViewer>().Single();
            return (viewer.Controls.OfType<DataGridView>().Single().Rows.Count, viewer.Controls.OfType<ListBox>().Single().Items.Cast<string>().ToList());
        }

        [Fact]
        public void CopiedFromARequest_SavedReadBackAndConfirmedDelivered()
        {
            int kh = ChungTuQuyFormTests.KhachHang();
            var dn = DeNghi(kh);
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = new Frm_GiaoHang { cFrm_GuidDH_List = new List<Guid> { dn.Id }, cFrm_Task = FormTask.COPY };
                f.Show();
                var grid = Field<C1FlexGrid>(f, "WList");
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal(400000m, Field<C1.Win.C1Input.C1NumericEdit>(f, "txtTongThanhTien").Value);
                // The note takes the request's date, and is numbered in that day's sequence.
                Assert.StartsWith("GH-320801-", Field<TextBox>(f, "txtSoChungTu").Text);
                FormDriver.Button(f, "cmdSave").PerformClick();
                Assert.Empty(d.Messages);

                var service = new GiaoHangService();
                var gh = service.GetGiaoHangById(f.cFrm_Guid).ObjectValue;
                Assert.Equal(kh, gh.KhachHang_Id);
                Assert.Equal(400000, gh.ThanhTien);
                Assert.Equal("Anh Ba", gh.NguoiDatHang);
                Assert.All(service.GetListGiaoHangChiTiet(gh.Id).ObjectValue, x => Assert.Equal(dn.Id, x.DeNghi_Id));
                // The request is now wholly delivered: none of its lines is left open.
                Assert.Empty(new DeNghiService().GetListDeNghiChiTietOpen(dn.Id).ObjectValue);

                var g = new Frm_GiaoHang { cFrm_Guid = gh.Id };
                g.Show();
                Assert.Equal(gh.SoChungTu, Field<TextBox>(g, "txtSoChungTu").Text);
                Assert.Equal(3, Field<C1FlexGrid>(g, "WList").Rows.Count);
                // Printed with its prices, and without.
                var shown = new List<(int, string)>();
                foreach (string item in new[] { "cmdInPhieuGiaoHang", "cmdInPhieuAnGia" })
                {
                    d.OnDialog<BaoCao.Frm_ViewReport>(v => { var (rows, ps) = Shown(v); shown.Add((rows, ps.Single(p => p.StartsWith("RIsShowDG")))); v.Close(); });
                    ((ToolStripDropDownButton)FormDriver.Button(g, "cmdPrint")).DropDownItems[item].PerformClick();
                }
                Assert.Equal(new[] { (2, "RIsShowDG = True"), (2, "RIsShowDG = False") }, shown);

                Field<Button>(g, "cmdXNDaGiaoHang").PerformClick();
                Assert.True(service.GetGiaoHangById(gh.Id).ObjectValue.IsDaGiaoHang);
                Assert.Equal("Đã giao hàng", Field<Label>(g, "lblTinhTrangGiaoHang").Text);
            }
        }

        [Fact]
        public void KhachTraHang_ReturnsOneLineOfADeliveryNote_UntilDeleted()
        {
            int kh = ChungTuQuyFormTests.KhachHang();
            var ngay = new DateTime(2032, 7, 1);
            var gh = new GiaoHang { Id = Guid.NewGuid(), SoChungTu = "GH-" + So(), NgayChungTu = ngay, KhachHang_Id = kh, NhanVien_Id = 1, ThanhTien = 400000, DaThanhToan = 0, DaTraHang = 0, ChiNhanh_Id = 1 };
            var lines = new[] { (3m, 100000m), (2m, 50000m) }.Select(x => new GiaoHangChiTiet { Id = Guid.NewGuid(), NgayThang = DateTime.Now, GiaoHang_Id = gh.Id, ChatLieu_Id = ChatLieu(x.Item2),
                SoLuong = x.Item1, SoLuongDaTraLai = 0, DonGia = x.Item2, TienHang = x.Item1 * x.Item2, ThanhTien = x.Item1 * x.Item2, DeNghi_Id = Guid.Empty, DeNghiChiTiet_Id = Guid.Empty, ChiNhanh_Id = 1 }).ToList();
            ServiceAssert.Ok(new GiaoHangService().InsertGiaoHang(gh, lines));

            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = d.Open<Frm_KhachTraHang>("Hàng hóa", "Khách trả hàng");
                d.OnDialog<DoiTuongs.Frm_ChonDoiTuong>(p =>
                {
                    Field<TextBox>(p, "txtTimKiem").Text = new DoiTuongService().GetKhachHangById(kh).ObjectValue.MaDoiTuong;
                    Field<Button>(p, "cmdChon").PerformClick();
                });
                Field<Button>(f, "cmdChonKH").PerformClick();
                d.OnDialog<Frm_ChonChatLieuTraLai>(p =>
                {
                    Field<Button>(p, "cmdChonHoaDon").PerformClick();
                    var rows = Field<C1FlexGrid>(p, "WList");
                    // The first line of the note: 3 × 100,000.
                    rows[rows.Rows.Cast<Row>().Skip(1).Single(r => (decimal)r["DonGia"] == 100000).Index, "Chon"] = true;
                    Field<Button>(p, "cmdChon").PerformClick();
                });
                d.OnDialog<Frm_GiaoHangList>(p =>
                {
                    // The list starts on this month: the note's day is looked for by the dates.
                    Field<DateTimePicker>(p, "txtTuNgay").Value = ngay;
                    Field<DateTimePicker>(p, "txtDenNgay").Value = ngay;
                    FormDriver.Button(p, "cmdRefresh").PerformClick();
                    var list = Field<C1FlexGrid>(p, "WList");
                    list.Select(list.Rows.Cast<Row>().Skip(1).Single(r => (string)r["SoChungTu"] == gh.SoChungTu).Index, 3);
                    typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
                });
                Field<Button>(f, "cmdAddRow").PerformClick();
                Assert.Equal(2, Field<C1FlexGrid>(f, "WList").Rows.Count);
                FormDriver.Button(f, "cmdSave").PerformClick();
                Assert.Empty(d.Messages);

                var service = new KhachTraHangService();
                var kth = service.GetKhachTraHangById(f.cFrm_Guid).ObjectValue;
                Assert.Equal(kh, kth.KhachHang_Id);
                Assert.Equal(300000, kth.ThanhTien);
                Assert.Equal(3, service.GetListKhachTraHangChiTiet(kth.Id).ObjectValue.Single().SoLuong);
                using (var db = new QUARIRELEntities())
                {
                    Assert.Equal(300000, db.GiaoHangs.Single(x => x.Id == gh.Id).DaTraHang);
                    Assert.Equal(new[] { 0m, 3m }, db.GiaoHangChiTiets.Where(x => x.GiaoHang_Id == gh.Id).Select(x => x.SoLuongDaTraLai ?? 0).OrderBy(x => x).ToArray());
                }

                int printed = 0;
                d.OnDialog<BaoCao.Frm_ViewReport>(v => { printed = Shown(v).Item1; v.Close(); });
                FormDriver.Button(f, "cmdPrint").PerformClick();
                Assert.Equal(1, printed);

                FormDriver.Button(f, "cmdDel").PerformClick();
                Assert.Single(d.Messages);
                Assert.Null(service.GetKhachTraHangById(kth.Id).ObjectValue);
                using (var db = new QUARIRELEntities()) Assert.Equal(0, db.GiaoHangs.Single(x => x.Id == gh.Id).DaTraHang);
            }
        }
    }
}
