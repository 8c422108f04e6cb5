/*
 * Pages through the log table 15 rows at a time, newest id first, with an optional logClass filter
 * picked from dropLog. The chosen class is kept in ViewState so bind rebuilds the same filter on
 * paging and delete postbacks. Checked rows posted in the Item form field are deleted one by one
 * before the list is rebound.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ValtaLor.Business;
using ValtaLor.Down;
using ValtaLor.DAL;

public partial class Admin_Admin_LogList : AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            bind();//初使加载;
        }
    }
    /// <summary>
    /// 显示数据
    /// </summary>
    protected void bind()
    {
        //列字段绑定
        BindDropDownList(dropLog, "LOG_TYPE", (string)ViewState["logClass"]);
        // With no class chosen the filter is " 1=1"; otherwise the stored value is converted to an
        // int, so "3" gives " logClass=3".
        string strWhere = ViewState["logClass"] == null ? " 1=1" : " logClass=" + Convert.ToInt32(ViewState["logClass"]);
        //获取DataGrid的Index索引
        int pageIndex = AspNetPager1.CurrentPageIndex - 1;
        //设置每页显示的数据
        int pageSize = AspNetPager1.PageSize = 15;
        //获取记录的数目
        AspNetPager1.RecordCount = SqlExt.GetItemCount("Ws_Log", strWhere);
        // strWhere always starts with a space, which keeps it apart from "where".
        string sql = "select id,adderLoginName,IPAddress,addtime from Ws_Log where" + strWhere + " order by id desc";
        repLoglist.DataSource = SqlExt.GetCurrentPage(pageIndex, pageSize, sql, "Ws_Log");
        //以上程序是每页获取指定的数量的数据(select top n ....)少于ADO的.net控件绑定********
        repLoglist.DataBind();
    }
    /// <summary>
    /// 查询
    /// </summary>
    protected void dropLog_SelectedIndexChanged(object sender, EventArgs e)
    {
        ViewState["logClass"] = dropLog.SelectedValue;
        // Returns to page 1 because the new filter may yield fewer pages than the current index.
        AspNetPager1.CurrentPageIndex = 1;
        bind();
    }
    #region 删除
    protected void btn_Dels_Click(object sender, EventArgs e)
    {
        // Item holds the checked ids joined by commas, such as "4,7", and is null when nothing is
        // checked, so nothing is deleted.
        string ids = Request.Form["Item"];
        if (ids != null)
        {
            foreach (string idstr in ids.Split(','))
            {
                int id = int.Parse(idstr);
                Ws_LogView.Ws_Log_Delete(id);
            }
            bind();
            ValtaLor.Provider.Text.Js.Alert("删除成功！");
        }
    }
    #endregion

    //页码改变事件
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        bind();
    }
}
