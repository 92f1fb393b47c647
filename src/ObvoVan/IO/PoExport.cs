/*
 * Writes invoice rows to a tab-separated text file. The first line is a header naming nineteen
 * columns, followed by one line per row with its fields in the same order as the header.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml.Xsl;
using System.Xml.XPath;

namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for PoExport.
	/// </summary>
	public class PoExport
	{
		private const String TAB = "\t";

		public PoExport()
		{
		}

		public static void Export(String fileName, IList invoiceRows)
		{
			// CreateText overwrites any file already at fileName.
			FileInfo infoFile = new FileInfo(fileName);		
			StreamWriter sw = infoFile.CreateText();

			// Write delimited headers.
			sw.WriteLine("Style" + TAB
						+ "Description" + TAB
						+ "Color" + TAB
						+ "SpecificColor" + TAB
						+ "XS" + TAB
						+ "S" + TAB
						+ "M" + TAB
						+ "L" + TAB
						+ "XL" + TAB
						+ "XXL" + TAB
						+ "XXXL" + TAB
						+ "XXXXL" + TAB
						+ "XXXXXL" + TAB
						+ "Other" + TAB
						+ "OtherQty" + TAB
						+ "TotalQty" + TAB
						+ "PiecePrice" + TAB
						+ "ExtendedPrice" + TAB
						+ "Pricing");

			// Walk through our table...we should only copy out lines
			// where there is an item.
			foreach (ObvoVan.Model.InvoiceRow row in invoiceRows)
			{
				// Rows with an empty Style are skipped. Style must not be null, since Equals is
				// called on it, and all values are written unquoted.
				if (!row.Style.Equals(""))
				{
					sw.WriteLine(
						row.Style + TAB 
						+ row.Description + TAB	
						+ row.Color + TAB
						+ row.SpecificColor + TAB
						+ row.XS + TAB
						+ row.S + TAB
						+ row.M + TAB
						+ row.L + TAB
						+ row.XL + TAB
						+ row.XXL + TAB
						+ row.XXXL + TAB
						+ row.XXXXL + TAB
						+ row.XXXXXL + TAB
						+ row.Other + TAB
						+ row.OtherQty + TAB
						+ row.TotalQty + TAB
						+ row.PiecePrice + TAB
						+ row.ExtendedPrice + TAB
						+ row.Pricing);
				}
			}
		
			// Closing the writer flushes the buffered lines to disk.
			sw.Close();		
		}
	}
}
