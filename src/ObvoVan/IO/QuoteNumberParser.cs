/*
 * Reads an XML file and returns the integer in its id attribute, or 0 if none is found.
 */
using System;
using System.Xml;

namespace ObvoVan.IO{
	public class QuoteNumberParser{
		public static int Parse(String filename){
			XmlTextReader reader = null;
			int quoteNumber = 0;
			try{
				reader = new XmlTextReader(filename);
				reader.XmlResolver = null;
				reader.WhitespaceHandling = WhitespaceHandling.None;
				reader.MoveToContent();//Move the reader the start of the xml content.
				// MoveToContent leaves the reader on the root element, and Read then moves past
				// it, so the root's own attributes are never examined.
				while (reader.Read()){
					switch (reader.NodeType){ 
						case System.Xml.XmlNodeType.Element: 
							while(reader.MoveToNextAttribute()){
								if(reader.Name.Equals("id")){
									// A later id overwrites an earlier one, and a non-numeric
									// value throws FormatException.
									quoteNumber = int.Parse(reader.Value.Trim());
								}
							}
				            break; 
					} 
				} 
			}
			finally{
				if (reader != null)
					reader.Close();
			}
			return quoteNumber;
		}
	}
}
