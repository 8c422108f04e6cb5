/*
 * Shows the child classes of one software class, identified by the sid query value, and deletes a
 * child on request. A delete redirects to the parent's list, so listing happens only when no
 * delete ran.
 */
using System;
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

public partial class Admin_Admin_SubSoftClassList:AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Handled only on a first request, not on postbacks.
            if (RequestString("action") == "Del" && RequestInt("id") > 0)
            {
                Delsubsoftclass(RequestInt("id"));
            }
            LodSubSoftClass();
        }
    }

   
        protected void LodSubSoftClass()
    {
        int sid;
        if (Request.QueryString["sid"] != null && int.TryParse(Request.QueryString["sid"], out sid))
        {
            // Rows[0] assumes that a class with this id exists.
            classA.Text = Ws_SoftwareClassView.Ws_SoftWareClass_Find("id=" + sid + "").Rows[0]["className"].ToString();
            classA.NavigateUrl = "Admin_SoftClassList.aspx"; 
            repsclasslist.DataSource = Ws_SoftwareClassView.Ws_SoftWareClass_Find("parentClassID=" + sid + " order by id");
            repsclasslist.DataBind();
        }
    }
        protected void Delsubsoftclass(int subid)
        {
         // The parent id is read before deletion, since the row is gone afterwards; deleting class
         // 12 under parent 3 redirects to sid=3, which also drops action=Del from the URL.
         int parentId=int.Parse(Ws_SoftwareClassView.Ws_SoftWareClass_Find("id=" + subid + "").Rows[0]["parentClassID"].ToString());
          Ws_SoftwareClassView.Ws_SoftwareClass_Delete(subid);
          Response.Redirect("Admin_SubSoftClassList.aspx?sid=" + parentId);
    }
}
