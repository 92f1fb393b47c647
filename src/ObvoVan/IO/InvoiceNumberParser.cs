using System;
using System.Xml;


namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for InvoiceNumberParser.
	/// </summary>
	public class InvoiceNumberParser
	{
		public InvoiceNumberParser()
		{
		}

		/// <summary>
		/// looks at the invoice file and pulls out the invoice number
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		public static int Parse(string filename)
		{
			XmlTextReader reader = null;
			int id = 0;
			try
			{
				reader = new XmlTextReader(filename);
				reader.WhitespaceHandling = WhitespaceHandling.None;
				// With no resolver, external entities and DTDs named in the file are not fetched.
				reader.XmlResolver = null;
				reader.MoveToContent();
				
				// cycle through the document and get the attributes
				while(reader.Read())
				{
					XmlNodeType nt = reader.NodeType;
					if(nt == XmlNodeType.Element)
					{
						while(reader.MoveToNextAttribute())
						{
							if(reader.Name.Equals("id"))
							{
								// Every element is scanned and later ids overwrite earlier ones,
								// so an "id" on an item or style element after the header would
								// win.
								id = Int32.Parse(reader.Value.Trim());
							}
						}
					}
				}
			}
			finally
			{
				if(reader != null)
					reader.Close();
			}
			
			return id;
		}
	}
}
