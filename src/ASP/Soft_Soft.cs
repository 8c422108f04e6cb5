/*
 * Validates the id request value, selects that record, then adds ControlSoft to render it.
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
    public class Soft_Soft : FrontPage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Page_Load 方法。
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            // Ids of zero or below fail here, before any database call is made.
            if (RequestInt("id") <= 0) {
                handError(ErrorType.NotFind);
                return;
            }
            // Any exception thrown while selecting the record for this id is reported through
            // handError as NotFind.
            try {
                ValtaLor.DAL.Ws_SoftwareView.Ws_Software_Select(RequestInt("id"));
            }
            catch (System.Exception ) {
                handError(ErrorType.NotFind);
            }
            this.Controls.Add(this.LoadControl("~/UserControl/ControlSoft.ascx"));
        }
    }
}
