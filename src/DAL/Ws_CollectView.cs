/*
 * Stores and reads Ws_Collect rows holding a rolename, an addtime and a remark. Insert and update
 * pass the model's fields as named parameters to calls named after the operation. Select rebuilds
 * a model from the row with a given id, and an existence check reports whether any row has a given
 * rolename. Find runs caller SQL and delete formats the id into a Delete statement. Every method
 * builds its own SqlHelper from SqlExt.ConnStr.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ValtaLor.Data.Provider;
using ValtaLor.Model;
using ValtaLor.Down;

namespace ValtaLor.DAL
{
    public class Ws_CollectView
    {
        public static void Ws_Collect_Insert(Ws_Collect M)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            oSqlHelper.Add("@rolename", SqlDbType.NVarChar, M.rolename, 50);
            oSqlHelper.Add("@addtime", SqlDbType.DateTime, M.addtime);
            // remark is declared NText with no size, unlike rolename, which is capped at 50.
            oSqlHelper.Add("@remark", SqlDbType.NText, M.remark);
            oSqlHelper.ExecuteScalar ("Ws_Collect_Insert");
        }
        public static void Ws_Collect_Update(Ws_Collect M)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            oSqlHelper.Add("@id", M.id);
            oSqlHelper.Add("@rolename", SqlDbType.NVarChar, M.rolename, 50);
            oSqlHelper.Add("@addtime", SqlDbType.DateTime, M.addtime);
            oSqlHelper.Add("@remark", SqlDbType.NText, M.remark);
            oSqlHelper.ExecuteNonQuery("Ws_Collect_Update");
        }
        public static Ws_Collect Ws_Collect_Select(int id)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            Ws_Collect M = new Ws_Collect();
            // Positions 0 to 2 map to rolename, addtime and remark; a NULL addtime makes
            // Convert.ToDateTime throw.
            IDataReader dr = oSqlHelper.ExecuteReader(System.Data.CommandType.Text, @"select rolename,addtime,remark from Ws_Collect where id=" + id.ToString(), SqlHelper.ConnClose.Yes);
            if (!dr.Read())
            {
                dr.Close();
                throw new Exception("Do Not Found Data!");
            }
            M.id = id;
            M.rolename = Convert.ToString(dr[0]);
            M.addtime = Convert.ToDateTime(dr[1]);
            M.remark = Convert.ToString(dr[2]);
            dr.Close();
			dr=null;
            return M;
        }
        public static bool Ws_Collect_Exits(string name)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            // name is used without a null guard, so a null name throws NullReferenceException
            // before any query is sent; quotes are doubled, so Ann's is sent as Ann''s.
            IDataReader dr = oSqlHelper.ExecuteReader(System.Data.CommandType.Text, @"select rolename,addtime,remark from Ws_Collect where rolename='" + name.Replace("'", "''") + "'", SqlHelper.ConnClose.Yes);
            // Only whether a first row exists counts, so duplicate rolenames make no difference,
            // and the reader is closed on both paths.
            if (!dr.Read())
            {
                dr.Close();
                dr = null;
                return false;
            }
            else
            {
                dr.Close();
                dr = null;
                return true;
            }
        }
        public static DataTable Ws_Collect_Find(string sqlStr)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            return oSqlHelper.ExecuteDataTable(System.Data.CommandType.Text, sqlStr);
        }
        public static void Ws_Collect_Delete(int id)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            // The id is formatted into the text, so 7 gives Delete From Ws_Collect Where id=7.
            oSqlHelper.ExecuteNonQuery(System.Data.CommandType.Text, "Delete From Ws_Collect Where id=" + id.ToString());
        }
    }
}
