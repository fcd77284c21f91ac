/*
 * Reply type that Services.GetSmsSentData deserialises the gateway's answer into.
 */
namespace PELTETO.Helper.Rsp
{
    public class GetSmsSentDataRsp
    {
        public GetSmsSentDataRsp()
        {

        }
    }
}
