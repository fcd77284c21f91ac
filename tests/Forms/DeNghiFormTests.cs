using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.BaoCao;
using WIN_PROJECT.DoiTuongs;
using WIN_PROJECT.HangHoa;
using WIN_PROJECT.KhoHang;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Tests.Services;
using Xunit;

namespace WIN_PROJECT.Tests.Forms
{
    // The print-job request Frm_DeNghi, opened as the request list opens it, driven through its own buttons, pickers
    // and grid handlers.
    [Collection("Forms")]
    public class DeNghiFormTests
    {
        internal static string So() => Guid.NewGuid().ToString("N").Substring(0, 10);

        // What a request needs that no seed holds: a customer with a delivery address, two materials of a group of
        // their own (1,000 a piece, and 2,000 a square metre) and an active printer type of branch 1.
        internal class Data
        {
            public DoiTuong KhachHang;
            public ChatLieu ChatLieu1, ChatLieu2;
            public LoaiMayIn MayIn;

            public Data(decimal hanMucNo = 0)
            {
                KhachHang = new DoiTuong { LoaiDoiTuong = (int)LoaiDoiTuong.KhachHang, MaDoiTuong = "KH" + So(), Ten = "Khách " + So(), DiaChi = "1 Lê Lợi", HanMucNo = hanMucNo, LoaiKhachHang = 2, HienThi = true, ChiNhanh_Id = 1 };
                ServiceAssert.Ok(new DoiTuongService().InsertKhachHang(KhachHang));
                var nhom = new NhomChatLieu { Ten = "Nhóm " + So(), HienThi = true };
                ServiceAssert.Ok(new ChatLieuService().InsertNhomChatLieu(nhom));
                ChatLieu1 = new ChatLieu { Ma = "CL" + So(), Ten = "Giấy " + So(), NhomChatLieu_Id = nhom.Id, DonGia = 1000, TinhDonGiaTheoM2 = false, HienThi = true };
                ChatLieu2 = new ChatLieu { Ma = "CL" + So(), Ten = "Bạt " + So(), NhomChatLieu_Id = nhom.Id, DonGia = 2000, TinhDonGiaTheoM2 = true, HienThi = true };
                ServiceAssert.Ok(new ChatLieuService().InsertChatLieu(ChatLieu1));
                ServiceAssert.Ok(new ChatLieuService().InsertChatLieu(ChatLieu2));
                MayIn = new LookupService().GetLoaiMayInById(1).ObjectValue;
            }
        }

        static C1FlexGrid Grid(Control f, string name = "WList") => (C1FlexGrid)FormDriver.Find(f, name);
        static void Click(Control f, string name) => ((Button)FormDriver.Find(f, name)).PerformClick();

        // A cell typed in as the user does: the value, then the grid's AfterEdit.
        static void Edit(Frm_DeNghi f, int row, string col, object value)
        {
            var grid = Grid(f);
            grid[row, col] = value;
            FormDriver.Raise(f, "WList_AfterEdit", grid, new RowColEventArgs(row, grid.Cols[col].Index));
        }

        static (DeNghi, List<DeNghiChiTiet>) Saved(string soChungTu)
        {
            using (var db = new QUARIRELEntities())
            {
                var dn = db.DeNghis.SingleOrDefault(p => p.SoChungTu == soChungTu);
                return (dn, dn == null ? null : db.DeNghiChiTiets.Where(p => p.DeNghi_Id == dn.Id).OrderBy(p => p.SoLuong).ToList());
            }
        }

        // A new request for the customer with the two materials, each on a line with the printer type.
        internal static Frm_DeNghi NewRequest(FormDriver d, Data data)
        {
            var f = new Frm_DeNghi { cFrm_Task = FormTask.ADD };
            f.Show();
            d.OnDialog<Frm_ChonDoiTuong>(p => { FormDriver.Find(p, "txtTimKiem").Text = data.KhachHang.MaDoiTuong; Grid(p).Row = 1; Click(p, "cmdChon"); });
            Click(f, "cmdChonKH");
            d.OnDialog<Frm_ChonChatLieu>(p =>
            {
                FormDriver.Find(p, "txtMa").Text = data.ChatLieu1.Ma; Grid(p).Row = 1; Click(p, "cmdThem");
                FormDriver.Find(p, "txtMa").Text = data.ChatLieu2.Ma; Grid(p).Row = 1; Click(p, "cmdChon");
            });
            Click(f, "cmdAddHangHoa");
            var grid = Grid(f);
            for (int r = 1; r < grid.Rows.Count; r++)
            {
                d.OnDialog<Frm_ChonMayIn>(p => { FormDriver.SelectRow(Grid(p), "Ten", data.MayIn.Ten); Click(p, "cmdChon"); });
                FormDriver.Raise(f, "WList_CellButtonClick", grid, new RowColEventArgs(r, grid.Cols["TenLoaiMayIn"].Index));
            }
            return f;
        }

