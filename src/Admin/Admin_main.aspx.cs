/*
 * Code-behind for the admin main page. It derives from PageExtend, and its empty Page_Load adds no
 * server-side logic.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ValtaLor.Provider.Text;
using ValtaLor.Model;
using ValtaLor.Provider.Tools;
using ValtaLor.Business;

public partial class Admin_main : PageExtend
{

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
