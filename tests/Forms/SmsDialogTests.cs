using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT._PELTETO;
using WIN_PROJECT.KhoHang;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Tests.Pelteto;
using WIN_PROJECT.Tests.Services;
using Xunit;

namespace WIN_PROJECT.Tests.Forms
{
    // The SMS dialog frmPELTETO_Msg as the request list Frm_DeNghiList opens it from its context menu ("Gửi SMS thông
    // báo Có hàng", "SMS đã gửi"), sending through the gateway stand-in.
    [Collection("Forms")]
    public class SmsDialogTests
    {
        /// <summary>
        /// One shared instance, so successive calls draw different phone and request numbers.
        /// </summary>
        static readonly Random Rnd = new Random();
        // The requests' day: numbered "DN-yyMMdd-nnnnn" as the request form numbers them, on a day of their own.
        static readonly DateTime Ngay = new DateTime(2028, 3, 9, 10, 0, 0);

        // A customer with two phone numbers (a customer's numbers are unique) and a request of theirs with one line, done
        // or not.
        static DeNghi Request(bool hoanTat, out string[] phones)
        {
            // Eight hex characters of a GUID make the customer's code and name unique.
            string so = Guid.NewGuid().ToString("N").Substring(0, 8);
            // Each number is a two-digit prefix plus eight digits from 10000000 to 99999998,
            // because Next's upper bound is exclusive; the different prefixes keep the customer's
            // two numbers from ever matching each other.
            phones = new[] { "09" + Rnd.Next(10000000, 99999999), "08" + Rnd.Next(10000000, 99999999) };
            var kh = new DoiTuong { LoaiDoiTuong = (int)LoaiDoiTuong.KhachHang, MaDoiTuong = "KH" + so, Ten = "Công ty Ánh Dương " + so,
                DienThoai = phones[0], DienThoai2 = phones[1], LoaiKhachHang = LoaiKhachHang.KhachCongNo, HienThi = true, ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new DoiTuongService().InsertKhachHang(kh));
            // The "280309" in the number matches Ngay, followed by five random digits from 10000
            // to 99998.
            var dn = new DeNghi { Id = Guid.NewGuid(), ChiNhanh_Id = 1, SoChungTu = "DN-280309-" + Rnd.Next(10000, 99999), NgayChungTu = Ngay, NhanVien_Id = 1, KhachHang_Id = kh.Id };
            // IsInHoanTat marks the single line as done or not, which decides whether the menu
            // lets an SMS be sent.
            var line = new DeNghiChiTiet { Id = Guid.NewGuid(), DeNghi_Id = dn.Id, LineNo = 1, NgayThang = DateTime.Now, ChatLieu_Id = 1, LoaiMayIn_Id = 1, SoLuong = 1, IsInHoanTat = hoanTat };
            ServiceAssert.Ok(new DeNghiService().InsertDeNghi(dn, new List<DeNghiChiTiet> { line }));
            return dn;
        }

        // The request list from the main window's menu, with the request's row current.
        static Frm_DeNghiList List(FormDriver d, DeNghi dn)
        {
            // Every test that uses List logs in through it.
            Assert.True(d.Login("admin", "admin"));
            var f = d.Open<Frm_DeNghiList>("Kho hàng", "Đề nghị");
            ((DateTimePicker)FormDriver.Find(f, "txtTuNgay")).Value = Ngay.Date;
            ((DateTimePicker)FormDriver.Find(f, "txtDenNgay")).Value = Ngay.Date.AddDays(1);
            // The date range runs from Ngay's date to the next day, so it takes in the request
            // made at 10:00.
            FormDriver.Button(f, "cmdRefresh").PerformClick();
            // Makes the request's row, found by Id, the current row that the menu acts on.
            FormDriver.SelectRow((C1FlexGrid)FormDriver.Find(f, "WList"), "Id", dn.Id);
            return f;
        }

        // The row's context menu as it opens.
        static ToolStripItemCollection Menu(Frm_DeNghiList f)
        {
            var menu = ((C1FlexGrid)FormDriver.Find(f, "WList")).ContextMenuStrip;
            // Invokes the menu's Opening handler as showing the menu would, so items such as the
            // sent-SMS list reflect the current row before they are used.
            FormDriver.Raise(f, "contextMenuStrip1_Opening", menu, new CancelEventArgs());
            return menu.Items;
        }

        static List<SMSMsg> Saved(DeNghi dn)
        {
            // Finds messages through any of their detail lines for this request; Distinct is
            // needed because a message sent to two phones joins twice.
            using (var db = new QUARIRELEntities())
                return (from m in db.SMSMsgs join ct in db.SMSMsgChiTiets on m.Id equals ct.SMSMsg_Id where ct.DeNghi_Id == dn.Id select m).Distinct().ToList();
        }

