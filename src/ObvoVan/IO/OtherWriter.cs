/*
 * Rewrites other.xml from a list of OtherDto, one param element per distinct trimmed id, and
 * returns true once the file is closed.
 */
using System;
using System.IO;
using System.Collections;

using ObvoVan.IO;
using ObvoVan.Dto;
using ObvoVan.Utils;

namespace ObvoVan.IO
{
	public class OtherWriter
	{
		public OtherWriter()
		{
		}
		public static bool Write(IList others)
		{
			Hashtable writtenIds = new Hashtable();
			FileInfo fileInfo = new FileInfo(DirInfo.GetExePath()+"resources\\matrix\\other\\other.xml");
			StreamWriter sw = fileInfo.CreateText();
			sw.WriteLine("<other>");
			string id;
			foreach(OtherDto other in others)
			{
				id = other.Id.Trim();
				// The first entry for an id wins and later duplicates are skipped; a blank id is
				// recorded but never written.
				if(!writtenIds.ContainsKey(id))
				{
					if(!"".Equals(id))
					{
						// Code and description are escaped for XML; price is written with its
						// default string form.
						sw.WriteLine("<param code=\"" + XmlFormat.FormatForOutput(id)
									  + "\" description=\"" + XmlFormat.FormatForOutput(other.Description)
									  + "\" price=\"" + other.Price
									  + "\" />");
					}
					writtenIds.Add(id, null);
				}
				
			}

			sw.WriteLine("</other>");
			sw.Close();
			return true;
		}
	}
}
