using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace BralaRia.ClassManager
{
    public static class PubConstant
    {
        /// <summary>The appSettings value of web.config, or "" when the key is missing.</summary>
        public static string GetAppString(string key)
        {
            return ConfigurationManager.AppSettings[key] ?? "";
        }

        /// <summary>The MD5 of the UTF-8 text as lower-case hex.</summary>
        public static string md5(string s)
        {
            using (MD5 h = MD5.Create())
            {
                var sb = new StringBuilder();
                foreach (byte b in h.ComputeHash(Encoding.UTF8.GetBytes(s ?? ""))) sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
