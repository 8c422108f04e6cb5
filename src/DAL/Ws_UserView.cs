/*
 * Reads and writes Ws_User rows, each holding a user's contact details, group, balance, points,
 * status and a password-recovery question. Insert and update hand all nineteen profile fields to
 * stored procedures of the same name, while lookups, existence checks and delete send text
 * commands. Each method builds its own SqlHelper on SqlExt.ConnStr, and each reader method closes
 * its reader on both the found and the missing path. Both Ws_User_Select overloads throw on a
 * missing row, while Exist and Ws_User_Exists return false.
 */
using System;
using System.Data;
using ValtaLor.Model;
using System.Data.SqlClient;
namespace ValtaLor.DAL
{
	/// <summary>
	/// Ws_User视图
	/// </summary>
	public class Ws_UserView
	{
		/// <summary>
		/// NVarChar sizes differ by field: 50 for names and contact numbers, 255 for homePage,
		/// address, question and answer, and 1000 for intro. The numeric fields use the untyped Add
		/// overload.
		/// </summary>
		public static void Ws_User_Insert(Ws_User M)
		{
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			Sh.Add("@loginName",SqlDbType.NVarChar,M.loginName,50);/*登录名*/
			Sh.Add("@password",SqlDbType.NVarChar,M.password,50);/*登录密码*/
			Sh.Add("@email",SqlDbType.NVarChar,M.email,50);/*电子邮箱*/
			Sh.Add("@chinaName",SqlDbType.NVarChar,M.chinaName,50);/*中文姓名*/
			Sh.Add("@qqNum",SqlDbType.NVarChar,M.qqNum,50);/*QQ号码*/
			Sh.Add("@msnNum",SqlDbType.NVarChar,M.msnNum,50);/*MSN号码*/
			Sh.Add("@phone",SqlDbType.NVarChar,M.phone,50);/*电话号码*/
			Sh.Add("@mobilePhone",SqlDbType.NVarChar,M.mobilePhone,50);/*手机号码*/
			Sh.Add("@homePage",SqlDbType.NVarChar,M.homePage,255);/*主页*/
			Sh.Add("@address",SqlDbType.NVarChar,M.address,255);/*地址*/
			Sh.Add("@intro",SqlDbType.NVarChar,M.intro,1000);/*简介*/
			Sh.Add("@favCount",M.favCount);/*收藏夹数量*/
			Sh.Add("@groupID",M.groupID);/*用户组ID*/
			// The group name is stored on the user row next to groupID, so the caller must set
			// both for them to agree.
			Sh.Add("@groupName",SqlDbType.NVarChar,M.groupName,50);/*用户组名称*/
			Sh.Add("@moneyCount",M.moneyCount);/*余额*/
			Sh.Add("@pointCount",M.pointCount);/*积分*/
			Sh.Add("@userStatus",M.userStatus);/*用户状态（类型）*/
			Sh.Add("@question",SqlDbType.NVarChar,M.question,255);/*找回密码问题*/
			Sh.Add("@answer",SqlDbType.NVarChar,M.answer,255);/*找回密码问题答案*/
			
			Sh.ExecuteNonQuery("Ws_User_Insert");
		}
		#region 添加更新
		public static void Ws_User_Update(Ws_User M)
		{
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			Sh.Add("@id",M.id);
			Sh.Add("@loginName",SqlDbType.NVarChar,M.loginName,50);/*登录名*/
			Sh.Add("@password",SqlDbType.NVarChar,M.password,50);/*登录密码*/
			Sh.Add("@email",SqlDbType.NVarChar,M.email,50);/*电子邮箱*/
			Sh.Add("@chinaName",SqlDbType.NVarChar,M.chinaName,50);/*中文姓名*/
			Sh.Add("@qqNum",SqlDbType.NVarChar,M.qqNum,50);/*QQ号码*/
			Sh.Add("@msnNum",SqlDbType.NVarChar,M.msnNum,50);/*MSN号码*/
			Sh.Add("@phone",SqlDbType.NVarChar,M.phone,50);/*电话号码*/
			Sh.Add("@mobilePhone",SqlDbType.NVarChar,M.mobilePhone,50);/*手机号码*/
			Sh.Add("@homePage",SqlDbType.NVarChar,M.homePage,255);/*主页*/
			Sh.Add("@address",SqlDbType.NVarChar,M.address,255);/*地址*/
			Sh.Add("@intro",SqlDbType.NVarChar,M.intro,1000);/*简介*/
			Sh.Add("@favCount",M.favCount);/*收藏夹数量*/
			Sh.Add("@groupID",M.groupID);/*用户组ID*/
			Sh.Add("@groupName",SqlDbType.NVarChar,M.groupName,50);/*用户组名称*/
			Sh.Add("@moneyCount",M.moneyCount);/*余额*/
			Sh.Add("@pointCount",M.pointCount);/*积分*/
			Sh.Add("@userStatus",M.userStatus);/*用户状态（类型）*/
			Sh.Add("@question",SqlDbType.NVarChar,M.question,255);/*找回密码问题*/
			Sh.Add("@answer",SqlDbType.NVarChar,M.answer,255);/*找回密码问题答案*/
			
			Sh.ExecuteNonQuery("Ws_User_Update");
		}
		#endregion
		#region 查询
		public static Ws_User Ws_User_Select(int id)
		{
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			Ws_User M = new Ws_User();
			// The selected columns map by position 0 to 18 to the assignments below, so reordering
			// the list means renumbering every dr index.
			IDataReader dr = Sh.ExecuteReader(CommandType.Text,"select loginName,password,email,chinaName,qqNum,msnNum,phone,mobilePhone,homePage,address,intro,favCount,groupID,groupName,moneyCount,pointCount,userStatus,question,answer from Ws_User where id=" + id.ToString(),ValtaLor.Data.Provider.SqlHelper.ConnClose.Yes);

			if(!dr.Read())
			{
				dr.Close();
				// A missing id throws a general Exception rather than returning null.
				throw(new Exception("Do Not Found Data!"));
			}
			//给出数据
			M.id = id;/*编号*/
			M.loginName = Convert.ToString(dr[0]);/*登录名*/
			M.password = Convert.ToString(dr[1]);/*登录密码*/
			M.email = Convert.ToString(dr[2]);/*电子邮箱*/
			M.chinaName = Convert.ToString(dr[3]);/*中文姓名*/
			M.qqNum = Convert.ToString(dr[4]);/*QQ号码*/
			M.msnNum = Convert.ToString(dr[5]);/*MSN号码*/
			M.phone = Convert.ToString(dr[6]);/*电话号码*/
			M.mobilePhone = Convert.ToString(dr[7]);/*手机号码*/
			M.homePage = Convert.ToString(dr[8]);/*主页*/
			M.address = Convert.ToString(dr[9]);/*地址*/
			M.intro = Convert.ToString(dr[10]);/*简介*/
			M.favCount = Convert.ToInt32(dr[11]);/*收藏夹数量*/
			M.groupID =Convert.ToInt32(dr[12]);/*用户组ID*/
			M.groupName = Convert.ToString(dr[13]);/*用户组名称*/
			M.moneyCount = Convert.ToDouble(dr[14]);/*余额*/
			M.pointCount = Convert.ToInt32(dr[15]);/*积分*/
			M.userStatus = Convert.ToInt32(dr[16]);/*用户状态（类型）*/
			M.question = Convert.ToString(dr[17]);/*找回密码问题*/
			M.answer = Convert.ToString(dr[18]);/*找回密码问题答案*/
			dr.Close();
			dr = null;
			return M;

		}
		public static DataTable Ws_User_Find(string sqlStr)
		{
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			return Sh.ExecuteDataTable(CommandType.Text,sqlStr);
		}
		#endregion
		#region 删除
		public static void Ws_User_Delete(int id)
		{
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			// The DELETE statement does not fail when no row has that id.
			Sh.ExecuteNonQuery(CommandType.Text,"Delete From Ws_User Where id=" + id.ToString() );
		}
		#endregion
		#region 
		/// <summary>
		/// m_where is appended directly after "where", so the caller writes a complete condition
		/// such as "groupID=3". The method returns true when the first read finds a row.
		/// </summary>
		public static bool Exist(string m_where)
		{
			bool exists = false;
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			IDataReader dr=Sh.ExecuteReader(CommandType.Text,"select id from Ws_User where "+ m_where,ValtaLor.Data.Provider.SqlHelper.ConnClose.Yes);

			if(dr.Read())
			{
				exists=true;
			}
			dr.Close();
			dr=null;
			return exists;
		}
		#endregion
		/// <summary>
		/// Tests for a user with this login name after doubling its quotes; a null username throws
		/// at Replace, while the admin Exist searches null as an empty string.
		/// </summary>
		public static bool Ws_User_Exists(string username)
		{
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			IDataReader dr = Sh.ExecuteReader(CommandType.Text,"select loginName,password,email,chinaName,qqNum,msnNum,phone,mobilePhone,homePage,address,intro,favCount,groupID,groupName,moneyCount,pointCount,userStatus,question,answer from Ws_User where loginName='" + username.Replace("'","''")+"'",ValtaLor.Data.Provider.SqlHelper.ConnClose.Yes);

			bool found = dr.Read();
			dr.Close();
			dr = null;
			return found;
		}
		/// <summary>
		/// 取出用户资料
		/// </summary>
		/// <param name="username"></param>
		/// <returns></returns>
		public static Ws_User Ws_User_Select(string username)
		{
			ValtaLor.Data.Provider.SqlHelper Sh= new ValtaLor.Data.Provider.SqlHelper(ValtaLor.Down.SqlExt.ConnStr);
			Ws_User M = new Ws_User();
			// Unlike the id overload, id is selected first, so every later column sits one
			// position higher: loginName at 1 through answer at 19.
			IDataReader dr = Sh.ExecuteReader(CommandType.Text,"select id,loginName,password,email,chinaName,qqNum,msnNum,phone,mobilePhone,homePage,address,intro,favCount,groupID,groupName,moneyCount,pointCount,userStatus,question,answer from Ws_User where loginName='" + username.Replace("'","''")+"'",ValtaLor.Data.Provider.SqlHelper.ConnClose.Yes);

			if(!dr.Read())
			{
				dr.Close();
				// If no user has that login name, the method throws; checking Ws_User_Exists first
				// avoids the exception.
				throw(new Exception("Do Not Found Data!"));
			}
			//给出数据
			M.id =Convert.ToInt32(dr[0]);/*编号*/
			M.loginName = Convert.ToString(dr[1]);/*登录名*/
			M.password = Convert.ToString(dr[2]);/*登录密码*/
			M.email = Convert.ToString(dr[3]);/*电子邮箱*/
			M.chinaName = Convert.ToString(dr[4]);/*中文姓名*/
			M.qqNum = Convert.ToString(dr[5]);/*QQ号码*/
			M.msnNum = Convert.ToString(dr[6]);/*MSN号码*/
			M.phone = Convert.ToString(dr[7]);/*电话号码*/
			M.mobilePhone = Convert.ToString(dr[8]);/*手机号码*/
			M.homePage = Convert.ToString(dr[9]);/*主页*/
			M.address = Convert.ToString(dr[10]);/*地址*/
			M.intro = Convert.ToString(dr[11]);/*简介*/
			M.favCount =Convert.ToInt32( dr[12]);/*收藏夹数量*/
			M.groupID = Convert.ToInt32(dr[13]);/*用户组ID*/
			M.groupName = Convert.ToString(dr[14]);/*用户组名称*/
			M.moneyCount = Convert.ToDouble(dr[15]);/*余额*/
			M.pointCount = Convert.ToInt32(dr[16]);/*积分*/
			M.userStatus = Convert.ToInt32(dr[17]);/*用户状态（类型）*/
			M.question = Convert.ToString(dr[18]);/*找回密码问题*/
			M.answer = Convert.ToString(dr[19]);/*找回密码问题答案*/
			dr.Close();
			dr = null;
			return M;
		}
	}
}
