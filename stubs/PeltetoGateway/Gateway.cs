// Stand-in for the SMS brand-name gateway's server (the service that PELTETO.Helper.Services calls), for runs and tests
// on this machine. An HTTP server on 127.0.0.1 with the four routes of the client under /MainService.svc/json/:
//   GET  GetBalance/{ApiKey}/{SecretKey}            {"Balance", "CodeResponse", "UserID"}
//   GET  GetListBrandname/{ApiKey}/{SecretKey}      {"CodeResponse", "ListBrandName": [{"Brandname", "Type"}]}
//   GET  SendMultipleMessage_V4_get?ApiKey=&SecretKey=&SmsType=&Phone=&Content=&Brandname=&Sandbox=&RequestId=&SendDate=
//                                                   {"CodeResult", "CountRegenerate", "SMSID"}
//   POST GetSmsSentData?ApiKey=&SecretKey=&From=&To= {"CodeResponse", "ListSms": [the messages sent in that time]}
// The accounts (key, secret, balance, price of a message, brand names) come from a JSON data file; balances then live
// in memory. A refusal is the gateway's own code with HTTP 200. Each message sent gets an id, is charged its price for
// each phone number and is appended as one JSON line to the record file (emptied at start). Replies are UTF-8 JSON.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace PeltetoGateway
{
    public class Account
    {
        public string UserID, ApiKey, SecretKey;
        public decimal Balance, Price;
        public bool Locked;
        public List<Brand> Brandnames = new List<Brand>();
    }

    public class Brand
    {
        public string Brandname;
        public int Type;
    }

    public class SentSms
    {
        public string SMSID, UserID, Brandname, Content, SendDate;
        public int SmsType;
        public List<string> Phones;
        public decimal Charged;
        public DateTime Time;
    }

    public class Gateway
    {
        // The gateway's codes (PELTETO.Helper.Rsp.CodeResultRsp).
        const int Ok = 100, UnknownError = 99, LoginFailed = 101, Locked = 102, NoBalance = 103, NoBrandname = 104,
            BadType = 118, TooFewNumbers = 119, TooLong = 131, NoFixedPrefix = 132, BadTime = 140;
        const string Root = "/MainService.svc/json/";
        static readonly string[] DateFormats = { "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy HH:mm", "dd/MM/yyyy", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd" };

        readonly List<Account> _accounts;
        readonly List<SentSms> _sent = new List<SentSms>();
        readonly object _lock = new object();
        HttpListener _listener;

        public string Url { get; private set; }
        public string RecordFile { get; }

        public Gateway(string accountsFile, string recordFile)
        {
            _accounts = JsonConvert.DeserializeObject<List<Account>>(File.ReadAllText(accountsFile));
            RecordFile = recordFile;
        }

        // url: the server's root, e.g. http://127.0.0.1:58080/
        public void Start(string url)
        {
            Url = url.EndsWith("/") ? url : url + "/";
            File.WriteAllText(RecordFile, "");
            _listener = new HttpListener();
            _listener.Prefixes.Add(Url);
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = _listener.GetContext(); } catch (Exception) { return; }
                    Answer(ctx);
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop() => _listener.Close();

        void Answer(HttpListenerContext ctx)
        {
            var path = ctx.Request.Url.AbsolutePath;
            object reply = null;
            if (path.StartsWith(Root))
            {
                var parts = path.Substring(Root.Length).Split('/').Select(Uri.UnescapeDataString).ToArray();
                var query = Query(ctx.Request.Url.Query);
                bool get = ctx.Request.HttpMethod == "GET";
                lock (_lock)
                {
                    if (get && parts.Length == 3 && parts[0] == "GetBalance") reply = GetBalance(parts[1], parts[2]);
                    else if (get && parts.Length == 3 && parts[0] == "GetListBrandname") reply = GetListBrandname(parts[1], parts[2]);
                    else if (get && parts.Length == 1 && parts[0] == "SendMultipleMessage_V4_get") reply = Send(query);
                    else if (ctx.Request.HttpMethod == "POST" && parts.Length == 1 && parts[0] == "GetSmsSentData") reply = GetSmsSentData(query);
                }
            }
            var body = Encoding.UTF8.GetBytes(reply == null ? "{}" : JsonConvert.SerializeObject(reply));
            ctx.Response.StatusCode = reply == null ? 404 : 200;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }

        static Dictionary<string, string> Query(string query)
        {
            var d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var pair in query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int i = pair.IndexOf('=');
                string Decode(string s) => Uri.UnescapeDataString(s.Replace('+', ' '));
                d[Decode(i < 0 ? pair : pair.Substring(0, i))] = i < 0 ? "" : Decode(pair.Substring(i + 1));
            }
            return d;
        }

        // The account of the key and secret, or the refusal: 101 when they match none, 102 when it is locked.
        int Login(string apiKey, string secretKey, out Account account)
        {
            account = _accounts.FirstOrDefault(a => a.ApiKey == apiKey && a.SecretKey == secretKey);
            return account == null ? LoginFailed : account.Locked ? Locked : Ok;
        }

        object GetBalance(string apiKey, string secretKey)
        {
            int code = Login(apiKey, secretKey, out var a);
            return code != Ok ? (object)new { CodeResponse = code } : new { Balance = a.Balance, CodeResponse = code, UserID = a.UserID };
        }

        object GetListBrandname(string apiKey, string secretKey)
        {
            int code = Login(apiKey, secretKey, out var a);
            return code != Ok ? (object)new { CodeResponse = code } : new { CodeResponse = code, ListBrandName = a.Brandnames };
        }

        object Send(Dictionary<string, string> q)
        {
            string V(string key) => q.TryGetValue(key, out var v) ? v : "";
            object Refuse(int c) => new { CodeResult = c, CountRegenerate = 0, SMSID = (string)null };
            int code = Login(V("ApiKey"), V("SecretKey"), out var a);
            if (code != Ok) return Refuse(code);

            int.TryParse(V("SmsType"), out int type);
            var phones = V("Phone").Split(',').Select(p => p.Trim()).Where(p => p.Length > 0).Distinct().ToList();
            string content = V("Content"), sendDate = V("SendDate");
            decimal cost = V("Sandbox") == "1" ? 0 : a.Price * phones.Count;
            if (type != 1 && type != 2 && type != 8) code = BadType;
            else if (type == 8) code = NoFixedPrefix; // no account here has the fixed prefix 8755
            else if (!a.Brandnames.Any(b => b.Brandname == V("Brandname") && b.Type == type)) code = NoBrandname;
            else if (phones.Count == 0 || content.Length == 0) code = UnknownError;
            else if (type == 1 && phones.Count < 20) code = TooFewNumbers;
            else if (content.Length > 422) code = TooLong;
            else if (sendDate.Length > 0 && !DateTime.TryParseExact(sendDate, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
                code = BadTime;
            else if (a.Balance < cost) code = NoBalance;
            if (code != Ok) return Refuse(code);

            a.Balance -= cost;
            var sms = new SentSms
            {
                SMSID = Guid.NewGuid().ToString(), UserID = a.UserID, Brandname = V("Brandname"), SmsType = type,
                Phones = phones, Content = content, SendDate = sendDate, Charged = cost, Time = DateTime.Now
            };
            _sent.Add(sms);
            File.AppendAllText(RecordFile, JsonConvert.SerializeObject(sms) + "\n");
            return new { CodeResult = Ok, CountRegenerate = 0, sms.SMSID };
        }

        // The account's messages sent from From to To (either may be empty).
        object GetSmsSentData(Dictionary<string, string> q)
        {
            int code = Login(q.TryGetValue("ApiKey", out var k) ? k : "", q.TryGetValue("SecretKey", out var s) ? s : "", out var a);
            if (code != Ok) return new { CodeResponse = code };
            DateTime? Date(string key) => q.TryGetValue(key, out var v) && DateTime.TryParseExact(v, DateFormats,
                CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : (DateTime?)null;
            DateTime? from = Date("From"), to = Date("To");
            if (to.HasValue && to.Value.TimeOfDay == TimeSpan.Zero) to = to.Value.AddDays(1);
            return new
            {
                CodeResponse = Ok,
                ListSms = _sent.Where(m => m.UserID == a.UserID && (from == null || m.Time >= from) && (to == null || m.Time < to)).ToList()
            };
        }
    }
}
