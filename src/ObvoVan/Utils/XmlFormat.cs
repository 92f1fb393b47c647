using System.Text;
using System.Windows.Forms;
using ElvaTia.Model;
using ObvoVan.IO;


namespace ObvoVan.Utils {
	/// <summary>
	/// Summary description for XmlFormat.
	/// </summary>
	public class XmlFormat {
		/// <summary>
		/// Escapes the five XML special characters so the text can sit inside an attribute value.
		/// For example, "A&amp;B &lt;x&gt;" becomes "A&amp;amp;B &amp;lt;x&amp;gt;".
		/// </summary>
		public static string FormatForOutput(string str) {
			StringBuilder sb = new StringBuilder(str);
			
			// Must do & first, otherwise & will replace
			// the & in all the other replacements...
			sb.Replace("&", "&amp;");
			
			sb.Replace(">", "&gt;");
			sb.Replace("<", "&lt;");
			sb.Replace("\"", "&quot;");
			sb.Replace("'", "&apos;");
		
			return sb.ToString();
		}

		/// <summary>
		/// Returns true if any character is one of \ / : ? * &lt; &gt; " |. An empty string returns
		/// false.
		/// </summary>
		public static bool InvalidFile(string str) {
			char[] invalidArr = {'\\', '/', ':', '?'
				, '*', '<', '>', '"', '|'};
			char[] dataArr = str.ToCharArray();

			foreach (char c in dataArr) {
				foreach (char invalid in invalidArr) {
					if (c == invalid) return true;
				}
			}
			return false;
		}
	}
}
