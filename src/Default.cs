/// <summary>
/// Serves the home page by adding the ControlIndex user control on every load.
/// </summary>
public class _Default : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    protected void Page_Load(object sender, System.EventArgs e) {
        this.Controls.Add(this.LoadControl("~/UserControl/ControlIndex.ascx"));
    }
}
