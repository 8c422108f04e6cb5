/*
 * Reads and writes rows of the Ws_Group table, which pairs a group name with a favorites limit.
 * Insert and update go through stored procedures named after them, while the lookups, find and
 * delete send text commands on a fresh SqlHelper. The two lookups handle a missing row
 * differently: the id lookup throws, and Select returns a model filled with sentinel values.
 */
using System;
using System.Data;
using ValtaLor.Model;
using System.Data.SqlClient;
namespace ValtaLor.DAL
{
	/// <summary>
	/// Ws_Group视图
	/// </summary>
	public class Ws_GroupView
	{
		/// <summary>
		/// Only groupName and favLimitCount are sent, and the id is left out.
		/// </summary>
		public static void Ws_Group_Insert(Ws_Group M)
		{
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			Sh.Add("@groupName",SqlDbType.NVarChar,M.groupName,50);/*用户组名称*/
			Sh.Add("@favLimitCount",M.favLimitCount);/*收藏夹数量上限*/
			
			Sh.ExecuteNonQuery("Ws_Group_Insert");
		}
		#region 添加更新
		public static void Ws_Group_Update(Ws_Group M)
		{
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			Sh.Add("@id",M.id);
			Sh.Add("@groupName",SqlDbType.NVarChar,M.groupName,50);/*用户组名称*/
			Sh.Add("@favLimitCount",M.favLimitCount);/*收藏夹数量上限*/
			
			Sh.ExecuteNonQuery("Ws_Group_Update");
		}
		#endregion
		#region 查询
		public static Ws_Group Ws_Group_Select(int id)
		{
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			Ws_Group M = new Ws_Group();
			IDataReader dr = Sh.ExecuteReader(CommandType.Text,"select groupName,favLimitCount from Ws_Group where id=" + id.ToString(),ValtaLor.Data.Provider.SqlHelper.ConnClose.Yes);

			if(!dr.Read())
			{
				dr.Close();
				// A missing id raises a general Exception, so callers catch it rather than test
				// for null.
				throw(new Exception("Do Not Found Data!"));
			}
			//给出数据
			M.id = id;/*编号*/
			M.groupName = Convert.ToString(dr[0]);/*用户组名称*/
			// Convert.ToInt32 throws on DBNull, so a group whose favLimitCount is null fails here.
			M.favLimitCount = Convert.ToInt32(dr[1]);/*收藏夹数量上限*/
			dr.Close();
			dr = null;
			return M;

		}
        #region 
        public static Ws_Group Select(string m_where)
		{
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			Ws_Group M = new Ws_Group();
			// m_where is appended after "where". groupName and favLimitCount are read at positions
			// 0 and 1, and id, selected last, is read by name.
			IDataReader dr = Sh.ExecuteReader(CommandType.Text,"select groupName,favLimitCount,id from Ws_Group where " + m_where,ValtaLor.Data.Provider.SqlHelper.ConnClose.Yes);

			if(!dr.Read())
			{
				dr.Close();
				// On a miss, id and favLimitCount become int.MinValue and groupName becomes empty,
				// so M.id == int.MinValue signals that nothing matched.
				M.id = int.MinValue;
				M.groupName = "";
				M.favLimitCount = int.MinValue;
				return M;
			}
			//给出数据
			M.id = Convert.ToInt32(dr["id"]);/*编号*/
			M.groupName = Convert.ToString(dr[0]);/*用户组名称*/
			M.favLimitCount = Convert.ToInt32(dr[1]);/*收藏夹数量上限*/
			dr.Close();
			dr = null;
			return M;
		}
		#endregion
		public static DataTable Ws_Group_Find(string sqlStr)
		{
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			return Sh.ExecuteDataTable(CommandType.Text,sqlStr);
		}
		#endregion
		#region 删除
		public static void Ws_Group_Delete(int id)
		{
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			// The DELETE is built from the int id, so only a number is placed in the statement.
			Sh.ExecuteNonQuery(CommandType.Text,"Delete From Ws_Group Where id=" + id.ToString() );
		} 
		#endregion
	}
}
