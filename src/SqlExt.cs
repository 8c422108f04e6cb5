/*
 * Reads PostgreSQL through the ValtaLor connection string to count rows and fetch one page of a
 * query; each call opens and disposes its own connection.
 */
using System;
using System.Configuration;
using System.Data;
using Npgsql;

namespace ValtaLor.Down
{
    /// <summary>
    /// 数据库连接与分页
    /// </summary>
    public static class SqlExt
    {
        /// <summary>
        /// web.config 中名为 ValtaLor 的连接字符串
        /// </summary>
        public static string ConnStr
        {
            get { return ConfigurationManager.ConnectionStrings["ValtaLor"].ConnectionString; }
        }

        /// <summary>
        /// 表中满足条件的记录数
        /// </summary>
        public static int GetItemCount(string tableName, string sqlWhere)
        {
            // A blank or whitespace-only condition leaves out the where clause, counting every
            // row; a null condition throws at Trim.
            string sql = "select count(*) from " + tableName + (sqlWhere.Trim() == "" ? "" : " where " + sqlWhere);
            using (NpgsqlConnection connection = new NpgsqlConnection(ConnStr))
            {
                connection.Open();
                return Convert.ToInt32(new NpgsqlCommand(sql, connection).ExecuteScalar());
            }
        }

        /// <summary>
        /// 查询结果中的一页（页码从0开始）
        /// </summary>
        public static DataTable GetCurrentPage(int pageIndex, int pageSize, string sql, string tableName)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(ConnStr))
            {
                DataSet ds = new DataSet();
                // The adapter opens and closes the connection itself and keeps up to pageSize rows
                // starting at pageIndex*pageSize, so page 2 of size 10 gives rows 20 to 29.
                new NpgsqlDataAdapter(sql, connection).Fill(ds, pageIndex * pageSize, pageSize, tableName);
                // The table name passed in names the DataTable that Fill creates, which is what is
                // returned.
                return ds.Tables[tableName];
            }
        }
    }
}
