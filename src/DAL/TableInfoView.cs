/*
 * Fills a DropDownList with the user tables whose names start with Ws_, each shown under a fixed
 * Chinese label. BindTableName takes its list from GetAllTableName, which reads table names from
 * SQL Server's sysobjects and hands them to SelectTnameCH to be turned into ListItem objects that
 * the drop-down binds by value and text.
 */
using System.Collections;
using System.Data;
using ValtaLor.Data.Provider;
using ValtaLor.Down;
using System.Web.UI.WebControls;

namespace ValtaLor.DAL
{
	/// <summary>
	/// Summary description for TableInfoView.
	/// </summary>
	public class TableInfoView
	{
		public TableInfoView()
		{
		}

		/// <summary>
		/// bind  TableName to a  DropDownList example
		/// </summary>
		/// <param name="dp"></param>
		public static void BindTableName(DropDownList dp)
		{
			dp.Items.Clear();
			dp.DataSource=GetAllTableName();
			// Binding matches these names to each ListItem's Value and Text properties, so the
			// table name becomes the value and the label the shown text.
			dp.DataValueField="value";
			dp.DataTextField="text";
			dp.DataBind();
		}

		/// <summary>
		/// get  every table name with its display name
		/// </summary>
		private static IList GetAllTableName()
		{
			SqlHelper sqlHelper=new SqlHelper(SqlExt.ConnStr);

			// In LIKE the underscore is a one-character wildcard, so this matches any name
			// starting with 'Ws' plus any one more character, not only a literal 'Ws_' prefix;
			// such names still appear only if a case below matches.
			string sql="select name from sysobjects where xtype='U' and name like 'Ws_%'";
			DataTable dt=sqlHelper.ExecuteDataTable( sql);
			return SelectTnameCH(dt);
		}
		
		/// <summary>
		/// Adds a ListItem only for names matched exactly by a case and silently drops every other
		/// table, so an empty result or no known names gives an empty list, not null.
		/// </summary>
		private static IList SelectTnameCH(DataTable dtTname)
		{
			System.Collections.ArrayList items=new ArrayList();
			int rows=dtTname.Rows.Count;
			for(int i=0;i<rows;i++)
			{
				// A C# string switch is case-sensitive, so Ws_SoftWareCount and Ws_SoftwareCount
				// are separate cases; if both tables exist, both appear with their own labels.
				switch(dtTname.Rows[i]["name"].ToString())
				{
					case "Ws_Admin":
						items.Add(new ListItem("管理员","Ws_Admin"));
						break;
					case "Ws_Advertisement":
						items.Add(new ListItem("广告","Ws_Advertisement"));
						break;
					case "Ws_Group":
						items.Add(new ListItem("群组","Ws_Group"));
						break;
					case "Ws_Link":
						items.Add(new ListItem("友情链接","Ws_Link"));
						break;
					case "Ws_Log":
						items.Add(new ListItem("日志","Ws_Log"));
						break;
					case "Ws_Reply":
						items.Add(new ListItem("评论","Ws_Reply"));
						break;
					case "Ws_Software":
						items.Add(new ListItem("软件","Ws_Software"));
						break;
					case "Ws_SoftwareClass":
						items.Add(new ListItem("软件类别","Ws_SoftwareClass"));
						break;
					case "Ws_SoftWareCount":
						items.Add(new ListItem("软件统计","Ws_SoftWareCount"));
						break;
					case "Ws_SoftwareURL":
						items.Add(new ListItem("软件下载地址","Ws_SoftwareURL"));
						break;
					case "Ws_User":
						items.Add(new ListItem("用户","Ws_User"));
						break;
					case "Ws_UserDownRecord":
						items.Add(new ListItem("用户下载记录","Ws_UserDownRecord"));
						break;
					case "Ws_UserFav":
						items.Add(new ListItem("用户收藏夹","Ws_UserFav"));
						break;
					case "Ws_UserPayRecord":
						items.Add(new ListItem("用户缴费记录","Ws_UserPayRecord"));
						break;
					case "Ws_Vote":
						items.Add(new ListItem("投票","Ws_Vote"));
						break;
					case "Ws_VoteItem":
						items.Add(new ListItem("投票选项","Ws_VoteItem"));
						break;
					case "Ws_blockSet":
						items.Add(new ListItem("模块设定","Ws_blockset"));
						break;
					case "Ws_SoftwareCount":
						items.Add(new ListItem("软件下载统计","Ws_SoftwareCount"));
						break;
				}
			}
			return items;
		}
	}
}
