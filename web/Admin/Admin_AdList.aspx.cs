/*
 * Lists advertisements for the admin page: only on the first (non-postback) request, every
 * advertisement row is queried, highest id first, and bound to the repeater.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Wuqi.Webdiyer;
using ValtaLor.DAL;
using ValtaLor.Business;

public partial class Admin_Admin_AdList : AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            BindData();
        }
    }

    protected void BindData()
    {
        // Only these four columns are selected, and sorting by id descending puts the newest rows
        // first.
        string sql = "select id,adClass,adCode,constName from Ws_Advertisement order by id desc";
        rp_AdList.DataSource = Ws_AdvertisementView.Ws_Advertisement_Find(sql);
        rp_AdList.DataBind();
    }
}
