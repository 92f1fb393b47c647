/*
 * Reads extra priced items from an XML file into a Hashtable keyed by each item's code, with
 * OtherDto values. Each element's code, description and price attributes are read, defaulting to
 * null, null and 0. Elements from the first "param" onward become entries, and the reader is
 * closed in finally.
 */
using System;
using System.Xml;
using System.Collections;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	public class OtherParser
	{
		public OtherParser()
		{
		}

		public static Hashtable Parse(string filename)
		{
			XmlTextReader reader = null;
			Hashtable others = new Hashtable();
			try
			{
				reader = new XmlTextReader(filename);
				reader.XmlResolver = null;
				reader.WhitespaceHandling = WhitespaceHandling.None;
				reader.MoveToContent();

				bool isParam = false;

				while(reader.Read())
				{
					switch(reader.NodeType)
					{
						case XmlNodeType.Element:
							if(reader.Name.Equals("param"))
							{
								// isParam is never reset, so every element from the first "param"
								// onward is added, including ones without a code. A null code
								// makes Add throw.
								isParam = true;
							}

							// These are reset for each element so one element's attributes never
							// carry into the next.
							string _code = null;
							string _description = null;
							double _price = 0;

							while(reader.MoveToNextAttribute())
							{
								if(reader.Name.Equals("code"))
								{
									_code = reader.Value.Trim();
								}
								if(reader.Name.Equals("description"))
								{
									_description = reader.Value.Trim();
								}
								if(reader.Name.Equals("price"))
								{
									// Double.Parse follows the current culture's number format and
									// throws FormatException on text it can't read, which aborts
									// the whole parse.
									_price = Double.Parse(reader.Value.Trim());
								}
							}

							if(isParam)
							{
								OtherDto _dto = new OtherDto(_code, _description, _price);
								// Hashtable.Add throws ArgumentException on a duplicate code, so
								// each code may appear only once in the file.
								others.Add(_code, _dto);
							}
							
							break;
					}
				}
			}
			finally
			{
				if (reader != null)
					reader.Close();
			}

			return others;
		}
	}
}
