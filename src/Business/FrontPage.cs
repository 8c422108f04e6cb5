/*
 * Base page for public pages. During initialization it calls handError with siteClose when the
 * site-open parameter says closed, then calls RefuseIps, and runs base initialization last.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ValtaLor.Provider.Web.UI.Pages;
using ValtaLor.DAL;
using ValtaLor.Provider.Web;
using ValtaLor.Provider;
using ValtaLor.Provider.Text;
using ValtaLor.Model;

namespace ValtaLor.Business
{
    /// <summary>
    /// FrontPage 的摘要说明
    /// </summary>
    public class FrontPage : PageExtend
    {
        protected override void OnInit(EventArgs e)
        {
            #region 网站编码/关闭/开启验证
            // Only the exact string "0" means closed, and any other value, empty included, leaves
            // the site open.
            if (ValuedSystemParamters.SiteIsOpen == "0")
            {
                handError(ErrorType.siteClose);
            }
            RefuseIps(); 
            #endregion
            base.OnInit(e);
        }
        protected override void OnError(EventArgs e)
        {

        }
    }
}
