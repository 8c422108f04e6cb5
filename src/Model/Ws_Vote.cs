/*
 * Describes one vote: id, addtime, the adder's id and login name, the text in voteTile, deadTime
 * and a remark. Both DateTime fields start at DateTime.MinValue, and the class does not require
 * deadTime to fall after addtime.
 */
using System;
namespace ValtaLor.Model
{
	/// <summary>
	/// 实体类Ws_Vote 。
	/// </summary>
	public class Ws_Vote
	{
		public Ws_Vote() {}
		#region Model
		private int _id;
		private DateTime _addtime;
		private int _adderid;
		private string _adderloginname;
		private string _votetile;
		private DateTime _deadtime;
		private string _remark;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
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
		public string voteTile
		{
			set{ _votetile=value;}
			get{return _votetile;}
		}
		public DateTime deadTime
		{
			set{ _deadtime=value;}
			get{return _deadtime;}
		}
		public string remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		#endregion Model

	}
}
