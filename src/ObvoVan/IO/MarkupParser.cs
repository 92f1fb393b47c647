using System;
using System.Collections;
using System.Xml;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	/// <summary>
	/// Reads the markup tiers as MarkupWriter writes them:
	/// &lt;markup&gt;&lt;break-point value="12" percent="40"/&gt;&lt;/markup&gt;.
	/// </summary>
	public class MarkupParser
	{
		public MarkupParser()
		{
		}

		/// <summary>
		/// Maps each tier's start (the trimmed value text) to its MarkupDto.
		/// </summary>
		public static Hashtable Parse(string filename)
		{
			Hashtable markups = new Hashtable();
			XmlTextReader reader = new XmlTextReader(filename);
			try
			{
				reader.XmlResolver = null;
				while(reader.Read())
				{
					if(reader.NodeType == XmlNodeType.Element && reader.Name.Equals("break-point"))
					{
						MarkupDto dto = new MarkupDto();
						dto.Value = reader.GetAttribute("value").Trim();
						dto.Percent = reader.GetAttribute("percent").Trim();
						markups[dto.Value] = dto;
					}
				}
			}
			finally
			{
				reader.Close();
			}
			return markups;
		}
	}
}
