/*
 * Loads type definitions from an XML file in the executable's folder into a Hashtable that maps
 * each element's id attribute to a TypeBean built from its other attributes. Collection starts at
 * the first element named type and, since the flag is never cleared, includes every element after
 * it; when an id repeats, the first entry wins.
 */
namespace ElvaTia.IO{

using System;
using System.Collections;
using System.Xml;
using ElvaTia.Bean;

public class TypesParser 
{
	public static String dir = ObvoVan.IO.DirInfo.GetExePath();
	public  TypesParser()
	{
	}
	public static Hashtable Parse(String filename){
		XmlTextReader reader = null;
		Hashtable table = new Hashtable();
		try{
			// filename is appended directly to the executable folder path, so it must be relative
			// to that folder.
			reader = new XmlTextReader(dir + filename);
			reader.XmlResolver = null;
			reader.WhitespaceHandling = WhitespaceHandling.None;
			reader.MoveToContent();
			bool foundNodes = false;
			while (reader.Read()){
				switch (reader.NodeType){
					case XmlNodeType.Element:
						if(reader.Name.Equals("type")){
							foundNodes = true;
						}
						TypeBean bean = new TypeBean();
						String key = null;
						while ( reader.MoveToNextAttribute() ){
							if(reader.Name.Equals("marketPrice")){
								bean.MarketPrice = Double.Parse(reader.Value.Trim());
							}
							if(reader.Name.Equals("id")){
								key = reader.Value.Trim();
								bean.Type = key;									
							}
							if(reader.Name.Equals("price")){
										bean.Price = Double.Parse(reader.Value.Trim());
							}
							if(reader.Name.Equals("markup")){
										bean.Markup = reader.Value.Trim();
							}
							if(reader.Name.Equals("width")){
										bean.Width = Double.Parse(reader.Value.Trim());
							}
							if(reader.Name.Equals("height")){
										bean.Height = Double.Parse(reader.Value.Trim());
							}
							if(reader.Name.Equals("usersPrice")){
										bean.UsersPrice = Double.Parse(reader.Value.Trim());
							}
							// The discount attribute sets AddDiscount, true only for the exact
							// text "True".
							if(reader.Name.Equals("discount")){
								String dis = reader.Value.Trim();
								if(dis != null && dis.Equals("True")) bean.AddDiscount = true;
								else bean.AddDiscount = false;
								
							}
						}
						if(foundNodes){
							// Hashtable rejects null keys, so a collected element without an id
							// attribute throws here.
							if(!table.ContainsKey(key)){
								table.Add(key,bean);
							}
						}	
						break;
				}
			}	
		}
		finally{
			if (reader != null) reader .Close(); 
		}
		return table;
	}
}}
