/*
 * Handles the Ws_SoftwareURL table, whose rows tie a download address and server name to a
 * software id and a service provider number. Each method creates its own SqlHelper on
 * SqlExt.ConnStr. Writes use named commands with typed parameters, a raw statement runner, or a
 * delete keyed by softID. Reads fetch one row by id and throw on a miss, return a DataTable for a
 * caller's condition, or build a model marked with int.MinValue when nothing matches.
 */
using System;
using System.Data;
using ValtaLor.Data.Provider;
using ValtaLor.Down;

namespace ValtaLor.DAL
{
	/// <summary>
	/// Ws_SoftwareURLView 的摘要说明。
	/// </summary>
	public class Ws_SoftwareURLView
	{
		/// <summary>
		/// Sends every field but id; URL is sized 255 and serverName 50.
		/// </summary>
		public static void Ws_SoftwareURL_Insert(ValtaLor.Model.Ws_SoftwareURL M)
		{
			SqlHelper sqlHelper = new SqlHelper(SqlExt.ConnStr);
			sqlHelper.Add("@serviceProvider",M.serviceProvider);
			sqlHelper.Add("@softID",M.softID);
			sqlHelper.Add("@serverName",SqlDbType.NVarChar,M.serverName,50);
			sqlHelper.Add("@URL",SqlDbType.NVarChar,M.URL,255);
			sqlHelper.ExecuteNonQuery("Ws_SoftwareURL_Insert");
		}
		public static void Ws_SoftwareURL_Update(ValtaLor.Model.Ws_SoftwareURL M)
		{
			SqlHelper sqlHelper = new SqlHelper(SqlExt.ConnStr);
			sqlHelper.Add("@id",M.id);
			sqlHelper.Add("@serviceProvider",M.serviceProvider);
			sqlHelper.Add("@softID",M.softID);
			sqlHelper.Add("@serverName",SqlDbType.NVarChar,M.serverName,50);
			sqlHelper.Add("@URL",SqlDbType.NVarChar,M.URL,255);
			sqlHelper.ExecuteNonQuery("Ws_SoftwareURL_Update");
		}
		public static ValtaLor.Model.Ws_SoftwareURL Ws_SoftwareURL_Select(int id)
		{
			SqlHelper sqlHelper=new SqlHelper(SqlExt.ConnStr);

			ValtaLor.Model.Ws_SoftwareURL M= new ValtaLor.Model.Ws_SoftwareURL();
			System.Data.IDataReader dr=sqlHelper.ExecuteReader(CommandType.Text,"select serviceProvider,softID,serverName,URL from Ws_SoftwareURL where id="+id);
		
			// A missing id throws after the reader is closed.
			if(!dr.Read())
			{
				dr.Close();
				throw new Exception("Do Not Found Data!");
			}

			M.id=id;
			M.serviceProvider=Convert.ToInt32(dr[0]);
			M.softID=Convert.ToInt32(dr[1]);
			M.serverName=Convert.ToString(dr[2]);
			M.URL=Convert.ToString(dr[3]);

			dr.Close();
			dr=null;

			return M;
		}

        /// <summary>
        /// 执行 T-Sql 语句，返回值没有结果集
        /// </summary>
        /// <param name="isql">要执行的SQL语句</param>
        public static void insertsql(string isql)
        {
            SqlHelper db = new SqlHelper(SqlExt.ConnStr);
            db.ExecuteNonQuery(System.Data.CommandType.Text, isql);
        }
        /// <summary>
        /// 查找数据库
        /// </summary>
        /// <param name="m_where">where条件表达式带where关键字</param>
        public static DataTable Find(string m_where)
        {
            SqlHelper db = new SqlHelper(SqlExt.ConnStr);
            // The statement already ends in 'where ', so m_where must be only the condition, such
            // as 'softID=3'.
            return db.ExecuteDataTable("select id,serviceProvider,softID,serverName,URL from Ws_SoftwareURL where " + m_where);
        }
		public static void Ws_SoftwareURL_Delete(int softID)
		{
			SqlHelper sqlHelper=new SqlHelper(SqlExt.ConnStr);
			// The value is matched against softID, so every URL row for that software is deleted,
			// not a single row by id.
			sqlHelper.ExecuteNonQuery(CommandType.Text,"Delete From Ws_SoftwareURL Where softID="+softID);
		}
        /// <summary>
        /// 软件地址表
        /// </summary>
        public static ValtaLor.Model.Ws_SoftwareURL findModel(string m_where)
        {
            SqlHelper sqlHelper = new SqlHelper(SqlExt.ConnStr);
            ValtaLor.Model.Ws_SoftwareURL M = new ValtaLor.Model.Ws_SoftwareURL();
            System.Data.IDataReader dr = sqlHelper.ExecuteReader(CommandType.Text, "select serviceProvider,softID,serverName,URL,id from Ws_SoftwareURL where " + m_where);
            // No match yields id, serviceProvider and softID set to int.MinValue and empty strings
            // instead of an exception; the reader is closed after either branch.
            if (!dr.Read())
            {
                M.id = int.MinValue;
                M.serviceProvider = int.MinValue;
                M.softID = int.MinValue;
                M.serverName = "";
                M.URL = "";
            }
            else
            {
                // id comes last in the select list, at index 4, so it is read by name.
                M.id = Convert.ToInt32(dr["id"]);
                M.serviceProvider = Convert.ToInt32(dr[0]);
                M.softID = Convert.ToInt32(dr[1]);
                M.serverName = Convert.ToString(dr[2]);
                M.URL = Convert.ToString(dr[3]);
            }
            dr.Close();
            dr = null;
            return M;
        }
	}
}
