/*
 * Lays out a packing slip PDF for an invoice or quote with iTextSharp and returns the file's path.
 * Write opens the output file and binds a Document to it. It then adds a three-column header with
 * the logo, the company details and the document number and date, an optional bill-to and ship-to
 * block, and the item table from BuildItems. The fonts are shared static fields, and the company
 * details come from CompanyCache.
 */
using System;
using System.IO;

using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;

using iTextSharp.text;
using iTextSharp.text.html;
using iTextSharp.text.pdf;

using ObvoVan.Dto;
using ObvoVan.Model;
using ObvoVan.Utils;

namespace ObvoVan.IO
{
	public class PkgPdfWriter
	{
		/// <summary>
		/// f12 is used for the column headings and the document title, f9 for labels, and f8n for
		/// body text.
		/// </summary>
		private static Font f12 = new Font (Font.HELVETICA, 12, Font.BOLDITALIC);
		private static Font f9 = new Font (Font.HELVETICA, 9, Font.BOLDITALIC);
		private static Font f8 = new Font (Font.HELVETICA, 8, Font.BOLDITALIC);
		private static Font f8n = new Font (Font.HELVETICA, 8, Font.NORMAL);
		private static Font f6n = new Font (Font.HELVETICA, 6, Font.NORMAL);
		private static Font f12nr = new Font (Font.HELVETICA, 12, Font.NORMAL, BaseColor.Red);
	
		public PkgPdfWriter()
		{
		}

