/*
 * Carries one collection record, made of an int id, a rolename string, an addtime DateTime and a
 * remark string, each behind a plain property. An addtime that was never set reads as
 * DateTime.MinValue.
 */
using System;
namespace ValtaLor.Model
{
	/// <summary>
	/// 实体类ws_collect 。
	/// </summary>
	public class Ws_Collect
	{
		public Ws_Collect() {}
		#region Model
		private int _id;
		private string _rolename;
		private DateTime _addtime;
		private string _remark;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string rolename
		{
			set{ _rolename=value;}
			get{return _rolename;}
		}
		public DateTime addtime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public string remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		#endregion Model

	}
}
