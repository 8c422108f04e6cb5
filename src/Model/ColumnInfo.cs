/*
 * Holds the description of one column as a set of values. Each property reads and writes its own
 * private field with no checks, no conversion and no link to the other properties. Because the
 * class is marked Serializable, every field here goes along with a serialized instance. Length,
 * TableId and Binding are nullable ints, while the flag-like and bound-like settings are strings
 * that readers must parse.
 */
using System;
namespace ValtaLor.Model
{
	/// <summary>
	/// ColumnInfo:实体类
	/// </summary>
	[Serializable]
	public class ColumnInfo
	{
		/// <summary>
		/// The empty constructor sets nothing, so Id starts at 0 and every string and int? field
		/// starts null.
		/// </summary>
		public ColumnInfo()
		{}
		#region Model
		private int _id;
		private string _columnname;
		private string _columndatatype;
		/// <summary>
		/// Null here means no length was assigned, which is different from an explicit 0.
		/// </summary>
		private int? _length;
		private int? _tableid;
		private string _description;
		private string _selectbox;
		private string _checkbox;
		/// <summary>
		/// Minimum and Maximum are text, so a bound such as "10" can only be compared after a
		/// caller converts it.
		/// </summary>
		private string _minimum;
		private string _maximum;
		private int? _binding;
		private string _multirow;
		private string _longitude;
		private string _timeformat;
		private string _businessdata;
		private string _required;
		private string _checkexpression;
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string ColumnName
		{
			set{ _columnname=value;}
			get{return _columnname;}
		}
		public string ColumnDatatype
		{
			set{ _columndatatype=value;}
			get{return _columndatatype;}
		}
		public int? Length
		{
			set{ _length=value;}
			get{return _length;}
		}
		public int? TableId
		{
			set{ _tableid=value;}
			get{return _tableid;}
		}
		public string Description
		{
			set{ _description=value;}
			get{return _description;}
		}
		public string SelectBox
		{
			set{ _selectbox=value;}
			get{return _selectbox;}
		}
		public string CheckBox
		{
			set{ _checkbox=value;}
			get{return _checkbox;}
		}
		public string Minimum
		{
			set{ _minimum=value;}
			get{return _minimum;}
		}
		public string Maximum
		{
			set{ _maximum=value;}
			get{return _maximum;}
		}
		public int? Binding
		{
			set{ _binding=value;}
			get{return _binding;}
		}
		public string Multirow
		{
			set{ _multirow=value;}
			get{return _multirow;}
		}
		public string Longitude
		{
			set{ _longitude=value;}
			get{return _longitude;}
		}
		public string TimeFormat
		{
			set{ _timeformat=value;}
			get{return _timeformat;}
		}
		public string BusinessData
		{
			set{ _businessdata=value;}
			get{return _businessdata;}
		}
		public string Required
		{
			set{ _required=value;}
			get{return _required;}
		}
		public string CheckExpression
		{
			set{ _checkexpression=value;}
			get{return _checkexpression;}
		}
		#endregion Model

	}
}
