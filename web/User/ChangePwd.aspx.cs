/*
 * Runs the password-change form. A user row must exist for opuser.id. On submit, the code requires
 * a non-empty new password, an old password whose MD5 equals the stored value, and matching new
 * and confirmation fields. Only then is the stored hash replaced and the browser sent to the site
 * root. Each failed check shows an alert and reloads this page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ValtaLor.Model;
using ValtaLor.DAL;
using ValtaLor.Business;
using ValtaLor.Provider;
using System.Net.Mail;
using Js = ValtaLor.Provider.Text.Js;
using Security = ValtaLor.Provider.Security;

public partial class ChangePwd : ValtaLor.Business.FrontPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Controls.Add(this.LoadControl("~/UserControl/ControlChangePwd.ascx"));

        // Here sign-in is judged by the row existing rather than by a positive id.
        if (Ws_UserView.Exist("id=" + opuser.id))
        {
            if (RequestString("create791") == "提交")
            {
                if (RequestString("newpassword") != "")
                {

                    Ws_User user = Ws_UserView.Ws_User_Select(opuser.id);
                    // Only hashes are compared, so this works only if the stored password has the
                    // same form that Encrypt.Md5 returns.
                    if (Security.Encrypt.Md5(RequestString("password")) == user.password)
                    {
                        if (RequestString("newpassword") == RequestString("confirm_password"))
                        {
                            user.password = Security.Encrypt.Md5(RequestString("newpassword"));
                            Ws_UserView.Ws_User_Update(user);
                            Js.AlertAndChangUrl("密码修改成功", "/");
                        }
                        else
                            Js.AlertAndChangUrl("两次输入的密码不一致！", "ChangePwd.aspx");
                    }
                    else
                        Js.AlertAndChangUrl("输入的旧密码不正确！", "ChangePwd.aspx");
                }
                else
                    Js.AlertAndChangUrl("新密码不能为空", "ChangePwd.aspx");
            }

        }
        else
            Js.AlertAndChangUrl("对不起，您没有登录！", "/");
    }
}
