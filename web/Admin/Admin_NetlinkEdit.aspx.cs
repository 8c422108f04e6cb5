/*
 * 功能：友情链接增加、编辑
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using ValtaLor.DAL;
using ValtaLor.Model;
using ValtaLor.Web.UI.Controls;
using ValtaLor.Provider.Text;
using ValtaLor.Business;

public partial class Admin_Admin_NetlinkEdit : AdminExtend
{
    /// <summary>
    /// Fills the form only on the first request when action is "edits" and the id is positive;
    /// postbacks skip this so the values the user typed are not overwritten by the stored ones
    /// before the save handler reads them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        //加载
        if (!IsPostBack && RequestString("action") == "edits" && RequestInt("id") > 0)
        {
            netlinkload(RequestInt("id"));
        }
    }

    /// <summary>
    /// 根据id加载
    /// </summary>
    /// <param name="lid"></param>
    protected void netlinkload(int lid)
    {
        Ws_Link linkModel = Ws_LinkView.Ws_Link_Select(lid);
        txt_linkText.Text = linkModel.linkText;
        txt_URL.Text = linkModel.URL;
        txt_orderId.Text = linkModel.orderId.ToString();
    }

    //保存
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        //判断操作状态
        if (RequestString("action") == "edits" && RequestInt("id") > 0)
        {
            // Uses the same action and id test as Page_Load, so the record shown for editing is
            // the one updated, keyed by the query-string id.
            Ws_Link linkModel = new Ws_Link();
            linkModel.id = RequestInt("id");
            linkModel.linkText = txt_linkText.Text;
            linkModel.URL = txt_URL.Text;
            // An empty or non-numeric order box makes Convert.ToInt32 throw, so nothing is saved
            // and no redirect happens.
            linkModel.orderId = Convert.ToInt32(txt_orderId.Text);
            // The update also resets addTime to the current time.
            linkModel.addTime = DateTime.Now;
            Ws_LinkView.Ws_Link_Update(linkModel);
        }
        else
        {
            // Any other request, including "edits" with a missing or zero id, inserts a new link.
            Ws_Link linkModel = new Ws_Link();
            linkModel.linkText = txt_linkText.Text;
            linkModel.URL = txt_URL.Text;
            linkModel.orderId = Convert.ToInt32(txt_orderId.Text);
            linkModel.addTime = DateTime.Now;
            Ws_LinkView.Ws_Link_Insert(linkModel);
        }
        // Both branches end by returning to the list page.
        Response.Redirect("Admin_NetlinkList.aspx");
    }
}
