using System.IO;
using ObvoVan.Dto;
using ObvoVan.Utils;
namespace ObvoVan.IO {
	/// <summary>
	/// InvoiceNumberWriter is a class that 
	/// knows how to update and write 
	/// the invoice-number.xml file.
	/// </summary>
	public class InvoiceNumberWriter {
		
		public InvoiceNumberWriter() {
		}
		
		
		/// <summary>
		/// Updates the next invoice number and writes it
		/// to invoice-number.xml.
		/// 
		/// Returns true if the write was successful.
		/// </summary>
		public static bool Write(string oldNumber) {
			FileInfo file = new FileInfo(
				DirInfo.GetExePath()+"resources\\db\\invoice-number.xml"
			);
			// CreateText truncates the file, so it only ever holds the one next number.
			StreamWriter w = file.CreateText();
			w.WriteLine("<invoice>");
			// oldNumber must parse as an int; "1041" writes id="1042".
			int num = int.Parse(oldNumber);													
			w.WriteLine(
				"<number id=\""+(num+1)+
				"\" />"
			);
			w.WriteLine("</invoice>");
			w.Close();
			return true;
		}
	}
}
