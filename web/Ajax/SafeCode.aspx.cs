/*
 * Hands each page load to the inherited CreateSafeCode method.
 */
using System;

public partial class Ajax_SafeCode : ValtaLor.Down.SafeCode
{
    protected void Page_Load(object sender, EventArgs e)
    {
        CreateSafeCode();
    }
}
