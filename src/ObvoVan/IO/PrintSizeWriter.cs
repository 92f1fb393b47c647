/*
 * Rewrites resources\details\print\printSize.xml as a list of size elements, one for each
 * non-blank print size, in list order.
 */
using System;
using System.IO;
using System.Collections;
using ObvoVan.Dto;
using ObvoVan.Utils;

namespace ObvoVan.IO{
	public class PrintSizeWriter{
		
		public static bool Write(IList dtos){
			FileInfo file = new FileInfo(DirInfo.GetExePath() + "resources\\details\\print\\printSize.xml");
			StreamWriter writer = file.CreateText(); 

			writer.WriteLine("<print-size>");
			foreach(PrintSizeDto dto in dtos){
				// Sizes that are empty or only whitespace are dropped, and a null PrintSize throws
				// NullReferenceException at Trim.
				if (!dto.PrintSize.Trim().Equals("")){
					writer.WriteLine("<size id=\"" + XmlFormat.FormatForOutput(dto.PrintSize) + "\" />");
				}
			}
			writer.WriteLine("</print-size>");
			writer.Close();

			return true;
		}
	}
}
