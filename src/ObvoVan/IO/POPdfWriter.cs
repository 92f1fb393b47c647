/*
 * Renders an InvoiceModel as a landscape purchase order PDF with iTextSharp. The page has a header
 * of logo, company block and PO details, then a garment table built from Inventory and Other rows,
 * then a lower block that lists Printing and Embroidery rows beside the subtotal. Write iterates
 * the model twice, once for each section, and reads the company from CompanyCache, which must
 * already be loaded. DocumentException and IOException are logged to standard error and rethrown,
 * and nothing is caught otherwise, so a caller receives the path only when the whole document was
 * written.
 */
using System;
using System.Collections;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ObvoVan.Dto;
using ObvoVan.Model;
using ObvoVan.Utils;

namespace ObvoVan.IO
{
	/// <summary>
	/// Builds a landscape A4 purchase order PDF under records\pdf and returns its path.
	/// </summary>
	public class POPdfWriter
	{
		public POPdfWriter()
		{
		}

		public string Write(InvoiceModel model, string supplier)
		{		
			string fileName = DirInfo.GetExePath() + @"records\pdf\";

			// Both branches give the same name, so invoice number 1042 becomes
			// records\pdf\po1042.pdf whatever the model type.
			if(model.TYPE==InvoiceModel.INVOICE)
			{
				fileName += "po" + model.InvoiceNumber +".pdf";
			}
			else 
			{
				fileName += "po" + model.InvoiceNumber + ".pdf";
			}
				
			// The company name, address lines, phone and logo path all come from this cached
			// object.
			CompanyDto company = CompanyCache.GetCompany();					
			Font font = new Font(Font.HELVETICA, 12, Font.BOLDITALIC);			
			Font font9 = new Font(Font.HELVETICA, 9, Font.BOLDITALIC);			

			Document document = null;												
			FileStream fs = null;

			try 
			{
				// A4.Rotate swaps width and height to give landscape, and PdfWriter.GetInstance
				// must bind a writer to the stream before Open so that content reaches the file.
				document = new Document(PageSize.A4.Rotate());
				// FileMode.Create truncates any previous file; the stream is closed after the document.
				fs = new FileStream(fileName, FileMode.Create);
				PdfWriter.GetInstance(document, fs);
				document.Open();

				// The three columns hold logo, company block and PO details in that order; cells
				// fill left to right, so without a logo the other two shift one column left.
				Table datatable = new Table(3);
				datatable.Width = 100f;
				datatable.BorderWidth = 0;
				datatable.Cellpadding = 0;
				datatable.Cellspacing = 1;
			
				// The logo path is relative to the executable folder; a logo that fails to load is
				// only logged and the header gets no logo cell.
				try
				{
					Image image = Image.GetInstance(DirInfo.GetExePath() + company.ImagePath);
					Cell cellImage = new Cell(image);
					cellImage.BorderWidth =0;
					datatable.AddCell(cellImage);
				}
				catch (Exception e)
				{
					Console.WriteLine(e.ToString());
				}

				// The company lines are stacked in a one-column nested table so that they occupy a
				// single cell of the header.
				Table table = new Table(1);
				table.BorderWidth = 0;
				table.Cellpadding = 0;
				table.Cellspacing = 1;
				Cell cellName = new Cell(company.Name);
				cellName.BorderWidth=0;
				table.AddCell(cellName);
				
				Cell cellAddress = new Cell(company.Address);
				cellAddress.BorderWidth=0;
				table.AddCell(cellAddress);
				
				Cell cellAddress2 = new Cell(company.Address2);
				cellAddress2.BorderWidth=0;
				table.AddCell(cellAddress2);
				
				Cell cellPhone = new Cell(company.Phone);
				cellPhone.BorderWidth = 0;
				table.AddCell(cellPhone);

				Cell cell = new Cell(table);
				datatable.AddCell(cell);

				// The details column stacks the PO number, the supplier passed in and the current
				// date from DateUtil.
				Table detailTable = new Table(1);
				detailTable.BorderWidth = 0;				
				detailTable.Cellpadding = 0;
				detailTable.Cellspacing = 1;

				// The PO number is the file's name up to its first dot, e.g. "records\invoices\1042.xml"
				// gives "PO # 1042"; a name without a dot makes IndexOf return -1 and Substring throw.
				string poName = model.FileName.Substring(model.FileName.LastIndexOf('\\') + 1);
				Chunk chunkPO = new Chunk("PO # " + poName.Substring(0, poName.IndexOf('.')), font);
				
				Cell cellPO = new Cell(chunkPO);
				cellPO.BorderWidth = 0;
				
				detailTable.AddCell(cellPO);
				
				Chunk chunkSupplier = new Chunk(supplier, font);
				Cell cellSupplier = new Cell(chunkSupplier);
				cellSupplier.BorderWidth = 0;
				detailTable.AddCell(cellSupplier);

				Cell cellDate = new Cell(DateUtil.GetNow());				
				cellDate.BorderWidth = 0;
				detailTable.AddCell(cellDate);

				Cell cellSecond = new Cell(detailTable);
				datatable.AddCell(cellSecond);					
	
				document.Add(datatable);

				// The empty paragraph separates the header table from the garment table.
				document.Add(new Paragraph(""));
				
				// The eight columns are the sum of the header spans (Qty 1, Style 1, Description
				// 3, Size(s) 2, Color 1), and each data row uses the same spans to stay aligned.
				Table garmentTable = new Table(8);
				garmentTable.BorderWidth = 1;
				garmentTable.Cellpadding = 1;
				garmentTable.Cellspacing = 0;
				garmentTable.Width = 100;
				
				Chunk chunk = new Chunk("Qty", font);
				Cell headerCell = new Cell(chunk);
				headerCell.Header = true;
				headerCell.BorderWidth = 0;
				headerCell.Colspan = 1;

				garmentTable.AddCell(headerCell);
				
				Chunk chunkStyle = new Chunk("Style", font);
				Cell cellStyle = new Cell(chunkStyle);
				cellStyle.BorderWidth=0;
				cellStyle.Colspan = 1;
				garmentTable.AddCell(cellStyle);


				Chunk chunkDesc = new Chunk("Description", font);
				Cell cellDesc = new Cell(chunkDesc);
				cellDesc.BorderWidth=0;
				cellDesc.Colspan = 3;
				garmentTable.AddCell(cellDesc);

				Chunk chunkSz = new Chunk("Size(s)", font);
				Cell cellSz = new Cell(chunkSz);
				cellSz.BorderWidth=0;
				cellSz.Colspan = 2;
				
				garmentTable.AddCell(cellSz);


				Chunk chunkClr = new Chunk("Color", font);
				Cell cellClr = new Cell(chunkClr);
				cellClr.BorderWidth=0;
				cellClr.Colspan = 1;
				garmentTable.AddCell(cellClr);


				// fill model here				
				foreach(InvoiceRow row in model)
				{
					// Only Inventory and Other rows, matched case-sensitively, are listed here,
					// and rows with an empty style are skipped.
					if(row.Type.Equals("Inventory") || row.Type.Equals("Other"))
					{	
						if(row.Style.Equals(""))
						{
							continue;
						}

						double piece = 0;
						double extended = 0;

						Hashtable ht = model.Avg();
						if(ht.Contains(row.Id))
						{
							InvAvgDto avgDto = (InvAvgDto)ht[row.Id];
							piece = avgDto.Piece;
							extended = avgDto.Extended;
						}

						Chunk chunkQty = new Chunk(""+row.TotalQty);
						Cell cellQty = new Cell(chunkQty);
						garmentTable.AddCell(cellQty);
						
						Chunk chunkStyle2 = new Chunk(row.Style);
						Cell cellStyle2 = new Cell(chunkStyle2);
						garmentTable.AddCell(cellStyle2);
						
						Chunk chunkDesc2 = new Chunk(row.Description);
						Cell cellDesc2 = new Cell(chunkDesc2);
						cellDesc2.Colspan = 3;
						garmentTable.AddCell(cellDesc2);

						// Sizes that have a quantity are joined as quantity-size pairs, e.g. S="3"
						// and XL="2" give "3-S 2-XL " with a trailing space; XXL to XXXXXL print
						// as 2XL to 5XL.
						string allSizes = "";
						if(!row.XS.Equals("")) allSizes += row.XS + "-XS ";
						if(!row.S.Equals("")) allSizes += row.S + "-S ";
						if(!row.M.Equals("")) allSizes += row.M + "-M ";
						if(!row.L.Equals("")) allSizes += row.L + "-L ";
						if(!row.XL.Equals("")) allSizes += row.XL + "-XL ";
						if(!row.XXL.Equals("")) allSizes += row.XXL + "-2XL ";
						if(!row.XXXL.Equals("")) allSizes += row.XXXL + "-3XL ";
						if(!row.XXXXL.Equals("")) allSizes += row.XXXXL + "-4XL ";
						if(!row.XXXXXL.Equals("")) allSizes += row.XXXXXL + "-5XL ";

						Chunk chunkSz2 = new Chunk(allSizes);
						Cell cellSz2 = new Cell(chunkSz2);
						cellSz2.Colspan = 2;
						garmentTable.AddCell(cellSz2);
						
						Chunk chunkClr2=null;

						String specificColor = row.SpecificColor;
	
						// A specific color, when present, replaces the general color in the cell.
						if(specificColor ==null || specificColor.Equals(""))
						{
							chunkClr2 = new Chunk(row.Color);
						}
						else 
						{
							chunkClr2 = new Chunk(specificColor);
						}				

						Cell cellClr2 = new Cell(chunkClr2);
						garmentTable.AddCell(cellClr2);
					}
				} // fill  end

				document.Add(garmentTable);				

				// Two columns: the printing and embroidery descriptions on the left and the
				// subtotal on the right.
				Table detailCus = new Table(2);				
				detailCus.Width = 100;
				detailCus.BorderWidth = 0;
				detailCus.Cellpadding = 0;
				detailCus.Cellspacing = 1;

				// Seven columns match the per-row spans of description 3, color 1 and styles 3.
				Table detailDesc = new Table(7);
				detailDesc.BorderWidth = 0;
				
				foreach(InvoiceRow row in model)
				{	
					if(row.Type.Equals("Printing") || row.Type.Equals("Embroidery"))
					{

						Chunk chunkDetailDesc = new Chunk(row.Description, font9);
						Cell cellDetailDesc = new Cell(chunkDetailDesc);
						cellDetailDesc.Colspan = 3;
						cellDetailDesc.BorderWidth = 0;
						detailDesc.AddCell(cellDetailDesc);
					
						Chunk chunkDetailColor = new Chunk(row.Color, font9);					
						Cell cellDetailColor = new Cell(chunkDetailColor);
						cellDetailColor.BorderWidth = 0;
						detailDesc.AddCell(cellDetailColor);
				
						// The counter i tracks the position so that no comma follows the last
						// style; two styles with Qty 12 and 6 give "12-A(s), 6-B(s)".
						string allStyles = "";
						int i = 1;
						foreach(PrintStyle printStyle in row.SelectedStyles)
						{
							allStyles += printStyle.Qty + "-" + printStyle.Style + "(s)";
							if(i!=row.SelectedStyles.Count)
							{
								allStyles += ", ";
							}
							i++;
						}

						Chunk chunkDetailStyles = new Chunk(allStyles, font9);
						Cell cellDetailStyles = new Cell(chunkDetailStyles);
						cellDetailStyles.Colspan = 3;
						cellDetailStyles.BorderWidth = 0;
						detailDesc.AddCell(cellDetailStyles);
					}
					
				}

				Cell cellAddDesc = new Cell(detailDesc);
				cellAddDesc.BorderWidth = 0;
				detailCus.AddCell(cellAddDesc);

				Table detailSub = new Table(2);
				detailSub.Width = 35;
				detailSub.BorderWidth = 0;
				// AutoFillEmptyCells pads an unfinished row with empty cells.
				detailSub.AutoFillEmptyCells = true;

				Chunk chunkSubTotal = new Chunk("SubTotal: ", font);				
				Cell cellSubTotal = new Cell(chunkSubTotal);
				cellSubTotal.BorderWidth = 0;
				cellSubTotal.HorizontalAlignment = Element.ALIGN_RIGHT;
				detailSub.AddCell(cellSubTotal);

				Cell cellSubTotalTot = new Cell(CurrencyFormat.StripDollarSignStr(model.SubTotal));				
				cellSubTotalTot.BorderWidth = 0;
				cellSubTotalTot.HorizontalAlignment = Element.ALIGN_RIGHT;
				detailSub.AddCell(cellSubTotalTot);

				Cell cellDetail = new Cell(detailSub);
				cellDetail.BorderWidth = 0;
				detailCus.AddCell(cellDetail);
				
				document.Add(detailCus);
			} 
			catch(DocumentException de ) 
			{
				Console.Error.WriteLine(de.Message);
				throw;
			}
			catch(IOException ioe) 
			{
				Console.Error.WriteLine(ioe.Message);
				throw;
			}
			finally
			{
				// The document is closed before the stream because the PDF writer still writes
				// into the stream while the document closes.
				document.Close();
				if (fs != null) fs.Close();
			}

			return fileName;

		}


	}
}
