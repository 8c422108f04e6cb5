/*
 * Reports a software item's download and reply counts as brace-wrapped key:value text, then raises
 * its stored download count by one.
 */
using System;
using System.Linq;

using ValtaLor.Business;
using ValtaLor.Model;
using ValtaLor.DAL;

public partial class Ajax_GetSoftCount : PageExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        int iId = RequestInt("id");
        // A missing or non-positive id leaves the builder empty, so the response body is empty.
        if (iId > 0)
        {
            Ws_Software model = Ws_SoftwareView.Ws_Software_Select(iId);
            sb.Append("{");
            sb.Append("softClickCount:");
            sb.Append(model.downCount.ToString());
            sb.Append(",");
            sb.Append("softReplyCount:");
            sb.Append(model.replyCount.ToString());
            sb.Append("}");
         
            
           // Runs after the text is built, so a stored count of 5 is reported as 5 and saved as 6.
           model.downCount += 1;
          Ws_SoftwareView.Ws_Software_Update(model);
        }
        Response.Clear();
        Response.Write(sb.ToString());
        Response.End();
      
    }
}
