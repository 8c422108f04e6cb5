using System;
using System.Web;
using ValtaLor.Business;
using ValtaLor.Provider;

public partial class Admin_Default : PageExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string str = (string) Cookies.SessionsGet("Admin");
        string str2 = (string) Cookies.SessionsGet("AdminPassword");
        if (((str == null) || (str == string.Empty)) || ((str2 == null) || (str2 == string.Empty)))
        {
            base.Response.Write("<script type=text/javascript>parent.location.href='/Admin/AdminLogin.aspx';</script>");
            base.Response.End();
        }
    }
}
