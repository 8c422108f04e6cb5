/*
 * Lists top-level software classes, and first deletes one class when the query string has
 * action=Del and a positive id.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ValtaLor.Business;
using ValtaLor.DAL;

public partial class Admin_Admin_SoftClassList : AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // Deleting before loading lets the bound list already leave out the removed class.
            if (this.RequestString("action") == "Del" && this.RequestInt("id") > 0)
            {
                Delsoftclass(this.RequestInt("id"));
            }
            LoadSoftClassListInfo();
        }
    }

    protected void LoadSoftClassListInfo()
    {
        repsclasslist.DataSource = Ws_SoftwareClassView.Ws_SoftWareClass_Find("parentClassID=0 order by id");
        repsclasslist.DataBind();
    }
    protected void Delsoftclass(int did)
    {

        // Removes the class and its direct children: for did=5 it deletes row 5 and each row whose
        // parentClassID is 5, but no deeper levels.
        string sql = "Delete From Ws_SoftwareClass Where id=" + did + " or parentClassID=" + did + "";
        Ws_SoftwareClassView.Ws_SoftwareClass_FindBySql(sql);

    }
}
