/*
 * Reads an XML file into an ArrayList of trimmed id attribute values, collecting them from
 * elements once a "pp" element has appeared; the reader is closed even when parsing throws.
 */
using System;
using System.Collections;
using ObvoVan.Model;
using System.Xml;
using System.Windows.Forms;

namespace ObvoVan.IO
{
	/// <summary>
	/// Reads the list of print positions from an XML file.
	/// </summary>
	public class PrintPositionParser
	{
		public PrintPositionParser()
		{
		}

        public static IList Parse(string filename)
		{
			XmlTextReader r = null;
            IList positions = new ArrayList();
			try
			{
				r = new XmlTextReader(filename);
				r.XmlResolver = null;
				r.WhitespaceHandling = WhitespaceHandling.None;
				// MoveToContent stops on the root element and the loop's first Read moves past it,
				// so the root itself is never checked.
				r.MoveToContent();

                // The first "pp" element sets this flag and nothing clears it, so every later
                // element of any name adds its id, or null when it has none.
                bool bFound = false;

				while (r.Read())
				{
					switch (r.NodeType)
					{
						case XmlNodeType.Element:
                            if(r.Name.Equals("pp"))
                                bFound = true;

                            string id = null;
                            while (r.MoveToNextAttribute())
                            {
                                if(r.Name.Equals("id"))
                                    id = r.Value.Trim();
                            }

                            if(bFound)
							    positions.Add(id);
							break;
					}
				}
			}
			finally
			{
                if (r != null) r.Close();
			}
            return positions;
		}
	}
}
