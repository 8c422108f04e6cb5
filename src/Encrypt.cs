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
    }
}
