// Stand-in for Webdiyer's AspNetPager (Wuqi.Webdiyer), a third-party paging control no package
// registry serves. Only the members the site calls: RecordCount, PageSize, CurrentPageIndex (1-based),
// PageChanged, and UrlPaging for the lists that page through ?page=N instead of posting back.
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
    public class AspNetPager : WebControl, IPostBackEventHandler
    {
        public event EventHandler PageChanged;

        public int RecordCount
        {
            get { object o = ViewState["RecordCount"]; return o == null ? 0 : (int)o; }
            set { ViewState["RecordCount"] = value; }
        }

        public int PageSize
        {
            get { object o = ViewState["PageSize"]; return o == null ? 10 : (int)o; }
            set { ViewState["PageSize"] = value; }
        }

        public bool UrlPaging
        {
            get { object o = ViewState["UrlPaging"]; return o != null && (bool)o; }
            set { ViewState["UrlPaging"] = value; }
        }

        public int CurrentPageIndex
        {
            get
            {
                object o = ViewState["CurrentPageIndex"];
                int page = 1;
                if (o != null)
                {
                    page = (int)o;
                }
                else if (UrlPaging && HttpContext.Current != null)
                {
                    int.TryParse(HttpContext.Current.Request.QueryString["page"], out page);
                }
                return page < 1 ? 1 : page;
            }
            set { ViewState["CurrentPageIndex"] = value; }
        }

        public int PageCount
        {
            get { return PageSize <= 0 ? 1 : Math.Max(1, (RecordCount + PageSize - 1) / PageSize); }
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            CurrentPageIndex = int.Parse(eventArgument);
            if (PageChanged != null)
            {
                PageChanged(this, EventArgs.Empty);
            }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int count = PageCount;
            int current = Math.Min(CurrentPageIndex, count);
            writer.Write("共" + RecordCount + "条记录 第" + current + "/" + count + "页 ");
            RenderLink(writer, 1, "首页", current != 1);
            RenderLink(writer, current - 1, "上一页", current > 1);
            // Every page number gets a link here, whereas the library's AspNetPager shows only
            // NumericButtonCount numbered buttons at a time.
            for (int i = 1; i <= count; i++)
            {
                RenderLink(writer, i, i.ToString(), i != current);
            }
            RenderLink(writer, current + 1, "下一页", current < count);
            RenderLink(writer, count, "尾页", current != count);
        }

        private void RenderLink(HtmlTextWriter writer, int page, string text, bool enabled)
        {
            if (!enabled)
            {
                writer.Write("<span>" + text + "</span> ");
                return;
            }
            string href;
            if (UrlPaging)
            {
                string query = "page=" + page;
                foreach (string key in Page.Request.QueryString.AllKeys)
                {
                    if (key != null && key != "page")
                    {
                        query += "&" + HttpUtility.UrlEncode(key) + "=" + HttpUtility.UrlEncode(Page.Request.QueryString[key]);
                    }
                }
                href = Page.Request.Path + "?" + query;
            }
            else
            {
                href = Page.ClientScript.GetPostBackClientHyperlink(this, page.ToString());
            }
            writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(href) + "\">" + text + "</a> ");
        }
    }
}
