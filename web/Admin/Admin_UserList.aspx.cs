/*
 * Lists users page by page with optional keyword and status filters, and deletes or batch-updates
 * them. On the first request BindData runs before the status list is filled, so its SelectedValue
 * is empty and no status filter applies; the added empty-valued entry then keeps that state
 * selected.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ValtaLor.Provider.Text;
using ValtaLor.Provider.Tag;
using ValtaLor.Model;
using ValtaLor.DAL;
using ValtaLor.Down;
using ValtaLor.Provider;
using ValtaLor.Web.UI;
using ValtaLor.Web.UI.Controls;
using ValtaLor.Business;

public partial class Admin_Admin_UserList :AdminExtend
{
   
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on postbacks too, before any rebinding.
        if (RequestString("action") == "Del" && RequestInt("id") > 0)
        {
            DeleteItem(RequestInt("id"));
        }
        if (!Page.IsPostBack)
        {
            BindData();
            BindDropDownList(ddl_UserStatus, "USER_STATUS");
            ddl_UserStatus.Items.Add(new ListItem("--所有--",""));
            ddl_UserStatus.SelectedValue="";
        }
    }

    protected void BindData()
    {
        // The 1=1 base lets the status clause start with and, and a column choice replaces this
        // base clause; column loginName, keyword ab and status 1 give loginName like '%ab%' and
        // userStatus=1.
        string strWhere=" 1=1";
        if(ddl_column.SelectedValue!="")
        {
             strWhere =" "+ddl_column.SelectedValue+" like '%"+Strings.SqlEncode(txt_keyword.Text)+"%'";
         }
         if(ddl_UserStatus.SelectedValue!="")
        {
             int status;
             // A non-numeric status value leaves the status filter out.
             if (int.TryParse(ddl_UserStatus.SelectedValue, out status))
             {
                 strWhere =strWhere+" and userStatus="+status;
             }
         }
        
         int pageIndex = AspNetPager1.CurrentPageIndex - 1;
        int pageSize =AspNetPager1.PageSize = 15;
        AspNetPager1.RecordCount = SqlExt.GetItemCount("Ws_User", strWhere);
        string sql = "select id,loginName,Email,chinaName,moneyCount,pointCount,userStatus from ws_User where " + strWhere + " order by id desc";
             rp_Userlist.DataSource =  SqlExt.GetCurrentPage(pageIndex, pageSize, sql, "Ws_User");
            rp_Userlist.DataBind();
          
        }
       
    
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        BindData();
    }
    protected void DeleteItem(int id)
    {
     Ws_UserView.Ws_User_Delete(id);
    }
    /// <summary>
    /// Paging rebinds from the current filter controls, so the search stays applied across pages.
    /// </summary>
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        BindData();
    }
    protected void Btn_CheckSelect_Click(object sender, EventArgs e)
    {
        // Each comma-separated id in Item is handled on its own; a bad id or a failed lookup is
        // skipped by the catch, so the remaining ids still run.
        string[] userIds = RequestString("Item").Split(',');
        for (int i = 0; i < userIds.Length; i++)
        {
            try
            {
                Ws_User model = Ws_UserView.Ws_User_Select(Convert.ToInt32(userIds[i]));
                model.userStatus = 2;
                Ws_UserView.Ws_User_Update(model);
            }
            catch (Exception) { continue; }
        }
        // Reloading with ? drops the query string and shows the fresh statuses.
        RegScript("alert('处理成功！');location.href='?';");
    }
    protected void Btn_StopSelect_Click(object sender, EventArgs e)
    {
        string[] userIds = RequestString("Item").Split(',');
        for (int i = 0; i < userIds.Length; i++)
        {
            try
            {
                Ws_User model = Ws_UserView.Ws_User_Select(Convert.ToInt32(userIds[i]));
                // Status 1 becomes 3, and any other value becomes 4.
                if (model.userStatus == 1)
                {
                    model.userStatus = 3;
                }
                else
                {
                    model.userStatus = 4;
                }
                Ws_UserView.Ws_User_Update(model);
            }
            catch (Exception) { continue; }
        }
        RegScript("alert('处理成功！');location.href='?';");
    }
    }
