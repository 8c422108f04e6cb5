/*
 * Persists Ws_Link rows holding a link text, a class, a logo URL, a URL, an add time and an order
 * id. Insert and update pass every field as a named parameter to calls named after the operation.
 * Select reads one row back into a model, find runs the caller's SQL, and delete sends the id to a
 * named call. Each method uses a fresh SqlHelper on SqlExt.ConnStr.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ValtaLor.Data.Provider;
using ValtaLor.Model;
using ValtaLor.Down;

namespace ValtaLor.DAL
{
    public class Ws_LinkView
    {
        public static void Ws_Link_Insert(Ws_Link M)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            oSqlHelper.Add("@linkText", SqlDbType.NVarChar, M.linkText, 50);
            oSqlHelper.Add("@linkClass", M.linkClass);
            oSqlHelper.Add("@LOGOURL", SqlDbType.NVarChar, M.LOGOURL, 255);
            oSqlHelper.Add("@URL", SqlDbType.NVarChar, M.URL, 255);
            oSqlHelper.Add("@addTime", SqlDbType.DateTime, M.addTime);
            oSqlHelper.Add("@orderId", M.orderId);
            oSqlHelper.ExecuteNonQuery("Ws_Link_Insert");
        }
        public static void Ws_Link_Update(Ws_Link M)
        {  
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            oSqlHelper.Add("@id", M.id);
            oSqlHelper.Add("@linkText", SqlDbType.NVarChar, M.linkText, 50);
            oSqlHelper.Add("@linkClass", M.linkClass);
            oSqlHelper.Add("@LOGOURL", SqlDbType.NVarChar, M.LOGOURL, 255);
            oSqlHelper.Add("@URL", SqlDbType.NVarChar, M.URL, 255);
            oSqlHelper.Add("@addTime", SqlDbType.DateTime, M.addTime);
            oSqlHelper.Add("@orderId", M.orderId);
            oSqlHelper.ExecuteNonQuery("Ws_Link_Update");
        }
        public static Ws_Link Ws_Link_Select(int id)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            Ws_Link M = new Ws_Link();
            // Unlike the other selects, id is read back from the row itself at position 0, so the
            // order id, linkText, URL, orderId, linkClass, LOGOURL, addTime fixes every index
            // below.
            IDataReader dr = oSqlHelper.ExecuteReader(System.Data.CommandType.Text, @"select id,linkText,URL,orderId,linkClass,LOGOURL,addTime from Ws_Link where id=" + id.ToString(), SqlHelper.ConnClose.Yes);
            if (!dr.Read())
            {
                dr.Close();
                throw new Exception("Do Not Found Data!");
            }
            M.id = Convert.ToInt32(dr[0]);
            M.linkText = Convert.ToString(dr[1]);
            M.URL = Convert.ToString(dr[2]);
            // A NULL in orderId, linkClass or addTime throws on conversion, while NULL text
            // columns become empty strings.
            M.orderId = Convert.ToInt32(dr[3]);
            M.linkClass = Convert.ToInt32(dr[4]);
            M.LOGOURL = Convert.ToString(dr[5]);
            M.addTime = Convert.ToDateTime(dr[6]);
            dr.Close();
			dr=null;
            return M;
        }
        public static DataTable Ws_Link_Find(string sqlStr)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            return oSqlHelper.ExecuteDataTable(System.Data.CommandType.Text, sqlStr);
        }
        public static void Ws_Link_Delete(int id)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            // The id is sent here as a parameter to a named call, instead of being formatted into
            // Delete text as the Delete methods of the advertisement, collect and class files do.
            oSqlHelper.Add("@id",id);
            oSqlHelper.ExecuteNonQuery("Ws_Link_Delete");
        }
    }
}
