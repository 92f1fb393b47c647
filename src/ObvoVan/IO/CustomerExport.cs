/*
 * Writes customers to a tab-separated text file, creating or overwriting it. It writes a header
 * row whose names each end with a tab, then one row per customer in the same nine-column order
 * with no trailing tab.
 */
using System.Collections;
using System.IO;
using ObvoVan.Dto;

namespace ObvoVan.IO{
	public class CustomerExport{
		public static void Export(string fileName, IList customers){
			FileInfo fi = new FileInfo(fileName);
			StreamWriter sw = fi.CreateText();
			string head = "";
			for(int i=0;i<header.Length;i++){
				head += header[i]+TAB;
			}
			sw.WriteLine(head);
			foreach(CustomerDto dto in customers){
				sw.WriteLine(dto.Code+TAB
							+dto.Name+TAB
							+dto.Address+TAB
							+dto.Address2+TAB
							+dto.Phone+TAB
							+dto.Fax+TAB
							+dto.ShipToCompany+TAB
							+dto.ShipToAddress+TAB
							+dto.ShipToAddress2);
			}
			sw.Close();
		}

		private const string TAB = "\t";
		private static string[] header = new string[]{"Customer Code", "Name", "Address1", "Address2", "Phone", "Fax",
														"Ship To Name", "ShipToAddress", "ShipToAddress2"};
	}
}
