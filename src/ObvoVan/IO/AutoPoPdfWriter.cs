using System;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ObvoVan.Dto;
using System.Collections;

namespace ObvoVan.IO {
    /**
     * Generate a pdf file from the po items.  
     **/
	public class AutoPoPdfWriter	{
		private static Font f12 = new Font(Font.HELVETICA, 12, Font.BOLDITALIC);
		private static Font f9 = new Font(Font.HELVETICA, 9, Font.BOLDITALIC);
		private static Font f8 = new Font(Font.HELVETICA, 8, Font.BOLDITALIC);
		private static Font f8n = new Font(Font.HELVETICA, 8, Font.NORMAL);
		private static Font f6n = new Font(Font.HELVETICA, 6, Font.NORMAL);
		private static Font f12nr = new Font(Font.HELVETICA, 12, Font.NORMAL, BaseColor.Red);

		public AutoPoPdfWriter(){}

		/// <summary>
		/// writes the po items to a pdf file
		/// </summary>
		/// <param name="poItems"></param>
		/// <param name="invoiceNumber"></param>
		/// <returns>the file name</returns>
		public String Write(IList poItems, String invoiceNumber){
			// One file per PO number; writing the same number again overwrites the earlier PDF.
			String fileName = DirInfo.GetExePath()+"records\\pdf\\";
			fileName += "autoPo"+invoiceNumber+".pdf";
			CompanyDto company = CompanyCache.GetCompany();
			Document document = new Document();
			FileStream fs = null;
			try{
				// If the file cannot be opened, the open's exception goes to the caller.
				fs = new FileStream(fileName, FileMode.Create);
			}catch(Exception){
				//the file is already open
				if (fs != null)
					fs.Close();
				throw;
			}
			try {
				PdfWriter.GetInstance(document, fs);
				document.Open();

				//set up the header
				Table headerTable = new Table(3);
				headerTable.Width = 100;
				headerTable.BorderWidth = 0;
				headerTable.Cellpadding = 0;
				headerTable.Cellspacing = 1;

				//company logo
				try{
					// A missing or unreadable logo is only logged and the header gets no logo
					// cell, leaving its three columns one short.
					iTextSharp.text.Image logo = Image.GetInstance(DirInfo.GetExePath()+company.ImagePath);
					//adjust the image size if it's too big
					if (logo.Width > PageSize.A8.Width){
						// Wide logos are shrunk to fit an A8 page, keeping their aspect ratio.
						logo.ScaleToFit(PageSize.A8.Width, PageSize.A8.Height);
					}
					Cell logoCell = new Cell(logo);
					logoCell.BorderWidth = 0;
					headerTable.AddCell(logoCell);
				}catch(Exception e){
					Console.WriteLine(e.ToString());
				}
				
				Table companyTable = new Table(1);
				companyTable.BorderWidth = 0;
				companyTable.Cellpadding = 0;
				companyTable.Cellspacing = 1;

				//company name
				String companyName = company.Name;
				if (company.Phone != null){
					companyName += " "+company.Phone;
				}
				Chunk compNameChunk = new Chunk(companyName, f9);
				Cell compName = new Cell(compNameChunk);
				compName.BorderWidth = 0;
				companyTable.AddCell(compName);

				//company street1
				Chunk compStreet1Chunk = new Chunk(company.Address, f8n);
				Cell compStreet1 = new Cell(compStreet1Chunk);
				compStreet1.BorderWidth = 0;
				companyTable.AddCell(compStreet1);

				//company street2
				Chunk compStreet2Chunk = new Chunk(company.Address2, f8n);
				Cell compStreet2 = new Cell(compStreet2Chunk);
				compStreet2.BorderWidth = 0;
				companyTable.AddCell(compStreet2);

				//wrap the company table in a cell
				Cell wrapTable = new Cell(companyTable);
				headerTable.AddCell(wrapTable);

				Table invoiceTable = new Table(1);
				invoiceTable.BorderWidth = 0;
				invoiceTable.Cellpadding = 0;
				invoiceTable.Cellspacing = 1;

				//invoice number
				Chunk invNumChunk = null;
				invNumChunk = new Chunk("PO # "+invoiceNumber, f12);
				Cell invNum = new Cell(invNumChunk);
				invNum.BorderWidth = 0;
				invoiceTable.AddCell(invNum);

				//date
				Cell date = new Cell(ObvoVan.Utils.DateUtil.GetNow());
				date.BorderWidth = 0;
				invoiceTable.AddCell(date);

				//wrap the invoice table in a cell
				Cell wrapInvTable = new Cell(invoiceTable);
				headerTable.AddCell(wrapInvTable);

				//add the header
				document.Add(headerTable);

				//build the items
				document.Add(BuildItems(poItems));
			} catch (iTextSharp.text.DocumentException de) {
				Console.Error.WriteLine(de.Message);
				throw;
			} catch (IOException ioe) {
				Console.Error.WriteLine(ioe.Message);
				throw;
			} finally {
				// Close runs however the layout ends, so the file is not left open.
				document.Close();
				fs.Close();
			}
			return fileName;
		}

