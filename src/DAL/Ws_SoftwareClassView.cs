/*
 * Manages Ws_SoftwareClass rows. Insert returns an int parsed from ExecuteScalar, and update and
 * select work by id. Two checks test whether a className exists, one among rows whose
 * parentClassID is 0 and one among rows where it is not 0. Two finders run either a full caller
 * statement or a caller WHERE clause. Each method builds its own SqlHelper from SqlExt.ConnStr, so
 * calls share no connection or state.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ValtaLor.Data.Provider;
using ValtaLor.Model;
using ValtaLor.Down;

namespace ValtaLor.DAL
{
    public class Ws_SoftwareClassView
    {
        public static int Ws_SoftwareClass_Insert(Ws_SoftwareClass M)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            oSqlHelper.Add("@className", SqlDbType.NVarChar, M.className, 50);
            oSqlHelper.Add("@parentClassID", M.parentClassID);
            oSqlHelper.Add("@lastCountTime", SqlDbType.DateTime, M.lastCountTime);
            oSqlHelper.Add("@remark", SqlDbType.NVarChar, M.remark, 1000);

            // The scalar result is turned into text and parsed, so a returned 15 becomes 15; a
            // null result throws NullReferenceException, and non-numeric text throws
            // FormatException.
            return Convert.ToInt32(oSqlHelper.ExecuteScalar("Ws_SoftwareClass_Insert").ToString());
        }
        public static DataTable Ws_SoftwareClass_FindBySql(string sqlStr)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            return oSqlHelper.ExecuteDataTable(CommandType.Text, sqlStr);
        }
        public static void Ws_SoftwareClass_Update(Ws_SoftwareClass M)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            oSqlHelper.Add("@id", M.id);
            oSqlHelper.Add("@className", SqlDbType.NVarChar, M.className, 50);
            oSqlHelper.Add("@parentClassID", M.parentClassID);
            oSqlHelper.Add("@lastCountTime", SqlDbType.DateTime, M.lastCountTime);
            oSqlHelper.Add("@remark", SqlDbType.NVarChar, M.remark, 1000);
            oSqlHelper.ExecuteNonQuery("Ws_SoftwareClass_Update");
        }
        public static Ws_SoftwareClass Ws_SoftwareClass_Select(int id)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            Ws_SoftwareClass M = new Ws_SoftwareClass();
            // Indexes 0 to 4 follow this select list; a NULL parentClassID or lastCountTime throws
            // on conversion.
            IDataReader dr = oSqlHelper.ExecuteReader(System.Data.CommandType.Text, @"select id,className,parentClassID,lastCountTime,remark from Ws_SoftwareClass where id=" + id.ToString(), SqlHelper.ConnClose.Yes);
            if (!dr.Read())
            {
                dr.Close();
                throw new Exception("Do Not Found Data!");
            }
            M.id = Convert.ToInt32(dr[0]);
            M.className = Convert.ToString(dr[1]);
            M.parentClassID = Convert.ToInt32(dr[2]);
            M.lastCountTime = Convert.ToDateTime(dr[3]);
            M.remark = Convert.ToString(dr[4]);
            dr.Close();
			dr=null;
            return M;
        }

        #region 验证类
        /// <summary>
        /// <!--返回俩布尔值，>true表示存在当前信息，false则不存在-->
        /// </summary>
        public static bool Ws_firstSoftwareClass_Exits(string name)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            // Only rows with parentClassID = 0 match, so a name used only by rows with a nonzero
            // parent gives false here; a null name becomes empty, and quotes are doubled.
            IDataReader dr = oSqlHelper.ExecuteReader(System.Data.CommandType.Text, @"select className,parentClassID from Ws_SoftwareClass where parentClassID=0 and className='" + (name ?? "").Replace("'", "''") + "'", SqlHelper.ConnClose.Yes);
            if (!dr.Read())
            {
                dr.Close();
                dr = null;
                return false;
            }
            dr.Close();
			dr=null;
            return true;
        }
        public static bool Ws_secondSoftwareClass_Exits(string name)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            // This is the mirror check: only a parentClassID other than 0 matches. Rows whose
            // parentClassID is NULL match neither check, because NULL != 0 is not true in SQL.
            IDataReader dr = oSqlHelper.ExecuteReader(System.Data.CommandType.Text, @"select className,parentClassID from Ws_SoftwareClass where parentClassID!=0 and className='" + (name ?? "").Replace("'", "''") + "'", SqlHelper.ConnClose.Yes);
            if (!dr.Read())
            {
                dr.Close();
                dr = null;
                return false;
            }
            dr.Close();
			dr=null;
            return true;
        }

        #endregion

	
		public static DataTable Ws_SoftWareClass_Find(string m_where)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            // m_where is appended after the where keyword as given, so parentClassID=0 yields
            // select id, className,parentClassID from Ws_SoftwareClass where parentClassID=0; an
            // empty value leaves a bare where, which the server rejects.
            return oSqlHelper.ExecuteDataTable(System.Data.CommandType.Text, @"select id, className,parentClassID from Ws_SoftwareClass where " + m_where);
        }

        public static void Ws_SoftwareClass_Delete(int id)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            // Removes only the row with this id; this statement does not touch rows whose
            // parentClassID holds that id.
            oSqlHelper.ExecuteNonQuery(System.Data.CommandType.Text,"Delete From Ws_SoftwareClass Where id="+id.ToString());
        }
    }
}
