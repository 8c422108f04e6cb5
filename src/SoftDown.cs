/// <summary>
/// Redirects a download to the base URL of server ServerID followed by the software's softwareURL.
/// It acts only when id is positive and ServerID is zero or more.
/// </summary>
public class SoftDown : ValtaLor.Business.PageExtend, System.Web.SessionState.IRequiresSessionState {
    
    protected void Page_Load(object sender, System.EventArgs e) {
        int softID = RequestInt("id");
        int serverID = RequestInt("ServerID");
        if (softID > 0 && serverID >= 0) {
            ValtaLor.Model.Ws_Software tSoft = ValtaLor.DAL.Ws_SoftwareView.Ws_Software_Select(softID);
            string sURL = ValtaLor.Business.PageExtend.GetServerUrlByID(serverID) + tSoft.softwareURL;
            Response.Redirect(sURL);
        }
    }
}
