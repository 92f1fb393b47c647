using System;
using System.Collections;
using System.Xml;

namespace ObvoVan.IO
{
	/// <summary>
	/// Reads the thread colours as ThreadColorWriter writes them: &lt;tc id="..."/&gt;.
	/// </summary>
	public class ThreadColorParser
	{
		public ThreadColorParser()
		{
		}

		public static IList Parse(string filename)
		{
			return ParseIds(filename, "tc");
		}

		/// <summary>
		/// The trimmed id of every element with the given name, in document order.
		/// </summary>
		internal static IList ParseIds(string filename, string element)
		{
			IList ids = new ArrayList();
			XmlTextReader reader = new XmlTextReader(filename);
			try
			{
				reader.XmlResolver = null;
				while(reader.Read())
				{
					if(reader.NodeType == XmlNodeType.Element && reader.Name.Equals(element))
					{
						ids.Add(reader.GetAttribute("id").Trim());
					}
				}
			}
			finally
			{
				reader.Close();
			}
			return ids;
		}
	}
}
