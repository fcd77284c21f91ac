/*
 * Balance reply that Services.GetBalance deserialises from the gateway's JSON.
 */
namespace PELTETO.Helper.Rsp
{
    public class GetBalanceRsp
    {
        public decimal Balance { get; set; }
        public CodeResultRsp  CodeResponse { get; set; }
        public string UserID { get; set; }
    }
}
