/*
 * Writes a vendor's catalog, a table of catalog items keyed by style, to an XML file named after
 * the vendor under the executable's resources\catalog folder, replacing any existing file. Each
 * item becomes a style element holding one detail element per color and size entry.
 */
using System;
using System.IO;
using System.Collections;
using ObvoVan.Utils;
using ObvoVan.Dto;
using ObvoVan.Model;


namespace ObvoVan.IO 
{
	/// <summary>
	/// Summary description for CatalogWriter.
	/// </summary>
	public class CatalogWriter
	{
		public CatalogWriter()
		{
		}


		public static bool Write(Hashtable items, string vendor)
		{
			FileInfo file = new FileInfo(DirInfo.GetExePath()+@"resources\catalog\"+vendor+".xml");
			StreamWriter sw = file.CreateText();
			sw.WriteLine("<catalog>");

			// Styles are visited in the table's hash order, so the file is not sorted by style.
			ArrayList styles = new ArrayList(items.Keys);
			CatalogItemDto cid;
			CategoryDto cd;
			foreach(string style in styles)
			{
				cid = (CatalogItemDto)items[style];
				cd = cid.Category;
				// Items with no category are written with category 0.
				int category = 0;
				if(cd!=null)
				{
					category = cd.Id;
				}
				sw.WriteLine("<style id=\""+XmlFormat.FormatForOutput(cid.Style)+"\" description=\""+XmlFormat.FormatForOutput(cid.Description)+"\" active=\""+cid.Active+"\" category=\""+category+"\" addMark=\""+cid.AddMarkup+"\" addDollar=\""+cid.AddDollar+"\" >");
				
				IList colorSizes = cid.CatalogDetails;
				foreach(CatalogDetailDto cdd in colorSizes)
				{
					// A null size is written as an empty string; any other size is upper-cased, so
					// "xl" is written as "XL".
					sw.WriteLine("<detail color=\""+XmlFormat.FormatForOutput(cdd.Color)+"\" size=\""+XmlFormat.FormatForOutput((cdd.Size ?? "").ToUpper())+"\" casePrice=\""+cdd.CasePrice+"\" dozenPrice=\""+cdd.DozenPrice+"\" piecePrice=\""+cdd.PiecePrice+"\" />");	
				}
				sw.WriteLine("</style>");
			}
			sw.WriteLine("</catalog>");
			sw.Close();
			return true;
		}

	}
}
