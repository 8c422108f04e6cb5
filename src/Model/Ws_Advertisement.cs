/*
 * Holds one advertisement entry: the ints id and adClass, which start at 0, and the strings adCode
 * and constName, which start null. Every property only stores and returns its field.
 */
namespace ValtaLor.Model
{
	/// <summary>
	/// 实体类Ws_Advertisement 。
	/// </summary>
	public class Ws_Advertisement
	{
		public Ws_Advertisement() {}
		#region Model
		private int _id;
		private int _adclass;
		private string _adcode;
		private string _constname;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int adClass
		{
			set{ _adclass=value;}
			get{return _adclass;}
		}
		public string adCode
		{
			set{ _adcode=value;}
			get{return _adcode;}
		}
		public string constName
		{
			set{ _constname=value;}
			get{return _constname;}
		}
		#endregion Model

	}
}
