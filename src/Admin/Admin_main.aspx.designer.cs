public partial class Admin_main {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
