/*
 * Overwrites resources\db\emb-margin.xml with a single pm element that carries the five margin
 * values as attributes, each written with its ToString.
 */
using System.IO;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	public class EmbMarginWriter
	{
		public EmbMarginWriter()
		{			
		}

		public static bool Write(EmbMarginDto dto)
		{
				FileInfo info = new FileInfo(DirInfo.GetExePath() + @"resources\db\emb-margin.xml");
				StreamWriter writer = info.CreateText();
				writer.WriteLine("<profit-margin>");				
				writer.WriteLine("<pm materials=\"" 
					+ dto.Materials 
					+ "\" setup=\"" 
					+ dto.Setup 
					+ "\" down-time=\"" 
					+ dto.DownTime
					+ "\" production=\""
					+ dto.Production
					+ "\" ink=\""
					+ dto.Ink
					+ "\" />");
				writer.WriteLine("</profit-margin>");
				writer.Close();
			// The result is true once the writer has closed; a failure surfaces as an exception
			// instead.
			return true;
		}
	}
}
