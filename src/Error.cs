/// <summary>
/// Picks the message the error page shows from the errorType request value. The site-closed and
/// registration-closed messages come from configuration. Fixed texts cover a blocked IP, missing
/// data or bad parameters (NotFind and paraError share one), 404 and 403. Any other value gets a
/// general failure message. Without errorType, errorMessage stays empty.
/// </summary>
public class Error : ValtaLor.Business.PageExtend, System.Web.SessionState.IRequiresSessionState {
    
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    
    protected string errorMessage = "";
    
    protected void Page_Load(object sender, System.EventArgs e) {
        if (RequestString("errorType") != null) {
            string sError = RequestString("errorType");
            switch (sError) {
                case "siteClose":
                    this.errorMessage = ValuedSystemParamters.SiteCloseMessage;
                    break;
                case "ipForbid":
                    this.errorMessage = "对不起，您的IP地址不允许访问本网站！";
                    break;
                case "NotFind":
                case "paraError":
                    this.errorMessage = "对不起，参数错误或数据不存在！";
                    break;
                case "allowUserReg":
                    this.errorMessage = ValuedUserConfig.CloseUserRegMessage;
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
