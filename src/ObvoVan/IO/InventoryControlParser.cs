/*
 * Loads inventory records from resources\db\inventory-control.xml beside the executable into a
 * list of InventoryControlDto. It walks the file once with an XmlTextReader, starts collecting at
 * the first inventory-item element, and closes the reader in finally even when parsing throws.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using ObvoVan.Dto;

namespace ObvoVan.IO
{

	public class InventoryControlParser
	{
		public InventoryControlParser()
		{
		}
		
		public static IList Parse()
		{
			XmlTextReader reader = null;
			IList invControlRecords = new ArrayList();
			
			try
			{
				reader = new XmlTextReader(DirInfo.GetExePath() + @"resources\db\inventory-control.xml");
				reader.WhitespaceHandling = WhitespaceHandling.None;
				reader.MoveToContent();
				// This flag is never reset, so after the first inventory-item every later element,
				// whatever its name, becomes a record too.
				bool parse = false;
				while (reader.Read())
				{
					switch(reader.NodeType)
					{
						case XmlNodeType.Element:
					
							if(reader.Name.Equals("inventory-item"))
							{
								parse = true;
							}
							
							// The defaults are set again for each element, so an attribute missing
							// from one item gives 0 or null rather than the previous item's value.
							int qty = 0;
							string id = null;
							string description = null;
							string color	= null;
							string specificColor	= null;
							string size	= null;
							string supplier	= null;
							double price	= 0;
							string memo1	= null;
							string memo2	= null;
							string memo3	= null;
							
							// Each attribute name is tested on its own, so attribute order in the
							// file does not matter and unknown names are ignored.
							while (reader.MoveToNextAttribute()) 
							{                   

								if(reader.Name.Equals("qty"))
								{
									// Int32.Parse uses the current culture and throws on an empty
									// or non-numeric qty, which ends the whole load rather than
									// skipping the item.
									qty	= Int32.Parse(reader.Value.Trim());
								}
								
								if(reader.Name.Equals("id"))
								{
									id	= reader.Value.Trim();
								}
								
								if(reader.Name.Equals("description"))
								{
									description	= reader.Value.Trim();
								}
								
								if(reader.Name.Equals("color"))
								{
									color	= reader.Value.Trim();
								}
								
								if(reader.Name.Equals("specificColor"))
								{
									specificColor	= reader.Value.Trim();
								}
								
								if(reader.Name.Equals("size"))
								{
									size	= reader.Value.Trim();
								}
								
								if(reader.Name.Equals("supplier"))
								{
									supplier	= reader.Value.Trim();
								}
								
								if(reader.Name.Equals("memo1"))
								{
									memo1	= reader.Value.Trim();
								}
								
								if(reader.Name.Equals("memo2"))
								{
									memo2	= reader.Value.Trim();
								}
								
								if(reader.Name.Equals("memo3"))
								{
									memo3	= reader.Value.Trim();
								}
								
								if(reader.Name.Equals("price"))
								{
									// The file's price has a decimal point whatever the machine's
									// settings, as InventoryControlWriter writes it.
									price	= double.Parse(reader.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
								}
							}
							
							if(parse)
							{
								InventoryControlDto dto = new InventoryControlDto();
								dto.Id = id;
								dto.Qty = qty;
								dto.Description = description;
								dto.Color = color;
								dto.SpecificColor = specificColor;
								dto.Size = size;
								dto.Price = price;
								dto.Supplier = supplier;
								dto.Memo1 = memo1;
								dto.Memo2 = memo2;
								dto.Memo3 = memo3;
								invControlRecords.Add(dto);			
							}
							break;
					}
				}
			}
			finally
			{
				if(reader!=null) 
					reader.Close();
			}
			// An empty list comes back when the file has no inventory-item element.
			return invControlRecords;
		}
				
	}
}
