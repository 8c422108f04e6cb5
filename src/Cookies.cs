/*
 * Static helpers for the current request's cookies and session, all going through
 * HttpContext.Current, so they only work while a request is being handled.
 */
using System.Web;

namespace ValtaLor.Provider
{
    /// <summary>
    /// Cookie 与 Session 的读写
    /// </summary>
    public static class Cookies
    {
        public static HttpCookie Get(string name)
        {
            return HttpContext.Current.Request.Cookies[name];
        }

        /// <summary>
        /// 写入响应；同一请求里的 Request.Cookies 也能读到（ASP.NET 如此，Mono 不会自动这样做）
        /// </summary>
        public static void Save(HttpCookie cookie)
        {
            HttpContext.Current.Response.Cookies.Set(cookie);
            // Also setting the request collection lets later Get calls in the same request see the
            // new value.
            HttpContext.Current.Request.Cookies.Set(cookie);
        }

        public static object SessionsGet(string key)
        {
            return HttpContext.Current.Session[key];
        }

        public static void SessionsSet(string key, object value)
        {
            HttpContext.Current.Session[key] = value;
        }

        /// <summary>
        /// Remove acts on the session, not on cookies.
        /// </summary>
        public static void Remove(string key)
        {
            HttpContext.Current.Session.Remove(key);
        }
    }
}
