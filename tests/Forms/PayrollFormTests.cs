using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.QuanLyLuong;
using WIN_PROJECT.Services;
using WIN_PROJECT.Tests.Services;
using Xunit;

namespace WIN_PROJECT.Tests.Forms
{
    // The payroll sheet (Frm_BangLuong), opened from the list on the main window's Lương menu: a line per employee
    // with a base salary, from the leave, allowances and advances no sheet has taken yet.
    [Collection("Forms")]
    public class PayrollFormTests
    {
        // A staff record of branch 1 with its base salary (DoiTuong Id = LuongCoBan Id).
        internal static int NhanVien(decimal luong, decimal phuCap = 0, decimal tienBaoHiem = 0)
        {
            var nv = ServiceAssert.Ok(new DoiTuongService().InsertNhanVien(new DoiTuong
            {
                LoaiDoiTuong = (int)LoaiDoiTuong.NhanVien, MaDoiTuong = "T" + Guid.NewGuid().ToString("N").Substring(0, 9), Ten = "Nhân viên thử",
                HienThi = true, ChiNhanh_Id = 1, NguoiTao_Id = 1, NguoiSua_Id = 1
            })).ObjectValue;
            using (var db = new QUARIRELEntities())
            {
                db.LuongCoBans.Add(new LuongCoBan { Id = nv.Id, Luong = luong, PhuCap = phuCap, TienBaoHiem = tienBaoHiem });
                db.SaveChanges();
            }
            return nv.Id;
        }

        internal static string Ma(int nv)
        {
            using (var db = new QUARIRELEntities()) return db.DoiTuongs.Single(x => x.Id == nv).MaDoiTuong;
        }

        // open() shows the staff picker: the employee is found by code and chosen.
        internal static void Pick(Action open, int nv) => FormDriver.Dialog<DoiTuongs.Frm_ChonDoiTuong>(open, p =>
        {
            FormDriver.Find(p, "txtTimKiem").Text = Ma(nv);
            ((Button)FormDriver.Find(p, "cmdChon")).PerformClick();
        });

        // Today's next number as the program makes it (the number pickers read the last five digits of the day's highest).
        internal static string So(string prefix, Common.Response.ServiceValueResponse<int> max) =>
            prefix + "-" + DateTime.Today.ToString("yyMMdd") + "-" + (ServiceAssert.Ok(max).ObjectValue + 1).ToString("00000");

        internal static Guid Nghi(int nv, decimal soNgay, bool coPhep = false) =>
            ServiceAssert.Ok(new QuanLyLuongService().InsertNghiKhongPhep(new NghiKhongPhep
            {
                Id = Guid.NewGuid(), SoChungTu = So("NKL", new QuanLyLuongService().SelectSoChungTuNghiKhongPhepMax(DateTime.Today)), NgayChungTu = DateTime.Today, NhanVien_Id = nv, SoNgayNghi = soNgay,
                IsCoPhep = coPhep, ChiNhanh_Id = 1
            })).ObjectValue.Id;

        internal static Guid PhuCap(int nv, decimal soTien, string thu = "Monday", decimal phutTre = 0, decimal phutVeSom = 0, decimal congChuNhat = 0) =>
            ServiceAssert.Ok(new QuanLyLuongService().InsertPhuCapTangLuong(new PhuCapTangLuong
            {
                Id = Guid.NewGuid(), SoChungTu = So("PCTC", new QuanLyLuongService().SelectSoChungTuPhuCapMax(DateTime.Today)), NgayChungTu = DateTime.Today, NhanVien_Id = nv, LoaiPhuCap = 1, SoTien = soTien,
                Thu = thu, SoPhutTre = phutTre, SoPhutVeSom = phutVeSom, CongHanhChinhChuNhat = congChuNhat, ChiNhanh_Id = 1
            })).ObjectValue.Id;

        // An advance as the payroll takes it: a payment voucher's line of type CHI_TAMUNG to the employee.
        internal static Guid TamUngDaChi(int nv, decimal soTien)
        {
            var ctq = new ChungTuQuy { Id = Guid.NewGuid(), LoaiChungTuQuy = (int)LoaiCTQ.PhieuChi, SoChungTu = So("PC", new ChungTuQuyService().SelectSoChungTuQuyMax(DateTime.Today, (int)LoaiCTQ.PhieuChi)), NgayChungTu = DateTime.Today, ChiNhanh_Id = 1, NganHang_Id = 0, SoTien = soTien };
            var line = new ChungTuQuyChiTiet { Id = Guid.NewGuid(), ChungTuQuy_Id = ctq.Id, NgayThang = DateTime.Today, DoiTuong_Id = nv, LoaiThuChi_Id = "CHI_TAMUNG", SoTien = soTien, ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new ChungTuQuyService().InsertChungTuQuy(ctq, new List<ChungTuQuyChiTiet> { line }));
            return line.Id;
        }

