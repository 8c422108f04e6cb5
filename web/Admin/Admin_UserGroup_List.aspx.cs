/*
 * Lists user groups page by page, filtered by a substring of the group name, and deletes a group
 * when the query string asks for it. The delete runs on every request that carries action=Del and
 * a positive id, and it runs before binding, so the list shown on the same request no longer
 * contains that group.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using ValtaLor.DAL;

public partial class Admin_Admin_UserGroup_List : ValtaLor.Business.AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (RequestString("action") == "Del" && RequestInt("id") > 0)
        {
            DeleteItem(RequestInt("id"));
        }
        if (!this.Page.IsPostBack)
        {
            BindData();
        }
    }
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        BindData();
    }
    protected void BindData()
    {
        // The pager counts pages from 1 and the query helper counts from 0, so pager page 1
        // becomes index 0.
        int CurrentPageIndex = AspNetPager1.CurrentPageIndex - 1; //要显示哪一页数据，索引从0开始，所以减一
        int PageSize = AspNetPager1.PageSize = 15; //每页要显示的数据量
        string groupName = this.txt_blockname.Text;
        groupName = ValtaLor.Provider.Text.Strings.SqlEncode(groupName);
        string where = "groupName like '%" + groupName + "%'";
        // The count uses the same where clause as the page query, so the pager's page total
        // matches the filtered rows.
        AspNetPager1.RecordCount = ValtaLor.Down.SqlExt.GetItemCount("Ws_Group", where); //取得总数据量
        string sql = "select id,groupName,favLimitCount from Ws_Group where " + where + " order by id desc";
        rp_grouplist.DataSource = ValtaLor.Down.SqlExt.GetCurrentPage(CurrentPageIndex, PageSize, sql, "Ws_Group");
        rp_grouplist.DataBind();
    }
    protected void DeleteItem(int id)
    {
        Ws_GroupView.Ws_Group_Delete(id);
    }
}
