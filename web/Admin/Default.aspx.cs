/*
 * Guards the admin frame page: unless both the Admin and AdminPassword session values are present
 * and non-empty, it sends the parent frame to the login page and ends the response.
 */
using System;
using System.Web;
using ValtaLor.Business;
using ValtaLor.Provider;

public partial class Admin_Default : PageExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string sessAdmin = (string) Cookies.SessionsGet("Admin");
        string sessPassword = (string) Cookies.SessionsGet("AdminPassword");
        if (sessAdmin == null || sessAdmin == string.Empty || sessPassword == null || sessPassword == string.Empty)
        {
            Response.Write("<script type=text/javascript>parent.location.href='/Admin/AdminLogin.aspx';</script>");
            Response.End();
        }
    }
}
