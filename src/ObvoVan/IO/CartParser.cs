/*
 * Reads cart.xml from the resources\db folder next to the executable and turns elements into
 * ShopCartDto objects carrying their qty, style, description, color, size and supplier attributes.
 */
using System;
using System.Xml;
using System.Collections;

using ObvoVan.Dto;

namespace ObvoVan.IO
{
	/// <summary>
	/// CartParser.
	/// </summary>
	public class CartParser
	{
		public CartParser()
		{
		}

		public static IList Parse()
		{
			XmlTextReader reader = null;
			IList carts = new ArrayList();
			try
			{
				reader = new XmlTextReader(DirInfo.GetExePath() + "resources\\db\\cart.xml");
				// With no resolver, external DTDs and entities referenced by the file are not
				// fetched.
				reader.XmlResolver = null;
				reader.WhitespaceHandling = WhitespaceHandling.None;
				// The reader sits on the root element here, and the first Read moves past it, so
				// the root's own attributes are never read.
				reader.MoveToContent();

				bool getResult = false;
				while (reader.Read())
				{
					// Read until end of file
					XmlNodeType nType = reader.NodeType;

					if (nType == XmlNodeType.Element)
					{
						if(reader.Name.Equals("item"))
						{
							// The flag is never reset, so once the first "item" is met, every
							// later element adds a ShopCartDto, whatever its name.
							getResult = true;
						}
						
						// These are reset for each element, so an attribute missing from that
						// element stays null in its dto.
						string qty = null, style = null, description = null, color = null, size = null, supplier = null;
						while (reader.MoveToNextAttribute()) // Read the attributes.
						{
							if(reader.Name.Equals("qty"))
							{
								qty = reader.Value.Trim();
							}
							if(reader.Name.Equals("style"))
							{
								style = reader.Value.Trim();
							}
							if(reader.Name.Equals("description"))
							{
								description = reader.Value.Trim();
							}
							if(reader.Name.Equals("color"))
							{
								color = reader.Value.Trim();
							}
							if(reader.Name.Equals("size"))
							{
								size = reader.Value.Trim();
							}
							if(reader.Name.Equals("supplier"))
							{
								supplier = reader.Value.Trim();
							}
						}
						
						if(getResult)
						{
							ShopCartDto dto = new ShopCartDto();
							dto.Qty = qty;
							dto.Style = style;
							dto.Description = description;
							dto.Color = color;
							dto.Size = size;
							dto.Supplier = supplier;
							carts.Add(dto);
						}
					}
				}
			}
			finally
			{
				// Runs on success and on failure, while any read or parse exception still reaches
				// the caller.
				if (reader != null) reader.Close();
			}

			// Empty when the file holds no "item" element.
			return carts;
}
	}
}
