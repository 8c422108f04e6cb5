/*
 * Logs the admin out on any request: it ends the session, removes both admin cookies, then
 * redirects to the admin login page.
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

public partial class Admin_Admin_logout : PageExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Session.Abandon();
        Cookies.Remove("Admin");
        Cookies.Remove("AdminPassword");
        Response.Redirect("~/Admin/AdminLogin.aspx");
    }
}
