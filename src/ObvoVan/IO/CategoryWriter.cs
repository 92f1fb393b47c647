/*
 * Saves a list of categories to resources\catalog\categories.xml under the program's folder,
 * overwriting it, with one category element per item holding its id and output-formatted
 * description.
 */
using System.IO;
using System.Windows.Forms;
using ObvoVan.Model;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	public class CategoryWriter
	{
		public CategoryWriter()
		{
		}

		public static void   Write(System.Collections.IList dtos)
		{
			FileInfo t = new FileInfo(DirInfo.GetExePath() + @"resources\catalog\categories.xml" );

			StreamWriter sr = t.CreateText();
			sr.WriteLine("<categories>");		//open tag
			foreach (CategoryDto dto in dtos)
			{
				sr.WriteLine("<category id=\""           + dto.Id + 
					"\" description=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(dto.Description)
					+ "\" />");
			}

			sr.WriteLine("</categories>");
			sr.Close();
		}
	}
}
