/*
 * Writes "1" if a software name is already taken and "0" if not, ending the response right after.
 * With a positive id, that record is left out of the check, so it does not match its own name.
 */
using System;

using ValtaLor.Business;
using ValtaLor.DAL;
using ValtaLor.Model;

public partial class Ajax_SoftExist : AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {

        if (RequestInt("id") > 0)
        {
            // Single quotes in the name are doubled before it goes into the filter text.
            if (Ws_SoftwareView.Exist(" id<>"+RequestInt("id")+" and softName='" + RequestString("SoftName").Replace("'", "''") + "'"))
            {
                Response.Clear();
            Response.Write("1");
            Response.End();
            
            }
            else
            {
                Response.Clear();
            Response.Write("0");
		Response.End();
            
            }
            
        }
        else
        {
            // Without a positive id, any record with this name counts as a match.
            if (Ws_SoftwareView.Exist(" softName='" + RequestString("SoftName").Replace("'", "''") + "'"))
            {
                Response.Clear();
            Response.Write("1");
		Response.End();
            
            }
			else
            {
			
            Response.Clear();
            Response.Write("0");
		Response.End();
		
			}
        }
    }
}