		/// <summary>
		/// Builds the packing slip for one invoice or quote and returns the target file path.
		/// </summary>
		public string Write(InvoiceModel model)
		{
			// Invoice 1001 gives the exe path followed by records\pdf\pkgi1001.pdf, and quote 1001
			// gives pkgq1001.pdf; FileMode.Create replaces an earlier slip for the same number.
			string file = DirInfo.GetExePath() + @"records\pdf\";
			if (model.TYPE == InvoiceModel.INVOICE) {
				file = file + "pkgi" + model.InvoiceNumber + ".pdf";
			} else {
				file = file + "pkgq" + model.InvoiceNumber + ".pdf";
			}
		
			
			CompanyDto cdto = CompanyCache.GetCompany();
			Document document = new Document();
			FileStream fs = null;
			try {
				// If the file cannot be created, for example because it is open elsewhere, the
				// exception is rethrown before any layout work.
				fs = new FileStream(file, FileMode.Create); 
			} catch(Exception e) {
				if (fs != null) fs.Close();
				throw;
			}

			try {
			// The writer must be bound to the stream before Open, and Open must come before any
			// Add, or the content does not reach the file.
			PdfWriter.GetInstance(document, fs);
			document.Open();
			Table table = new Table(3);
			table.Width = 100;
			table.BorderWidth = 0f;
			table.Cellpadding = 0f;
			table.Cellspacing = 1f;

			try {
				// The logo path is relative to the exe directory. A logo wider than an A8 page is
				// shrunk to fit within A8 and keeps its aspect ratio.
				Image gif = Image.GetInstance(DirInfo.GetExePath() + cdto.ImagePath);
				if (gif.Width > PageSize.A8.Width) {
					gif.ScaleToFit(PageSize.A8.Width, PageSize.A8.Height);
				}
				Cell imcell = new Cell(gif);
				imcell.BorderWidth  = 0f;
				table.AddCell(imcell);
			} catch (Exception e) {
				Console.WriteLine(e.ToString());
			}

			Table comptable = new Table(1);
			comptable.BorderWidth = 0f;
			comptable.Cellpadding = 0f;
			comptable.Cellspacing = 1f;


			// The phone is appended after a space only when it is set, so the name and phone share
			// one line.
			string comp2 = cdto.Name;
			if (cdto.Phone != null) {
				comp2 = comp2 + " " + cdto.Phone;
			}
			Chunk comp = new Chunk(comp2, f9);
			Cell compcell = new Cell(comp);
			compcell.BorderWidth = 0f;
			comptable.AddCell(compcell);
			Chunk comp8 = new Chunk(cdto.Address, f8n);
			Cell compcell8 = new Cell(comp8);
			compcell8.BorderWidth = 0f;
			comptable.AddCell(compcell8);
			Chunk comp8a = new Chunk(cdto.Address2, f8n);
			Cell compcell8a = new Cell(comp8a);
			compcell8a.BorderWidth = 0f;
			comptable.AddCell(compcell8a);
			
			Cell comptablecell = new Cell(comptable);
			table.AddCell(comptablecell);
			
			Table infotable = new Table(1);
			infotable.BorderWidth = 0f;
			infotable.Cellpadding = 0f;
			infotable.Cellspacing = 1f;
			Chunk info = null;
			if (model.TYPE == InvoiceModel.INVOICE) {
				info = new Chunk("Invoice # " + model.InvoiceNumber, f12);
			} else {
				info = new Chunk("Quote # " + model.InvoiceNumber, f12);
			}
			Cell infocell = new Cell(info);
			infocell.BorderWidth = 0f;
			infotable.AddCell(infocell);
			// The date printed is the time of writing, not a date stored on the invoice.
			Cell date = new Cell(DateUtil.GetNow());
			date.BorderWidth = 0f;
			infotable.AddCell(date);
			// The PO line appears only when the number is neither null nor empty.
			if (model.PoNumber != null && (!model.PoNumber.Equals(""))) {
				string po = "PO# : " + model.PoNumber;
				Chunk pochunk = new Chunk(po, f9);
				Cell poCell = new Cell(pochunk);
				poCell.BorderWidth = 0f;
				infotable.AddCell(poCell);
			}
			Cell infotablecell = new Cell(infotable);
			table.AddCell(infotablecell);



			document.Add(table);

			CustomerDto cust = model.Customer;
			// Without a customer the bill-to and ship-to block is left out entirely; inside it,
			// each customer field that is null gets no line.
			if (null != cust) {
				Table table2 = new Table(3);
				table2.Width = 100;
				table2.BorderWidth = 0f;
				table2.Cellpadding = 0f;
				table2.Cellspacing = 1f;
			
				Table billtable = new Table(1);
				billtable.BorderWidth = 0f;
				billtable.Cellpadding = 0f;
				billtable.Cellspacing = 1f;
				Chunk bill = new Chunk("Bill To:", f9);
				Cell billcell = new Cell(bill);
				billcell.BorderWidth = 0f;
				billtable.AddCell(billcell);
				if (null != cust.Name) {
					Chunk name = new Chunk(cust.Name, f8n);
					Cell namecell = new Cell(name);
					namecell.BorderWidth = 0f;
					billtable.AddCell(namecell);
				}
				if (null != cust.Address) {
					Chunk addy = new Chunk(cust.Address, f8n);
					Cell addycell = new Cell(addy);
					addycell.BorderWidth = 0f;
					billtable.AddCell(addycell);
				}
				if (null != cust.Address2) {
					Chunk addy = new Chunk(cust.Address2, f8n);
					Cell addycell = new Cell(addy);
					addycell.BorderWidth = 0f;
					billtable.AddCell(addycell);
				}
				if (null != cust.Phone) {
					Chunk pho = new Chunk(cust.Phone, f8n);
					Cell phocell = new Cell(pho);
					phocell.BorderWidth = 0f;
					billtable.AddCell(phocell);
				}
			
				Table shiptable = new Table(1);
				shiptable.BorderWidth = 0f;
				shiptable.Cellpadding = 0f;
				shiptable.Cellspacing = 1f;
				Chunk ship = new Chunk("Ship To:", f9);
				Cell shipcell = new Cell(ship);
				shipcell.BorderWidth = 0f;
				shiptable.AddCell(shipcell);
				if (null != cust.ShipToCompany) {
					Chunk name = new Chunk(cust.ShipToCompany, f8n);
					Cell namecell = new Cell(name);
					namecell.BorderWidth = 0f;
					shiptable.AddCell(namecell);
				}
				if (null != cust.ShipToAddress) {
					Chunk addy = new Chunk(cust.ShipToAddress, f8n);
					Cell addycell = new Cell(addy);
					addycell.BorderWidth = 0f;
					shiptable.AddCell(addycell);
				}
				if (null != cust.ShipToAddress2) {
					Chunk addy = new Chunk(cust.ShipToAddress2, f8n);
					Cell addycell = new Cell(addy);
					addycell.BorderWidth = 0f;
					shiptable.AddCell(addycell);
				}

				Cell t2cell1 = new Cell(billtable);
				table2.AddCell(t2cell1);
				Cell t2cell2 = new Cell(shiptable);
				table2.AddCell(t2cell2);
				
				document.Add(table2);
			}
			
			document.Add(BuildItems(model));

			}


			catch (DocumentException de) {
				// Layout errors are written to standard error and rethrown, so the caller sees
				// them and no path is returned.
				System.Console.Error.WriteLine(de.Message);
				throw;
			}
			catch (IOException ioe) {
				System.Console.Error.WriteLine(ioe.Message);
				throw;
			}
			finally {
				// Close is reached however the layout ends, so whatever was added so far is
				// finished and flushed; the stream is closed after it.
				document.Close();
				fs.Close();
			}
		return file;	
	}


