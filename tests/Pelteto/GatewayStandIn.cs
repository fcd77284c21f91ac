using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using PeltetoGateway;

namespace WIN_PROJECT.Tests.Pelteto
{
    // The SMS gateway stand-in (stubs/PeltetoGateway), started once in the test process where PELTETO.BaseUrl of the
    // tests' App.config points, with its own accounts file and a fresh record.
    static class GatewayStandIn
    {
        public const string ApiKey = "WINPROJECTKEY", SecretKey = "WINPROJECTSECRET";
        static Gateway _gateway;

        public static void Start()
        {
            if (_gateway != null) return;
            _gateway = new Gateway(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.json"), Path.GetTempFileName());
            _gateway.Start(new Uri(ConfigurationManager.AppSettings["PELTETO.BaseUrl"]).GetLeftPart(UriPartial.Authority));
        }

        // The messages the stand-in has sent, from its record file.
        public static List<SentSms> Record() =>
            File.ReadAllLines(_gateway.RecordFile).Select(JsonConvert.DeserializeObject<SentSms>).ToList();
    }
}