        [Fact]
        public void Request_WithTwoLines_IsSavedEditedPrintedAndDeleted()
        {
            var data = new Data();
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = NewRequest(d, data);
                var grid = Grid(f);
                Assert.Equal("1 Lê Lợi", FormDriver.Find(f, "cboDiaChiGiaoHang").Text);
                Assert.Equal(new object[] { data.ChatLieu1.Ma, data.ChatLieu2.Ma }, new[] { grid[1, "MaChatLieu"], grid[2, "MaChatLieu"] });
                Assert.Equal(data.MayIn.Ten, grid[2, "TenLoaiMayIn"]);

                // 3 pieces at 1,000; 2 sheets of 2 x 1.5 m (6 m2) at 2,000 a m2; then 10% tax on every line.
                Edit(f, 1, "SoLuong", 3m);
                Edit(f, 2, "KhoIn", 2m);
                Edit(f, 2, "ChieuDai", 1.5m);
                Edit(f, 2, "SoLuong", 2m);
                ((ComboBox)FormDriver.Find(f, "cboTyLeThue")).SelectedItem = "10";
                Assert.Equal("16500", FormDriver.Find(f, "txtTongThanhTien").Text.Replace(",", "").Replace(".", ""));
                Assert.Equal(2, Grid(f, "WListTongHop").Rows.Count - 1);
                string soChungTu = FormDriver.Find(f, "txtSoChungTu").Text;
                FormDriver.Button(f, "cmdSave").PerformClick();
                Assert.Empty(d.Messages);

                var (dn, lines) = Saved(soChungTu);
                Assert.Equal((15000m, 10m, 1500m, 16500m), (dn.TienHang, dn.TyLeThue, dn.TienThue, dn.ThanhTien));
                Assert.Equal(data.KhachHang.Id, dn.KhachHang_Id);
                Assert.Equal(new[] { (data.ChatLieu2.Id, 2m, 6m, 12000m, 1200m), (data.ChatLieu1.Id, 3m, 0m, 3000m, 300m) },
                    lines.Select(l => (l.ChatLieu_Id.Value, l.SoLuong.Value, l.SoM2.Value, l.TienHang, l.TienThue)));
                Assert.All(lines, l => Assert.Equal(data.MayIn.Id, l.LoaiMayIn_Id));

                // Read back by a new form, edited there: 5 pieces instead of 3.
                f.Dispose();
                f = new Frm_DeNghi { cFrm_Guid = dn.Id, cFrm_Task = FormTask.EDIT };
                f.Show();
                Assert.Equal("16500", FormDriver.Find(f, "txtTongThanhTien").Text.Replace(",", "").Replace(".", ""));
                Assert.True(FormDriver.Button(f, "cmdSave").Enabled);
                FormDriver.SelectRow(Grid(f), "MaChatLieu", data.ChatLieu1.Ma);
                Edit(f, Grid(f).Row, "SoLuong", 5m);
                FormDriver.Button(f, "cmdSave").PerformClick();
                Assert.Empty(d.Messages);
                (dn, lines) = Saved(soChungTu);
                Assert.Equal((17000m, 1700m, 18700m), (dn.TienHang, dn.TienThue, dn.ThanhTien));
                Assert.Equal(new[] { 2m, 5m }, lines.Select(l => l.SoLuong.Value));

                // Printed: the viewer gets the request without prices (the user's setting) with its two lines.
                string title = null; int rows = 0; List<string> parameters = null;
                d.OnDialog<Frm_ViewReport>(v =>
                {
                    var viewer = v.Controls.OfType<CrystalDecisions.Windows.Forms.CrystalReportViewer>().Single();
                    title = viewer.Controls.OfType<Label>().Single().Text;
                    rows = viewer.Controls.OfType<DataGridView>().Single().Rows.Count;
                    parameters = viewer.Controls.OfType<ListBox>().Single().Items.Cast<string>().ToList();
                    v.Close();
                });
                ((ToolStripDropDownButton)FormDriver.Button(f, "cmdPrint")).DropDownItems["cmdInPhieuGiaoHang"].PerformClick();
                Assert.Equal(("Rpt_PhieuDeNghi", 2), (title, rows));
                Assert.Contains("RNguoiLap = Quản trị hệ thống", parameters);

                FormDriver.Button(f, "cmdDel").PerformClick();
                Assert.Equal(new[] { "Bạn có chắc chắn muốn xóa dữ liệu này không?" }, d.Messages);
                Assert.Null(Saved(soChungTu).Item1);
            }
        }
    }
}
