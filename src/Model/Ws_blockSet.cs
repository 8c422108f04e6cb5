/*
 * Holds the settings of one block: its name, tableName, columnNames, cssClass, sortItem and
 * m_where strings, plus the ints itemCount, cacheTimeOut and isStatic. All values are stored as
 * given through plain properties, with the ints starting at 0 and the strings starting null.
 */
namespace ValtaLor.Model
{
	/// <summary>
	/// 实体类Ws_blockSet 。
	/// </summary>
	public class Ws_blockSet
	{
		public Ws_blockSet() {}
		#region Model
		private int _id;
		private string _blockname;
		private string _tablename;
		/// <summary>
		/// columnNames, sortItem and m_where are single strings kept exactly as given, and nothing
		/// here splits, quotes or checks them.
		/// </summary>
		private string _columnnames;
		private string _cssclass;
		private string _sortitem;
		private string _m_where;
		private int _itemcount;
		private int _cachetimeout;
		private int _isstatic;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string blockName
		{
			set{ _blockname=value;}
			get{return _blockname;}
		}
		public string tableName
		{
			set{ _tablename=value;}
			get{return _tablename;}
		}
		public string columnNames
		{
			set{ _columnnames=value;}
			get{return _columnnames;}
		}
		public string cssClass
		{
			set{ _cssclass=value;}
			get{return _cssclass;}
		}
		public string sortItem
		{
			set{ _sortitem=value;}
			get{return _sortitem;}
		}
		public string m_where
		{
			set{ _m_where=value;}
			get{return _m_where;}
		}
		public int itemCount
		{
			set{ _itemcount=value;}
			get{return _itemcount;}
		}
		public int cacheTimeOut
		{
			set{ _cachetimeout=value;}
			get{return _cachetimeout;}
		}
		public int isStatic
		{
			set{ _isstatic=value;}
			get{return _isstatic;}
		}
		#endregion Model

	}
}
