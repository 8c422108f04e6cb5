/*
 * Reads and writes rows of the Ws_Admin table, and each method builds its own SqlHelper on the
 * shared SqlExt.ConnStr connection string. Insert and update pass the model's fields as parameters
 * to stored procedures of the same name. Selects, existence checks and delete send text commands
 * instead. Each reader method closes its reader on both the found and the not-found path, so no
 * reader is held between calls.
 */
using System;
using System.Data;
using ValtaLor.Model;
using System.Data.SqlClient;
namespace ValtaLor.DAL
{
	/// <summary>
	/// Ws_Admin视图
	/// </summary>
	public class Ws_AdminView
	{
		/// <summary>
		/// Sends five NVarChar parameters to the Ws_Admin_Insert stored procedure; the model's id
		/// is not sent.
		/// </summary>
		public static void Ws_Admin_Insert(Ws_Admin M)
		{
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			// Parameter names must match those the stored procedure declares, and 50 is the size
			// given to each NVarChar parameter.
			Sh.Add("@loginName",SqlDbType.NVarChar,M.loginName,50);/*登录名*/
			Sh.Add("@password",SqlDbType.NVarChar,M.password,50);/*登录密码*/
			Sh.Add("@email",SqlDbType.NVarChar,M.email,50);/*电子邮箱*/
			Sh.Add("@chinaName",SqlDbType.NVarChar,M.chinaName,50);/*中文姓名*/
			Sh.Add("@adminRight",SqlDbType.NVarChar,M.adminRight,50);/*管理权限*/
			
			Sh.ExecuteNonQuery("Ws_Admin_Insert");
		}
		#region 添加更新
		public static void Ws_Admin_Update(Ws_Admin M)
		{
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			Sh.Add("@id",M.id);
			Sh.Add("@loginName",SqlDbType.NVarChar,M.loginName,50);/*登录名*/
			Sh.Add("@password",SqlDbType.NVarChar,M.password,50);/*登录密码*/
			Sh.Add("@email",SqlDbType.NVarChar,M.email,50);/*电子邮箱*/
			Sh.Add("@chinaName",SqlDbType.NVarChar,M.chinaName,50);/*中文姓名*/
			Sh.Add("@adminRight",SqlDbType.NVarChar,M.adminRight,50);/*管理权限*/
			
			Sh.ExecuteNonQuery("Ws_Admin_Update");
		}
		#endregion
		#region 查询
		/// <summary>
		/// Because id is an int, the text query gets only its digits, for example "where id=7".
		/// </summary>
		public static Ws_Admin Ws_Admin_Select(int id)
		{
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			Ws_Admin M = new Ws_Admin();
			IDataReader dr = Sh.ExecuteReader(CommandType.Text,"select loginName,password,email,chinaName,adminRight from Ws_Admin where id=" + id.ToString(),ValtaLor.Data.Provider.SqlHelper.ConnClose.Yes);

			// A missing row returns null here, while the group and user lookups by id throw.
			if(!dr.Read())
			{
				dr.Close();
				return null;
			}
			//给出数据
			M.id = id;/*编号*/
			// id is copied from the argument because the query does not select it, and the columns
			// are read by position, so the select list must keep this order.
			M.loginName = Convert.ToString(dr[0]);/*登录名*/
			M.password = Convert.ToString(dr[1]);/*登录密码*/
			M.email = Convert.ToString(dr[2]);/*电子邮箱*/
			M.chinaName = Convert.ToString(dr[3]);/*中文姓名*/
			M.adminRight = Convert.ToString(dr[4]);/*管理权限*/
			dr.Close();
			dr = null;
			return M;
		}
		/// <summary>
		/// m_where is appended after "where", so the caller writes the whole condition text; only
		/// the first row is read.
		/// </summary>
		public static Ws_Admin Ws_Admin_Select(string m_where)
		{
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			Ws_Admin M = new Ws_Admin();
			// id is selected last and read by name, which keeps positions 0 to 4 the same as in
			// the id overload.
			IDataReader dr = Sh.ExecuteReader(CommandType.Text,"select loginName,password,email,chinaName,adminRight,id from Ws_Admin where " + m_where,ValtaLor.Data.Provider.SqlHelper.ConnClose.Yes);

			if(!dr.Read())
			{
				dr.Close();
				return null;
			}
			//给出数据
			M.id = Convert.ToInt32(dr["id"]);/*编号*/
			M.loginName = Convert.ToString(dr[0]);/*登录名*/
			M.password = Convert.ToString(dr[1]);/*登录密码*/
			M.email = Convert.ToString(dr[2]);/*电子邮箱*/
			M.chinaName = Convert.ToString(dr[3]);/*中文姓名*/
			M.adminRight = Convert.ToString(dr[4]);/*管理权限*/
			dr.Close();
			dr = null;
			return M;
		}
		/// <summary>
		/// 查询管理员数据
		/// </summary>
		/// <param name="sqlStr"></param>
		/// <returns></returns>
		public static DataTable Ws_Admin_Find(string sqlStr)
		{
			// Runs whatever SQL text the caller passes and returns the whole result as a
			// DataTable.
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			return Sh.ExecuteDataTable(CommandType.Text,sqlStr);
		}
		/// <summary>
		/// 帐户名是否存在
		/// </summary>
		/// <param name="loginName"></param>
		/// <returns></returns>
		public static bool Exist(string loginName)
		{
			bool exists = false;
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
            // Doubling single quotes keeps the name inside the literal, so O'Neil becomes O''Neil;
            // a null name is searched as an empty string.
            IDataReader dr = Sh.ExecuteReader(CommandType.Text, "select id from Ws_Admin where loginName='" + (loginName ?? "").Replace("'", "''") + "'", ValtaLor.Data.Provider.SqlHelper.ConnClose.Yes);

			if(dr.Read())
			{
				exists=true;
			}
			dr.Close();
			dr=null;
			return exists;
		}
		/// <summary>
		/// 帐户和密码是否存在
		/// </summary>
		/// <param name="userName"></param>
		/// <param name="PassWord"></param>
		/// <returns></returns>
		public static bool Exist(string userName,string PassWord)
		{
			bool exists = false;
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			// Both values get the same null-to-empty and quote-doubling treatment, and a row must
			// match the login name and the password together.
			IDataReader dr=Sh.ExecuteReader(CommandType.Text,"select id from Ws_Admin where loginName='" + (userName ?? "").Replace("'","''") + "' and password='" + (PassWord ?? "").Replace("'","''") + "'",ValtaLor.Data.Provider.SqlHelper.ConnClose.Yes);

			if(dr.Read())
			{
				exists=true;
			}
			dr.Close();
			dr=null;
			return exists;
		}
		#endregion
		#region 删除
		public static void Ws_Admin_Delete(int id)
		{
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			// The DELETE statement does not fail when no row has that id; it simply removes
			// nothing.
			Sh.ExecuteNonQuery(CommandType.Text,"Delete From Ws_Admin Where id=" + id.ToString() );
		}
		#endregion
	}
}