        // The sheet's line of the employee, column by column.
        internal static Func<string, object> Line(Form sheet, int nv)
        {
            var grid = (C1FlexGrid)FormDriver.Find(sheet, "WList");
            int r = Enumerable.Range(1, grid.Rows.Count - 1).Single(i => (int)grid.Rows[i]["NhanVien_Id"] == nv);
            return col => grid.Rows[r][col];
        }

        // The cell button of the employee's line in the column, as the grid raises it.
        static void CellButton(Form sheet, int nv, string col)
        {
            var grid = (C1FlexGrid)FormDriver.Find(sheet, "WList");
            grid.Select(Enumerable.Range(1, grid.Rows.Count - 1).Single(i => (int)grid.Rows[i]["NhanVien_Id"] == nv), grid.Cols[col].Index);
            FormDriver.Raise(sheet, "WList_CellButtonClick", grid, new RowColEventArgs(grid.Row, grid.Col));
        }

        [Fact]
        public void NewSheet_TakesBaseSalaryLeaveAllowanceAndAdvance_SavesNetPay()
        {
            int a = NhanVien(6500000), b = NhanVien(5200000);
            Guid nghi = Nghi(a, 1), phuCap = PhuCap(a, 300000), tamUng = TamUngDaChi(a, 1000000);
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var list = d.Open<Frm_BangLuongList>("Lương", "Bảng lương");
                string so = null;
                FormDriver.Dialog<Frm_BangLuong>(() => FormDriver.Button(list, "cmdAdd").PerformClick(), f =>
                {
                    // 26 standard days (the branch sets none): a day is worth 6,500,000 / 26 = 250,000; one unpaid
                    // day off leaves 25 days, plus the allowance, less the advance.
                    var la = Line(f, a);
                    Assert.Equal(250000m, la("DonGiaCong"));
                    Assert.Equal(25m, la("NgayCong"));
                    Assert.Equal(6250000m, la("TienLuongThucTe"));
                    Assert.Equal(300000m, la("PhuCapTangLuong"));
                    Assert.Equal(6550000m, la("TongThuNhap"));
                    Assert.Equal(1000000m, la("TamUng"));
                    Assert.Equal(5550000m, la("ThucLinh"));
                    Assert.Equal(5200000m, Line(f, b)("ThucLinh"));

                    // The line's advance cell opens its advances: taken off the line, then picked again among the
                    // employee's advances that no sheet has taken; the net pay follows.
                    Action<Action<Frm_BangLuongChiTietTamUng>> tamUngCell = act => FormDriver.Dialog(() => CellButton(f, a, "TamUng"), act);
                    tamUngCell(t =>
                    {
                        var g = (C1FlexGrid)FormDriver.Find(t, "WList");
                        g.Row = 1;
                        ((Button)FormDriver.Find(t, "cmdDelRow")).PerformClick();
                        Assert.Equal(1, g.Rows.Count);
                    });
                    Assert.Equal(6550000m, Line(f, a)("ThucLinh"));
                    tamUngCell(t => FormDriver.Dialog<Frm_ChonPhieuChiTamUngChuaThamChieu>(() => ((Button)FormDriver.Find(t, "cmdAddRow")).PerformClick(), p =>
                    {
                        var g = (C1FlexGrid)FormDriver.Find(p, "WList");
                        g[Enumerable.Range(1, g.Rows.Count - 1).Single(i => (Guid)g[i, "ChungTuQuyChiTiet_Id"] == tamUng), "Chon"] = true;
                        ((Button)FormDriver.Find(p, "cmdChon")).PerformClick();
                    }));
                    Assert.Equal(5550000m, Line(f, a)("ThucLinh"));
                    // The allowance cell lists the allowance the line took.
                    FormDriver.Dialog<Frm_BangLuongChiTietPhuCapTangLuong>(() => CellButton(f, a, "PhuCapTangLuong"), p =>
                        Assert.Equal(phuCap, ((C1FlexGrid)FormDriver.Find(p, "WList"))[1, "PhuCapTangLuong_Id"]));

                    FormDriver.Find(f, "txtDienGiai").Text = "Lương tháng";
                    FormDriver.Button(f, "cmdSave").PerformClick();
                    so = FormDriver.Find(f, "txtSoChungTu").Text;
                    FormDriver.Button(f, "cmdQuit").PerformClick();
                });
                Assert.True(list.Enabled);
                Assert.Single(d.Messages);
                using (var db = new QUARIRELEntities())
                {
                    var sheet = db.BangLuongs.Single(x => x.SoChungTu == so);
                    Assert.StartsWith("BL-" + DateTime.Today.ToString("yyMMdd") + "-", so);
                    var line = db.BangLuongChiTiets.Single(x => x.BangLuong_Id == sheet.Id && x.NhanVien_Id == a);
                    Assert.Equal(5550000m, line.ThucLinh);
                    Assert.Equal(6550000m, line.TongThuNhap);
                    Assert.Equal(5200000m, db.BangLuongChiTiets.Single(x => x.BangLuong_Id == sheet.Id && x.NhanVien_Id == b).ThucLinh);
                    // The leave, the allowance and the advance now belong to this line: the next sheet leaves them out.
                    Assert.Equal(line.Id, db.BangLuongChiTietNghiKhongPheps.Single(x => x.NghiKhongPhep_Id == nghi).BangLuongChiTiet_Id);
                    Assert.Equal(line.Id, db.BangLuongChiTietPhuCapTangLuongs.Single(x => x.PhuCapTangLuong_Id == phuCap).BangLuongChiTiet_Id);
                    Assert.Equal(line.Id, db.BangLuongChiTietTamUngs.Single(x => x.ChungTuQuyChiTiet_Id == tamUng).BangLuongChiTiet_Id);
                }
                FormDriver.Button(list, "cmdRefresh").PerformClick();
                var grid = (C1FlexGrid)FormDriver.Find(list, "WList");
                Assert.Contains(so, Enumerable.Range(1, grid.Rows.Count - 1).Select(i => (string)grid.Rows[i]["SoChungTu"]));
            }
        }

