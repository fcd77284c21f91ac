using System;

namespace WIN_PROJECT.Models.Base
{
    /// <summary>
    /// The SMS gateway account (API key and secret) that the SMS dialog sends with.
    /// </summary>
    public class PELTETOConfig
    {
        public int Id { get; set; }
        public string ApiKey { get; set; }
        public string SecretKey { get; set; }
    }
}
