using System.Security.Cryptography;
using System.Text;

namespace ValtaLor.Provider.Security
{
    public static class Encrypt
    {
        /// <summary>
        /// MD5（UTF-8，32位大写十六进制）
        /// </summary>
        public static string Md5(string s)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(s ?? "")))
                {
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// HMAC-SHA256（UTF-8，64位大写十六进制）
        /// </summary>
        public static string Hmac(string key, string s)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key ?? "")))
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hmac.ComputeHash(Encoding.UTF8.GetBytes(s ?? "")))
                {
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }
    }
}
