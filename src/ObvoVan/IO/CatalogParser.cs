/*
 * Reads a catalog XML file in one forward pass and splits its style entries into two hashtables
 * keyed by style: inactive items at index 0 and active items at index 1 of the returned list.
 * Attributes of a style element fill in values held across the loop. Each detail element adds a
 * size, color and price record to the current list. The closing style tag builds the item and
 * resolves its category through CategoryCache.
 */
using System;
using System.Collections;
using System.Xml;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	public class CatalogParser
	{
		public CatalogParser()
		{
		}

		public static IList Parse(string filename)
		{
			XmlTextReader reader = null;
			Hashtable activeItems = new Hashtable();
			Hashtable inactiveItems = new Hashtable();
			IList catalogs = new ArrayList();
			try
			{
				// Load the reader with the data file and ignore all white space nodes.
				reader = new XmlTextReader(filename);
				// With no resolver set, external references in the file are not fetched.
				reader.XmlResolver = null;
				reader.WhitespaceHandling = WhitespaceHandling.None;
				reader.MoveToContent();

				IList details = null;
				string style = null;
				string description = null;
				// These style-level values are not reset when a new style begins, so a style that
				// omits an attribute keeps the previous style's value.
				bool active = true;

				string categoryName = null;
				string addMark = null;
				string addDollar = null;

				// These flags mark which kind of element the attributes being read belong to;
				// elements with any other name leave them unchanged.
				bool isCatalogSection = false;
				bool isDetailSection = false;

				// Parse the file and handle each of the nodes.
				while (reader.Read())
				{

					switch (reader.NodeType)
					{
						case XmlNodeType.Element:
							if (reader.Name.Equals("style"))
							{
								isCatalogSection = true;
								isDetailSection = false;
								details = new ArrayList();
							}
							if (reader.Name.Equals("detail"))
							{
								isCatalogSection = false;
								isDetailSection = true;
							}
							// Per-detail values start fresh on every element, so a missing price
							// attribute becomes 0.
							string color = null;
							string size = null;
							double casePrice = 0d;
							double dozenPrice = 0d;
							double piecePrice = 0d;
						
							while (reader.MoveToNextAttribute())
							{
								if (isCatalogSection)
								{
									if (reader.Name.Equals("id"))
									{
										style = reader.Value.Trim();
									}
									if (reader.Name.Equals("description"))
									{
										description = reader.Value.Trim();
									}
									if (reader.Name.Equals("active"))
									{
										string active_str = reader.Value.Trim();
										// Only the exact string False marks a style inactive; any
										// other value, including false, keeps it active.
										if(active_str.Equals("False")){
											active = false;
										}else{
											active = true;
										}
									}
									if (reader.Name.Equals("category"))
									{
										categoryName = reader.Value.Trim();
									}
									if (reader.Name.Equals("addMark"))
									{
										addMark = reader.Value.Trim();
									}
									if (reader.Name.Equals("addDollar"))
									{
										addDollar = reader.Value.Trim();
									}
								}
								if (isDetailSection)
								{
									if (reader.Name.Equals("color"))
									{
										color = reader.Value.Trim();
									}
									if (reader.Name.Equals("size"))
									{
										size = reader.Value.Trim();
									}
									if (reader.Name.Equals("casePrice"))
									{
										casePrice = Convert.ToDouble(reader.Value.Trim());
									}
									if (reader.Name.Equals("dozenPrice"))
									{
										dozenPrice = Convert.ToDouble(reader.Value.Trim());
									}
									if (reader.Name.Equals("piecePrice"))
									{
										piecePrice = Convert.ToDouble(reader.Value.Trim());
									}
								}
							}
							// The detail record joins the list created by the most recent style
							// element.
							if (isDetailSection)
							{
								CatalogDetailDto detailDto = new CatalogDetailDto(size, color, casePrice, dozenPrice, piecePrice);
								details.Add(detailDto);
							}

							break;

						case XmlNodeType.EndElement: //Handle the end of the element.
							if (reader.Name.Equals("style"))
							{
								int markNum = 0;
								double dollarNum = 0;
								CategoryDto category = null;
								// A style with no category attribute falls back to the category
								// with id 0.
								if(categoryName == null)
									category = CategoryCache.GetCategory(0);
								else
									category = CategoryCache.GetCategory(categoryName);
								
								// A mark or dollar value that cannot be parsed is ignored, so it
								// stays 0.
								if(addMark != null && !addMark.Trim().Equals("")){
									try{
										markNum = int.Parse(addMark);
									}catch(Exception){
										//I just want to catch the exception, do nothing
									}
								}
								if(addDollar != null && !addDollar.Trim().Equals("")){
									try{
										dollarNum = double.Parse(addDollar);
									}catch(Exception){
										//I just want to catch the exception, do nothing
									}
								}
								
								CatalogItemDto dto = new CatalogItemDto(style, description, details, category, markNum, dollarNum);
								dto.Active = active;
								// Hashtable.Add throws if the same style appears twice within one
								// group.
								if (dto.Active)
									activeItems.Add(dto.Style, dto); 
								else
									inactiveItems.Add(dto.Style, dto);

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
			catalogs.Insert(0, inactiveItems);
			catalogs.Insert(1, activeItems);
			return catalogs;
		}
	}
}
