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

			string sql="select name from sysobjects where xtype='U' and name like 'Ws_%'";
			DataTable dt=sqlHelper.ExecuteDataTable( sql);
			return SelectTnameCH(dt);
		}
		
		private static IList SelectTnameCH(DataTable dtTname)
		{
			System.Collections.ArrayList item=new ArrayList();
			int rows=dtTname.Rows.Count;
			for(int i=0;i<rows;i++)
			{
				switch(dtTname.Rows[i]["name"].ToString())
				{
					case "Ws_Admin":
						ListItem tli=new ListItem("管理员","Ws_Admin");
						item.Add(tli);
						break;
					case "Ws_Advertisement":
						ListItem tli1=new ListItem("广告","Ws_Advertisement");
						item.Add(tli1);
						break;
					case "Ws_Group":
						ListItem tli2=new ListItem("群组","Ws_Group");
						item.Add(tli2);
						break;
					case "Ws_Link":
						ListItem tli3=new ListItem("友情链接","Ws_Link");
						item.Add(tli3);
						break;
					case "Ws_Log":
						ListItem tli4=new ListItem("日志","Ws_Log");
						item.Add(tli4);
						break;
					case "Ws_Reply":
						ListItem tli5=new ListItem("评论","Ws_Reply");
						item.Add(tli5);
						break;
					case "Ws_Software":
						ListItem tli6=new ListItem("软件","Ws_Software");
						item.Add(tli6);
						break;
					case "Ws_SoftwareClass":
						ListItem tli7=new ListItem("软件类别","Ws_SoftwareClass");
						item.Add(tli7);
						break;
					case "Ws_SoftWareCount":
						ListItem tli8=new ListItem("软件统计","Ws_SoftWareCount");
						item.Add(tli8);
						break;
					case "Ws_SoftwareURL":
						ListItem tli9=new ListItem("软件下载地址","Ws_SoftwareURL");
						item.Add(tli9);
						break;
					case "Ws_User":
						ListItem tli10=new ListItem("用户","Ws_User");
						item.Add(tli10);
						break;
					case "Ws_UserDownRecord":
						ListItem tli11=new ListItem("用户下载记录","Ws_UserDownRecord");
						item.Add(tli11);
						break;
					case "Ws_UserFav":
						ListItem tli12=new ListItem("用户收藏夹","Ws_UserFav");
						item.Add(tli12);
						break;
					case "Ws_UserPayRecord":
						ListItem tli13=new ListItem("用户缴费记录","Ws_UserPayRecord");
						item.Add(tli13);
						break;
					case "Ws_Vote":
						ListItem tli14=new ListItem("投票","Ws_Vote");
						item.Add(tli14);
						break;
					case "Ws_VoteItem":
						ListItem tli15=new ListItem("投票选项","Ws_VoteItem");
						item.Add(tli15);
						break;
					case "Ws_blockSet":
						ListItem tli16=new ListItem("模块设定","Ws_blockset");
						item.Add(tli16);
						break;
					case "Ws_SoftwareCount":
						ListItem tli17=new ListItem("软件下载统计","Ws_SoftwareCount");
						item.Add(tli17);
						break;
				}
			}
			return item;
		}
	}
}
