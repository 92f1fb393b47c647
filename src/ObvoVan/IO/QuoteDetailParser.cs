using System;
using System.Collections;
using ObvoVan.Dto;
using System.Xml;
namespace ObvoVan.IO {

	/// <summary>
	/// A quote detail parser instance is used to 
	/// parse quote detail information.
	/// </summary>
	public class QuoteDetailParser {
		
		
		/// <summary>
		/// This class is a simple utility; you do not 
		/// need to instantiate it to use it.
		/// </summary>
		public QuoteDetailParser() {
		}
		
		
		/// <summary>
		/// Returns a hashtable mapping quote numbers 
		/// to quote detail objects.
		/// </summary>
		/// 
		/// <param name="filename">
		/// The name of the XML file containing the quote
		/// number information.
		/// </param>
		public static Hashtable Parse(string filename) {
			XmlTextReader reader = null;
			Hashtable quoteDetails = new Hashtable();
			
			
    		try{
				// The filename is opened as given, without the exe directory prefix MiscParser
				// uses.
				reader = new XmlTextReader(filename);  
				reader.WhitespaceHandling = WhitespaceHandling.None;
				reader.MoveToContent();
				bool allow = false;
				while (reader.Read()){
    				XmlNodeType nodeType = reader.NodeType;
    				if (nodeType == XmlNodeType.Element){
    					
    					if (reader.Name.Equals("quote")){
    						allow = true;
    					}
    					
    					// Fields reset for each element, so missing attributes leave 0, null or
    					// false.
    					int date = 0;
						string number = null;
						string customer = null;
						int jobDate = 0;
						int dueDate = 0;
						string path = null;
						double netTotal = 0;
						string status = null;
						bool export = false;
						string memo = null;

						while (reader.MoveToNextAttribute()){
							if (reader.Name.Equals("date")){
								// Date attributes must be integers; anything else throws
								// FormatException and ends the parse.
								date = int.Parse(reader.Value.Trim());
							}
							if (reader.Name.Equals("jobDate")){
								jobDate = int.Parse(reader.Value.Trim());
							}
							if (reader.Name.Equals("dueDate")){
								dueDate = int.Parse(reader.Value.Trim());
							}
							if (reader.Name.Equals("number")){
								number = reader.Value.Trim();
							}

							if (reader.Name.Equals("customer")){
								customer = reader.Value.Trim();
							}

							if (reader.Name.Equals("path")){
								path = reader.Value.Trim();
							}
							
							if (reader.Name.Equals("netTotal")){
								// Parsed with the current culture's number format.
								netTotal = double.Parse(reader.Value.Trim());
							}
							
							if (reader.Name.Equals("status")){
								status = reader.Value.Trim();
							}
							
							if (reader.Name.Equals("export")){
								string booleanValue = reader.Value.Trim();
								// Only the exact text True sets export, matching how
								// Boolean.ToString writes it; true or 1 stays false.
								if (booleanValue.Equals("True")){
									export = true;
								}
							}

							if (reader.Name.Equals("memo")){
								memo = reader.Value.Trim();
							}

							
						}
						  
						if (allow){
							QuoteDetailDto dto = new QuoteDetailDto();
							dto.Number = number;
							dto.Date = date;
							dto.Customer = customer;
							dto.Path = path;
							dto.JobDate = jobDate;
							dto.DueDate = dueDate; 
							dto.NetTotal = netTotal;
							dto.Status = status;
							dto.Export = export;	
							   
							// Keys are boxed ints, so lookups must use an int. A repeated number
							// throws ArgumentException, and a missing one throws from int.Parse.
							quoteDetails.Add(int.Parse(number),dto);
							dto.Memo = memo;
						} 
					}
				}     			
			}					
			finally{					
				if (reader != null)                     
    				reader.Close();                 
			}				
			return quoteDetails;
		}									
	}
}
