/*
 * Data access for the Ws_Reply table, built like the other table classes here: each call creates a
 * SqlHelper on SqlExt.ConnStr, inserts and updates add typed parameters and then run a named
 * command, and reads use text SQL. Besides fetching one reply by id, it offers Find, which takes
 * only the condition after where, and Bysql, which runs any statement the page hands it without
 * returning rows.
 */
using System;
using System.Data;
using ValtaLor.Data.Provider;
using ValtaLor.Down;

namespace ValtaLor.DAL
{
	/// <summary>
	/// Ws_ReplyView 的摘要说明。
	/// </summary>
	public class Ws_ReplyView
	{
		public static void Ws_Reply_Insert(ValtaLor.Model.Ws_Reply M)
		{
			SqlHelper sqlHelper = new SqlHelper(SqlExt.ConnStr);
			sqlHelper.Add("@softID",M.softID);
			sqlHelper.Add("@userID",M.userID);
			sqlHelper.Add("@userLoginName",SqlDbType.NVarChar,M.userLoginName,50);
			sqlHelper.Add("@IPAddress",SqlDbType.NVarChar,M.IPAddress,50);
			sqlHelper.Add("@addTime",SqlDbType.DateTime,M.addTime);
			// replyContent is sent as NVarChar sized 1000, while the login name and IP address are
			// sized 50.
			sqlHelper.Add("@replyContent",SqlDbType.NVarChar,M.replyContent,1000);
			sqlHelper.Add("@rating",M.rating);
			sqlHelper.Add("@hasAud",M.hasAud);
			sqlHelper.ExecuteNonQuery("Ws_Reply_Insert");
		}
		public static void Ws_Reply_Update(ValtaLor.Model.Ws_Reply M)
		{
			SqlHelper sqlHelper = new SqlHelper(SqlExt.ConnStr);
			sqlHelper.Add("@id",M.id);
			sqlHelper.Add("@softID",M.softID);
			sqlHelper.Add("@userID",M.userID);
			sqlHelper.Add("@userLoginName",SqlDbType.NVarChar,M.userLoginName,50);
			sqlHelper.Add("@IPAddress",SqlDbType.NVarChar,M.IPAddress,50);
			sqlHelper.Add("@addTime",SqlDbType.DateTime,M.addTime);
			sqlHelper.Add("@replyContent",SqlDbType.NVarChar,M.replyContent,1000);
			sqlHelper.Add("@rating",M.rating);
			sqlHelper.Add("@hasAud",M.hasAud);
			sqlHelper.ExecuteNonQuery("Ws_Reply_Update");
		}


		public static ValtaLor.Model.Ws_Reply Ws_Reply_Select(int id)
		{
			SqlHelper sqlHelper=new SqlHelper(SqlExt.ConnStr);

			ValtaLor.Model.Ws_Reply M= new ValtaLor.Model.Ws_Reply();
			// The reader indexes 0 to 7 below follow this column order, with hasAud last.
			System.Data.IDataReader dr=sqlHelper.ExecuteReader(CommandType.Text,"select softID,userID,userLoginName,IPAddress,addTime,replyContent,rating,hasAud from Ws_Reply where id="+id);
		
			// No row for the id throws after the reader is closed, so callers must catch the
			// exception rather than test for null.
			if(!dr.Read())
			{
				dr.Close();
				throw new Exception("Do Not Found Data!");
			}

			M.id=id;
			M.softID=Convert.ToInt32(dr[0]);
			M.userID=Convert.ToInt32(dr[1]);
			M.userLoginName=Convert.ToString(dr[2]);
			M.IPAddress=Convert.ToString(dr[3]);
			M.addTime=Convert.ToDateTime(dr[4]);
			M.replyContent=Convert.ToString(dr[5]);
			M.rating=Convert.ToInt32(dr[6]);
			M.hasAud=Convert.ToInt32(dr[7]);

			dr.Close();
			dr=null;

			return M;
		}

        /// <summary>
        /// 查询评论数据
        /// </summary>
        /// <param name="sqlStr">查询SQL语句</param>
        public static DataTable Ws_Reply_Find(string sqlStr)
        {
            SqlHelper sqlHelper = new SqlHelper(SqlExt.ConnStr);
            return sqlHelper.ExecuteDataTable(CommandType.Text, sqlStr);
        }
        /// <summary>
        /// 查找，返回table
        /// </summary>
        /// <param name="m_where">查询条件</param>
        public static DataTable Find(string m_where)
        {
            SqlHelper sqlHelper = new SqlHelper(SqlExt.ConnStr);
            // m_where is appended after 'where ', so it must be a bare condition such as
            // 'softID=5'; an empty string leaves the statement ending in where, and the query
            // fails.
            return sqlHelper.ExecuteDataTable(CommandType.Text, "select id,softID,userID,userLoginName,IPAddress,addTime,replyContent,rating,hasAud from Ws_Reply where " + m_where);
        }
		public static void Ws_Reply_Delete(int id)
		{
			SqlHelper sqlHelper=new SqlHelper(SqlExt.ConnStr);
			sqlHelper.ExecuteNonQuery(CommandType.Text,"Delete From Ws_Reply Where id="+id);
		}
        /// <summary>
        /// 删除或审核评论。
        /// Sql语句由页面提供。
        /// </summary>
        /// <param name="sql">sql语句由页面提供</param>
        public static void Bysql(string sql)
        {
            SqlHelper sqlHelper = new SqlHelper(SqlExt.ConnStr);
            sqlHelper.ExecuteNonQuery(CommandType.Text, sql);
        }
	}
}
