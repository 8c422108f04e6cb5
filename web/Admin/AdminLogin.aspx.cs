/*
 * Handles the admin sign-in form: the typed verification code must equal the value stored under
 * "SafeCode" before the name and password go to AdminExtend.AdminLogIn, and a successful login
 * redirects to the admin root.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ValtaLor.Business;
using ValtaLor.Provider;

public partial class Admin_AdminLogin : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A missing stored code counts as a mismatch, and the comparison is exact, so a code
        // differing only in letter case fails.
        if (Cookies.SessionsGet("SafeCode") == null || (string)Cookies.SessionsGet("SafeCode") != txt_safeCode.Text)
        {
            ValtaLor.Provider.Text.Js.Alert("验证码错误！");
        }
        else
        {
            // The "SafeCode" entry is removed before the credentials are checked, whatever the
            // login result.
            Cookies.Remove("SafeCode");
            AdminExtend admin = new AdminExtend();
            if (admin.AdminLogIn(txt_Adminname.Text, txt_AdminPassword.Text))
            {
                Response.Redirect("~/Admin/");
            }
            else
            {
                ValtaLor.Provider.Text.Js.Alert("对不起，您输入的帐号或密码错误！");
            }
        }
    }
}
