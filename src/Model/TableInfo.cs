/*
 * Describes one table by Id, TbName and TbPrimaryKey in a Serializable class whose three
 * properties only store and return private fields.
 */
using System;
namespace ValtaLor.Model
{
	/// <summary>
	/// TableInfo:实体类
	/// </summary>
	[Serializable]
	public class TableInfo
	{
		public TableInfo()
		{}
		#region Model
		private int _id;
		private string _tbname;
		private string _tbprimarykey;
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string TbName
		{
			set{ _tbname=value;}
			get{return _tbname;}
		}
        public string TbPrimaryKey
        {
            set { _tbprimarykey = value; }
            get { return _tbprimarykey; }
        }
		#endregion Model

	}
}
