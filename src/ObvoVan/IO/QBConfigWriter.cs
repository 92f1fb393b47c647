using ObvoVan.Dto;
using System.IO;
using ObvoVan.Utils;
namespace ObvoVan.IO {
	/// <summary>
	/// This class contains a method to write 
	/// configuration data for Quickbooks
	/// import.
	/// </summary>
	public class QBConfigWriter {
		
		
		public QBConfigWriter() {
		}
		
		
		/// <summary>
		/// Writes configuration data.
		/// </summary>
		/// <returns>
		/// True if the operation completed successfully.
		/// </returns>
		public static bool Write(QBConfigDto dto) {
			FileInfo t = new FileInfo(
				DirInfo.GetExePath()+"resources\\db\\qbconfig.xml"
			);
			// CreateText truncates an existing file, so each call replaces the whole
			// configuration.
			StreamWriter w = t.CreateText();

			w.WriteLine("<qbconfig>");
			// These attribute names are the stored format; whatever reads qbconfig.xml must use
			// the same spellings.
			w.WriteLine(
				"<config slsAcctNme=\""+XmlFormat.FormatForOutput(dto.SalesAcctName)+
				"\" slsAcctNum=\""+XmlFormat.FormatForOutput(dto.SalesAcctNumber)+ 
				"\" acctRecAcctNme=\""+XmlFormat.FormatForOutput(dto.AcctRecAcctName)+
				"\" acctRecAcctNum=\""+XmlFormat.FormatForOutput(dto.AcctRecAccNumber)+
				"\" slsTxAcctNme=\""+XmlFormat.FormatForOutput(dto.SalesTaxAcctName)+
				"\" slsTxAcctNum=\""+XmlFormat.FormatForOutput(dto.SalesTaxAcctNumber)+
				"\" />"
			);  
			w.WriteLine("</qbconfig>");
			w.Close();
			return true;
		}
	}
}
