using System;
using System.Xml;
using System.Collections;
using System.Data.SqlClient;

namespace ObvoVan.IO
{
	/// <summary>
	/// Parse the emb-matrix xml file.
	/// </summary>
	public class EmbMatrixesParser
	{
		public EmbMatrixesParser()
		{	
		}

		/// <summary>
		/// Returns the id of every element from the first "matrix" element onward, in document
		/// order. Elements before it are ignored. An element with no id adds a null.
		/// </summary>
		public static IList Parse(System.String filename)
		{
			XmlTextReader reader = null;
			IList embMatrixList = new ArrayList();

			try
			{
				reader = new XmlTextReader (filename);
				// A null resolver stops external references from being resolved while the file is
				// read.
				reader.XmlResolver = null;

				// Disable whitespace handling.  Gets rid of extra
				// new lines when you call the GetString() routine.
				reader.WhitespaceHandling = WhitespaceHandling.None;
				reader.MoveToContent();

				bool startParse = false;

				while (reader.Read())
				{                    
					switch (reader.NodeType)
					{
						case XmlNodeType.Element:					
							// Start at matrix node.
							if (reader.Name.Equals("matrix"))
							{
								startParse = true;
							}

							// Read, attributes.
							String id = null;		
							// Moving through the attributes leaves the reader on an attribute. The
							// next Read still moves on to the following node.
							while (reader.MoveToNextAttribute())
							{
								if (reader.Name.Equals("id"))
								{
									id = reader.Value.Trim();
								}
							}	
                             
							if (startParse)
							{
                                embMatrixList.Add(id);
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

			return embMatrixList;
		}
	}
}
