/*
 * Reads and writes Ws_Advertisement rows. Insert and update send a model's fields as named
 * parameters to a call named after the operation. Select maps one row found by id back into a
 * model, find returns a table for SQL the caller writes, and delete removes a row by id. Each
 * method opens its own SqlHelper on SqlExt.ConnStr, so the methods share no state.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ValtaLor.Data.Provider;
using ValtaLor.Model;
using ValtaLor.Down;

namespace ValtaLor.DAL
{
    public class Ws_AdvertisementView
    {
        public static void Ws_Advertisement_Insert(Ws_Advertisement M)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            oSqlHelper.Add("@adClass",M.adClass);
            oSqlHelper.Add("@adCode",SqlDbType.NVarChar,M.adCode,2000);
            oSqlHelper.Add("@constName",SqlDbType.NVarChar,M.constName,50);
            oSqlHelper.ExecuteNonQuery("Ws_Advertisement_Insert");
        }
        public static void Ws_Advertisement_Update(Ws_Advertisement M)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            oSqlHelper.Add("@id",M.id );
            oSqlHelper.Add("@adClass",M.adClass);
            oSqlHelper.Add("@adCode",SqlDbType.NVarChar,M.adCode,2000);
            oSqlHelper.Add("@constName",SqlDbType.NVarChar,M.constName,50);
            oSqlHelper.ExecuteNonQuery("Ws_Advertisement_Update");
        }
        public static Ws_Advertisement Ws_Advertisement_Select(int id)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            Ws_Advertisement M = new Ws_Advertisement();
            // Columns are read by position, so dr[0] to dr[2] must stay in the order of this
            // select list; id is an int, so its text holds only digits and a sign.
            IDataReader dr = oSqlHelper.ExecuteReader(System.Data.CommandType.Text,@"select adClass,adCode,constName from Ws_Advertisement where id="+id.ToString(),SqlHelper.ConnClose.Yes);
            if(!dr.Read())
            {
               dr.Close();
               // No row for the id ends here, with a plain Exception thrown after the reader is
               // closed.
               throw new Exception("Do Not Found Data!");
            }
            M.id=id;
            // A NULL adClass makes Convert.ToInt32 throw, while NULL text columns below become
            // empty strings.
            M.adClass = Convert.ToInt32(dr[0]);
            M.adCode = Convert.ToString(dr[1]);
            M.constName = Convert.ToString(dr[2]);
			dr.Close();
			dr=null;
		    return M;
        }
        public static DataTable Ws_Advertisement_Find(string sqlStr)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            // The whole statement comes from the caller and is run as given.
            return oSqlHelper.ExecuteDataTable(System.Data.CommandType.Text, sqlStr);
        }
	public static void Ws_Advertisement_Delete(int id)
        {
		SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
		oSqlHelper.ExecuteNonQuery(System.Data.CommandType.Text,"Delete From Ws_Advertisement Where id="+id.ToString());
        }
    }
}
