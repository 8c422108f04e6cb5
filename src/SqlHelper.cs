/*
 * Runs PostgreSQL commands through Npgsql on a fresh connection per call. Parameters gathered with
 * Add are kept on the instance and attached to every command it creates. With StoredProcedure,
 * CreateCommand turns the procedure name into a call of the database function of that name, using
 * named arguments. Results come back as counts, scalars, readers or filled DataTables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace ValtaLor.Data.Provider
{
    /// <summary>
    /// 数据库访问帮助类（PostgreSQL）：存储过程以同名函数的形式调用
    /// </summary>
    public class SqlHelper
    {
        /// <summary>
        /// 读取器关闭时是否同时关闭连接
        /// </summary>
        public enum ConnClose { Yes }

        private string connectionString;
        private List<NpgsqlParameter> parameters = new List<NpgsqlParameter>();

        public SqlHelper(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public void Add(string parameterName, object value)
        {
            // The SQL Server '@' prefix is stripped, so "@id" is stored as "id". A null value is
            // sent as DBNull.
            parameters.Add(new NpgsqlParameter(parameterName.TrimStart('@'), value ?? DBNull.Value));
        }

        public void Add(string parameterName, SqlDbType dbType, object value)
        {
            NpgsqlParameter parameter = new NpgsqlParameter(parameterName.TrimStart('@'), value ?? DBNull.Value);
            // Only DateTime, Int and Bit have their own PostgreSQL types. Every other SqlDbType,
            // such as Decimal or BigInt, is sent as text.
            parameter.NpgsqlDbType = dbType == SqlDbType.DateTime ? NpgsqlDbType.Timestamp : dbType == SqlDbType.Int ? NpgsqlDbType.Integer : dbType == SqlDbType.Bit ? NpgsqlDbType.Boolean : NpgsqlDbType.Text;
            parameters.Add(parameter);
        }

        /// <summary>
        /// size 是 SQL Server 的字段长度；PostgreSQL 的 text 字段不限长度，不截断
        /// </summary>
        public void Add(string parameterName, SqlDbType dbType, object value, int size)
        {
            Add(parameterName, dbType, value);
        }

        private NpgsqlCommand CreateCommand(NpgsqlConnection connection, CommandType commandType, string commandText)
        {
            NpgsqlCommand command = new NpgsqlCommand(commandText, connection);
            if (commandType == CommandType.StoredProcedure)
            {
                // For example, after Add("@id", 5) and Add("@name", "a"), "GetSoft" becomes
                // "select * from GetSoft(id => @id, name => @name)". Because the arguments are
                // named, their order need not match the function's.
                StringBuilder sql = new StringBuilder("select * from " + commandText + "(");
                for (int i = 0; i < parameters.Count; i++)
                {
                    sql.Append((i > 0 ? ", " : "") + parameters[i].ParameterName + " => @" + parameters[i].ParameterName);
                }
                // CommandType stays at its default of Text, since the call has been rewritten as a
                // SELECT.
                command.CommandText = sql.Append(")").ToString();
            }
            command.Parameters.AddRange(parameters.ToArray());
            return command;
        }

        public int ExecuteNonQuery(string storedProcedureName)
        {
            return ExecuteNonQuery(CommandType.StoredProcedure, storedProcedureName);
        }

        public int ExecuteNonQuery(CommandType commandType, string commandText)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            {
                connection.Open();
                return CreateCommand(connection, commandType, commandText).ExecuteNonQuery();
            }
        }

        public object ExecuteScalar(string storedProcedureName)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            {
                connection.Open();
                return CreateCommand(connection, CommandType.StoredProcedure, storedProcedureName).ExecuteScalar();
            }
        }

        /// <summary>
        /// 读出全部结果后关闭连接
        /// </summary>
        public IDataReader ExecuteReader(CommandType commandType, string commandText)
        {
            // The whole result is read into memory and the connection is closed before the
            // DataTableReader is returned.
            return ExecuteDataTable(commandType, commandText).CreateDataReader();
        }

        /// <summary>
        /// 读取器关闭时关闭连接
        /// </summary>
        public IDataReader ExecuteReader(CommandType commandType, string commandText, ConnClose connClose)
        {
            NpgsqlConnection connection = new NpgsqlConnection(connectionString);
            connection.Open();
            // The caller owns the reader and must close it: CloseConnection then releases the
            // connection opened here.
            return CreateCommand(connection, commandType, commandText).ExecuteReader(CommandBehavior.CloseConnection);
        }

        public DataTable ExecuteDataTable(string commandText)
        {
            return ExecuteDataTable(CommandType.Text, commandText);
        }

        public DataTable ExecuteDataTable(CommandType commandType, string commandText)
        {
            return ExecuteDataSet(commandType, commandText).Tables[0];
        }

        public DataSet ExecuteDataSet(CommandType commandType, string commandText)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            {
                DataSet ds = new DataSet();
                // Fill opens and closes the connection itself.
                new NpgsqlDataAdapter(CreateCommand(connection, commandType, commandText)).Fill(ds);
                if (ds.Tables.Count == 0)
                {
                    // An empty table is added when no result set comes back, so Tables[0] in
                    // ExecuteDataTable is always there.
                    ds.Tables.Add(new DataTable());
                }
                return ds;
            }
        }
    }
}
