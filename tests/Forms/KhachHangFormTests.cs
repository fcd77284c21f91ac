/*
 * Drives the customer form through one full cycle: add a customer, give it a delivery address,
 * edit it, remove the address and delete it. After each step the result is read back from the
 * database, either through a new entity context or through the customer service. A fresh random
 * code keeps this customer apart from rows left by other runs.
 */
using System;
using System.Linq;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.DoiTuongs;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Services;
using Xunit;

namespace WIN_PROJECT.Tests.Forms
{
    // The customer catalogue Frm_KhachHang, opened from the main window's menu and driven through its toolbar and
    // its address buttons.
    [Collection("Forms")]
    public class KhachHangFormTests
    {
        /// <summary>
        /// Opens a new context on every call, so it reads what the form has committed rather than
        /// an entity cached earlier; it returns null once no row has the code.
        /// </summary>
        static DoiTuong Saved(string ma)
        {
            using (var db = new QUARIRELEntities()) return db.DoiTuongs.SingleOrDefault(p => p.MaDoiTuong == ma);
        }

        [Fact]
        public void Customer_AddedWithAnAddress_EditedAndDeleted()
        {
            // "KH" plus ten hex characters of a new GUID gives a code unique to this run, so
            // SingleOrDefault by MaDoiTuong finds only this customer.
            string ma = "KH" + Guid.NewGuid().ToString("N").Substring(0, 10);
            using (var d = new FormDriver())
            {
                Assert.True(d.Login("admin", "admin"));
                var f = d.Open<Frm_KhachHang>("Danh mục", "Khách hàng");
                FormDriver.Button(f, "cmdAdd").PerformClick();
                FormDriver.Find(f, "txtMa").Text = ma;
                FormDriver.Find(f, "txtTen").Text = "Công ty In " + ma;
                FormDriver.Find(f, "txtDiaChi").Text = "12 Nguyễn Huệ";
                FormDriver.Find(f, "txtHanMucNo").Text = "5000000";
                FormDriver.Button(f, "cmdSave").PerformClick();
                Assert.Empty(d.Messages);
                var kh = Saved(ma);
                // The credit limit typed as the text "5000000" comes back as the decimal 5000000m.
                Assert.Equal(("Công ty In " + ma, "12 Nguyễn Huệ", 5000000m, 1), (kh.Ten, kh.DiaChi, kh.HanMucNo, kh.LoaiKhachHang));

                // A delivery address: the request form offers it, then the customer's own.
                FormDriver.Find(f, "txtDiaChiMoi").Text = "Kho 3, KCN Tân Bình";
                ((System.Windows.Forms.Button)FormDriver.Find(f, "cmdThemDiaChi")).PerformClick();
                // The service lists the newly added delivery address first and the customer's own
                // DiaChi last.
                Assert.Equal(new[] { "Kho 3, KCN Tân Bình", "12 Nguyễn Huệ" }, new DoiTuongService().GetListDiaChiKhachHangToGiaoHang(kh.Id).ObjectValue.Select(x => x.DiaChi));

                FormDriver.Button(f, "cmdEdit").PerformClick();
                FormDriver.Find(f, "txtTen").Text = "Công ty In (sửa) " + ma;
                FormDriver.Button(f, "cmdSave").PerformClick();
                Assert.Equal("Công ty In (sửa) " + ma, Saved(ma).Ten);

                ((C1FlexGrid)FormDriver.Find(f, "WListDiaChi")).Row = 1;
                ((System.Windows.Forms.Button)FormDriver.Find(f, "cmdXoaDiaChi")).PerformClick();
                Assert.Equal(new[] { "12 Nguyễn Huệ" }, new DoiTuongService().GetListDiaChiKhachHangToGiaoHang(kh.Id).ObjectValue.Select(x => x.DiaChi));

                FormDriver.Button(f, "cmdDel").PerformClick();
                Assert.Null(Saved(ma));
                // The first save was checked to raise no message, so both recorded messages come
                // from the later steps, ending with the delete.
                Assert.Equal(2, d.Messages.Count);
            }
        }
    }
}
