/*
 * Small string helpers: doubling quotes for SQL literals, HTML encoding, cutting text between two
 * markers and stripping tags to plain text.
 */
using System.Text.RegularExpressions;
using System.Web;

namespace ValtaLor.Provider.Text
{
    /// <summary>
    /// 字符串处理
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// SQL 字符串中的单引号转义
        /// </summary>
        public static string SqlEncode(string s)
        {
            // Each quote is doubled, so it's becomes it''s inside a SQL literal.
            return s == null ? null : s.Replace("'", "''");
        }

        public static string HtmlEncode(string s)
        {
            return HttpUtility.HtmlEncode(s);
        }

        /// <summary>
        /// 截取两个标记之间的文字，找不到时返回空字符串
        /// </summary>
        public static string CollectIntercept(string source, string startMarker, string endMarker)
        {
            int start = source.IndexOf(startMarker);
            if (start < 0)
            {
                return "";
            }
            start += startMarker.Length;
            // The end marker is searched only after the start marker, so "a[b]c" with "[" and "]"
            // gives start 2, end 3 and the result "b".
            int end = source.IndexOf(endMarker, start);
            return end < 0 ? "" : source.Substring(start, end - start);
        }

        /// <summary>
        /// 去掉HTML标记，只留文字
        /// </summary>
        public static string HtmlNoStandard(string html)
        {
            // Tags are removed before entities are decoded, so &lt;b&gt; survives as the text <b>
            // instead of being stripped.
            return HttpUtility.HtmlDecode(Regex.Replace(html ?? "", "<[^>]*>", "")).Trim();
        }
    }
}
