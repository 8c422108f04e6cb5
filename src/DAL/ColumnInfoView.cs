/*
 * Reads the column list of one named table from the SQL Server catalog views, drops columns whose
 * type is in a fixed exclusion list, and can bind the remaining columns to a drop-down with the
 * column name as value and its extended-property description as text.
 */
using System;
using System.Data;
using ValtaLor.Data.Provider;
using ValtaLor.Down;




namespace ValtaLor.DAL
{
    public class ColumnInfoView
    {
        public ColumnInfoView()
        {
        }
        //绑定列名
        public static void BindColumnName(System.Web.UI.WebControls.DropDownList dp, string tname)
        {
            dp.Items.Clear();
            dp.DataSource = GetAllcolumnBytname(tname);
            dp.DataValueField = "cname";
            dp.DataTextField = "description";
            dp.DataBind();

        }
        //根据表名获取所有列名
        public static DataTable GetAllcolumnBytname(string tname)
        {
            SqlHelper sqlHelper = new SqlHelper(SqlExt.ConnStr);
            // Quotes are doubled so that a name such as O'Brien stays one literal, and a null name
            // becomes an empty string, which matches no table.
            string sql = "select sys.columns.name as cname, sys.types.name as ctype, (select value from sys.extended_properties where sys.extended_properties.major_id = sys.columns.object_id and sys.extended_properties.minor_id = sys.columns.column_id) as description from sys.columns, sys.tables, sys.types where sys.columns.object_id = sys.tables.object_id and sys.columns.system_type_id=sys.types.system_type_id and sys.tables.name='" + (tname ?? "").Replace("'", "''") + "' order by sys.columns.column_id";
            DataTable dt = sqlHelper.ExecuteDataTable(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string ctype = dt.Rows[i]["ctype"].ToString();
                if (ctype == "binary" || ctype == "image" || ctype == "ntext" || ctype == "sql_variant" || ctype == "sysname" || ctype == "text" || ctype == "uniqueidentifier" || ctype == "varbinary")
                {
                    // RemoveAt shifts the next row into index i, so i is stepped back to recheck
                    // that index; with types int, text, ntext, text is removed at 1, then 1 is
                    // rechecked and ntext is removed.
                    dt.Rows.RemoveAt(i);
                    i--;
                }
            }
            return dt;
        }


    }
}
