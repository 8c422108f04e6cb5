/*
 * Wraps the single string css_total_1 in a settable class with no other state.
 */
namespace ValtaLor.Model
{
	public class Css_Total_info_1
	{
		public Css_Total_info_1()
		{}
		#region Model
		private string _css_total_1;
		public string css_total_1
		{
			set{ _css_total_1=value;}
			get{return _css_total_1;}
		}
		#endregion Model

	}
}
