/*
 * Lists admin accounts in pages of 15, optionally filtered by a keyword match on the column chosen
 * in ddl_column, and deletes an account named by the query string. BindData builds one WHERE
 * clause and uses it for both the pager's record count and the page query, so the count and the
 * rows agree.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ValtaLor.Web.UI.Controls;
using ValtaLor.Business;
using ValtaLor.DAL;
using ValtaLor.Provider.Text;
using ValtaLor.Down;
public partial class Admin_Admin_AdminList : AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            this.BindData();
        }


        #region 删除
        // The delete check runs on every request, postbacks included, and a client-side redirect
        // to the bare page URL then drops action=Del so a reload cannot repeat the delete.
        if (RequestString("action") == "Del")
        {
            int adminId = RequestInt("id");
            if (adminId > 0)
            {
                Ws_AdminView.Ws_Admin_Delete(adminId);
                RegScript("location.href='Admin_AdminList.aspx';");
            }
        }
        #endregion
    }
    /// <summary>
    /// 绑定数据
    /// </summary>
    protected void BindData()
    {
        string where = " 1=1";

        // An empty column choice keeps the default " 1=1", so every account is listed.
        if (ddl_column.SelectedValue != "")
        {
            where = " " + ddl_column.SelectedValue + " like '%" + Strings.SqlEncode(txt_keyword.Text) + "%'";
        }

        //获取DataGrid的Index索引
        int pageIndex = AspNetPager1.CurrentPageIndex - 1;
        //设置每页显示的数据
        int pageSize = AspNetPager1.PageSize = 15;
        //获取记录的数目
        AspNetPager1.RecordCount = SqlExt.GetItemCount("Ws_Admin", where);
        string sql = "select id,loginName,password,email,chinaName,adminRight from Ws_Admin where " + where;
        rp_AdminList.DataSource = SqlExt.GetCurrentPage(pageIndex, pageSize, sql, "Ws_Admin");
        //以上程序是每页获取指定的数量的数据(select top n ....)少于ADO的.net控件绑定********
        rp_AdminList.DataBind();
    }
    //查询数据
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        this.BindData();
    }
}
