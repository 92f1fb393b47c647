using System;
using System.Collections;
using System.Drawing;
using System.Xml;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	/// <summary>
	/// Reads the specific colours (SPC): &lt;spc&gt;&lt;sp id="Navy" A="255" R="0" G="0" B="128"/&gt;&lt;/spc&gt;.
	/// A colour without A, R, G and B stays Color.Empty.
	/// </summary>
	public class SpcParser
	{
		public SpcParser()
		{
		}

		/// <summary>
		/// Returns the SpcDto list in file order first and the map from name to SpcDto second.
		/// </summary>
		public static object[] Parse(string filename)
		{
			IList spcs = new ArrayList();
			Hashtable map = new Hashtable();
			XmlTextReader reader = new XmlTextReader(filename);
			try
			{
				reader.XmlResolver = null;
				while(reader.Read())
				{
					if(reader.NodeType == XmlNodeType.Element && reader.Name.Equals("sp"))
					{
						SpcDto dto = new SpcDto(reader.GetAttribute("id").Trim());
						if(reader.GetAttribute("A") != null)
						{
							dto.SpColor = Color.FromArgb(int.Parse(reader.GetAttribute("A")), int.Parse(reader.GetAttribute("R")),
								int.Parse(reader.GetAttribute("G")), int.Parse(reader.GetAttribute("B")));
						}
						spcs.Add(dto);
						map[dto.Spc] = dto;
					}
				}
			}
			finally
			{
				reader.Close();
			}
			return new object[] {spcs, map};
		}
	}
}
