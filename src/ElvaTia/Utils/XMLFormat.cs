using System;


namespace ElvaTia.Utils
{
	/// <summary>
	/// Summary description for XMLFormat.
	/// </summary>
	public class XMLFormat
	{
		public XMLFormat()
		{
		}

		public static string FormatForOutput(System.String str)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(str);
			// Ampersands must be escaped first; otherwise the ampersands added by the later
			// replacements would be escaped again, so "<" would come out as "&amp;lt;".
			sb.Replace("&", "&amp;");
			sb.Replace(">", "&gt;");
			sb.Replace("<", "&lt;");
			sb.Replace("\"", "&quot;");
			sb.Replace("'", "&apos;");

			return sb.ToString();
		}

		/// <summary>
		/// Returns true if the name holds any character Windows forbids in file names; an empty
		/// string returns false.
		/// </summary>
		public static bool InvalidFile(string str)
		{
			System.Char[] wrongChars = new System.Char[] {'\\', '/', ':', '?', '*', '<', '>', '"', '|'};

			System.Char[] cArray = str.ToCharArray();

			for (int i = 0; i < cArray.Length; i++)
			{
				System.Char c = cArray[i];

				for (int j = 0; j < wrongChars.Length; j++)
				{
					if (c == wrongChars[j])
					{
						return true;
					}
				}
			}

			return false;
		}
	}
}
