/*
 * Reply that Services.SendMessage deserialises, carrying CodeResult, CountRegenerate and SMSID.
 */
namespace PELTETO.Helper.Rsp
{
    public class SendMessageRsp
    {
        public CodeResultRsp CodeResult { get; set; }
        public int CountRegenerate { get; set; }
        public string SMSID { get; set; }
    }
}
