/*
 * Records one log entry: id, logClass, addtime, the adder's id and login name, the IP address and
 * a remark. Ints start at 0, strings start null and addtime starts at DateTime.MinValue.
 */
using System;
namespace ValtaLor.Model
{
	/// <summary>
	/// 实体类Ws_Log 。
	/// </summary>
	public class Ws_Log
	{
		public Ws_Log() {}
		#region Model
		private int _id;
		private int _logclass;
		private DateTime _addtime;
		/// <summary>
		/// adderID and adderLoginName are stored separately, so nothing here keeps the name
		/// matching the id.
		/// </summary>
		private int _adderid;
		private string _adderloginname;
		private string _ipaddress;
		private string _remark;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int logClass
		{
			set{ _logclass=value;}
			get{return _logclass;}
		}
		public DateTime addtime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public int adderID
		{
			set{ _adderid=value;}
			get{return _adderid;}
		}
		public string adderLoginName
		{
			set{ _adderloginname=value;}
			get{return _adderloginname;}
		}
		public string IPAddress
		{
			set{ _ipaddress=value;}
			get{return _ipaddress;}
		}
		public string remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		#endregion Model

	}
}