        // The branch's payroll settings, which a new sheet copies.
        static void Branch(decimal? ngayCong, decimal? ngayChuyenCan, decimal? tienChuyenCan, decimal? heSoChuNhat, decimal? tyLeBaoHiem)
        {
            using (var db = new QUARIRELEntities())
            {
                var cn = db.ChiNhanhs.Single(x => x.Id == 1);
                cn.SoNgayCongTieuChuan = ngayCong;
                cn.SoNgayCongDatChuyenCan = ngayChuyenCan;
                cn.TienChuyenCan = tienChuyenCan;
                cn.HeSoCongChuNhat = heSoChuNhat;
                cn.TyLeBaoHiem_NhanVien = tyLeBaoHiem;
                db.SaveChanges();
            }
        }

        // A sales-bonus tier for the employee and a delivery note this month on which the employee is the salesperson.
        static void DoanhSo(int nv, decimal mucDoanhSo, decimal tyLeThuong, decimal tienHang)
        {
            using (var db = new QUARIRELEntities())
            {
                db.CauHinhThuongDoanhSoes.Add(new CauHinhThuongDoanhSo { Id = nv, MucDoanhSo = mucDoanhSo, TyLeThuong = tyLeThuong, NgaySua = DateTime.Now, NguoiSua_Id = 1 });
                db.GiaoHangs.Add(new GiaoHang { Id = Guid.NewGuid(), SoChungTu = So("GH", new GiaoHangService().SelectSoChungTuGiaoHangMax(DateTime.Today)), NgayChungTu = DateTime.Today, NhanVienKinhDoanh_Id = nv, TienHang = tienHang, ChiNhanh_Id = 1 });
                db.SaveChanges();
            }
        }

