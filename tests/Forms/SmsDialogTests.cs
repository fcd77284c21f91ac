using System;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT._PELTETO;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Tests.Pelteto;
using Xunit;

namespace WIN_PROJECT.Tests.Forms
{
    // The SMS dialog frmPELTETO_Msg for a request (ADD, DeNghiId), sending through the gateway stand-in.
    [Collection("Forms")]
    public class SmsDialogTests
    {
        // A customer with two phone numbers and a request of theirs.
        static DeNghi Request()
        {
            using (var db = new QUARIRELEntities())
            {
                var kh = db.DoiTuongs.Add(new DoiTuong { LoaiDoiTuong = (int)LoaiDoiTuong.KhachHang, MaDoiTuong = "KH" + Guid.NewGuid().ToString("N").Substring(0, 8),
                    Ten = "Công ty Ánh Dương", DienThoai = "0901234567", DienThoai2 = "0912345678", HienThi = true, ChiNhanh_Id = 1, NguoiTao_Id = 1, NguoiSua_Id = 1 });
                db.SaveChanges();
                // The number ends in digits, as the program's do: the request form numbers today's requests after it.
                var dn = db.DeNghis.Add(new DeNghi { Id = Guid.NewGuid(), SoChungTu = "DN" + new Random().Next(100000, 1000000), NgayChungTu = DateTime.Today,
                    KhachHang_Id = kh.Id, ChiNhanh_Id = 1, NguoiTao_Id = 1, NguoiSua_Id = 1 });
                db.SaveChanges();
                return dn;
            }
        }

        static frmPELTETO_Msg Open(FormDriver d, DeNghi dn)
        {
            Assert.True(d.Login("admin", "admin"));
            var f = new frmPELTETO_Msg { cFrm_Task = FormTask.ADD, DeNghiId = dn.Id };
            f.Show();
            return f;
        }

        [Fact]
        public void SendForARequest_SavesTheMessageWithTheGatewaysId()
        {
            GatewayStandIn.Start();
            var dn = Request();
            using (var d = new FormDriver())
            {
                var f = Open(d, dn);
                Assert.Equal("0901234567,0912345678", FormDriver.Find(f, "txtPhone").Text);
                Assert.Contains(dn.SoChungTu, FormDriver.Find(f, "txtNoiDung").Text);

                FormDriver.Button(f, "cmdSave").PerformClick();

                var sent = GatewayStandIn.Record().Last();
                Assert.Equal(new[] { "Đã gửi SMS, mã tin nhắn: " + sent.SMSID }, d.Messages);
                Assert.Equal(new[] { "0901234567", "0912345678" }, sent.Phones);
                using (var db = new QUARIRELEntities())
                {
                    var msg = db.SMSMsgs.Single(m => m.ESMSID == sent.SMSID);
                    Assert.Null(msg.ThongBaoLoi);
                    Assert.Equal(sent.Content, msg.NoiDungGoc);
                    Assert.Equal("WINPROJECT", msg.BrandName);
                    var lines = db.SMSMsgChiTiets.Where(p => p.SMSMsg_Id == msg.Id).OrderBy(p => p.LineIndex).ToList();
                    Assert.Equal(sent.Phones, lines.Select(p => p.Phone));
                    Assert.All(lines, p => Assert.Equal(dn.Id, p.DeNghi_Id));
                }
                Assert.False(FormDriver.Button(f, "cmdSave").Enabled);
            }
        }

        [Fact]
        public void RefusedByTheGateway_SavesTheMessageWithItsError()
        {
            GatewayStandIn.Start();
            var dn = Request();
            using (var d = new FormDriver())
            {
                var f = Open(d, dn);
                FormDriver.Find(f, "txtNoiDung").Text = new string('a', 423);

                FormDriver.Button(f, "cmdSave").PerformClick();

                Assert.Equal(new[] { "Gửi SMS không thành công: 131 - Tin_Nhan_Brandname_Do_Dai_Toi_Da_422_Ky_Tu" }, d.Messages);
                using (var db = new QUARIRELEntities())
                {
                    var msg = (from m in db.SMSMsgs join ct in db.SMSMsgChiTiets on m.Id equals ct.SMSMsg_Id where ct.DeNghi_Id == dn.Id select m).Distinct().Single();
                    Assert.Null(msg.ESMSID);
                    Assert.Equal("131 - Tin_Nhan_Brandname_Do_Dai_Toi_Da_422_Ky_Tu", msg.ThongBaoLoi);
                }
            }
        }
    }
}
