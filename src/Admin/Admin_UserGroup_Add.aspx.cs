/*
 * Adds a user group. Saving trims the entered name with TrimStr, inserts a Ws_Group with that
 * name, then alerts and redirects to the group list.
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
using ValtaLor.Provider.Text;
using ValtaLor.Down;
using ValtaLor.Business;

public partial class Admin_Admin_UserGroup_Add : AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        Ws_Group model = new Ws_Group();
        model.groupName = TrimStr(txt_groupName.Text);
        Ws_GroupView.Ws_Group_Insert(model);
        Js.AlertAndChangUrl("保存成功！", "Admin_UserGroup_List.aspx");
    }

}
