/*
 * Stores and reads Ws_Software rows, each with 22 data fields plus an id. Insert and update send
 * every field as a named parameter to calls named after the operation, and insert returns the
 * parsed scalar result as an int. Select rebuilds the model by position from one row. Exist takes
 * a caller WHERE condition, Ws_Software_Exits matches a name exactly, find runs caller SQL, and
 * delete sends the id to a named call. Every method creates its own SqlHelper on SqlExt.ConnStr.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ValtaLor.Data.Provider;
using ValtaLor.Model;
using ValtaLor.Down;

namespace ValtaLor.DAL
{
    public class Ws_SoftwareView
    {
        public static bool Exist(string m_where)
        {
            bool exists = false;
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            // The caller supplies the condition without the where keyword, so softName='abc' gives
            // select id from Ws_Software where softName='abc'; the result is true as soon as any
            // row matches.
            IDataReader dr = oSqlHelper.ExecuteReader(System.Data.CommandType.Text, @"select id from Ws_Software where " + m_where, SqlHelper.ConnClose.Yes);
            if (dr.Read())
            {
                exists = true;
            }
            // The reader is closed whether or not a row was found, before the flag is returned.
            dr.Close();
			dr=null;
            return exists;
        }
        public static int Ws_Software_Insert(Ws_Software M)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            // String sizes are declared per field, from 10 for firstChar to 1000 for remark, while
            // numeric fields are passed without an explicit type.
            oSqlHelper.Add("@softName", SqlDbType.NVarChar, M.softName, 50);
            oSqlHelper.Add("@softClass", M.softClass);
            oSqlHelper.Add("@softClassName", SqlDbType.NVarChar, M.softClassName, 50);
            oSqlHelper.Add("@addTime", SqlDbType.DateTime, M.addTime);
            oSqlHelper.Add("@adderID", M.adderID);
            oSqlHelper.Add("@adderLoginName", SqlDbType.NVarChar, M.adderLoginName, 50);
            oSqlHelper.Add("@softLanguage", SqlDbType.NVarChar, M.softLanguage, 50);
            oSqlHelper.Add("@fileType", SqlDbType.NVarChar, M.fileType, 50);
            oSqlHelper.Add("@rightType", SqlDbType.NVarChar, M.rightType, 50);
            oSqlHelper.Add("@runTimeEnvironment", SqlDbType.NVarChar, M.runTimeEnvironment, 50);
            oSqlHelper.Add("@needPointCount", M.needPointCount);
            oSqlHelper.Add("@remark", SqlDbType.NVarChar, M.remark, 1000);
            oSqlHelper.Add("@staticPageURL", SqlDbType.NVarChar, M.staticPageURL, 200);
            oSqlHelper.Add("@firstChar", SqlDbType.NVarChar, M.firstChar, 10);
            oSqlHelper.Add("@fileSize", SqlDbType.NVarChar, M.fileSize, 50);
            oSqlHelper.Add("@softImage", SqlDbType.NVarChar, M.softImage, 255);
            oSqlHelper.Add("@officialWebsite", SqlDbType.NVarChar, M.officialWebsite, 255);
            oSqlHelper.Add("@downCount", M.downCount);
            oSqlHelper.Add("@replyCount", M.replyCount);
            oSqlHelper.Add("@isAudit", M.isAudit);
            oSqlHelper.Add("@softwareURL", SqlDbType.NVarChar, M.softwareURL, 50);
            oSqlHelper.Add("@softwareURLids", SqlDbType.NVarChar, M.softwareURLids, 200);
            // This uses the same int parsing as the class insert: a null scalar throws
            // NullReferenceException, and text that is not an integer throws FormatException.
            return Convert.ToInt32 (oSqlHelper.ExecuteScalar("Ws_Software_Insert").ToString());
        }
        public static void Ws_Software_Update(Ws_Software M)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            // Update sends the same 22 fields as insert plus @id, in the same order.
            oSqlHelper.Add("@id", M.id);
            oSqlHelper.Add("@softName", SqlDbType.NVarChar, M.softName, 50);
            oSqlHelper.Add("@softClass", M.softClass);
            oSqlHelper.Add("@softClassName", SqlDbType.NVarChar, M.softClassName, 50);
            oSqlHelper.Add("@addTime", SqlDbType.DateTime, M.addTime);
            oSqlHelper.Add("@adderID", M.adderID);
            oSqlHelper.Add("@adderLoginName", SqlDbType.NVarChar, M.adderLoginName, 50);
            oSqlHelper.Add("@softLanguage", SqlDbType.NVarChar, M.softLanguage, 50);
            oSqlHelper.Add("@fileType", SqlDbType.NVarChar, M.fileType, 50);
            oSqlHelper.Add("@rightType", SqlDbType.NVarChar, M.rightType, 50);
            oSqlHelper.Add("@runTimeEnvironment", SqlDbType.NVarChar, M.runTimeEnvironment, 50);
            oSqlHelper.Add("@needPointCount", M.needPointCount);
            oSqlHelper.Add("@remark", SqlDbType.NVarChar, M.remark, 1000);
            oSqlHelper.Add("@staticPageURL", SqlDbType.NVarChar, M.staticPageURL, 200);
            oSqlHelper.Add("@firstChar", SqlDbType.NVarChar, M.firstChar, 10);
            oSqlHelper.Add("@fileSize", SqlDbType.NVarChar, M.fileSize, 50);
            oSqlHelper.Add("@softImage", SqlDbType.NVarChar, M.softImage, 255);
            oSqlHelper.Add("@officialWebsite", SqlDbType.NVarChar, M.officialWebsite, 255);
            oSqlHelper.Add("@downCount", M.downCount);
            oSqlHelper.Add("@replyCount", M.replyCount);
            oSqlHelper.Add("@isAudit", M.isAudit);
            oSqlHelper.Add("@softwareURL", SqlDbType.NVarChar, M.softwareURL, 50);
            oSqlHelper.Add("@softwareURLids", SqlDbType.NVarChar, M.softwareURLids, 200);
            oSqlHelper.ExecuteNonQuery("Ws_Software_Update");
        }
        public static Ws_Software Ws_Software_Select(int id)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            Ws_Software M = new Ws_Software();
            // id is not in the select list; it is copied from the argument, so dr[0] is softName
            // and each index below is one column of this list, from 0 through 21.
            IDataReader dr = oSqlHelper.ExecuteReader(System.Data.CommandType.Text, @"select softName,softClass,softClassName,addTime,adderID,adderLoginName,softLanguage,fileType,rightType,runTimeEnvironment,needPointCount,remark,staticPageURL,firstChar,fileSize,softImage,officialWebsite,downCount,replyCount,isAudit,softwareURL,softwareURLids from Ws_Software where id=" + id.ToString(), SqlHelper.ConnClose.Yes);
            if (!dr.Read())
            {
                dr.Close();
                // An id with no matching row ends in a plain Exception after the reader is closed.
                throw new Exception("Do Not Found Data!");
            }
            M.id = id;
            M.softName = Convert.ToString(dr[0]);
            // The integer columns softClass, adderID, needPointCount, downCount, replyCount and
            // isAudit throw on NULL, and addTime does too through Convert.ToDateTime; NULL text
            // columns become empty strings.
            M.softClass = Convert.ToInt32(dr[1]);
            M.softClassName = Convert.ToString(dr[2]);
            M.addTime = Convert.ToDateTime(dr[3]);
            M.adderID = Convert.ToInt32(dr[4]);
            M.adderLoginName = Convert.ToString(dr[5]);
            M.softLanguage = Convert.ToString(dr[6]);
            M.fileType = Convert.ToString(dr[7]);
            M.rightType = Convert.ToString(dr[8]);
            M.runTimeEnvironment = Convert.ToString(dr[9]);
            M.needPointCount = Convert.ToInt32(dr[10]);
            M.remark = Convert.ToString(dr[11]);
            M.staticPageURL = Convert.ToString(dr[12]);
            M.firstChar = Convert.ToString(dr[13]);
            M.fileSize = Convert.ToString(dr[14]);
            M.softImage = Convert.ToString(dr[15]);
            M.officialWebsite = Convert.ToString(dr[16]);
            M.downCount = Convert.ToInt32(dr[17]);
            M.replyCount = Convert.ToInt32(dr[18]);
            M.isAudit = Convert.ToInt32(dr[19]);
            M.softwareURL = Convert.ToString(dr[20]);
            M.softwareURLids = Convert.ToString(dr[21]);
            dr.Close();
			dr=null;
            return M;
        }
        public static bool Ws_Software_Exits(string name)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            // Matches softName exactly as text; a null name becomes empty, and quotes are doubled,
            // so Joe's Tool is sent as Joe''s Tool.
            IDataReader dr = oSqlHelper.ExecuteReader(System.Data.CommandType.Text, @"select softName from Ws_Software where softName='" + (name ?? "").Replace("'", "''") + "'", SqlHelper.ConnClose.Yes);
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
        public static DataTable Ws_Software_Find(string sqlStr)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            // Runs the caller's full statement as given, and the table returned has whatever
            // columns that statement selects.
            return oSqlHelper.ExecuteDataTable(System.Data.CommandType.Text, sqlStr);
        }
        public static void Ws_Software_Delete(int id)
        {
            SqlHelper oSqlHelper = new SqlHelper(SqlExt.ConnStr);
            // Like Ws_Link_Delete, this passes @id to a named call rather than formatting Delete
            // text.
            oSqlHelper.Add("@id",id);
            oSqlHelper.ExecuteNonQuery("Ws_Software_Delete");
        }
    }
}
