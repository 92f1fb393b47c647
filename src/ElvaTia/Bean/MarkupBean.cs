/*
 * Holds a pair of strings, a break point exposed as Value and a percent, both set by the
 * constructor and replaceable later.
 */
namespace ElvaTia.Bean
{
	/// <summary>
	/// Summary description for MarkupBean.
	/// </summary>
	public class MarkupBean
	{
		private string breakPoint;
		private string percent;

		/// <summary>
		/// Constructor
		/// </summary>
		public MarkupBean(string breakPoint, string percent)
		{
			this.breakPoint = breakPoint;
			this.percent = percent;
		}

		public string Value
		{
			get {return breakPoint;}
			set {breakPoint = value;}
		}

		public string Percent
		{
			get {return percent;}
			set {percent = value;}
		}

	}
}
