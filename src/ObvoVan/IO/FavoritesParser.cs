/*
 * Reads a favorites XML file into a Hashtable. Each entry's key joins the style, supplier, color
 * and spc attributes with colons, and its value is the style's item from the supplier's active
 * catalog. The reader is closed in the finally block even when parsing throws, and the exception
 * still reaches the caller.
 */
using System;
using System.Xml;
using System.Collections;
using ObvoVan.Dto;
using ElvaTia.Bean;
namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for FavoritesParser.
	/// </summary>
	public class FavoritesParser
	{
		public FavoritesParser()
		{
		}

		public static Hashtable Parse(string filename)
		{

			XmlTextReader reader = null;	
			Hashtable favoritesMap = new Hashtable();

			try
			{
				reader = new XmlTextReader(filename);
				reader.WhitespaceHandling = WhitespaceHandling.None;
				// This lands on the root element, and the first Read moves past it, so the root's
				// attributes are never read.
				reader.MoveToContent();
				bool capture = false;

				while(reader.Read())
				{

					XmlNodeType nodetype = reader.NodeType;					
					if(nodetype != XmlNodeType.Element)
					{
						continue;
					}
					
					if(reader.Name.Equals("favorite"))
					{
						capture = true;
					}
					
					string style = null;
					string supplier = null;
					string color = null;
					string spc = null;
					while(reader.MoveToNextAttribute())
					{
						if(reader.Name.Equals("style"))
						{
							style = reader.Value.Trim();
						}
						if(reader.Name.Equals("supplier"))
						{
							supplier = reader.Value.Trim();
						}
						if(reader.Name.Equals("color"))
						{
							color = reader.Value.Trim();
						}
						if(reader.Name.Equals("spc"))
						{
							spc = reader.Value.Trim();
						}
					}
					
					if(capture)
					{
						// Style A1, supplier S, color Red and no spc give key A1:S:Red:.
						// Hashtable.Add throws on a repeated key, and a style missing from the
						// catalog maps to null.
						string key = style + ":" + supplier + ":" + color + ":" + spc;
						Hashtable styles = CatalogCache.getActiveCatalog(supplier);
						CatalogItemDto dto = (CatalogItemDto) styles[style];
						favoritesMap.Add(key,dto);
					}

				}
			
			}
			finally
			{
				if(reader != null) reader.Close();
			}

			return favoritesMap;

		}

	}
}
