/*
 * Calls the gateway's JSON REST service. Each method builds a URL from BaseUrl, fetches it with a
 * WebClient that is disposed after the call, and deserialises the body into a Rsp type with
 * Json.NET. Request objects become query strings through GetQueryString, while the balance and
 * brandname calls put the keys in the path.
 */
using PELTETO.Helper.Request;
using PELTETO.Helper.Rsp;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Reflection;

namespace PELTETO.Helper
{
    public class Services
    {
        // The gateway's address: the appSettings key PELTETO.BaseUrl, else the gateway's own.
        static readonly string BaseUrl = ConfigurationManager.AppSettings["PELTETO.BaseUrl"] ?? "https://rest.pelteto.vn/MainService.svc/json/";
        /// <summary>
        /// Turns the public properties into name=value pairs joined by '&amp;'. It skips null
        /// values, writes enums as their number and escapes each value; for example, SmsType
        /// Brandname_CSKH and Phone "090,091" give SmsType=2 and Phone=090%2C091.
        /// </summary>
        public string GetQueryString(object obj)
        {
            var properties = from p in obj.GetType().GetProperties()
                             where p.GetValue(obj, null) != null
                             select p.Name + "=" + Uri.EscapeDataString(p.PropertyType.IsEnum ? ((int)p.GetValue(obj, null)).ToString() : p.GetValue(obj, null).ToString());

            return String.Join("&", properties.ToArray()); ;
        }
        /// <summary>
        /// Sends the key pair as URL path segments in a GET and parses the JSON body into
        /// GetBalanceRsp.
        /// </summary>
        public GetBalanceRsp GetBalance(string Apikey, string Secretkey)
        {
            using (WebClient client = new WebClient())
            {
                var url = string.Format(BaseUrl + "GetBalance/{0}/{1}", Apikey, Secretkey);
                return JsonConvert.DeserializeObject<GetBalanceRsp>(client.DownloadString(url));
            }
        }
        public GetListBrandnameRsp GetListBrandname(string Apikey, string Secretkey)
        {
            using (WebClient client = new WebClient())
            {
                var url = string.Format(BaseUrl + "GetListBrandname/{0}/{1}", Apikey, Secretkey);
                return JsonConvert.DeserializeObject<GetListBrandnameRsp>(client.DownloadString(url));
            }
        }
        /// <summary>
        /// Every non-null property of the model, including defaults such as Sandbox=0, goes in the
        /// query string of one GET.
        /// </summary>
        public SendMessageRsp SendMessage(SendMessageRequest model)
        {
            using (WebClient client = new WebClient())
            {
                var queryStr = this.GetQueryString(model);
                var url = string.Format(BaseUrl + "SendMultipleMessage_V4_get?{0}"
                    , queryStr);
                return JsonConvert.DeserializeObject<SendMessageRsp>(client.DownloadString(url));
            }
        }
        public GetSmsSentDataRsp GetSmsSentData(GetSmsSentDataRequest model)
        {
            using (WebClient client = new WebClient())
            {
                var queryStr = this.GetQueryString(model);
                var url = string.Format(BaseUrl + "GetSmsSentData?{0}", queryStr);
                // UploadString with an empty body issues a POST, so the parameters go only in the
                // query string.
                return JsonConvert.DeserializeObject<GetSmsSentDataRsp>(client.UploadString(url, ""));
            }
        }
    }
}
