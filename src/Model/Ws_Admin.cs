/*
 * Represents one administrator record as six private fields behind lower-camel-case properties
 * that only store and return them. id is an int that starts at 0, and the other five fields are
 * strings that start null, including adminRight, which this class keeps as unparsed text.
 */
namespace ValtaLor.Model
{
	/// <summary>
	/// 实体类Ws_Admin 。
	/// </summary>
	public class Ws_Admin
	{
		public Ws_Admin() {}
		#region Model
		private int _id;
		private string _loginname;
		private string _password;
		private string _email;
		private string _chinaname;
		private string _adminright;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string loginName
		{
			set{ _loginname=value;}
			get{return _loginname;}
		}
		public string password
		{
			set{ _password=value;}
			get{return _password;}
		}
		public string email
		{
			set{ _email=value;}
			get{return _email;}
		}
		public string chinaName
		{
			set{ _chinaname=value;}
			get{return _chinaname;}
		}
		public string adminRight
		{
			set{ _adminright=value;}
			get{return _adminright;}
		}
		#endregion Model

	}
}
