/*
 * Hashes strings to uppercase hexadecimal: MD5 gives 32 characters and HMAC-SHA256 gives 64. Text
 * and key are encoded as UTF-8, and a null string or key counts as empty.
 */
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
                return Hex(md5.ComputeHash(Encoding.UTF8.GetBytes(s ?? "")));
            }
        }

        /// <summary>
        /// HMAC-SHA256（UTF-8，64位大写十六进制）
        /// </summary>
        public static string Hmac(string key, string s)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key ?? "")))
            {
                return Hex(hmac.ComputeHash(Encoding.UTF8.GetBytes(s ?? "")));
            }
        }

        /// <summary>
        /// Each byte becomes two uppercase hex digits, for example 10 becomes "0A", so the output
        /// is twice the hash length.
        /// </summary>
        private static string Hex(byte[] hash)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
