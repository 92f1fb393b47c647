using System;
using System.Xml;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	/// <summary>
	/// Reads the print margin as PrintMarginWriter writes it:
	/// &lt;profit-margin&gt;&lt;pm materials setup down-time production ink/&gt;&lt;/profit-margin&gt;.
	/// </summary>
	public class PrintMarginParser
	{
		public PrintMarginParser()
		{
		}

		/// <summary>
		/// The last pm element's values; a missing attribute counts as 0 and a file without a pm
		/// element gives null.
		/// </summary>
		public static PrintMarginDto Parse()
		{
			PrintMarginDto result = null;
			XmlTextReader reader = new XmlTextReader(DirInfo.GetExePath() + @"resources\db\print-margin.xml");
			try
			{
				reader.XmlResolver = null;
				while(reader.Read())
				{
					if(reader.NodeType == XmlNodeType.Element && reader.Name.Equals("pm"))
					{
						result = new PrintMarginDto();
						result.Materials = GetDouble(reader, "materials");
						result.Setup = GetDouble(reader, "setup");
						result.DownTime = GetDouble(reader, "down-time");
						result.Production = GetDouble(reader, "production");
						result.Ink = GetDouble(reader, "ink");
					}
				}
			}
			finally
			{
				reader.Close();
			}
			return result;
		}

		private static double GetDouble(XmlTextReader reader, string name)
		{
			string value = reader.GetAttribute(name);
			if(value == null)
			{
				return 0.0;
			}
			return double.Parse(value.Trim());
		}
	}
}
