public partial class Admin_Admin_UserGroup_Add {

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_groupName;

    protected global::ValtaLor.Web.UI.Controls.Button btn_Save;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
