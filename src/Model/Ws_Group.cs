/*
 * Describes one group by id, groupName and favLimitCount. The int fields start at 0, and the
 * properties store and return values without any range check.
 */
namespace ValtaLor.Model
{
	/// <summary>
	/// 实体类Ws_Group 。
	/// </summary>
	public class Ws_Group
	{
		public Ws_Group() {}
		#region Model
		private int _id;
		private string _groupname;
		private int _favlimitcount;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string groupName
		{
			set{ _groupname=value;}
			get{return _groupname;}
		}
		public int favLimitCount
		{
			set{ _favlimitcount=value;}
			get{return _favlimitcount;}
		}
		#endregion Model

	}
}
