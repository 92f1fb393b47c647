/*
 * Renders an invoice or quote model to a landscape A4 PDF with iTextSharp and returns the path of
 * the written file. Write lays the content out top to bottom as nested Tables: the company logo
 * and details beside the document number and date, then bill-to and ship-to blocks when a customer
 * is set, then a ten-column line-item grid. After the grid comes a two-column block that pairs the
 * decoration style selections with the totals, then the agreement and signature lines. A proof
 * page follows when the model reports images. Company data comes from CompanyCache, and the
 * model's rows are enumerated in separate passes for each section.
 */
using System;
using System.Collections;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ObvoVan.Dto;

namespace ObvoVan.IO{
	public class InvoiceModelPdfWriter{
		public InvoiceModelPdfWriter(){
		}
		/// <summary>
		/// Returns the full path of the PDF. On DocumentException or IOException the message goes
		/// to standard error and the exception is rethrown. In every case the document and the file
		/// stream are closed.
		/// </summary>
		public string Write(Model.InvoiceModel model){
			// Invoice 1042 becomes inv1042.pdf and a quote with that number becomes qte1042.pdf,
			// under records\pdf\ appended to the executable path.
			string file = DirInfo.GetExePath()+"records\\pdf\\";
			if(model.TYPE==Model.InvoiceModel.INVOICE){
				file += "inv"+model.InvoiceNumber+".pdf";
			}
			else{
				file += "qte"+model.InvoiceNumber+".pdf";
			}

			CompanyDto company = CompanyCache.GetCompany();
			Font bigFont = new Font(Font.HELVETICA,12,Font.BOLDITALIC);
			Font smallFont = new Font(Font.HELVETICA,9,Font.BOLDITALIC);
			Document document = new Document(iTextSharp.text.PageSize.A4.Rotate());
			// FileMode.Create truncates an existing file of the same name, so regenerating a
			// document with the same number replaces its earlier PDF.
			FileStream fs = new FileStream(file, FileMode.Create);
			
			try {
				// The writer must be attached before Open so that the content added to the
				// document is written into fs.
				PdfWriter.GetInstance(document, fs);
				document.Open();

				//Company
				Table header = new Table(3);
				header.Width = 100;
				header.BorderWidth = 0;
				header.Cellpadding = 0;
				header.Cellspacing = 1;

				// A missing or unreadable logo is ignored. With no logo cell, the company and
				// number blocks fill the first two of the three header columns.
				try{
					Image img = Image.GetInstance(DirInfo.GetExePath()+company.ImagePath);
					Cell cell = new Cell(img);
					cell.BorderWidth = 0;
					header.AddCell(cell);
				}catch(Exception e){
					//no logo
				}
				Table comTable = new Table(1);
				comTable.BorderWidth = 0;
				comTable.Cellpadding = 0;
				comTable.Cellspacing = 1;

				Cell com = new Cell(company.Name);
				com.BorderWidth = 0;
				comTable.AddCell(com);
				Cell add = new Cell(company.Address);
				add.BorderWidth = 0;
				comTable.AddCell(add);
				Cell add2 = new Cell(company.Address2);
				add2.BorderWidth = 0;
				comTable.AddCell(add2);

				Cell phone = new Cell(company.Phone);
				phone.BorderWidth = 0;
				comTable.AddCell(phone);
 
				Cell comTableCell = new Cell(comTable);
				header.AddCell(comTableCell);

				//Invoice/date section
				Table invDate = new Table(1);
				invDate.BorderWidth = 0;
				invDate.Cellpadding = 0;
				invDate.Cellspacing = 1;

				Chunk invCk = null;
				if(model.TYPE==Model.InvoiceModel.INVOICE)
					invCk = new Chunk("Invoice # "+model.InvoiceNumber,bigFont);
				else
					invCk = new Chunk("Quote # "+model.InvoiceNumber,bigFont);
				Cell invCell = new Cell(invCk);
				invCell.BorderWidth = 0;
				invDate.AddCell(invCell);

				Cell date = new Cell(Utils.DateUtil.GetNow());
				date.BorderWidth = 0;
				invDate.AddCell(date);

				Cell invDateCell = new Cell(invDate);
				header.AddCell(invDateCell);
				document.Add(header);

				//BillTo/ShipTo
				CustomerDto cust = model.Customer;
				// The bill-to and ship-to section is left out entirely when the model has no
				// customer. Within it, only non-null fields get a row, while an empty string still
				// adds a blank cell.
				if(null!=cust){
					Table customer = new Table(3);
					customer.Width = 100;
					customer.BorderWidth = 0;
					customer.Cellpadding = 0;
					customer.Cellspacing = 1;

					Table billTo = new Table(1);
					billTo.BorderWidth = 0;
					billTo.Cellpadding = 0;
					billTo.Cellspacing = 1;

					Chunk billToCk = new Chunk("Bill To:",bigFont);
					Cell billToCell = new Cell(billToCk);
					billToCell.BorderWidth = 0;
					billTo.AddCell(billToCell);
			
					if(null!=cust.Name){
						Cell c1 = new Cell(cust.Name);
						c1.BorderWidth = 0;
						billTo.AddCell(c1);
					}
					if(null!=cust.Address){
						Cell c2 = new Cell(cust.Address);
						c2.BorderWidth = 0;
						billTo.AddCell(c2);
					}
					if(null!=cust.Address2){
						Cell c3 = new Cell(cust.Address2);
						c3.BorderWidth = 0;
						billTo.AddCell(c3);
					}

					Table shipTo = new Table(1);
					shipTo.BorderWidth = 0;
					shipTo.Cellpadding = 0;
					shipTo.Cellspacing = 1;

					Chunk shipToCk = new Chunk("Ship To:",bigFont);
					Cell shipToCell = new Cell(shipToCk);
					shipToCell.BorderWidth = 0;
					shipTo.AddCell(shipToCell);
			
					if(null!=cust.ShipToCompany){
						Cell c1 = new Cell(cust.ShipToCompany);
						c1.BorderWidth = 0;
						shipTo.AddCell(c1);
					}
					if(null!=cust.ShipToAddress){
						Cell c2 = new Cell(cust.ShipToAddress);
						c2.BorderWidth = 0;
						shipTo.AddCell(c2);
					}
					if(null!=cust.ShipToAddress2){
						Cell c3 = new Cell(cust.ShipToAddress2);
						c3.BorderWidth = 0;
						shipTo.AddCell(c3);
					}

					Cell billToBlock = new Cell(billTo);
					customer.AddCell(billToBlock);
					Cell shipToBlock = new Cell(shipTo);
					customer.AddCell(shipToBlock);

					document.Add(customer);
				}

				//Blank Line
				document.Add(new Paragraph(""));
				
				//Item Heading
				Table itemTable = new Table(10);
				// The heading cells span 1+1+3+2+1+1+1 columns, which adds up to the ten table
				// columns. Each item row below uses the same spans, so changing one span without
				// the others misaligns the grid.
				itemTable.BorderWidth = 1;
				itemTable.Cellpadding = 1;
				itemTable.Cellspacing = 0;
				itemTable.Width = 100;

				Chunk qtyCk = new Chunk("Qty",bigFont);
				Cell qtyc = new Cell(qtyCk);
				qtyc.Header = true;
				qtyc.BorderWidth = 0;
				qtyc.Colspan = 1;
				itemTable.AddCell(qtyc);

				Chunk styleCk = new Chunk("Style",bigFont);
				Cell stylec = new Cell(styleCk);
				stylec.BorderWidth = 0;
				stylec.Colspan = 1;
				itemTable.AddCell(stylec);

				Chunk descCk = new Chunk("Description",bigFont);
				Cell descc = new Cell(descCk);
				descc.BorderWidth = 0;
				descc.Colspan = 3;
				itemTable.AddCell(descc);

				Chunk sizesCk = new Chunk("Size(s)",bigFont);
				Cell sizesc = new Cell(sizesCk);
				sizesc.BorderWidth = 0;
				sizesc.Colspan = 2;
				itemTable.AddCell(sizesc);

				Chunk colorCk = new Chunk("Color",bigFont);
				Cell colorc = new Cell(colorCk);
				colorc.BorderWidth = 0;
				colorc.Colspan = 1;
				itemTable.AddCell(colorc);

				Chunk pieceCk = new Chunk("Piece",bigFont);
				Cell piececc = new Cell(pieceCk);
				piececc.HorizontalAlignment = Cell.ALIGN_RIGHT;
				piececc.BorderWidth = 0;
				piececc.Colspan = 1;
				itemTable.AddCell(piececc);

				Chunk extCk = new Chunk("Ext",bigFont);
				Cell extc = new Cell(extCk);
				extc.HorizontalAlignment = Cell.ALIGN_RIGHT;
				extc.BorderWidth = 0;
				extc.Colspan = 1;
				itemTable.AddCell(extc);
			
				// The model is enumerated three times: here for the item grid, then for the style
				// selections, then for the proof images.
				foreach(Model.InvoiceRow row in model){
					// Only Inventory and Other rows appear in the grid. Printing and Embroidery
					// rows show up in the style selection block and on the proof page instead.
					if(row.Type.Equals("Inventory") || row.Type.Equals("Other")){
						double piece = 0;
						double ext = 0;

						// Avg is called again for every row. piece and ext stay 0 when the row's
						// Id has no entry, and only Inventory rows use these values.
						Hashtable avg = model.Avg();
						if(avg.Contains(row.Id)){
							InvAvgDto dto = (InvAvgDto)avg[row.Id];
							piece = dto.Piece;
							ext = dto.Extended;
						}
						//Cell1
						Chunk ck1 = new Chunk(row.TotalQty);
						Cell c1 = new Cell(ck1);
						itemTable.AddCell(c1);
						   
						//Cell2
						Chunk ck2 = new Chunk(row.Style); 
						Cell c2 = new Cell(ck2);
						itemTable.AddCell(c2);

						//Cell3
						Chunk ck3 = new Chunk(row.Description);
						Cell c3 = new Cell(ck3);
						c3.Colspan = 3;
						itemTable.AddCell(c3);

						//Cell4
						string sizes = "";
						// Each non-empty size quantity is written as the quantity, a dash and the
						// label, followed by a space. The order is XS to 5XL and then Other, so XS
						// "2" and L "5" give "2-XS 5-L ". Every size field must be a non-null
						// string, since Equals is called on it.
						if(!row.XS.Equals(""))
							sizes+=row.XS+"-XS ";
						if(!row.S.Equals(""))
							sizes+=row.S+"-S ";
						if(!row.M.Equals(""))
							sizes+=row.M+"-M ";
						if(!row.L.Equals(""))
							sizes+=row.L+"-L ";
						if(!row.XL.Equals(""))
							sizes+=row.XL+"-XL ";
						if(!row.XXL.Equals(""))
							sizes+=row.XXL+"-2XL ";
						if(!row.XXXL.Equals(""))
							sizes+=row.XXXL+"-3XL ";
						if(!row.XXXXL.Equals(""))
							sizes+=row.XXXXL+"-4XL ";
						if(!row.XXXXXL.Equals(""))
							sizes+=row.XXXXXL+"-5XL ";
						if(!row.Other.Equals(""))
							sizes+=row.Other+" ";
	
						Chunk ck4 = new Chunk(sizes);
						Cell c4 = new Cell(ck4);
						c4.Colspan = 2;
						itemTable.AddCell(c4);

						//Cell5
						Chunk ck5 = null;
						// A non-empty SpecificColor takes the place of the row's general Color.
						string specificColor = row.SpecificColor;
						if(null==specificColor||specificColor.Equals(""))
							ck5 = new Chunk(row.Color);
						else
							ck5 = new Chunk(specificColor);
						itemTable.AddCell(new Cell(ck5));

						//Cell6
						if(row.Type.Equals("Inventory")){
							// Inventory rows show the averaged piece and extended prices, and
							// Other rows show their own PiecePrice and ExtendedPrice. Both go
							// through StripDollarSignStr and are right aligned.
							Chunk ck6 = new Chunk(Utils.CurrencyFormat.StripDollarSignStr(piece));
							Cell c6 = new Cell(ck6);							
							c6.HorizontalAlignment = Cell.ALIGN_RIGHT;
							itemTable.AddCell(c6);

							Chunk ck7 = new Chunk(Utils.CurrencyFormat.StripDollarSignStr(ext));
							Cell c7 = new Cell(ck7);
							c7.HorizontalAlignment = Cell.ALIGN_RIGHT;
							itemTable.AddCell(c7);
						}
						if(row.Type.Equals("Other")){
							Chunk ck6 = new Chunk(Utils.CurrencyFormat.StripDollarSignStr(row.PiecePrice));
							Cell c6 = new Cell(ck6);							
							c6.HorizontalAlignment = Cell.ALIGN_RIGHT;
							itemTable.AddCell(c6);

							Chunk ck7 = new Chunk(Utils.CurrencyFormat.StripDollarSignStr(row.ExtendedPrice));
							Cell c7 = new Cell(ck7);
							c7.HorizontalAlignment = Cell.ALIGN_RIGHT;
							itemTable.AddCell(c7);
						}
					}
				}
				document.Add(itemTable);

				//Selecting Image Styles				
				Table decoration = new Table(2);
				// The left cell of this two-column table holds the style selections and the right
				// cell holds the totals.
				decoration.Width = 100;
				decoration.BorderWidth = 0;
				decoration.Cellpadding = 0;
				decoration.Cellspacing = 1;
				
				// The seven columns hold the description (3), the color (1) and the selected
				// styles (3) for each Printing or Embroidery row.
				Table imgSelect = new Table(7);
				imgSelect.BorderWidth = 0;
				foreach(Model.InvoiceRow row in model){
					// Rows with a null or empty Style are skipped before the type test.
					if(null==row.Style||row.Style.Equals(""))
						continue;
					if(row.Type.Equals("Printing")||row.Type.Equals("Embroidery")){

						Chunk chunk = new Chunk(row.Description,smallFont);
						Cell cell = new Cell(chunk);
						cell.Colspan = 3;
						cell.BorderWidth = 0;
						imgSelect.AddCell(cell);

						Chunk chunk2 = new Chunk(row.Color,smallFont);
						Cell cell2 = new Cell(chunk2);
						cell2.BorderWidth = 0;
						imgSelect.AddCell(cell2);
	
						string styleStr = "";
						int counter = 1;
						// The counter suppresses the separator after the last entry, so 12 of A1
						// and 6 of B2 become "12-A1(s), 6-B2(s)".
						foreach(Model.PrintStyle ps in row.SelectedStyles){
							styleStr += ps.Qty+"-"+ps.Style+"(s)";
							if(counter != row.SelectedStyles.Count)
								styleStr += ", ";
							counter++;
						}

						Chunk psChunk = new Chunk(styleStr,smallFont);
						Cell psCell = new Cell(psChunk);
						psCell.Colspan = 3;
						psCell.BorderWidth = 0;
						imgSelect.AddCell(psCell);
					}
				}

				Cell imgSelectCell = new Cell(imgSelect);
				imgSelectCell.BorderWidth = 0;
				decoration.AddCell(imgSelectCell);

				//Totals
				Table totals = new Table(2);
				// The totals table takes 35 percent of its cell's width. SubTotal, Tax and
				// NetTotal always print. Discount, Deposit and Shipping rows appear only when the
				// amount is above zero, so a zero or negative value leaves the row out.
				totals.Width = 35;
				totals.BorderWidth = 0;
				totals.AutoFillEmptyCells = true;
				
				Chunk subTotCk = new Chunk("SubTotal: ",bigFont);
				Cell subTotCell = new Cell(subTotCk);
				subTotCell.BorderWidth = 0;
				subTotCell.HorizontalAlignment = Cell.ALIGN_RIGHT;
				totals.AddCell(subTotCell);
				Cell subTotCell2 = new Cell(Utils.CurrencyFormat.StripDollarSignStr(model.SubTotal));
				subTotCell2.BorderWidth = 0;
				subTotCell2.HorizontalAlignment = Cell.ALIGN_RIGHT;
				totals.AddCell(subTotCell2);
				
				if(model.Discount>0){
					Chunk discCk = new Chunk("Discount: ",bigFont);
					Cell discc = new Cell(discCk);
					discc.BorderWidth = 0;
					discc.HorizontalAlignment = Cell.ALIGN_RIGHT;
					totals.AddCell(discc);
					Cell discc2 = new Cell(Utils.CurrencyFormat.StripDollarSignStr(model.Discount));
					discc2.BorderWidth = 0;
					discc2.HorizontalAlignment = Cell.ALIGN_RIGHT;
					totals.AddCell(discc2);
				}

				Chunk taxCk = new Chunk("Tax: ",bigFont);
				Cell taxc = new Cell(taxCk);
				taxc.BorderWidth = 0;
				taxc.HorizontalAlignment = Cell.ALIGN_RIGHT;
				totals.AddCell(taxc);
				Cell taxc2 = new Cell(Utils.CurrencyFormat.StripDollarSignStr(model.Tax));
				taxc2.BorderWidth = 0;
				taxc2.HorizontalAlignment = Cell.ALIGN_RIGHT;
				totals.AddCell(taxc2);

				if(model.Deposit>0){
					Chunk depCk = new Chunk("Deposit: ",bigFont);
					Cell depc = new Cell(depCk);
					depc.BorderWidth = 0;
					depc.HorizontalAlignment = Cell.ALIGN_RIGHT;
					totals.AddCell(depc);
					Cell depc2 = new Cell(Utils.CurrencyFormat.StripDollarSignStr(model.Deposit));
					depc2.BorderWidth = 0;
					depc2.HorizontalAlignment = Cell.ALIGN_RIGHT;
					totals.AddCell(depc2);
				}
				if(model.Shipping>0){
					Chunk shippingCk = new Chunk("Shipping: ",bigFont);
					Cell shippingc = new Cell(shippingCk);
					shippingc.BorderWidth = 0;
					shippingc.HorizontalAlignment = Cell.ALIGN_RIGHT;
					totals.AddCell(shippingc);
					Cell shippingc2 = new Cell(Utils.CurrencyFormat.StripDollarSignStr(model.Shipping));
					shippingc2.BorderWidth = 0;
					shippingc2.HorizontalAlignment = Cell.ALIGN_RIGHT;
					totals.AddCell(shippingc2);
				}

				Chunk nettCk = new Chunk("NetTotal: ",bigFont);
				Cell nettc = new Cell(nettCk);
				nettc.BorderWidth = 0;
				nettc.HorizontalAlignment = Cell.ALIGN_RIGHT;
				totals.AddCell(nettc);
				Cell nettc2 = new Cell(Utils.CurrencyFormat.StripDollarSignStr(model.NetTotal));
				nettc2.BorderWidth = 0;
				nettc2.HorizontalAlignment = Cell.ALIGN_RIGHT;
				totals.AddCell(nettc2);

				Cell totalsCell = new Cell(totals);
				totalsCell.BorderWidth = 0;
				decoration.AddCell(totalsCell);

				document.Add(decoration);
				
				//Agree
				Table agree = new Table(1);
				// The company's agreement text is followed by Signature and Date labels in one
				// borderless column.
				agree.Width = 100;
				agree.BorderWidth = 0;
				agree.Cellpadding = 0;
				agree.Cellspacing = 2;

				Chunk agreeCk = new Chunk(company.Agree);
				Cell agreeCell = new Cell(agreeCk);
				agreeCell.BorderWidth = 0;
				agree.AddCell(agreeCell);

				Chunk signCk = new Chunk("Signature:",bigFont);
				Cell signCell = new Cell(signCk);
				signCell.BorderWidth = 0;
				agree.AddCell(signCell);

				Chunk dateCk = new Chunk("Date:",bigFont);
				Cell dateCell = new Cell(dateCk);
				dateCell.BorderWidth = 0;
				agree.AddCell(dateCell);

				document.Add(agree);
				//Print Images
				if(model.HasImages()){
					// The proof page starts on a new page. It lists the description of each
					// Printing or Embroidery row that has an image path, followed by the image
					// when it loads.
					document.NewPage();
					document.Add(new Paragraph(""));

					Table proofTable = new Table(1);
					proofTable.Width = 100;
					proofTable.BorderWidth = 0;
					proofTable.Cellpadding = 2;
					proofTable.Cellspacing = 2;
					
					foreach(Model.InvoiceRow row in model){
						if(row.Type.Equals("Printing") || row.Type.Equals("Embroidery")){
							if(null!=row.ImagePath && !row.ImagePath.Equals("")){
								Image img = null;
								try{
									img = Image.GetInstance(DirInfo.GetExePath()+row.ImagePath);
									// An image wider than the A4 width is scaled, keeping its
									// proportions, to fit within the unrotated A4 width and
									// height. Narrower images keep their own size.
									if(img.Width>PageSize.A4.Width){
										img.ScaleToFit(PageSize.A4.Width,PageSize.A4.Height);
									}
								}catch(Exception e){
									//bad image
								}
								// The description cell is added even when the image failed to
								// load, so that row then shows text only.
								Chunk imgDesc = new Chunk(row.Description);
								Cell imgDescCell = new Cell(imgDesc);
								imgDescCell.BorderWidth = 0;
								proofTable.AddCell(imgDescCell);
								if(img!=null){
									try{
										Cell imgCell = new Cell(img);
										imgCell.BorderWidth = 0;
										proofTable.AddCell(imgCell);
									}catch(Exception e){
										//bad image
									}
								}
							}
						}
					}
					document.Add(proofTable);
				}
			}catch(DocumentException de){
				// Errors are written to standard error and rethrown so the caller sees the
				// failure. The finally block still runs first.
				Console.Error.WriteLine(de.Message);
				throw;
			}catch(IOException ioe){
				Console.Error.WriteLine(ioe.Message);
				throw;
			}finally{
				// The document is closed first so iTextSharp can finish writing the PDF before the
				// file stream is closed.
				document.Close();
				fs.Close();
			}
			return file;
		}
	}
}
