/*
 * Reads and writes rows of the Ws_Log table through the Ws_Log model. Each method opens its own
 * SqlHelper on SqlExt.ConnStr, so nothing is kept between calls. Insert and update add typed
 * parameters to the helper and then run a named command, while select, find and delete run text
 * SQL.
 */
using System;
using System.Data;
using ValtaLor.Data.Provider;
using ValtaLor.Down;

namespace ValtaLor.DAL
{
	/// <summary>
	/// Ws_LogView 的摘要说明。
	/// </summary>
	public class Ws_LogView
	{
		public static void Ws_Log_Insert(ValtaLor.Model.Ws_Log M)
		{
			SqlHelper sqlHelper = new SqlHelper(SqlExt.ConnStr);
			sqlHelper.Add("@logClass",M.logClass);
			sqlHelper.Add("@addtime",SqlDbType.DateTime,M.addtime);
			sqlHelper.Add("@adderID",M.adderID);
			sqlHelper.Add("@adderLoginName",SqlDbType.NVarChar,M.adderLoginName,50);
			sqlHelper.Add("@IPAddress",SqlDbType.NVarChar,M.IPAddress,50);
			sqlHelper.Add("@remark",SqlDbType.NVarChar,M.remark,2000);
			sqlHelper.ExecuteNonQuery("Ws_Log_Insert");
		}
		public static void Ws_Log_Update(ValtaLor.Model.Ws_Log M)
		{
			SqlHelper sqlHelper = new SqlHelper(SqlExt.ConnStr);
			sqlHelper.Add("@id",M.id);
			sqlHelper.Add("@logClass",M.logClass);
			sqlHelper.Add("@addtime",SqlDbType.DateTime,M.addtime);
			sqlHelper.Add("@adderID",M.adderID);
			sqlHelper.Add("@adderLoginName",SqlDbType.NVarChar,M.adderLoginName,50);
			sqlHelper.Add("@IPAddress",SqlDbType.NVarChar,M.IPAddress,50);
			sqlHelper.Add("@remark",SqlDbType.NVarChar,M.remark,2000);
			sqlHelper.ExecuteNonQuery("Ws_Log_Update");
		}
		public static ValtaLor.Model.Ws_Log Ws_Log_Select(int id)
		{
			SqlHelper sqlHelper=new SqlHelper(SqlExt.ConnStr);

			ValtaLor.Model.Ws_Log M= new ValtaLor.Model.Ws_Log();
			// Fields are read back by position, so this column order must match the indexes 0 to 5
			// used below.
			System.Data.IDataReader dr=sqlHelper.ExecuteReader(CommandType.Text,"select logClass,addtime,adderID,adderLoginName,IPAddress,remark from Ws_Log where id="+id);
		
			// A missing id is an error: the reader is closed first, then a plain Exception is
			// thrown.
			if(!dr.Read())
			{
				dr.Close();
				throw new Exception("Do Not Found Data!");
			}

			M.id=id;
			M.logClass=Convert.ToInt32(dr[0]);
			M.addtime=Convert.ToDateTime(dr[1]);
			M.adderID=Convert.ToInt32(dr[2]);
			M.adderLoginName=Convert.ToString(dr[3]);
			M.IPAddress=Convert.ToString(dr[4]);
			M.remark=Convert.ToString(dr[5]);

			dr.Close();
			dr=null;

			return M;
		}

        /// <summary>
        /// 查询日志数据
        /// </summary>
        /// <param name="sqlStr">查询SQL语句</param>
        public static DataTable Ws_Log_Find(string sqlStr)
        {
            // Runs whatever statement the caller passes and returns its whole result as a
            // DataTable.
            SqlHelper sqlHelper = new SqlHelper(SqlExt.ConnStr);
            return sqlHelper.ExecuteDataTable(CommandType.Text, sqlStr);
        }
		public static void Ws_Log_Delete(int id)
		{
			SqlHelper sqlHelper=new SqlHelper(SqlExt.ConnStr);
			// Removes the row with this id; if none matches, nothing is deleted and no error is
			// raised.
			sqlHelper.ExecuteNonQuery(CommandType.Text,"Delete From Ws_Log Where id="+id);
		}
	}
}
