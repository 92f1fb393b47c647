/*
 * Reads a print-matrix XML file. It returns the trimmed id attribute of the first matrix element
 * and of every element after it, in document order, and closes the reader even when parsing
 * throws.
 */
using System;
using System.Xml;
using System.Collections;
using ObvoVan.Dto;
namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for PrintMatrixesParser.
	/// </summary>
	public class PrintMatrixesParser
	{
		public PrintMatrixesParser()
		{
		}

		public static IList Parse(string filename)
		{

			XmlTextReader reader = null;	
			IList prints = new ArrayList();

			try
			{
				reader = new XmlTextReader(filename);
				reader.WhitespaceHandling = WhitespaceHandling.None;
				reader.MoveToContent();
				bool capture = false;

				while(reader.Read())
				{

					XmlNodeType nodetype = reader.NodeType;					
					if(nodetype != XmlNodeType.Element)
					{
						continue;
					}
					
					if(reader.Name.Equals("matrix"))
					{
						capture = true;
					}
					
					string printcode = null;
					while(reader.MoveToNextAttribute())
					{
						if(reader.Name.Equals("id"))
						{
							printcode = reader.Value.Trim();
						}
					}
					
					if(capture)
					{
						// An element without an id attribute adds null to the list.
						prints.Add(printcode);
					}

				}
			
			}
			finally
			{
				if(reader != null) reader.Close();
			}

			return prints;

		}

	}
}
