/*
 * Reads the category catalog XML into a Hashtable that maps each integer id to a CategoryDto built
 * from the id and description attributes, and closes the reader in finally whether or not parsing
 * succeeds.
 */
using System;
using System.Collections;
using System.Xml;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	public class CategoryParser
	{
		private static string PATH = DirInfo.GetExePath() + @"resources\catalog\categories.xml";
		
		public CategoryParser()
		{
		}

		public static Hashtable Parse()
		{ 
			XmlTextReader reader = null;
			Hashtable categories = new Hashtable();
			try 
			{
				reader = new XmlTextReader(PATH);
				reader.XmlResolver = null;
				reader.WhitespaceHandling = WhitespaceHandling.None;
				reader.MoveToContent();
				bool isCategory = false;

				while(reader.Read())
				{					
					if(reader.NodeType == XmlNodeType.Element)
					{
						if(reader.Name.Equals("category"))
						{
							isCategory=true;
						}

						string id = null;						
						string name = null;

						while(reader.MoveToNextAttribute())
						{
							if(reader.Name.Equals("id"))
							{
								id = reader.Value.Trim();
							}
							if(reader.Name.Equals("description"))
							{
								name = reader.Value.Trim();
							}
						}

						if(isCategory)
						{
							// From the first category element on, each element needs a numeric id:
							// a missing id makes int.Parse(null) throw, and a repeated id makes
							// Hashtable.Add throw ArgumentException.
							int categoryId = int.Parse(id);
							CategoryDto dto = new CategoryDto(categoryId, name);
							categories.Add(categoryId, dto);
						}
					}
				}
			} 
			finally 
			{
				if (reader != null) reader.Close();
			}
			return categories;
		}
	}
}
