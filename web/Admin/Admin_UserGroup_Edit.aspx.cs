/*
 * Edits the name of an existing user group: Page_Load fills txt_groupName from the group whose id
 * is in the query string, and btn_Save_Click writes the trimmed name back and returns to
 * Admin_UserGroup_List.aspx.
 */
using System;
using ValtaLor.Business;
using ValtaLor.DAL;
using ValtaLor.Model;
using ValtaLor.Provider.Text;
using ValtaLor.Web.UI.Controls;

public partial class Admin_Admin_UserGroup_Edit : AdminExtend
{
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        // Without an id above zero nothing is saved.
        if (RequestInt("id") > 0)
        {
            Ws_Group model = new Ws_Group();
            model.id = RequestInt("id");
            model.groupName = TrimStr(this.txt_groupName.Text);
            Ws_GroupView.Ws_Group_Update(model);
            Js.AlertAndChangUrl("保存成功！", "Admin_UserGroup_List.aspx");
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack && RequestInt("id") > 0)
        {
            Ws_Group group = Ws_GroupView.Ws_Group_Select(RequestInt("id"));
            this.txt_groupName.Text = group.groupName;
        }
    }
}
