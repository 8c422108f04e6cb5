/*
 * Holds one block definition as thirty-seven string fields behind same-named properties that only
 * store and return them. Thirteen of these fields, from softname to downurl, are each followed by
 * an is-prefixed companion with the same stem. The class neither pairs nor checks any values, and
 * it has no id property.
 */
namespace ValtaLor.Model
{
	/// <summary>
	/// ws_block:实体类
	/// </summary>
	public class Ws_Block
	{
		/// <summary>
		/// The constructor sets nothing, so all thirty-seven strings begin null.
		/// </summary>
		public Ws_Block()
		{}
		#region Model
		private string _name;
		private string _remark;
		private string _bianma;
		private string _listurl;
		/// <summary>
		/// listfanwei and listtezheng sit next to listurl, and softfanwei, downfanwei and
		/// downtezheng use the same naming, but none of them is parsed or checked here.
		/// </summary>
		private string _listfanwei;
		private string _listtezheng;
		private string _messageurl;
		private string _pageurl;
		private string _softfanwei;
		/// <summary>
		/// softname starts the paired section, where each value field up to downurl is followed by
		/// its is-prefixed field, and either field of a pair can be set without the other.
		/// </summary>
		private string _softname;
		private string _issoftname;
		/// <summary>
		/// The is-prefixed companions are strings, not bools, so any yes/no reading of them is a
		/// text convention applied outside this class.
		/// </summary>
		private string _firsttype;
		private string _isfirsttype;
		private string _secondtype;
		private string _issecondtype;
		private string _softsize;
		private string _issoftsize;
		private string _softclass;
		private string _issoftclass;
		private string _softlan;
		private string _issoftlan;
		private string _shouquan;
		private string _isshouquan;
		private string _platform;
		private string _isplatform;
		/// <summary>
		/// time is a string rather than a DateTime, so it holds whatever text was assigned, with no
		/// date parsing.
		/// </summary>
		private string _time;
		private string _istime;
		private string _web;
		private string _isweb;
		private string _img;
		private string _isimg;
		private string _intro;
		private string _isintro;
		private string _downurl;
		private string _isdownurl;
		/// <summary>
		/// downfanwei and downtezheng come after the paired section and have no is-prefixed
		/// companion.
		/// </summary>
		private string _downfanwei;
		private string _downtezheng;
		/// <summary>
		/// Each property takes its field's name without the underscore, in the same order as the
		/// field list above.
		/// </summary>
		public string name
		{
			set{ _name=value;}
			get{return _name;}
		}
		public string remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		public string bianma
		{
			set{ _bianma=value;}
			get{return _bianma;}
		}
		public string listurl
		{
			set{ _listurl=value;}
			get{return _listurl;}
		}
		public string listfanwei
		{
			set{ _listfanwei=value;}
			get{return _listfanwei;}
		}
		public string listtezheng
		{
			set{ _listtezheng=value;}
			get{return _listtezheng;}
		}
		public string messageurl
		{
			set{ _messageurl=value;}
			get{return _messageurl;}
		}
		public string pageurl
		{
			set{ _pageurl=value;}
			get{return _pageurl;}
		}
		public string softfanwei
		{
			set{ _softfanwei=value;}
			get{return _softfanwei;}
		}
		public string softname
		{
			set{ _softname=value;}
			get{return _softname;}
		}
		public string issoftname
		{
			set{ _issoftname=value;}
			get{return _issoftname;}
		}
		public string firsttype
		{
			set{ _firsttype=value;}
			get{return _firsttype;}
		}
		public string isfirsttype
		{
			set{ _isfirsttype=value;}
			get{return _isfirsttype;}
		}
		public string secondtype
		{
			set{ _secondtype=value;}
			get{return _secondtype;}
		}
		public string issecondtype
		{
			set{ _issecondtype=value;}
			get{return _issecondtype;}
		}
		public string softsize
		{
			set{ _softsize=value;}
			get{return _softsize;}
		}
		public string issoftsize
		{
			set{ _issoftsize=value;}
			get{return _issoftsize;}
		}
		public string softclass
		{
			set{ _softclass=value;}
			get{return _softclass;}
		}
		public string issoftclass
		{
			set{ _issoftclass=value;}
			get{return _issoftclass;}
		}
		public string softlan
		{
			set{ _softlan=value;}
			get{return _softlan;}
		}
		public string issoftlan
		{
			set{ _issoftlan=value;}
			get{return _issoftlan;}
		}
		public string shouquan
		{
			set{ _shouquan=value;}
			get{return _shouquan;}
		}
		public string isshouquan
		{
			set{ _isshouquan=value;}
			get{return _isshouquan;}
		}
		public string platform
		{
			set{ _platform=value;}
			get{return _platform;}
		}
		public string isplatform
		{
			set{ _isplatform=value;}
			get{return _isplatform;}
		}
		public string time
		{
			set{ _time=value;}
			get{return _time;}
		}
		public string istime
		{
			set{ _istime=value;}
			get{return _istime;}
		}
		public string web
		{
			set{ _web=value;}
			get{return _web;}
		}
		public string isweb
		{
			set{ _isweb=value;}
			get{return _isweb;}
		}
		public string img
		{
			set{ _img=value;}
			get{return _img;}
		}
		public string isimg
		{
			set{ _isimg=value;}
			get{return _isimg;}
		}
		public string intro
		{
			set{ _intro=value;}
			get{return _intro;}
		}
		public string isintro
		{
			set{ _isintro=value;}
			get{return _isintro;}
		}
		public string downurl
		{
			set{ _downurl=value;}
			get{return _downurl;}
		}
		public string isdownurl
		{
			set{ _isdownurl=value;}
			get{return _isdownurl;}
		}
		public string downfanwei
		{
			set{ _downfanwei=value;}
			get{return _downfanwei;}
		}
		public string downtezheng
		{
			set{ _downtezheng=value;}
			get{return _downtezheng;}
		}
		#endregion Model

	}
}
