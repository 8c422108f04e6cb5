/*
 * Describes one software item with twenty-three fields covering names, category, who added it and
 * when, file details, counters, an audit flag and URLs. Each property only stores and returns its
 * private field, and none derives one value from another or validates it. Int fields start at 0,
 * strings start null and addTime starts at DateTime.MinValue.
 */
using System;
namespace ValtaLor.Model
{
	/// <summary>
	/// 实体类Ws_Software 。
	/// </summary>
	public class Ws_Software
	{
		public Ws_Software() {}
		#region Model
		private int _id;
		private string _softname;
		/// <summary>
		/// softClass and softClassName are stored separately, and setting the number does not
		/// update the name, so a caller that changes one must also change the other.
		/// </summary>
		private int _softclass;
		private string _softclassname;
		private DateTime _addtime;
		private int _adderid;
		private string _adderloginname;
		private string _softlanguage;
		private string _filetype;
		private string _righttype;
		private string _runtimeenvironment;
		/// <summary>
		/// needPointCount is a plain int, so this class accepts a negative value as readily as a
		/// positive one.
		/// </summary>
		private int _needpointcount;
		private string _remark;
		private string _staticpageurl;
		/// <summary>
		/// firstChar is a string, so nothing here limits it to a single character.
		/// </summary>
		private string _firstchar;
		private string _filesize;
		private string _softimage;
		private string _officialwebsite;
		/// <summary>
		/// downCount and replyCount are only stored, so counting up is done by callers, for example
		/// by reading 41 and writing 42.
		/// </summary>
		private int _downcount;
		private int _replycount;
		/// <summary>
		/// isAudit is an int rather than a bool, and a fresh instance holds 0.
		/// </summary>
		private int _isaudit;
		/// <summary>
		/// softwareURL and softwareURLids are separate strings, and any correspondence between them
		/// is kept by callers.
		/// </summary>
		private string _softwareurl;
		private string _softwareurlids;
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
		public int softClass
		{
			set{ _softclass=value;}
			get{return _softclass;}
		}
		public string softClassName
		{
			set{ _softclassname=value;}
			get{return _softclassname;}
		}
		public DateTime addTime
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
		public string softLanguage
		{
			set{ _softlanguage=value;}
			get{return _softlanguage;}
		}
		public string fileType
		{
			set{ _filetype=value;}
			get{return _filetype;}
		}
		public string rightType
		{
			set{ _righttype=value;}
			get{return _righttype;}
		}
		public string runTimeEnvironment
		{
			set{ _runtimeenvironment=value;}
			get{return _runtimeenvironment;}
		}
		public int needPointCount
		{
			set{ _needpointcount=value;}
			get{return _needpointcount;}
		}
		public string remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		public string staticPageURL
		{
			set{ _staticpageurl=value;}
			get{return _staticpageurl;}
		}
		public string firstChar
		{
			set{ _firstchar=value;}
			get{return _firstchar;}
		}
		public string fileSize
		{
			set{ _filesize=value;}
			get{return _filesize;}
		}
		public string softImage
		{
			set{ _softimage=value;}
			get{return _softimage;}
		}
		public string officialWebsite
		{
			set{ _officialwebsite=value;}
			get{return _officialwebsite;}
		}
		public int downCount
		{
			set{ _downcount=value;}
			get{return _downcount;}
		}
		public int replyCount
		{
			set{ _replycount=value;}
			get{return _replycount;}
		}
		public int isAudit
		{
			set{ _isaudit=value;}
			get{return _isaudit;}
		}
		public string softwareURL
		{
			set{ _softwareurl=value;}
			get{return _softwareurl;}
		}
		public string softwareURLids
		{
			set{ _softwareurlids=value;}
			get{return _softwareurlids;}
		}
		#endregion Model

	}
}
