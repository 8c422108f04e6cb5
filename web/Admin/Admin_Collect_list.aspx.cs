/*
 * Lists imported rules from Ws_Collect in pages of 15, newest id first. A rule is deleted when the
 * query carries action=Del, a positive id and a non-empty bkn. The delete runs in Page_Load before
 * binding, so the first render already omits the removed row.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ValtaLor.DAL;

public partial class Admin_Admin_Collect_list : ValtaLor.Business.AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (RequestString("action") == "Del" && RequestInt("id") > 0 && RequestString("bkn") != "")
        {
            DeleteItem(RequestInt("id"), RequestString("bkn"));
        }
        if (!this.Page.IsPostBack)
        {
            BindData();
        }
    }

    protected void BindData()
    {
        // The pager counts pages from 1 while GetCurrentPage takes a zero-based index, so page 1
        // maps to 0.
        int pageIndex = this.AspNetPager1.CurrentPageIndex - 1; //分页当前的索引
        int pageSize = this.AspNetPager1.PageSize = 15; //分页一次显示15条
        this.AspNetPager1.RecordCount = ValtaLor.Down.SqlExt.GetItemCount("Ws_Collect", "");
        string strSql = "select id,rolename,addtime,remark from Ws_Collect order by id desc"; //按照ID降序进行排序
        this.rp_Blocklist.DataSource = ValtaLor.Down.SqlExt.GetCurrentPage(pageIndex, pageSize, strSql, "Ws_Collect");//绑定数据
        this.rp_Blocklist.DataBind();
    }

    protected void DeleteItem(int id, string roleName)
    {
        Ws_CollectView.Ws_Collect_Delete(id); 
        // bkn holds the rule name; GetFileName strips any directory part so the file removed is
        // Config/<name>.xml.
        roleName = Path.GetFileName(roleName); //只删除Config目录中的文件
        if (File.Exists(Server.MapPath("~/Config/" + roleName + ".xml")))
        {
            File.Delete(Server.MapPath("~/Config/" + roleName + ".xml"));//删除当前的XML文件
        }
    }


    protected void Lbtn_role_Click(object sender, EventArgs e)
    {
        Response.Redirect("Admin_Addrole.aspx"); //连接到导入规则界面
    }
}
