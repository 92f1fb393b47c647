/*
 * Replaces resources\po\po.xml under the executable's folder with a po element that holds one item
 * per PoDto, carrying its supplier and order number escaped by XmlFormat.FormatForOutput.
 */
using System.IO;

namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for PoWriter.
	/// </summary>
	public class PoWriter
	{
		public PoWriter()
		{
		}

		public static bool Write(System.Collections.IList pos)
		{
			System.IO.FileInfo f = new System.IO.FileInfo(DirInfo.GetExePath() + "resources\\po\\po.xml");
			System.IO.StreamWriter writer = f.CreateText();
		
			writer.WriteLine("<po>");
			foreach (ObvoVan.Dto.PoDto po in pos)
			{	
				writer.WriteLine("<item supplier=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(po.Supplier) + "\" orderNumber=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(po.OrderNumber) + "\" />");
			}
			writer.WriteLine("</po>");
			writer.Close();

			return true;
		}
	}
}
