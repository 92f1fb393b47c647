/*
 * Writes a list of InventoryControlDto to a tab-separated text file, replacing any existing file,
 * with a header line followed by one line per dto.
 */
using System.Collections;
using System.IO;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	public class InventoryExport
	{
		public InventoryExport()
		{
			
		}

		private static string[] header = {"Qty", "Style", "Description","Color", "Specific Color", "Size", "Price", "Ext Price", "Supplier"};
		private const string TAB = "\t";

		public static void Export(string fileName, IList inventory)
		{
			FileInfo fileInfo = new FileInfo(fileName);	
			StreamWriter writer = fileInfo.CreateText();
			
			string str="";
			for(int i=0; i<header.Length; i++)
			{
				// Each header name is followed by a tab, so the header line ends with a trailing
				// tab while the data lines do not.
				str += header[i] + TAB;
			}
			writer.WriteLine(str);

			foreach(InventoryControlDto dto in inventory)
			{
				// The field order must match the header: dto.Id fills the Style column.
				writer.WriteLine(dto.Qty + TAB + dto.Id + TAB + dto.Description + TAB +
					dto.Color + TAB + dto.SpecificColor + TAB + dto.Size + TAB + dto.Price + TAB +
					dto.ExtPrice + TAB + dto.Supplier);
			}
			
			writer.Close();		
		}
	}
}
