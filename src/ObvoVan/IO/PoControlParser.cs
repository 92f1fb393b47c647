/*
 * Reads resources\db\po-control.xml into a table that maps each purchase-order id to the list of
 * PoItemDto built from its inventory-item elements. The po and item flags record which kind of
 * element was opened last, so its attributes are read either as an order id or as item fields.
 * Items collect in one list until a closing po element stores that list under the order's id and
 * starts a new one.
 */
namespace ObvoVan.IO
{
    using System;
    using System.Collections;
    using System.Data.SqlClient;
    using ObvoVan.Dto;
    using System.Xml;
	using System.Windows.Forms;

	public class PoControlParser
	{
		public static Hashtable Parse()
		{
			XmlTextReader r = null;
			Hashtable allPos = new Hashtable();
		
			try 
			{
				String file = DirInfo.GetExePath() +"resources\\db\\po-control.xml";
				r = new XmlTextReader(file);
				r.XmlResolver = null;
				r.WhitespaceHandling = WhitespaceHandling.None;
				r.MoveToContent();
				PoControlDto poDto = null;
				IList poItems = new ArrayList();
				bool po = false;
				bool item = false;

				while(r.Read())
				{
					switch (r.NodeType)
					{
						case XmlNodeType.Element:
							// A po element switches attribute handling to ids, and an
							// inventory-item element switches it to item fields. Other elements
							// leave both flags as they were.
							if (r.Name.Equals("po")) 
							{
								po = true;
								item = false;
							}
							if (r.Name.Equals("inventory-item"))
							{
								item = true;
								po = false;
							}
							
							// These are reset for every element, so one item's attributes never
							// carry into the next.
							int qty = 0;
							String style = null;
							String description = null;
							String color = null;
							String specificColor = null;
							String size = null;
							double price = 0;
							String supplier = null;
						
						
						
							while (r.MoveToNextAttribute()) 
							{
								if(po)
								{
									if(r.Name.Equals("id"))
									{
										// A new order DTO is created only when an id attribute is
										// present.
										poDto = new PoControlDto();
										poDto.Id = r.Value.Trim();
									}
								}
								if(item)
								{
									if(r.Name.Equals("qty"))
									{
										try
										{
											// A qty that does not parse leaves 0. Price below
											// behaves the same way.
											qty = Int32.Parse(r.Value.Trim());
										}
										catch(Exception){}
									}
									if(r.Name.Equals("ids"))
									{
										style = r.Value.Trim();
									}
									if(r.Name.Equals("description"))
									{
										description = r.Value.Trim();
									}
									if(r.Name.Equals("color"))
									{
										color = r.Value.Trim();
									}
									if(r.Name.Equals("specificColor"))
									{
										specificColor = r.Value.Trim();
									}
									if(r.Name.Equals("size"))
									{
										size = r.Value.Trim();
									}
									if(r.Name.Equals("price"))
									{
										try
										{
											price = Double.Parse(r.Value.Trim());
										}
										catch(Exception){}
									}
									if(r.Name.Equals("supplier"))
									{
										supplier = r.Value.Trim();
									}
								}
							
							}
							if(item)
							{
								PoItemDto pod = new PoItemDto();
								pod.Qty = qty;
								pod.Style = style;
								pod.Description = description;
								pod.Color = color;
								pod.SpecificColor = specificColor;
								pod.Supplier = supplier;
								pod.Size=size;
								pod.Price=price;
								poItems.Add(pod);
							}
							break;
						case XmlNodeType.EndElement:
							if (r.Name.Equals("po")) 
							{
								// Only an order with a non-blank id is stored. Hashtable.Add
								// throws ArgumentException if the same id appears twice.
								if(poDto.Id != null && !poDto.Id.Trim().Equals(""))
								{
									allPos.Add(poDto.Id, poItems);
									poItems = new ArrayList();
								}
							}
							break;
						}
					
					
					
					}
				}
			finally 
			{
				if (r != null) 
				{
					r.Close();
				}
			}
			return allPos;
		}
	}
}
