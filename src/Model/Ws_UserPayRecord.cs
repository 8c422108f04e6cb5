/*
 * Holds one payment record: the user's id and login name, payTime and amount. amount is a decimal
 * that starts at 0, and like every other field it is stored exactly as assigned, with no sign or
 * range check.
 */
using System;
namespace ValtaLor.Model
{
	/// <summary>
	/// 实体类Ws_UserPayRecord 。
	/// </summary>
	public class Ws_UserPayRecord
	{
		public Ws_UserPayRecord() {}
		#region Model
		private int _id;
		private int _userid;
		private string _userloginname;
		private DateTime _paytime;
		private decimal _amount;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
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
		public DateTime payTime
		{
			set{ _paytime=value;}
			get{return _paytime;}
		}
		public decimal amount
		{
			set{ _amount=value;}
			get{return _amount;}
		}
		#endregion Model

	}
}
