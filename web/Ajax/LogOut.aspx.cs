/*
 * Signs the current user out whenever this page is requested.
 */
using System;
public partial class Ajax_LogOut : ValtaLor.Business.PageExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {

        UserLogout();
    }
}
