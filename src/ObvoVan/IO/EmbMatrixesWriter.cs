/*
 * Writes the list of matrix ids to resources\matrix\emb\matrixes.xml under the exe folder and
 * replaces the file. Each id becomes a matrix element with the id passed through
 * XmlFormat.FormatForOutput, so every item in the list must be a string.
 */
using System.IO;
using System.Collections;

using ObvoVan.Dto;
using ObvoVan.Utils;

namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for EmbMatrixesWriter.
	/// </summary>
	public class EmbMatrixesWriter
	{
		public EmbMatrixesWriter()
		{
		}

		public static bool Write(IList matrixes)
		{
			FileInfo f = new FileInfo(DirInfo.GetExePath()+"resources\\matrix\\emb\\matrixes.xml");
			StreamWriter writer = f.CreateText();
			writer.WriteLine("<matrixes>");					
			foreach(string id in matrixes)
			{
				writer.WriteLine("<matrix id=\""+XmlFormat.FormatForOutput(id)+"\" />");
			}	
			writer.WriteLine("</matrixes>");
			writer.Close();
			return true;
		}
	}
}