        [Fact]
        public void NewSheet_WorkingDaysSundaysAttendanceBonusInsuranceAndSalesBonusTiers()
        {
            int c = NhanVien(6500000, tienBaoHiem: 5000000), d2 = NhanVien(5200000), e = NhanVien(5200000);
            PhuCap(c, 0, "Monday", phutTre: 30, phutVeSom: 15);
            PhuCap(c, 0, "Sunday", congChuNhat: 1);
            DoanhSo(c, 10000000, 2, 10000000);
            Nghi(d2, 1);
            DoanhSo(d2, 10000000, 2, 9999999);
            Nghi(e, 1.5m);
            Branch(26, 25, 300000, 2, 10.5m);
            try
            {
                using (var d = new FormDriver())
                {
                    Assert.True(d.Login("admin", "admin"));
                    var list = d.Open<Frm_BangLuongList>("Lương", "Bảng lương");
                    FormDriver.Dialog<Frm_BangLuong>(() => FormDriver.Button(list, "cmdAdd").PerformClick(), f =>
                    {
                        // 45 minutes late or early on a weekday with 7.5-hour days is 0.1 day off the 26; the Sunday is
                        // paid apart at the day rate times the Sunday factor 2; the attendance bonus needs 25 days.
                        var lc = Line(f, c);
                        Assert.Equal(0.1m, lc("SoCongVaoTreRaSom"));
                        Assert.Equal(25.9m, lc("NgayCong"));
                        Assert.Equal(6475000m, lc("TienLuongThucTe"));
                        Assert.Equal(500000m, lc("TienCongChuNhat"));
                        Assert.Equal(300000m, lc("TienChuyenCan"));
                        // 10.5 % of the insured 5,000,000, and 2 % of sales that reach the tier exactly.
                        Assert.Equal(525000m, lc("TienBaoHiem_NhanVien"));
                        Assert.Equal(200000m, lc("ThuongDoanhSo"));
                        Assert.Equal(6475000m + 500000 + 300000 + 200000 - 525000, lc("TongThuNhap"));
                        // One day off leaves exactly 25 days: the attendance bonus is still paid; sales one short of
                        // the tier earn nothing.
                        var ld = Line(f, d2);
                        Assert.Equal(300000m, ld("TienChuyenCan"));
                        Assert.Equal(9999999m, ld("TongDoanhSo"));
                        Assert.Equal(0m, ld("ThuongDoanhSo"));
                        Assert.Equal(5000000m + 300000, ld("ThucLinh"));
                        // 1.5 days off: 24.5 days, no attendance bonus.
                        var le = Line(f, e);
                        Assert.Equal(24.5m, le("NgayCong"));
                        Assert.Equal(0m, le("TienChuyenCan"));
                        Assert.Equal(4900000m, le("ThucLinh"));
                    });
                    Assert.Empty(d.Messages);
                }
            }
            finally { Branch(null, null, null, null, null); }
        }

