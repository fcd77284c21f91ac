/*
 * Holds the key pair plus the From and To values that GetSmsSentData sends as query parameters.
 */
namespace PELTETO.Helper.Request
{
    public class GetSmsSentDataRequest
    {
        public GetSmsSentDataRequest()
        {
        }
        public string ApiKey { get; set; }
        public string SecretKey { get; set; }
        public string From { get; set; }
        public string To { get; set; }
    }
}
