using System;
using System.Web;
using System.Web.Caching;
using System.Web.DynamicData;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


#pragma warning disable 1591

public class Error : ValtaLor.Business.PageExtend, System.Web.SessionState.IRequiresSessionState {
    
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    
    protected string errorMessage = "";
    
    protected void Page_Load(object sender, System.EventArgs e) {
        if ((base.RequestString("errorType") != null)) {
            string sError;
            sError = base.RequestString("errorType");
            switch (sError) {
                case "siteClose":
                    this.errorMessage = base.ValuedSystemParamters.SiteCloseMessage;
                    break;
                case "ipForbid":
                    this.errorMessage = "对不起，您的IP地址不允许访问本网站！";
                    break;
                case "NotFind":
                case "paraError":
                    this.errorMessage = "对不起，参数错误或数据不存在！";
                    break;
                case "allowUserReg":
                    this.errorMessage = base.ValuedUserConfig.CloseUserRegMessage;
                    break;
                case "_404":
                    this.errorMessage = "对不起，您访问的文件或目录不存在！";
                    break;
                case "_403":
                    this.errorMessage = "对不起，您无权访问该页，如有疑问，请与管理员联系！";
                    break;
                default:
                    this.errorMessage = "对不起，系统出现错误，我们正在努力恢复！";
                    break;
            }
        }
    }
}
public class SoftDown : ValtaLor.Business.PageExtend, System.Web.SessionState.IRequiresSessionState {
    
    protected void Page_Load(object sender, System.EventArgs e) {
        int softID;
        int serverID;
        string sURL;
        softID = base.RequestInt("id");
        serverID = base.RequestInt("ServerID");
        if (((softID > 0) 
                    && (serverID >= 0))) {
            ValtaLor.Model.Ws_Software tSoft;
            tSoft = ValtaLor.DAL.Ws_SoftwareView.Ws_Software_Select(softID);
            sURL = (ValtaLor.Business.PageExtend.GetServerUrlByID(serverID) + tSoft.softwareURL);
            base.Response.Redirect(sURL);
        }
    }
}
public class _Default : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    protected void Page_Load(object sender, System.EventArgs e) {
        this.Controls.Add(this.LoadControl("~/UserControl/ControlIndex.ascx"));
    }
}

#pragma warning restore 1591
