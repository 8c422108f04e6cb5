/*
 * Writes every group name from Ws_Group, sorted by name, as an array of {name:"..."} objects for
 * an autocomplete client.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using ValtaLor.Business;
using ValtaLor.DAL;
using ValtaLor.Down;
using ValtaLor.Data.Provider;

public partial class Ajax_auto_complete_ajax : PageExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string groupName = "";
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        string sColumn = "groupName";
        string sTable = "Ws_Group";

        string sql = "select  " + sColumn + "  from "+ sTable+" order by "+ sColumn;


        SqlHelper sh = new SqlHelper(SqlExt.ConnStr);

        DataTable dt = sh.ExecuteDataTable(CommandType.Text, sql);
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            groupName = dt.Rows[i][0].ToString();


            // JavaScriptStringEncode escapes quotes and backslashes so a name cannot break out of
            // its string.
            sb.Append("{name:\"" + System.Web.HttpUtility.JavaScriptStringEncode(groupName) + "\"},");
        }
        Response.Write("[");
        // Trimming drops the trailing comma, and an empty table produces "[]".
        Response.Write(sb.ToString().Trim(','));
        Response.Write("]");
    }
}
