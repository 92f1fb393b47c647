/*
 * Rewrites resources\details\print\printPosition.xml from a list of PrintLocationDto: a
 * print-position root element with one pp element per print location that is not blank.
 */
namespace ObvoVan.IO
{
    using System;
    using System.Data.SqlClient;
	using System.Collections;
	using System.IO;

	public class PrintLocationWriter
	{
		public PrintLocationWriter()
		{
		}

		public static bool Write(IList dtos)
		{
			FileInfo file = new FileInfo(DirInfo.GetExePath() +"resources\\details\\print\\printPosition.xml");
			StreamWriter writer = file.CreateText();
			try
			{
				writer.WriteLine("<print-position>");
			
				foreach(ObvoVan.Dto.PrintLocationDto dto in dtos)
				{
					// Locations that are empty or only whitespace are skipped.
					if(!dto.PrintLocation.Trim().Equals(""))
					{
						writer.WriteLine("<pp id=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(dto.PrintLocation) + "\" />");
					}
				}
				writer.WriteLine("</print-position>");
			}
			finally
			{
				// The writer is closed even when a write throws, and the exception still
				// propagates.
				writer.Close();
			}
			return true;
		}
	}
}
