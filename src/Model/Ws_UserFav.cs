/*
 * Records one favourite: which user saved which software item and when, by id and by login name or
 * name, through plain get/set properties. The ids start at 0, the names start null and addTime
 * starts at DateTime.MinValue. Nothing keeps a name matching its id.
 */
using System;
namespace ValtaLor.Model
{
	/// <summary>
	/// 实体类Ws_UserFav 是收藏夹实体 。
	/// </summary>
	public class Ws_UserFav
	{
		public Ws_UserFav() {}
		#region Model
		private int _id;
		private DateTime _addtime;
		private int _userid;
		private string _userloginname;
		private string _softwarename;
		private int _softwareid;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public DateTime addTime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public int userID
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		public string userLoginName
		{
			set{ _userloginname=value;}
			get{return _userloginname;}
		}
		public string softwareName
		{
			set{ _softwarename=value;}
			get{return _softwarename;}
		}
		public int softwareID
		{
			set{ _softwareid=value;}
			get{return _softwareid;}
		}
		#endregion Model

	}
}
