/*
 * Writes script blocks straight into the current response to alert, close or redirect the window,
 * or open a popup; messages, URLs and titles pass through Quote to form single-quoted JavaScript
 * strings.
 */
using System.Web;

namespace ValtaLor.Provider.Text
{
    /// <summary>
    /// 向客户端输出脚本
    /// </summary>
    public static class Js
    {
        private static void Write(string script)
        {
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">" + script + "</script>");
        }

        private static string Quote(string message)
        {
            // Null becomes empty; single quotes are escaped, carriage returns dropped and newlines
            // turned into \n, so "it's\r\nok" becomes 'it\'s\nok'.
            return "'" + (message ?? "").Replace("'", "\\'").Replace("\r", "").Replace("\n", "\\n") + "'";
        }

        public static void Alert(string message)
        {
            Write("alert(" + Quote(message) + ");");
        }

        public static void AlertAndClose(string message)
        {
            Write("alert(" + Quote(message) + ");window.close();");
        }

        public static void AlertAndChangUrl(string message, string url)
        {
            Write("alert(" + Quote(message) + ");location.href=" + Quote(url) + ";");
        }

        public static void AutoCloseWin(int seconds)
        {
            // Seconds become milliseconds for setTimeout, so 3 gives 3000.
            Write("setTimeout('window.close()'," + seconds * 1000 + ");");
        }

        public static void OpenModalDialog(string url, int width, int height, string title)
        {
            Write("window.open(" + Quote(url) + "," + Quote(title) + ",'width=" + width + ",height=" + height + "');");
        }
    }
}
