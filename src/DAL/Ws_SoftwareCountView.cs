/*
 * Reads and writes the Ws_SoftwareCount table, where each row holds download totals for one
 * software item split by year, month, week and day, plus a recommend count and the time of the
 * last count. Every method opens its own SqlHelper on SqlExt.ConnStr. Three readers return a
 * model: Ws_SoftwareCount_Select looks up by row id and throws when nothing matches,
 * Ws_SoftwareCount_Selectbysid looks up by SoftWareID and fills only the counters, and select
 * takes a free condition and marks a miss with int.MinValue fields instead of throwing.
 */
using System;
using System.Data;
using ValtaLor.Data.Provider;
using ValtaLor.Down;

namespace ValtaLor.DAL
{
	/// <summary>
	/// Ws_SoftwareCountView 的摘要说明。
	/// </summary>
	public class Ws_SoftwareCountView
	{
		/// <summary>
		/// Sends every field but id, SoftWareID included.
		/// </summary>
		public static void Ws_SoftwareCount_Insert(ValtaLor.Model.Ws_SoftwareCount M)
		{
			SqlHelper sqlHelper = new SqlHelper(SqlExt.ConnStr);
			sqlHelper.Add("@softName",SqlDbType.NVarChar,M.softName,50);
			sqlHelper.Add("@SoftWareID",M.SoftWareID);
			sqlHelper.Add("@downCount",M.downCount);
			sqlHelper.Add("@downYearCount",M.downYearCount);
			sqlHelper.Add("@downMonthCount",M.downMonthCount);
			sqlHelper.Add("@downWeekCount",M.downWeekCount);
			sqlHelper.Add("@downDayCount",M.downDayCount);
			sqlHelper.Add("@recommendCount",M.recommendCount);
			sqlHelper.Add("@lastCountTime",SqlDbType.DateTime,M.lastCountTime);
			sqlHelper.ExecuteNonQuery("Ws_SoftwareCount_Insert");
		}
		public static void Ws_SoftwareCount_Update(ValtaLor.Model.Ws_SoftwareCount M)
		{
			SqlHelper sqlHelper = new SqlHelper(SqlExt.ConnStr);
			sqlHelper.Add("@id",M.id);
			sqlHelper.Add("@softName",SqlDbType.NVarChar,M.softName,50);
			sqlHelper.Add("@downCount",M.downCount);
			sqlHelper.Add("@downYearCount",M.downYearCount);
			sqlHelper.Add("@downMonthCount",M.downMonthCount);
			sqlHelper.Add("@downWeekCount",M.downWeekCount);
			sqlHelper.Add("@downDayCount",M.downDayCount);
			sqlHelper.Add("@recommendCount",M.recommendCount);
			sqlHelper.Add("@lastCountTime",SqlDbType.DateTime,M.lastCountTime);
			sqlHelper.ExecuteNonQuery("Ws_SoftwareCount_Update");
		}
    
		
		public static ValtaLor.Model.Ws_SoftwareCount Ws_SoftwareCount_Select(int id)
		{
			SqlHelper sqlHelper=new SqlHelper(SqlExt.ConnStr);

			ValtaLor.Model.Ws_SoftwareCount M= new ValtaLor.Model.Ws_SoftwareCount();
			// Indexes 0 to 8 below follow this select list; id is not selected because the caller
			// already supplies it.
			System.Data.IDataReader dr=sqlHelper.ExecuteReader(CommandType.Text,"select softName,SoftWareID,downCount,downYearCount,downMonthCount,downWeekCount,downDayCount,recommendCount,lastCountTime from Ws_SoftwareCount where id="+id);
		
			if(!dr.Read())
			{
				dr.Close();
				throw new Exception("Do Not Found Data!");
			}

			M.id=id;
			M.softName=Convert.ToString(dr[0]);
			M.SoftWareID=Convert.ToInt32(dr[1]);
			M.downCount=Convert.ToInt32(dr[2]);
			M.downYearCount=Convert.ToInt32(dr[3]);
			M.downMonthCount=Convert.ToInt32(dr[4]);
			M.downWeekCount=Convert.ToInt32(dr[5]);
			M.downDayCount=Convert.ToInt32(dr[6]);
			M.recommendCount=Convert.ToInt32(dr[7]);
			M.lastCountTime=Convert.ToDateTime(dr[8]);

			dr.Close();
			dr=null;

			return M;
		}
        /// <summary>
        /// 按照软件ID，返回软件统计model
        /// </summary>
        /// <param name="softwareID"></param>
        public static ValtaLor.Model.Ws_SoftwareCount Ws_SoftwareCount_Selectbysid(int softwareID)
        {
            SqlHelper sqlHelper = new SqlHelper(SqlExt.ConnStr);

            ValtaLor.Model.Ws_SoftwareCount M = new ValtaLor.Model.Ws_SoftwareCount();
            System.Data.IDataReader dr = sqlHelper.ExecuteReader(CommandType.Text, "select id,downYearCount,downMonthCount,downWeekCount,downDayCount,recommendCount from Ws_SoftwareCount where SoftWareID=" + softwareID);

            // If several rows share the SoftWareID, only the first row read is used; if there are
            // none, an exception is thrown after the reader is closed.
            if (!dr.Read())
            {
                dr.Close();
                throw new Exception("Do Not Found Data!");
            }

            // Only id and the five period and recommend counters are set; softName, SoftWareID,
            // downCount and lastCountTime keep whatever the new model holds.
            M.id = Convert.ToInt32(dr[0]);
            M.downYearCount = Convert.ToInt32(dr[1]);
            M.downMonthCount = Convert.ToInt32(dr[2]);
            M.downWeekCount = Convert.ToInt32(dr[3]);
            M.downDayCount = Convert.ToInt32(dr[4]);
            M.recommendCount = Convert.ToInt32(dr[5]);

            dr.Close();
            dr = null;

            return M;
        }
        /// <summary>
        /// m_where is the bare condition placed after 'where ', for example 'SoftWareID=12'.
        /// </summary>
        public static ValtaLor.Model.Ws_SoftwareCount select(string m_where)
        {
            SqlHelper sqlHelper = new SqlHelper(SqlExt.ConnStr);

            ValtaLor.Model.Ws_SoftwareCount M = new ValtaLor.Model.Ws_SoftwareCount();
            System.Data.IDataReader dr = sqlHelper.ExecuteReader(CommandType.Text, "select softName,SoftWareID,downCount,downYearCount,downMonthCount,downWeekCount,downDayCount,recommendCount,lastCountTime,id from Ws_SoftwareCount where " + m_where);

            // A miss returns a filled model instead of throwing: every int field is int.MinValue,
            // softName is empty and lastCountTime is the current time, so a caller can check id ==
            // int.MinValue to spot it.
            if (!dr.Read())
            {
                M.id = int.MinValue;
                M.softName = "";
                M.SoftWareID = int.MinValue;
                M.downCount = int.MinValue;
                M.downYearCount = int.MinValue;
                M.downMonthCount = int.MinValue;
                M.downWeekCount = int.MinValue;
                M.downDayCount = int.MinValue;
                M.recommendCount = int.MinValue;
                M.lastCountTime = DateTime.Now;
                dr.Close();
                dr = null;
                return M;
            }
            else
            {
                // id is selected last, at index 9, so it is read by column name; the other fields
                // use positions 0 to 8.
                M.id = Convert.ToInt32(dr["id"]);
                M.softName = Convert.ToString(dr[0]);
                M.SoftWareID = Convert.ToInt32(dr[1]);
                M.downCount = Convert.ToInt32(dr[2]);
                M.downYearCount = Convert.ToInt32(dr[3]);
                M.downMonthCount = Convert.ToInt32(dr[4]);
                M.downWeekCount = Convert.ToInt32(dr[5]);
                M.downDayCount = Convert.ToInt32(dr[6]);
                M.recommendCount = Convert.ToInt32(dr[7]);
                M.lastCountTime = Convert.ToDateTime(dr[8]);

                dr.Close();
                dr = null;

                return M;
            }
        }

        /// <summary>
        /// 查询软件统计数据
        /// </summary>
        /// <param name="sqlStr">查询SQL语句</param>
        public static DataTable Ws_SoftwareCount_Find(string sqlStr)
        {
            SqlHelper sqlHelper = new SqlHelper(SqlExt.ConnStr);
            return sqlHelper.ExecuteDataTable(CommandType.Text, sqlStr);
        }
		public static void Ws_SoftwareCount_Delete(int id)
		{
			SqlHelper sqlHelper=new SqlHelper(SqlExt.ConnStr);
			// Deletes by row id, not by SoftWareID.
			sqlHelper.ExecuteNonQuery(CommandType.Text,"Delete From Ws_SoftwareCount Where id="+id);
		}
	}
}
