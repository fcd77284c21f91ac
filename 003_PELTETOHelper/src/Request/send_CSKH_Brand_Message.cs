namespace PELTETO.Helper.Request
{
    public class SendMessageRequest
    {
        public SendMessageRequest()
        {
            // These defaults are non-null, so they are always sent: CSKH type, live mode, empty
            // RequestId and SendDate.
            SmsType = SMSType.Brandname_CSKH;
            Sandbox = 0;
            RequestId="";
            SendDate="";
        }
        /// <summary>
        /// API Key Mới
        /// </summary>
        public string ApiKey { get; set; }
        /// <summary>
        /// Secret Key Mới
        /// </summary>
        public string SecretKey { get; set; }
        /// <summary>
        /// Loại tin nhắn - Brandname QC = 1 - CSKH = 2 - Đầu cố định = 8. Số 8 thể hiện đầu cố định
        /// </summary>
        public SMSType SmsType { get; set; }
        /// <summary>
        /// Số điện thoại cần gửi tin. Mỗi số điện thoại cách nhau bằng dấu phẩy. Số điện thoại nhận là số dạng 09, 01
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// Nội dung tin nhắn
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// Brandname - Nếu tin QC thì phải giống tên đăng ký - Còn CSKH thì phải là BRANDNAME trắng hoặc khách hàng đăng ký
        /// </summary>
        public string Brandname { get; set; }
        /// <summary>
        /// Sent as a plain integer; the default 0 is always included.
        /// </summary>
        public int Sandbox { get; set; }
        public string RequestId { get; set; }
        /// <summary>
        /// Thời điểm gửi tin nhắn - Tin hẹn giờ (để trống SendDate khi muốn gửi ngay).
        /// </summary>
        public string SendDate { get; set; }
    }
    /// <summary>
    /// Sent by numeric value, so these numbers must match the codes the gateway expects.
    /// </summary>
    public enum SMSType
    {
        Brandname_Quang_Cao = 1,
        Brandname_CSKH = 2,
        Dau_So_Co_Dinh = 8
    }
}
