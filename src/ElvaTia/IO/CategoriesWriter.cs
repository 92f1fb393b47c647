/*
 * Saves categories to categories\categories.xml under the folder in dir, one category element per
 * entry, whose id is the name escaped by XMLFormat.FormatForOutput.
 */
using System;
using System.IO;

using ElvaTia.Bean;
using ElvaTia.Utils;

namespace ElvaTia.IO
{
	/// <summary>
	/// Summary description for CategoriesWriter.
	/// </summary>
	public class CategoriesWriter
	{
		public static System.String dir = ObvoVan.IO.DirInfo.GetExePath();
		public CategoriesWriter()
		{
		}

		public static bool Write(System.Collections.IList categories)
		{
			// CreateText replaces any existing file, and the loop's cast means every list element
			// must be a CategoryBean.
			System.IO.FileInfo f = new System.IO.FileInfo(dir + "categories\\categories.xml");
			System.IO.StreamWriter writer = f.CreateText();

			writer.WriteLine("<categories>");

			foreach (CategoryBean cat in categories)
			{
                writer.WriteLine("<category id=\"" + XMLFormat.FormatForOutput(cat.Category) + "\" />");
			}
			writer.WriteLine("</categories>");

			writer.Close();

			return true;
		}
	}
}
