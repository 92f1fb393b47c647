/*
 * Saves the stock list as one XML file. It writes the root element, then one self-closing
 * inventory-item per InventoryControlDto in list order, then closes the root.
 */
using System;
using System.Collections;
using System.IO;
using ObvoVan.Dto;
using ObvoVan.Utils;

namespace ObvoVan.IO
{
	/// <summary>
	/// Writes the stock list in the form InventoryControlParser reads.
	/// </summary>
	public class InventoryControlWriter
	{
		public InventoryControlWriter()
		{
		}

		/// <summary>
		/// Replaces resources\db\inventory-control.xml with one inventory-item per
		/// InventoryControlDto; always returns true.
		/// </summary>
		public static bool Write(IList inventory)
		{
			// CreateText overwrites any existing file beside the exe.
			FileInfo t = new FileInfo(DirInfo.GetExePath() + @"resources\db\inventory-control.xml");
			StreamWriter w = t.CreateText();
			w.WriteLine("<inventory-control>");
			foreach(InventoryControlDto dto in inventory)
			{
				// Text fields pass through FormatForOutput, Qty is written as it is, and the price
				// uses the invariant culture. For example, 12.5 becomes "12.5" with a point on any
				// locale.
				w.WriteLine("<inventory-item qty=\"" + dto.Qty +
					"\" id=\"" + XmlFormat.FormatForOutput(dto.Id) +
					"\" description=\"" + XmlFormat.FormatForOutput(dto.Description) +
					"\" color=\"" + XmlFormat.FormatForOutput(dto.Color) +
					"\" specificColor=\"" + XmlFormat.FormatForOutput(dto.SpecificColor) +
					"\" size=\"" + XmlFormat.FormatForOutput(dto.Size) +
					"\" supplier=\"" + XmlFormat.FormatForOutput(dto.Supplier) +
					"\" memo1=\"" + XmlFormat.FormatForOutput(dto.Memo1) +
					"\" memo2=\"" + XmlFormat.FormatForOutput(dto.Memo2) +
					"\" memo3=\"" + XmlFormat.FormatForOutput(dto.Memo3) +
					"\" price=\"" + dto.Price.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\" />");
			}
			w.WriteLine("</inventory-control>");
			// Close flushes the writer; until it runs, the file on disk can be incomplete.
			w.Close();
			return true;
		}
	}
}
