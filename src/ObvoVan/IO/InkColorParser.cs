/*
 * Reads the id attribute of elements in an XML file into a list of strings. After the first ic
 * element the flag stays set, so that element and every later one add their id, or null when they
 * lack one. The root element is never examined, because MoveToContent stops on it and Read then
 * moves past it.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace ObvoVan.IO
{

	public class InkColorParser
	{
		
		public InkColorParser()
		{
		}
			
		public static IList Parse(string filename)
		{
			XmlTextReader reader = null;
			IList inkColors = new ArrayList();

			try
			{
				reader = new XmlTextReader(filename);
				reader.WhitespaceHandling = WhitespaceHandling.None;
				reader.MoveToContent();
				bool parse = false;
				while (reader.Read())
				{
					switch(reader.NodeType)
					{
						case XmlNodeType.Element:
					
							if(reader.Name.Equals("ic"))
							{
								parse = true;
							}
							
							string id = null;
							
							while (reader.MoveToNextAttribute()) 
							{

								if(reader.Name.Equals("id"))
								{
									id	= reader.Value.Trim();
								}
							}
							
							if(parse)
							{
								inkColors.Add(id);			
							}
							break;
					}
				}
			}
			finally
			{
				if(reader!=null) 
				{
					reader.Close();
				}
			}
			return inkColors;
		}
	}
}
