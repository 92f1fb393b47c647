/*
 * Collects the id attributes of elements in an XML file into a list of strings, starting at the
 * first element named "it".
 */
using System;
using System.Xml;
using System.Collections;

namespace ObvoVan.IO
{
	/// <summary>
	/// InkTypeParser.
	/// </summary>
	public class InkTypeParser
	{
		public InkTypeParser()
		{
		}


		public static IList Parse(string filename)
		{
			XmlTextReader reader = null;
			IList inkTypes = new ArrayList();
			try
			{
				reader = new XmlTextReader(filename);
				reader.XmlResolver = null;
				reader.WhitespaceHandling = WhitespaceHandling.None;
				// The root element is passed over by the first Read, so it is never counted.
				reader.MoveToContent();

				bool getResult = false;
				while (reader.Read())
				{
					// Read until end of file
					XmlNodeType nType = reader.NodeType;

					if (nType == XmlNodeType.Element)
					{
						if(reader.Name.Equals("it"))
						{
							// Once set, the flag stays true, so every later element, whatever its
							// name, adds an entry.
							getResult = true;
						}
						
						// An element without an id adds a null entry.
						string inkType = null;
						while (reader.MoveToNextAttribute()) // Read the attributes.
						{
							if(reader.Name.Equals("id"))
							{
								inkType = reader.Value.Trim();
							}
						}
						
						if(getResult)
						{
							inkTypes.Add(inkType);
						}
					}
				}
			}
			finally
			{
				if (reader != null) reader.Close();
			}

			return inkTypes;
		}
	}
}
