namespace ValtaLor.Model
{
	public class Css_Total_info_1
	{
		public Css_Total_info_1()
		{}
		#region Model
		private string _tbname;
		public string css_total_1
		{
			set{ _tbname=value;}
			get{return _tbname;}
		}
		#endregion Model

	}
}