        [Fact]
        public void CompletedRequest_GoodsAvailableSms_IsSentSavedAndListedUnderSmsSent()
        {
            GatewayStandIn.Start();
            var dn = Request(hoanTat: true, out var phones);
            using (var d = new FormDriver())
            {
                var f = List(d, dn);
                // The click opens the dialog, and the callback runs while the dialog is shown.
                FormDriver.Dialog<frmPELTETO_Msg>(() => Menu(f)["mnuSendSMS"].PerformClick(), m =>
                {
                    // Both of the customer's phones are filled in, joined with a comma and in
                    // their stored order.
                    Assert.Equal(string.Join(",", phones), FormDriver.Find(m, "txtPhone").Text);
                    Assert.Contains(dn.SoChungTu, FormDriver.Find(m, "txtNoiDung").Text);
                    FormDriver.Button(m, "cmdSave").PerformClick();
                });

                var sent = GatewayStandIn.Record().Last();
                // The success message carries the message code returned by the gateway.
                Assert.Equal(new[] { "Đã gửi SMS, mã tin nhắn: " + sent.SMSID }, d.Messages);
                Assert.Equal(phones, sent.Phones);
                var msg = Saved(dn).Single();
                // A successful send is saved with the gateway's code, no error text, the content
                // as sent and the brand name.
                Assert.Equal((sent.SMSID, null, sent.Content, "WINPROJECT"), (msg.ESMSID, msg.ThongBaoLoi, msg.NoiDungGoc, msg.BrandName));
                using (var db = new QUARIRELEntities())
                    Assert.Equal(sent.Phones, db.SMSMsgChiTiets.Where(p => p.SMSMsg_Id == msg.Id).OrderBy(p => p.LineIndex).Select(p => p.Phone));

                // "SMS đã gửi" lists the message once and opens it read-only.
                var item = ((ToolStripMenuItem)Menu(f)["mnuListSMS"]).DropDownItems.Cast<ToolStripItem>().Single();
                // The single item under the sent-SMS list shows the message's gateway code.
                Assert.Contains(sent.SMSID, item.Text);
                FormDriver.Dialog<frmPELTETO_Msg>(() => item.PerformClick(), v =>
                {
                    Assert.Equal((sent.SMSID, string.Join(",", phones)), (FormDriver.Find(v, "txtESMSID").Text, FormDriver.Find(v, "txtPhone").Text));
                    // Opened from the list, the dialog shows the saved message but its save button
                    // is disabled.
                    Assert.False(FormDriver.Button(v, "cmdSave").Enabled);
                });
            }
        }

        [Fact]
        public void UnfinishedRequest_IsRefused_AndAGatewayRefusalIsSavedWithItsCode()
        {
            GatewayStandIn.Start();
            // One request has an unfinished line and the other is done; the finished one is used
            // after the refusal.
            var open = Request(hoanTat: false, out _);
            var done = Request(hoanTat: true, out _);
            using (var d = new FormDriver())
            {
                var f = List(d, open);
                Menu(f)["mnuSendSMS"].PerformClick();
                // The refusal comes straight from the menu, with no dialog opened and nothing
                // saved.
                Assert.Equal(new[] { "Phiếu đề nghị chưa hoàn tất tất cả các hạng mục công việc, không thể gửi SMS!" }, d.Messages);
                Assert.Empty(Saved(open));

                // Clears the messages so the next assert sees only those from the send.
                d.Messages.Clear();
                FormDriver.SelectRow((C1FlexGrid)FormDriver.Find(f, "WList"), "Id", done.Id);
                FormDriver.Dialog<frmPELTETO_Msg>(() => Menu(f)["mnuSendSMS"].PerformClick(), m =>
                {
                    FormDriver.Find(m, "txtNoiDung").Text = new string('a', 423);
                    FormDriver.Button(m, "cmdSave").PerformClick();
                });

                // The failure message gives the gateway's code and text after its fixed prefix.
                Assert.Equal(new[] { "Gửi SMS không thành công: 131 - Tin_Nhan_Brandname_Do_Dai_Toi_Da_422_Ky_Tu" }, d.Messages);
                var msg = Saved(done).Single();
                // The failed send is still saved, with no gateway message code and with the
                // refusal kept as ThongBaoLoi.
                Assert.Equal((null, "131 - Tin_Nhan_Brandname_Do_Dai_Toi_Da_422_Ky_Tu"), (msg.ESMSID, msg.ThongBaoLoi));
            }
        }
    }
}
