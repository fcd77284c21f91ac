using System.Security.Cryptography;
using System.Text;

namespace WIN_PROJECT.Common.Sercuritys
{
    /// <summary>Password hashing (the spelling of the class is the one the code uses).</summary>
    public static class Sercuriry
    {
        /// <summary>The MD5 hash of the UTF-8 bytes of the text, as 32 lowercase hex digits.</summary>
        public static string MD5Encrypt(string text)
        {
            using (var md5 = MD5.Create())
            {
                var sb = new StringBuilder();
                foreach (var b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