		public iTextSharp.text.Table BuildItems(IList poItems) {
			//build the info table
			Table itemsTable = new Table(9);
			itemsTable.BorderWidth = 0;
			itemsTable.Cellpadding = 1;
			itemsTable.Cellspacing = 0;
			itemsTable.Width = 100;

			//Row one
			//qty
			Chunk qtyChunk = new Chunk("Qty", f12);
			Cell qty = new Cell(qtyChunk);
			qty.Header = true;
			qty.BorderWidth = 0;
			qty.Colspan = 1;
			itemsTable.AddCell(qty);
			//style
			Chunk styleChunk = new Chunk("Style", f12);
			Cell style = new Cell(styleChunk);
			style.BorderWidth = 0;
			style.Colspan = 1;
			itemsTable.AddCell(style);

			//description
			Chunk descChunk = new Chunk("Description", f12);
			Cell desc = new Cell(descChunk);
			desc.BorderWidth = 0;
			desc.Colspan = 4;
			itemsTable.AddCell(desc);

			//size
			Chunk sizeChunk = new Chunk("Size", f12);
			Cell size = new Cell(sizeChunk);
			size.BorderWidth = 0;
			size.Colspan = 1;
			itemsTable.AddCell(size);
			//color
			Chunk colorChunk = new Chunk("Color", f12);
			Cell color = new Cell(colorChunk);
			color.BorderWidth = 0;
			color.Colspan = 1;
			itemsTable.AddCell(color);
			//sc
			Chunk scChunk = new Chunk("", f12);
			Cell sc = new Cell(scChunk);
			sc.BorderWidth = 0;
			sc.Colspan = 1;
			itemsTable.AddCell(sc);

			foreach (ObvoVan.Dto.PoItemDto row in poItems){
				//is this an inventory item?
				if (row.Style != null && !row.Style.Equals("")){
					//quantity
					Chunk quantityChunk = new Chunk(row.Qty+"", f8n);
					Cell quantity = new Cell(quantityChunk);
					quantity.Colspan = 1;
					itemsTable.AddCell(quantity);
					//style
					Chunk styleChunk2 = new Chunk(row.Style, f8n);
					Cell style2 = new Cell(styleChunk2);
					style2.Colspan = 1;
					itemsTable.AddCell(style2);

					//description
					Chunk descChunk2 = new Chunk(row.Description, f8n);
					Cell desc2 = new Cell(descChunk2);
					desc2.Colspan = 4;
					itemsTable.AddCell(desc2);

					//size
					Chunk sizeChunk2 = new Chunk(row.Size, f8n);
					Cell size2 = new Cell(sizeChunk2);
					size2.Colspan = 1;
					itemsTable.AddCell(size2);
					//specific color
					Chunk specificColorChunk = new Chunk(row.SpecificColor, f8n);
					Cell specificColor = new Cell(specificColorChunk);
					specificColor.Colspan = 1;
					itemsTable.AddCell(specificColor);
					//color
					Chunk colorChunk2 = new Chunk(row.Color, f8n);
					Cell color2 = new Cell(colorChunk2);
					color2.Colspan = 1;
					itemsTable.AddCell(color2);
				}
			}
			return itemsTable;
		}
	}
}
