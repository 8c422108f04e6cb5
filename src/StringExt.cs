/*
 * Small static helpers used by the site's pages: the client address, the initial letter of a name,
 * the check for server-executed file types, human-readable file sizes, masking of the last IP
 * segment and a digits-only test.
 */
using System;
using System.Text;
using System.Web;

namespace ValtaLor.Down
{
    /// <summary>
    /// 字符串与请求相关的常用方法
    /// </summary>
    public static class StringExt
    {
        /// <summary>
        /// 客户端IP地址
        /// </summary>
        public static string GetRemoteAddr()
        {
            return HttpContext.Current.Request.UserHostAddress;
        }

        /// <summary>
        /// 名称的首字母（汉字取拼音首字母，按GB2312编码区段）
        /// </summary>
        public static string GetFirstChar(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            // Only the first character after trimming counts. An ASCII character is simply
            // uppercased.
            char c = text.Trim()[0];
            if (c < 128)
            {
                return c.ToString().ToUpper();
            }
            byte[] bytes = Encoding.GetEncoding("gb2312").GetBytes(c.ToString());
            // A character that does not encode to two bytes is returned unchanged.
            if (bytes.Length < 2)
            {
                return c.ToString();
            }
            // The two bytes form one code, high byte first. The 23 letters pair with the 24
            // bounds, so letters[i] covers starts[i] up to but not including starts[i+1]. A code
            // equal to starts[0] gives "A". A code outside all ranges returns the character
            // itself.
            int code = bytes[0] * 256 + bytes[1];
            int[] starts = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290 };
            string letters = "ABCDEFGHJKLMNOPQRSTWXYZ";
            for (int i = letters.Length - 1; i >= 0; i--)
            {
                if (code >= starts[i] && code < starts[i + 1])
                {
                    return letters[i].ToString();
                }
            }
            return c.ToString();
        }

        public static string GetGuid()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 是否为服务器会执行的文件（页面、处理程序、配置和源代码），这类文件不能存进网站目录
        /// </summary>
        public static bool IsServerScript(string fileName)
        {
            // Only the extension is compared, ignoring case, so "Page.ASPX" counts and a name
            // without an extension does not.
            string extension = System.IO.Path.GetExtension(fileName ?? "").ToLower();
            return Array.IndexOf(new string[] { ".aspx", ".ascx", ".ashx", ".asmx", ".asax", ".axd", ".master", ".config", ".cs", ".asp" }, extension) >= 0;
        }

        /// <summary>
        /// 文件大小的显示文字
        /// </summary>
        public static string GetFileSize(int byteCount)
        {
            // Example: 1536 gives "1.50KB", 1048576 gives "1.00MB", 500 gives "500B". The decimal
            // separator follows the current culture.
            if (byteCount >= 1024 * 1024)
            {
                return (byteCount / 1024.0 / 1024.0).ToString("0.00") + "MB";
            }
            if (byteCount >= 1024)
            {
                return (byteCount / 1024.0).ToString("0.00") + "KB";
            }
            return byteCount + "B";
        }

        /// <summary>
        /// 隐藏IP地址的最后一段
        /// </summary>
        public static string ipSecret(string ip)
        {
            int index = (ip ?? "").LastIndexOf('.');
            return index < 0 ? ip : ip.Substring(0, index) + ".*";
        }

        public static bool IsNumber(this string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return false;
            }
            // Any Unicode decimal digit passes, not only 0 to 9. A sign, a decimal point or an
            // empty string gives false.
            foreach (char c in s)
            {
                if (!char.IsDigit(c))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
