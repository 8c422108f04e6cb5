/*
 * Fills the admin header text with the login name and today's date, plus a welcome name when an
 * "Admin" session value exists.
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

public partial class Top : PageExtend
{
    protected string userName = "";
    protected string timeNow = "";
    protected string welCome = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        userName = new AdminExtend().Admin.loginName;
        // A long date, a non-breaking space entity, then the English weekday enum name such as
        // "Monday".
        timeNow = System.DateTime.Now.ToLongDateString() + "&nbsp;" + System.DateTime.Now.DayOfWeek.ToString();

        if (Cookies.SessionsGet("Admin")!=null)
        {
            welCome = new AdminExtend().Admin.loginName;
        }


    }
}
