/*
 * Loads one reply record into edit fields on the first request and writes the edited fields back
 * when Save is clicked. Page_Load only accepts action=edits with a positive id and otherwise
 * redirects to the reply list. EditsReply fills the controls from the first matching row and looks
 * up the software name through softID. btn_Save_Click reads the id from the query string again, so
 * the save request must keep that URL.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ValtaLor.DAL;

public partial class Admin_Admin_ReplyEdit : ValtaLor.Business.AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (RequestString("action") == "edits" && RequestInt("id") > 0)
            {
                EditsReply(RequestInt("id"));

            }
            else
            {
                Response.Redirect("Admin_ReplyList.aspx");
            }
        }
    }
    protected void EditsReply(int rid)
    {
        DataTable dt = ValtaLor.DAL.Ws_ReplyView.Find("id=" + rid + "");
        // Needs at least one row, since dt.Rows[0] throws on an empty table.
        txt_Classname.Text = ValtaLor.DAL.Ws_SoftwareView.Ws_Software_Select(int.Parse(dt.Rows[0]["softID"].ToString())).softName;
        this.txt_addTime.Text = dt.Rows[0]["addTime"].ToString();
        this.txt_IPAddress.Text = dt.Rows[0]["IPAddress"].ToString();
        this.txt_rating.Text = dt.Rows[0]["rating"].ToString();
        this.txt_replyContent.Text = dt.Rows[0]["replyContent"].ToString();
        this.txt_userLoginName.Text = dt.Rows[0]["userLoginName"].ToString();
        // The list is bound before SelectedValue is set, so that the stored hasAud value exists
        // among the items.
        BindDropDownList(drop_isAudit,"YESORNO" );
        drop_isAudit.SelectedValue = dt.Rows[0]["hasAud"].ToString();
    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        // Convert.ToDateTime throws a FormatException if the time text cannot be parsed.
        string sql = "update Ws_Reply set addTime='" + Convert.ToDateTime(txt_addTime.Text) + "',IPAddress='" + txt_IPAddress.Text.Replace("'", "''") + "', replyContent='" + txt_replyContent.Text.Replace("'", "''") + "', userLoginName='" + txt_userLoginName.Text.Replace("'", "''") + "', hasAud=" + drop_isAudit.SelectedValue + " where id=" + RequestInt("id") + "";
        ValtaLor.DAL.Ws_ReplyView.Bysql(sql);
        ValtaLor.Provider.Text.Js.AlertAndChangUrl("编辑成功！", "Admin_ReplyList.aspx");
    }
}
