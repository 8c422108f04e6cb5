/*
 * Gives raw access to messages: one method returns the result of any query as a DataTable, one
 * runs any non-query SQL text, and delete passes the id to the Ws_Message_Delete stored procedure.
 */
using System.Data;
using ValtaLor.Model;
using System.Data.SqlClient;
namespace ValtaLor.DAL
{
	/// <summary>
	/// Ws_Message视图
	/// </summary>
	public class Ws_MessageView
	{
		#region 查询
		public static DataTable Ws_Message_Find(string sqlStr)
		{
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			return Sh.ExecuteDataTable(CommandType.Text,sqlStr);
        }
        
        public static void Ws_Message_Bysql(string sqlStr)
        {
            ValtaLor.Data.Provider.SqlHelper Sh = new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
            // Nothing is returned to the caller, so it cannot tell how many rows the command
            // changed.
            Sh.ExecuteNonQuery(CommandType.Text, sqlStr);
		}
		#endregion
        #region 删除
        public static void Ws_Message_Delete(int id)
        {
            ValtaLor.Data.Provider.SqlHelper Sh = new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
            Sh.Add("@id", id);
            Sh.ExecuteNonQuery("Ws_Message_Delete");
		}
		#endregion
	}
}
