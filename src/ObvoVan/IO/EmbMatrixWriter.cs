/*
 * Writes one emb matrix to resources\matrix\emb\<id>.xml under the exe folder and replaces any
 * existing file. The output is a details element with id, description and divisor, then one param
 * element for each EmbDetailDto with its break point and price.
 */
using System.IO;
using System.Collections;
using ObvoVan.Utils;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for EmbMatrixWriter.
	/// </summary>
	public class EmbMatrixWriter
	{
		public EmbMatrixWriter()
		{
		}

		public static bool Write(EmbMatrixDetailDto details, IList matrixData)
		{
			FileInfo f = new FileInfo(DirInfo.GetExePath()+"resources\\matrix\\emb\\"+details.Id+".xml");
			StreamWriter writer = f.CreateText();
			writer.WriteLine("<matrix>");		
			writer.WriteLine("<details id=\""+XmlFormat.FormatForOutput(details.Id)+
				"\" description=\""+XmlFormat.FormatForOutput(details.Description)+
				"\" divisor=\""+details.Divisor+"\" />");
			foreach(EmbDetailDto dto in matrixData)
			{
				// Only id and description go through XmlFormat.FormatForOutput. Break point and
				// price are written as their plain string form.
				writer.WriteLine("<param  break-point=\""+dto.BreakPoint+"\" price=\""+dto.Price+"\" />");
			}	
			writer.WriteLine("</matrix>");
			writer.Close();
			return true;
		}
	}
}