        [Fact]
        public void LeaveForm_OpensTheBulkEntry_WhichSavesASlipPerLine()
        {
            int nv = NhanVien(5200000);
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = d.Open<Frm_NghiKhongPhep>("Lương", "Nghỉ, vắng");
                FormDriver.Dialog<Frm_NghiKhongPhep_AddMulti>(() => FormDriver.Button(f, "cmdAddMulti").PerformClick(), m =>
                {
                    Pick(() => ((Button)FormDriver.Find(m, "cmdAddHangHoa")).PerformClick(), nv);
                    var grid = (C1FlexGrid)FormDriver.Find(m, "WList");
                    grid[1, "SoNgayNghi"] = 0.5m;
                    // A note still being typed when the toolbar's save is clicked is saved too.
                    FormDriver.EditCell(grid, 1, "GhiChu", "Nghi om", leaveOpen: true);
                    FormDriver.Button(m, "cmdSave").PerformClick();
                });
                Assert.Equal(new[] { "Bạn có chắc muốn lưu dữ liệu này?", "Đã thêm mới xong!" }, d.Messages);
                // The bulk entry has closed and left the leave form usable.
                Assert.True(f.Enabled);
            }
            using (var db = new QUARIRELEntities())
            {
                var slip = db.NghiKhongPheps.Single(x => x.NhanVien_Id == nv);
                Assert.Equal(0.5m, slip.SoNgayNghi);
                Assert.Equal("Nghi om", slip.GhiChu);
                Assert.StartsWith("NKL-" + DateTime.Today.ToString("yyMMdd") + "-", slip.SoChungTu);
            }
        }

        [Fact]
        public void Advance_SavedAndReadBack_ItsPaymentVoucherPaysTheLine()
        {
            int nv = NhanVien(5200000);
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                // The form opens on a new advance with a line for each employee with a base salary.
                var f = d.Open<Frm_TamUng>("Lương", "Tạm ứng");
                var grid = (C1FlexGrid)FormDriver.Find(f, "WList");
                Func<int> row = () => Enumerable.Range(1, grid.Rows.Count - 1).Single(i => (int)grid.Rows[i]["NhanVien_Id"] == nv);
                FormDriver.EditCell(grid, row(), "SoTien", "1500000");
                FormDriver.Find(f, "txtDienGiai").Text = "Tạm ứng lương";
                FormDriver.Button(f, "cmdSave").PerformClick();
                Assert.Empty(d.Messages);
                string so = FormDriver.Find(f, "txtSoChungTu").Text;
                Guid lineId;
                using (var db = new QUARIRELEntities())
                {
                    var tamUng = db.TamUngs.Single(x => x.SoChungTu == so);
                    var line = db.TamUngChiTiets.Single(x => x.TamUng_Id == tamUng.Id && x.NhanVien_Id == nv);
                    Assert.Equal(1500000m, line.SoTien);
                    lineId = line.Id;
                }

                FormDriver.Button(f, "cmdRefresh").PerformClick();
                Assert.Equal(so, FormDriver.Find(f, "txtSoChungTu").Text);
                Assert.Equal(1500000m, grid[row(), "SoTien"]);

                // The cash payment voucher drafted from the advance pays the line.
                var chiTienMat = ((ToolStripDropDownButton)FormDriver.Button(f, "cmdLapPhieuChi")).DropDownItems["cmdChiTienMat"];
                // Its Thoát disposes it inside its ShowDialog, which returns and leaves the advance usable.
                FormDriver.Dialog<ThuChi.Frm_ChungTuQuy>(() => chiTienMat.PerformClick(), v =>
                {
                    FormDriver.Button(v, "cmdSave").PerformClick();
                    FormDriver.Button(v, "cmdQuit").PerformClick();
                });
                Assert.True(f.Enabled);
                using (var db = new QUARIRELEntities())
                {
                    var chi = db.ChungTuQuyChiTiets.Single(x => x.ThamChieu_Id == lineId);
                    Assert.Equal(new object[] { "CHI_TAMUNG", nv, 1500000m }, new object[] { chi.LoaiThuChi_Id, chi.DoiTuong_Id, chi.SoTien });
                }

                // The bank-transfer list: the template filled with a row per line, the name without diacritics. (The
                // form then opens the file with the desktop's program, which a machine without one refuses.)
                string file = Application.StartupPath + "\\DanhSachChuyenKhoan_Temp.xls";
                System.IO.File.Delete(file);
                ((ToolStripDropDownButton)FormDriver.Button(f, "cmdPrint")).DropDownItems["mnuInDanhSachCK"].PerformClick();
                var cells = new Aspose.Cells.Workbook();
                cells.Open(file);
                var ds = cells.Worksheets[0].Cells;
                int r = Enumerable.Range(2, ds.Rows.Count - 2).Single(i => (string)ds[i, 6].Value == Ma(nv));
                Assert.Equal(new object[] { "Nhan vien thu", 1500000d }, new[] { ds[r, 1].Value, ds[r, 3].Value });
            }
        }

        // The bulk entry's second line of a day whose numbers have reached 99999 gets the number of the first: the save
        // stops there with the service's warning, and keeps the line that was not stored.
        [Fact]
        public void LeaveBulkEntry_ALineTheServiceRefuses_StaysToBeSavedAgain()
        {
            int a = NhanVien(5200000), b = NhanVien(5200000);
            var ngay = new DateTime(2031, 3, 3);
            ServiceAssert.Ok(new QuanLyLuongService().InsertNghiKhongPhep(new NghiKhongPhep { Id = Guid.NewGuid(), SoChungTu = "NKL-310303-99999", NgayChungTu = ngay, NhanVien_Id = a, SoNgayNghi = 1, IsCoPhep = false, ChiNhanh_Id = 1 }));
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = d.Open<Frm_NghiKhongPhep>("Lương", "Nghỉ, vắng");
                FormDriver.Dialog<Frm_NghiKhongPhep_AddMulti>(() => FormDriver.Button(f, "cmdAddMulti").PerformClick(), m =>
                {
                    var grid = (C1FlexGrid)FormDriver.Find(m, "WList");
                    Pick(() => ((Button)FormDriver.Find(m, "cmdAddHangHoa")).PerformClick(), a);
                    grid[1, "NgayChungTu"] = ngay;
                    Pick(() => ((Button)FormDriver.Find(m, "cmdAddHangHoa")).PerformClick(), b);
                    FormDriver.Button(m, "cmdSave").PerformClick();
                    Assert.Equal(new[] { b }, Enumerable.Range(1, grid.Rows.Count - 1).Select(i => (int)grid.Rows[i]["NhanVien_Id"]));
                });
                Assert.Equal(new[] { "Bạn có chắc muốn lưu dữ liệu này?", "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!" }, d.Messages);
            }
        }
    }
}