		/// <summary>
		/// Builds the ten-column item table: Qty 1, Style 1, Description 5, Size 2 and Color 1 add
		/// up to 10, so each line fills exactly one table row. The model's Avg method runs first,
		/// before its rows are read.
		/// </summary>
		public Table BuildItems(InvoiceModel model)
		{
			model.Avg();

			Table table = new Table(10);
			table.BorderWidth = 0f;
			table.Cellpadding = 1f;
			table.Cellspacing = 0;
			table.Width = 100;

			Chunk qtym = new Chunk("Qty", f12);
			Cell qtyc = new Cell(qtym);
			qtyc.Header = true;
			qtyc.BorderWidth = 0f;
			qtyc.Colspan = 1;
			table.AddCell(qtyc);
			Chunk stylem = new Chunk("Style", f12);
			Cell stylec = new Cell(stylem);
			stylec.BorderWidth = 0f;
			stylec.Colspan = 1;
			table.AddCell(stylec);
			Chunk desm = new Chunk("Description", f12);
			Cell desc = new Cell(desm);
			desc.BorderWidth = 0f;
			desc.Colspan = 5;
			table.AddCell(desc);
			Chunk sizem = new Chunk("Size", f12);
			Cell sizec = new Cell(sizem);
			sizec.BorderWidth = 0f;
			sizec.Colspan = 2;
			table.AddCell(sizec);
			Chunk colorm = new Chunk("Color", f12);
			Cell colorc = new Cell(colorm);
			colorc.BorderWidth = 0f;
			colorc.Colspan = 1;
			table.AddCell(colorc);

			foreach(InvoiceRow row in model) {
				// Rows with no style print nothing, whatever their type. Of the rest, only types
				// "Inventory" and "Manual" produce lines, and a null Type throws here.
				if (null != row.Style && (!row.Style.Equals(""))) {
					if (row.Type.Equals("Inventory")) {
						// An inventory row prints one line per size detail. For example, sizes S
						// with qty 3 and M with qty 2 give two lines, each repeating the style,
						// description and color.
						IList sizecols = row.GetSizeDetails();
						foreach(LiSizeDto size in sizecols) { 
							Chunk qty = new Chunk(""+size.Qty, f8n);
							Cell qtyc2 = new Cell(qty);
							qtyc2.Colspan = 1;
							table.AddCell(qtyc2);
							Chunk stylec2 = new Chunk(row.Style, f8n);
							Cell stylec3 = new Cell(stylec2);
							stylec3.Colspan = 1;
							table.AddCell(stylec3);
							Chunk desmw = new Chunk(row.Description, f8n);
							Cell desc2 = new Cell(desmw);
							desc2.Colspan = 5;
							table.AddCell(desc2);
							Chunk sizemw = new Chunk(size.Size, f8n);
							Cell sizec2 = new Cell(sizemw);
							sizec2.Colspan = 2;
							table.AddCell(sizec2);
							bool colorAdded = false;
							// SpecificColor takes precedence over Color; when both are empty, the
							// color cell is left empty.
							if (null != row.SpecificColor && (!row.SpecificColor.Equals(""))) {
								Chunk colorcm = new Chunk(row.SpecificColor, f8n);
								Cell colorc2 = new Cell(colorcm);
								colorc2.Colspan = 1;
								table.AddCell(colorc2);
								colorAdded = true;
							}
							if (!colorAdded) {
								Chunk colorcm = new Chunk(row.Color, f8n);
								Cell colorc2 = new Cell(colorcm);
								colorc2.Colspan = 1;
								table.AddCell(colorc2);
							}
						}
					}
					if (row.Type.Equals("Manual")) {
						// A manual row prints a single line with its total quantity, or an empty
						// cell when that is null, and "--" for size and color.
						Chunk qty = new Chunk(row.TotalQty??"", f8n);
						Cell qtyc2 = new Cell(qty);
						qtyc2.Colspan = 1;
						table.AddCell(qtyc2);
						Chunk stylec2 = new Chunk(row.Style, f8n);
						Cell stylec3 = new Cell(stylec2);
						stylec3.Colspan = 1;
						table.AddCell(stylec3);
						Chunk desmw = new Chunk(row.Description, f8n);
						Cell desc2 = new Cell(desmw);
						desc2.Colspan = 5;
						table.AddCell(desc2);
						Chunk sizemw = new Chunk("--", f8n);
						Cell sizec2 = new Cell(sizemw);
						sizec2.Colspan = 2;
						table.AddCell(sizec2);
						Chunk colorcm = new Chunk("--", f8n);
						Cell colorc2 = new Cell(colorcm);
						colorc2.Colspan = 1;
						table.AddCell(colorc2);
					}
				}
			}  
			
			return table;
		}
	}
}
