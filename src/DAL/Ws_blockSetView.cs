/*
 * Persists Ws_blockSet rows, each holding a block name, a table name, a column list, CSS, a sort
 * item, where text, an item count, a cache timeout and a static flag. Insert and update send these
 * as named parameters to calls named after the operation. Select rebuilds a model from one row
 * found by id, find runs caller SQL, and delete formats the id into a Delete statement. Each
 * method makes its own SqlHelper on SqlExt.ConnStr.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ValtaLor.Data.Provider;
using ValtaLor.Model;
using ValtaLor.Down;

namespace ValtaLor.DAL
{
    public class Ws_blockSetView
    {
        public static void Ws_blockSet_Insert(Ws_blockSet M)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            // blockName, tableName and sortItem are declared VarChar of size 25, while the other
            // text fields are NVarChar of size 255 or 2000; update repeats the same declarations.
            oSqlHelper.Add("@blockName", SqlDbType.VarChar, M.blockName, 25);
            oSqlHelper.Add("@tableName", SqlDbType.VarChar, M.tableName, 25);
            oSqlHelper.Add("@columnNames", SqlDbType.NVarChar, M.columnNames, 255);
            oSqlHelper.Add("@cssClass", SqlDbType.NVarChar,M.cssClass ,2000);
            oSqlHelper.Add("@sortItem", SqlDbType.VarChar, M.sortItem,25);
            // m_where is only stored here as text, and nothing in this class runs it.
            oSqlHelper.Add("@m_where", SqlDbType.NVarChar, M.m_where, 255);
            oSqlHelper.Add("@itemCount", M.itemCount);
            oSqlHelper.Add("@cacheTimeOut", M.cacheTimeOut);
            oSqlHelper.Add("@isStatic", M.isStatic);
            oSqlHelper.ExecuteNonQuery("Ws_blockSet_Insert");
        }
        public static void Ws_blockSet_Update(Ws_blockSet M)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            oSqlHelper.Add("@id", M.id);
            oSqlHelper.Add("@blockName", SqlDbType.VarChar, M.blockName, 25);
            oSqlHelper.Add("@tableName", SqlDbType.VarChar, M.tableName, 25);
            oSqlHelper.Add("@columnNames", SqlDbType.NVarChar, M.columnNames, 255);
           oSqlHelper.Add("@cssClass", SqlDbType.NVarChar, M.cssClass, 2000);
            oSqlHelper.Add("@sortItem", SqlDbType.VarChar, M.sortItem,25);
            oSqlHelper.Add("@m_where", SqlDbType.NVarChar, M.m_where, 255);
            oSqlHelper.Add("@itemCount", M.itemCount);
            oSqlHelper.Add("@cacheTimeOut", M.cacheTimeOut);
            oSqlHelper.Add("@isStatic", M.isStatic);
            oSqlHelper.ExecuteNonQuery("Ws_blockSet_Update");
        }
        public static Ws_blockSet Ws_blockSet_Select(int id)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            Ws_blockSet M = new Ws_blockSet();
            // Positions 0 to 8 follow this list, and id comes from the argument; itemCount,
            // cacheTimeOut and isStatic throw on NULL, while NULL text columns become empty
            // strings.
            IDataReader dr = oSqlHelper.ExecuteReader(System.Data.CommandType.Text, @"select blockName,tableName,columnNames,cssClass,sortItem,m_where,itemCount,cacheTimeOut,isStatic from Ws_blockSet where id=" + id.ToString(), SqlHelper.ConnClose.Yes);
            if (!dr.Read())
            {
                dr.Close();
                // A missing id closes the reader and throws a plain Exception.
                throw new Exception("Do Not Found Data!");
            }
            M.id = id;
            M.blockName = Convert.ToString(dr[0]);
            M.tableName = Convert.ToString(dr[1]);
            M.columnNames = Convert.ToString(dr[2]);
            M.cssClass = Convert.ToString(dr[3]);
            M.sortItem = Convert.ToString(dr[4]);
            M.m_where = Convert.ToString(dr[5]);
            M.itemCount = Convert.ToInt32(dr[6]);
            M.cacheTimeOut =Convert.ToInt32(dr[7]);
            M.isStatic = Convert.ToInt32(dr[8]);
            dr.Close();
			dr=null;
            return M;
        }
        public static DataTable Ws_blockSet_Find(string sqlStr)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            return oSqlHelper.ExecuteDataTable(System.Data.CommandType.Text, sqlStr);
        }
        public static void Ws_blockSet_Delete(int id)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            // An id of 3 gives Delete From Ws_blockSet Where id=3, and an id with no row deletes
            // nothing.
            oSqlHelper.ExecuteNonQuery(System.Data.CommandType.Text, "Delete From Ws_blockSet Where id=" + id.ToString());
        }
    }
}
