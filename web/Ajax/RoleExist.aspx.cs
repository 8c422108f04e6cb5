/*
 * Writes "1" when the given name already exists in the collect store and "0" otherwise.
 */
using System;

using ValtaLor.Business;
using ValtaLor.DAL;
using ValtaLor.Model;

public partial class Ajax_RoleExist : PageExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string sResult = "0";

        string sName = RequestString("Name");

        // An empty name skips the lookup and leaves "0".
        if (sName != "")
        {
            if (Ws_CollectView.Ws_Collect_Exits(sName))
            {
                sResult = "1";
            }
        }
        Response.Write(sResult);
    }
}
