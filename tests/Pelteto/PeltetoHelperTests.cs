/*
 * Drives PELTETO.Helper.Services through a brand-name SMS send and its refusals against
 * GatewayStandIn. The tests read back GatewayStandIn's record of messages and its balance to check
 * what the gateway received and charged. Every call carries the GatewayStandIn keys unless a test
 * swaps one for a wrong value.
 */
using System.Linq;
using PELTETO.Helper.Request;
using PELTETO.Helper.Rsp;
using Xunit;

namespace WIN_PROJECT.Tests.Pelteto
{
    // PELTETO.Helper.Services' four calls against the gateway stand-in, at the address of the tests' App.config.
    public class PeltetoHelperTests
    {
        readonly PELTETO.Helper.Services _services = new PELTETO.Helper.Services();

        /// <summary>
        /// xUnit builds a new instance for every test, so Start runs before each one.
        /// </summary>
        public PeltetoHelperTests() => GatewayStandIn.Start();

        /// <summary>
        /// Two numbers in one comma-separated Phone field make one send go to two recipients.
        /// </summary>
        SendMessageRequest Message(string content) => new SendMessageRequest
        {
            ApiKey = GatewayStandIn.ApiKey, SecretKey = GatewayStandIn.SecretKey, Phone = "0901234567,0912345678",
            Content = content, Brandname = "WINPROJECT"
        };

        [Fact]
        public void Send_GetsAnId_IsRecordedAndTakesItsPriceOffTheBalance()
        {
            var brands = _services.GetListBrandname(GatewayStandIn.ApiKey, GatewayStandIn.SecretKey);
            Assert.Equal(CodeResultRsp.Request_Thanh_Cong, brands.CodeResponse);
            Assert.Contains(brands.ListBrandName, b => b.Brandname == "WINPROJECT" && b.Type == (int)SMSType.Brandname_CSKH);
            var before = _services.GetBalance(GatewayStandIn.ApiKey, GatewayStandIn.SecretKey);
            Assert.Equal(CodeResultRsp.Request_Thanh_Cong, before.CodeResponse);

            var sent = _services.SendMessage(Message("Hàng đã có, mời quý khách đến nhận & thanh toán"));

            Assert.Equal(CodeResultRsp.Request_Thanh_Cong, sent.CodeResult);
            Assert.False(string.IsNullOrEmpty(sent.SMSID));
            var record = GatewayStandIn.Record().Single(m => m.SMSID == sent.SMSID);
            Assert.Equal("Hàng đã có, mời quý khách đến nhận & thanh toán", record.Content);
            Assert.Equal(new[] { "0901234567", "0912345678" }, record.Phones);
            // Two recipients at 800 each, so the balance must drop by exactly 1600.
            Assert.Equal(before.Balance - 2 * 800, _services.GetBalance(GatewayStandIn.ApiKey, GatewayStandIn.SecretKey).Balance);
            // This call only has to return without throwing; empty From and To are passed and its
            // result is not read.
            _services.GetSmsSentData(new GetSmsSentDataRequest { ApiKey = GatewayStandIn.ApiKey, SecretKey = GatewayStandIn.SecretKey, From = "", To = "" });
        }

        [Fact]
        public void WrongKey_TooLongMessage_AndUnknownBrandname_AreRefusedWithTheGatewaysCodes()
        {
            // A wrong secret key or a wrong API key is refused as a failed login, for the balance
            // and brand-name queries as for sending.
            Assert.Equal(CodeResultRsp.Dang_Nhap_That_Bai, _services.GetBalance(GatewayStandIn.ApiKey, "wrong").CodeResponse);
            Assert.Equal(CodeResultRsp.Dang_Nhap_That_Bai, _services.GetListBrandname("wrong", GatewayStandIn.SecretKey).CodeResponse);
            var wrongKey = Message("Hàng đã có");
            wrongKey.SecretKey = "wrong";
            Assert.Equal(CodeResultRsp.Dang_Nhap_That_Bai, _services.SendMessage(wrongKey).CodeResult);
            // The balance is read after the refused logins, so the later comparison covers only
            // the too-long and unknown-brand sends.
            var balance = _services.GetBalance(GatewayStandIn.ApiKey, GatewayStandIn.SecretKey).Balance;

            // 423 characters is one over the 422 the gateway allows, so the send is refused and
            // gets no SMSID.
            var tooLong = _services.SendMessage(Message(new string('a', 423)));
            var unknownBrand = Message("Hàng đã có");
            unknownBrand.Brandname = "KHONGCO";

            Assert.Equal(CodeResultRsp.Tin_Nhan_Brandname_Do_Dai_Toi_Da_422_Ky_Tu, tooLong.CodeResult);
            Assert.Null(tooLong.SMSID);
            Assert.Equal(CodeResultRsp.Brandname_Khong_Ton_Tai_Hoac_Da_Huy, _services.SendMessage(unknownBrand).CodeResult);
            // Neither refused send may take anything off the balance.
            Assert.Equal(balance, _services.GetBalance(GatewayStandIn.ApiKey, GatewayStandIn.SecretKey).Balance);
        }
    }
}
