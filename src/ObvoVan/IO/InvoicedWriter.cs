/*
 * Replaces resources\db\invoiced.xml with one num element that records a quote counter and an
 * invoiced counter.
 */
using System.IO;
using ObvoVan.Dto;
using ObvoVan.Model;
using ObvoVan.Utils;

namespace ObvoVan.IO{
	public class InvoicedWriter{
	
		public static bool Write(int[] invoiced){
			FileInfo file = new FileInfo(DirInfo.GetExePath() + "resources\\db\\invoiced.xml");
			StreamWriter writer = file.CreateText(); 

			writer.WriteLine("<invoiced>");
			// Index 0 feeds quotes and index 1 feeds invoiced, so an array with fewer than two
			// elements throws.
			writer.WriteLine("<num quotes=\"" + invoiced[0] + "\" invoiced=\"" + invoiced[1] + "\" />");
			writer.WriteLine("</invoiced>");
			writer.Close();

			return true;
		}
	}
}
