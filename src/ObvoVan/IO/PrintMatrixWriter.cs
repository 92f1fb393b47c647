/*
 * Saves one print price matrix to its own file under resources\matrix\print: its id, description
 * and colour limit, then one param element for each colour break in list order.
 */
using System.IO;
using System.Collections;
using ObvoVan.Dto;
using ObvoVan.Utils;

namespace ObvoVan.IO{
	public class PrintMatrixWriter{
		
		public static bool Write(MatrixDetailDto details, IList matrixData){
			// The file name uses details.Id unformatted, while the id attribute is formatted.
			FileInfo file = new FileInfo(DirInfo.GetExePath() + "resources\\matrix\\print\\" + details.Id + ".xml");
			StreamWriter writer = file.CreateText(); 
			
			try{
				writer.WriteLine("<matrix>");
				writer.WriteLine("<details id=\"" + XmlFormat.FormatForOutput(details.Id) + "\" description=\"" + XmlFormat.FormatForOutput(details.Description) + "\" maxcolors=\"" + details.MaxColors + "\" />");
				// Each list element is cast to PrintDetailDto, so any other type throws
				// InvalidCastException, and the finally block still closes the partly written
				// file.
				foreach(PrintDetailDto printDetail in matrixData){
					writer.WriteLine("<param color=\"" + printDetail.Color + "\" break-point=\"" + printDetail.BreakPoint + "\" price=\"" + printDetail.Price + "\" />");
				}
				writer.WriteLine("</matrix>");
			}finally{
				writer.Close();
			}

			return true;
		}
	}
}
