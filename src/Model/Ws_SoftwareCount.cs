/*
 * Holds download statistics for one software item: its id and name, a total downCount, year,
 * month, week and day counts, a recommendCount and a lastCountTime. The counts are independent
 * ints, so nothing here adds the day count into the others or resets any of them when
 * lastCountTime changes.
 */
using System;
namespace ValtaLor.Model
{
	/// <summary>
	/// 实体类Ws_SoftwareCount 。
	/// </summary>
	public class Ws_SoftwareCount
	{
		public Ws_SoftwareCount() {}
		#region Model
		private int _id;
		private string _softname;
		/// <summary>
		/// The property for this field is spelled SoftWareID, with a capital W, unlike softwareID
		/// in Ws_UserFav.
		/// </summary>
		private int _softwareid;
		private int _downcount;
		private int _downyearcount;
		private int _downmonthcount;
		private int _downweekcount;
		private int _downdaycount;
		private int _recommendcount;
		private DateTime _lastcounttime;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string softName
		{
			set{ _softname=value;}
			get{return _softname;}
		}
		public int SoftWareID
		{
			set{ _softwareid=value;}
			get{return _softwareid;}
		}
		public int downCount
		{
			set{ _downcount=value;}
			get{return _downcount;}
		}
		public int downYearCount
		{
			set{ _downyearcount=value;}
			get{return _downyearcount;}
		}
		public int downMonthCount
		{
			set{ _downmonthcount=value;}
			get{return _downmonthcount;}
		}
		public int downWeekCount
		{
			set{ _downweekcount=value;}
			get{return _downweekcount;}
		}
		public int downDayCount
		{
			set{ _downdaycount=value;}
			get{return _downdaycount;}
		}
		public int recommendCount
		{
			set{ _recommendcount=value;}
			get{return _recommendcount;}
		}
		public DateTime lastCountTime
		{
			set{ _lastcounttime=value;}
			get{return _lastcounttime;}
		}
		#endregion Model

	}
}
