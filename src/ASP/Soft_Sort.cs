/*
 * Adds the ControlSort user control on load; unlike the sibling pages it derives from
 * System.Web.UI.Page directly, so FrontPage members are not available here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ValtaLor.Business;
namespace ASP {
    public class Soft_Sort : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Page_Load 方法。
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            this.Controls.Add(this.LoadControl("~/UserControl/ControlSort.ascx"));
        }
        
    }
}
