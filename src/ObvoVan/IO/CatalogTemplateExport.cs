/*
 * Writes a one-line, tab-separated column header for a catalog template to excelTemplate.txt
 * beside the executable, replacing any earlier file, and returns that file's path.
 */
namespace ObvoVan.IO
{
    using System;
    using System.Data.SqlClient;
	using System.IO;

	public class CatalogTemplateExport
	{
		private static String tab = "\t";
		private static String[] header = new String[]{"Style", "Description", "Color", "Size", "Piece Price", 
				"Dozen Price", "Case Price"};
		
		public static String Write()
		{
			String path = DirInfo.GetExePath() + "excelTemplate.txt";
			FileInfo file = new FileInfo(path);
			StreamWriter writer = file.CreateText();
			String hdr = "";
			for(int x =0; x < header.Length;x++)
			{
				// Every column name is followed by a tab, including the last one.
				hdr = hdr + header[x] + tab;
			}
			writer.WriteLine(hdr);
			writer.Close();
			return path;
		}
	}
}
