/*
 * Rewrites resources\details\print\inkType.xml from a list of InkTypeDto: an ink-type root element
 * with one it element per ink type that is not blank.
 */
namespace ObvoVan.IO
{
    using System;
    using System.Data.SqlClient;
	using System.Collections;
	using System.IO;

	public class InkTypeWriter
	{
		public InkTypeWriter()
		{
		}

		public static bool Write(IList dtos)
		{
			FileInfo file = new FileInfo(DirInfo.GetExePath() +"resources\\details\\print\\inkType.xml");
			StreamWriter writer = file.CreateText();
			try
			{
				writer.WriteLine("<ink-type>");
			
				foreach(ObvoVan.Dto.InkTypeDto dto in dtos)
				{
					// Entries that are empty or only whitespace are left out of the file.
					if(!dto.InkType.Trim().Equals(""))
					{
						writer.WriteLine("<it id=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(dto.InkType) + "\" />");
					}
				}
				writer.WriteLine("</ink-type>");
			}
			finally
			{
				// The writer is closed even when a write throws, and the exception still reaches
				// the caller.
				writer.Close();
			}
			return true;
		}
	}
}
