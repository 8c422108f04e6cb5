/*
 * On each request the module loads rules from Config/rewrite.xml, caches them until that file
 * changes, and passes the request path through the rules in order, each match rewriting the
 * previous result. The handler factory compiles and runs the .aspx page named like the requested
 * file.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Xml;

namespace ValtaLor.Provider.Web
{
    /// <summary>
    /// 伪静态：按 Config/rewrite.xml 的规则（系统参数页面生成）重写请求地址
    /// </summary>
    public class RewriteModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.BeginRequest += new EventHandler(OnBeginRequest);
        }

        public void Dispose()
        {
        }

        private static XmlNodeList GetRules()
        {
            string path = HttpRuntime.AppDomainAppPath + "Config/rewrite.xml";
            // The node list is cached with a dependency on the XML file, so editing it drops the
            // entry and the next request reloads it.
            if (Cache.GetCache("rewriteRules") == null)
            {
                if (!System.IO.File.Exists(path))
                {
                    // With no rules file, null tells OnBeginRequest to leave the request alone.
                    return null;
                }
                XmlDocument doc = new XmlDocument();
                // Without a resolver, external DTDs and entities are not fetched while loading.
                doc.XmlResolver = null;
                doc.Load(path);
                Cache.SetCache("rewriteRules", doc.DocumentElement.SelectNodes("rewrite"), path);
            }
            return (XmlNodeList)Cache.GetCache("rewriteRules");
        }

        private void OnBeginRequest(object sender, EventArgs e)
        {
            HttpContext context = ((HttpApplication)sender).Context;
            XmlNodeList rules = GetRules();
            if (rules == null)
            {
                return;
            }
            string url = context.Request.Path;
            foreach (XmlNode rule in rules)
            {
                // Each url attribute is a case-insensitive regex tested against the path as
                // rewritten so far, so later rules see earlier rewrites.
                Match match = Regex.Match(url, rule.Attributes["url"].Value, RegexOptions.IgnoreCase);
                if (match.Success)
                {
                    // The to attribute may use group references: url ^/news/(\d+)\.html$ with to
                    // /News.aspx?id=$1 turns /news/5.html into /News.aspx?id=5.
                    url = match.Result(rule.Attributes["to"].Value);
                    // processing="stop" ends the loop after this match.
                    if (rule.Attributes["processing"] != null && rule.Attributes["processing"].Value == "stop")
                    {
                        break;
                    }
                }
            }
            if (url != context.Request.Path)
            {
                // The original query string is appended only when the target has none of its own.
                context.RewritePath(url.IndexOf('?') < 0 ? url + context.Request.Url.Query : url);
            }
        }
    }

    /// <summary>
    /// 伪静态扩展名（html、htm）的页面由同名的 aspx 页面处理，Server.Transfer 到 Error.html 等也能执行
    /// </summary>
    public class PageExtensionHandlerFactory : IHttpHandlerFactory
    {
        public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
        {
            // Everything from the last dot is replaced, so /news/list.html is served by
            // /news/list.aspx.
            string page = url.Substring(0, url.LastIndexOf('.')) + ".aspx";
            return PageParser.GetCompiledPageInstance(page, context.Server.MapPath(page), context);
        }

        public void ReleaseHandler(IHttpHandler handler)
        {
        }
    }
}
