/*
 * Renders the login control and handles its post when create791 equals the submit label and both
 * userName and nowpwd are non-empty. It signs the user in through UserLogin from the base page.
 * When LogInOpenValidationCode is "1", the SafeCode field must first match the code held in
 * session. Success redirects to the root, and failures alert and return to Login.aspx.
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
using Js = ValtaLor.Provider.Text.Js;

public partial class User_Login : ValtaLor.Business.FrontPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Controls.Add(this.LoadControl("~/UserControl/ControlLogin.ascx"));
        if (RequestString("create791") == "提交")
        {
            // If either field is empty, nothing is processed and only the form is rendered.
            if (RequestString("userName") != "" & RequestString("nowpwd") != "")
            {
                if (ValuedSystemParamters.LogInOpenValidationCode == "1")
                {
                    if (Session["SafeCode"] != null && Session["SafeCode"].ToString() == RequestString("SafeCode"))
                    {
                        // The session code is removed before the credentials are checked, so each
                        // code serves a single attempt whether or not the login succeeds, and a
                        // retry needs a newly issued code.
                        Session.Remove("SafeCode");
                        if (UserLogin(RequestString("username"), RequestString("nowpwd")))
                        {
                            Response.Redirect("/");
                        }
                        else
                            Js.AlertAndChangUrl("账号或者密码错误！", "Login.aspx");
                    }
                    else
                        Js.AlertAndChangUrl("验证码错误！", "Login.aspx");
                }
                else
                {
                    if (UserLogin(RequestString("username"), RequestString("nowpwd")))
                    {
                        Response.Redirect("/");
                    }
                    else
                        Js.AlertAndChangUrl("账号或者密码错误！", "Login.aspx");
                }

            }

        }
    }
}
