/*
 * Shows the friendly-link list and handles its delete link. On a first request with action=Del and
 * a positive id, that link is deleted, and all links are then bound in orderId order.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using ValtaLor.DAL;
using ValtaLor.Business;

public partial class Admin_Admin_NetlinkList : AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The delete runs before binding, so the list shown never contains the removed row. A
            // zero or negative id skips the delete and only binds.
            if (RequestString("action") == "Del" && RequestInt("id") > 0)
            {
                Delnetlink(RequestInt("id"));
            }
            bind();
        }
    }
    #region 绑定数据列表

    protected void bind()
    {
        // The sort uses orderId, not id or addTime, so display position follows that column.
        string sql = "select id,linkText,linkClass,LOGOURL,URL,addTime from Ws_Link order by orderId";
        repnetlinklist.DataSource = Ws_LinkView.Ws_Link_Find(sql);
        repnetlinklist.DataBind();
    }
    #endregion

    protected void Delnetlink(int did)
    {
        Ws_LinkView.Ws_Link_Delete(did);
    }
}
