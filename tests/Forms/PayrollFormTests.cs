using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.QuanLyLuong;
using WIN_PROJECT.Services;
using WIN_PROJECT.Tests.Services;
using Xunit;

namespace WIN_PROJECT.Tests.Forms
{
    // The payroll forms of the main window's Lương menu.
    [Collection("Forms")]
    public class PayrollFormTests
    {
        // A staff record of branch 1 with its base salary (DoiTuong Id = LuongCoBan Id).
        internal static int NhanVien(decimal luong, decimal phuCap = 0, decimal tienBaoHiem = 0)
        {
            var nv = ServiceAssert.Ok(new DoiTuongService().InsertNhanVien(new DoiTuong
            {
                LoaiDoiTuong = 3, MaDoiTuong = "T" + Guid.NewGuid().ToString("N").Substring(0, 9), Ten = "Nhân viên thử",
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
                    FormDriver.Button(m, "cmdSave").PerformClick();
                });
                Assert.Equal(new[] { "Bạn có chắc muốn lưu dữ liệu này?", "Đã thêm mới xong!" }, d.Messages);
            }
            using (var db = new QUARIRELEntities())
            {
                var slip = db.NghiKhongPheps.Single(x => x.NhanVien_Id == nv);
                Assert.Equal(0.5m, slip.SoNgayNghi);
                Assert.StartsWith("NKL-" + DateTime.Today.ToString("yyMMdd") + "-", slip.SoChungTu);
            }
        }
    }
}
