using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ValtaLor.Business;
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Management;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public class Soft_Default : FrontPage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Page_Load 方法。
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            if ((this.RequestInt("id") <= 0)) {
                this.handError(ErrorType.NotFind);
                return;
            }
            this.Controls.Add(this.LoadControl("~/UserControl/ControlSoft.ascx"));
        }
        
    }
}
