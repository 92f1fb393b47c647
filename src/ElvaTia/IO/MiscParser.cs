/*
 * Reads an XML file, located relative to the executable's directory, into a Hashtable mapping each
 * element's trimmed id attribute to its trimmed price string. One forward pass reads elements, and
 * collection begins at the first "misc" element.
 */
using System;
using System.Collections;
using System.Xml;
namespace ElvaTia.IO {

	/// <summary>
	/// This object returns a Hashtable containing 
	/// information on miscellaneous part numbers.
	/// 
	/// The part id is the key and the price 
	/// (string) is the value.
	/// </summary>
	/// 
	public class MiscParser {
		
		public static string dir =
			ObvoVan.IO.DirInfo.GetExePath();
		
		public MiscParser() {
		}
		
		
		public static Hashtable Parse(string filename) {
			XmlTextReader reader = null;
			Hashtable miscNumbers = new Hashtable();
    		try{
				reader = new XmlTextReader(dir+filename);  
				reader.WhitespaceHandling = WhitespaceHandling.None;
				reader.MoveToContent();
				bool allow = false;
				while (reader.Read()){
    				XmlNodeType nodeType = reader.NodeType;
    				if (nodeType == XmlNodeType.Element){
    					// Once set, allow is never reset, so every element after a "misc" element
    					// is also collected, whatever its name.
    					if (reader.Name.Equals("misc")){
    						allow = true;
    					}
						string id = null;
						string price = null;
						while (reader.MoveToNextAttribute()){
							if (reader.Name.Equals("id")){
								id = reader.Value.Trim();
							}
							if (reader.Name.Equals("price")){
								price = reader.Value.Trim();																
							}
						}  
						if (allow){
							// The first occurrence of an id wins, and later duplicates are
							// skipped.
							if (! miscNumbers.ContainsKey(id)){
								miscNumbers.Add(id,price);
							}
						} 
					}
				}     			
			}					
			finally{					
				// The reader is closed even when reading throws.
				if (reader != null)                     
    				reader.Close();                 
			}				
			return miscNumbers;
		}									
	}
}
