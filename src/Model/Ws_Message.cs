/*
 * Holds one short message: title and remark text, addTime, a haveRead int, and the sender's and
 * recipient's ids and names. Each property only stores and returns its field, so each id and its
 * name are not kept in step.
 */
using System;
namespace ValtaLor.Model
{
	/// <summary>
	/// 实体类Ws_Message 短消息实体。
	/// </summary>
	public class Ws_Message
	{
		public Ws_Message() {}
		#region Model
		private int _id;
		private string _title;
		private string _remark;
		private DateTime _addTime;
		/// <summary>
		/// haveRead is an int, not a bool, so a new instance holds 0 and any other int is accepted
		/// as set.
		/// </summary>
		private int _haveRead;
		private int _fromuserid;
		private string _fromusername;
		private int _touserid;
		private string _tousername;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string title
		{
			set{ _title=value;}
			get{return _title;}
		}
		public string remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		public DateTime addTime
		{
			set{ _addTime=value;}
			get{return _addTime;}
		}
		public int haveRead
		{
			set{ _haveRead=value;}
			get{return _haveRead;}
		}
		public int fromUserID
		{
			set{ _fromuserid=value;}
			get{return _fromuserid;}
		}
		public string fromUserName
		{
			set{ _fromusername=value;}
			get{return _fromusername;}
		}
		public int toUserID
		{
			set{ _touserid=value;}
			get{return _touserid;}
		}
		public string toUserName
		{
			set{ _tousername=value;}
			get{return _tousername;}
		}
		#endregion Model

	}
}
