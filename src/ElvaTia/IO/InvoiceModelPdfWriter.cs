/*
 * Renders an InvoiceModel as a landscape A4 PDF with iTextSharp and returns the path of the
 * written file. The page is built top to bottom from borderless tables. These are a header with
 * logo, company details and title; an optional bill-to and ship-to block; the line-item table; the
 * totals; and a footer with the company's agreement text and signature and date labels. Company
 * data comes from CompanyCache and customer data from the model. Document and file stream are
 * closed in a finally block, and document or I/O errors are written to standard error and
 * rethrown.
 */
namespace ElvaTia.IO{
using System;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using ElvaTia.Bean;

using ElvaTia.Model;
using ElvaTia.Utils;
using ObvoVan.Dto;
using ObvoVan.IO;
using CurrencyFormat = ObvoVan.Utils.CurrencyFormat;


public class InvoiceModelPdfWriter
{
	public InvoiceModelPdfWriter(){}
	/// <summary>
	/// The file goes into a pdf folder under the executable path; FileMode.Create replaces any
	/// existing file of the same name but does not create the folder.
	/// </summary>
	public String Write(InvoiceModel model)
	{
		String path = ObvoVan.IO.DirInfo.GetExePath() + "pdf\\";
		// Any OrderType other than INVOICE is treated as a quote. For example, OrderNumber "1042"
		// as an invoice gives the file name inv1042.pdf, otherwise qte1042.pdf.
		if(model.OrderType == InvoiceModel.INVOICE){
			path = path + "inv" + model.OrderNumber + ".pdf";
		}
		else{
			path = path + "qte" + model.OrderNumber + ".pdf";
		}
		CompanyDto company = ObvoVan.IO.CompanyCache.GetCompany();
		Font lblFont = new Font(Font.HELVETICA, 12, Font.BOLDITALIC);
		Font textFont = new Font(Font.HELVETICA, 9, Font.BOLDITALIC);
		// Rotating A4 gives a landscape page.
		Document document = new Document(PageSize.A4.Rotate());
        // The stream is opened before the try, so if this constructor throws, the finally block
        // never runs and nothing needs closing.
        FileStream fs = new FileStream(path, FileMode.Create);
		try{	
			// The writer must be attached to the document before Open so that everything added
			// afterwards is written to fs.
			PdfWriter writer = PdfWriter.GetInstance(document, fs);
			document.Open();
            // Three columns: logo, company block, title block. Table widths here are percentages
            // of the available page width.
            Table headerComponents = new Table(3);
			headerComponents.Width = 100;
			headerComponents.BorderWidth = 0;
			headerComponents.Cellpadding = 0;
            headerComponents.Cellspacing = 1;
			// A missing or unreadable logo is ignored; no logo cell is added, so the company and
			// title blocks move into the first two columns.
			try{
				Image logo = iTextSharp.text.Image.GetInstance(ObvoVan.IO.DirInfo.GetExePath() + "resources\\company\\" +  company.ImageName);
				Cell logocell = new Cell(logo);
				logocell.BorderWidth = 0;
				headerComponents.AddCell(logocell);				
			}
			catch(Exception){
			}
            // Company name, two address lines and phone are stacked in a one-column table that is
            // then placed as a single cell of the header.
            Table companyTable = new Table(1);
			companyTable.BorderWidth = 0;
			companyTable.Cellpadding = 0;
            companyTable.Cellspacing = 1;
            Cell compname = new Cell(company.Name);
			compname.BorderWidth = 0;
			companyTable.AddCell(compname);
            Cell companyaddress = new Cell(company.Address);
			companyaddress.BorderWidth = 0;
			companyTable.AddCell(companyaddress);
            Cell compAddress2 = new Cell(company.Address2);
			compAddress2.BorderWidth = 0;
			companyTable.AddCell(compAddress2);
            Cell compphone = new Cell(company.Phone);
			compphone.BorderWidth = 0;
			companyTable.AddCell(compphone);
            Cell companyTableCell = new Cell(companyTable);
			headerComponents.AddCell(companyTableCell);
            Table titleTable = new Table(1);
			titleTable.BorderWidth = 0;
			titleTable.Cellpadding = 0;
            titleTable.Cellspacing = 1;
            Chunk title;
			if(model.OrderType == InvoiceModel.INVOICE)
				title = new Chunk("Invoice # " + model.OrderNumber, lblFont);
			else
				title = new Chunk("Quote # " + model.OrderNumber, lblFont);
            Cell titleCell = new Cell(title);
			titleCell.BorderWidth = 0;
			titleTable.AddCell(titleCell);						
            // The printed date comes from DateUtil.GetNow, not from any date fields stored in the
            // model.
            Cell dateCell = new Cell(DateUtil.GetNow());
			dateCell.BorderWidth = 0;
			titleTable.AddCell(dateCell);									
            Cell titleTableCell=new Cell(titleTable);
			headerComponents.AddCell(titleTableCell);
			document.Add(headerComponents);
			CustomerDto customer = model.Customer;
			// The address block is skipped entirely when the model has no customer; inside it,
			// each line is added only when its value is not null.
			if(null != customer){
                // Three columns but only two cells are added, so the third column stays empty and
                // each block takes a third of the width.
                Table billToShip = new Table(3);
				billToShip.Width = 100;
				billToShip.BorderWidth = 0;
				billToShip.Cellpadding = 0;
                billToShip.Cellspacing = 1;
                Table BillTo = new Table(1);
				BillTo.BorderWidth = 0;
				BillTo.Cellpadding = 0;
                BillTo.Cellspacing = 1;
                Chunk billToLabel = new Chunk("Bill To:", lblFont);
                Cell billToLabelCell = new Cell(billToLabel);
				billToLabelCell.BorderWidth = 0;
				BillTo.AddCell(billToLabelCell);
				if(null != customer.Name){
                    Cell nameCell = new Cell(customer.Name);
					nameCell.BorderWidth = 0;
					BillTo.AddCell(nameCell);
				}
				if(null != customer.Address){
                    Cell addressCell = new Cell(customer.Address);
					addressCell.BorderWidth = 0;
					BillTo.AddCell(addressCell);						
				}
				if(null != customer.Address2){
                    Cell address2Cell = new Cell(customer.Address2);
					address2Cell.BorderWidth = 0;
					BillTo.AddCell(address2Cell);
				}
                Table ShipTo = new Table(1);
				ShipTo.BorderWidth = 0;
				ShipTo.Cellpadding = 0;
                ShipTo.Cellspacing = 1;
                Chunk shipToLabel = new Chunk("Ship To:", lblFont);
                Cell shipToLabelCell = new Cell(shipToLabel);
				shipToLabelCell.BorderWidth = 0;
				ShipTo.AddCell(shipToLabelCell);
				if(null != customer.ShipToCompany){
                    Cell shiptocell = new Cell(customer.ShipToCompany);
					shiptocell.BorderWidth = 0;
					ShipTo.AddCell(shiptocell);
				}
				if(null != customer.ShipToAddress){
                    Cell shipToAddress1Cell = new Cell(customer.ShipToAddress);
					shipToAddress1Cell.BorderWidth = 0;
					ShipTo.AddCell(shipToAddress1Cell);
				}
				if(null != customer.ShipToAddress2){
                    Cell shipToAddress2Cell = new Cell(customer.ShipToAddress2);
					shipToAddress2Cell.BorderWidth = 0;
					ShipTo.AddCell(shipToAddress2Cell);
				}
                Cell billToTableCell = new Cell(BillTo);
				billToShip.AddCell(billToTableCell);
                Cell shipToTableCell = new Cell(ShipTo);
				billToShip.AddCell(shipToTableCell);
				document.Add(billToShip);
			}
			// An empty paragraph between the address block and the item table.
			document.Add(new Paragraph(""));
            // Four columns matching the labels Qty, Description, Piece and Ext.
            Table lineTable = new Table(4);
            lineTable.BorderWidth = 1;
			lineTable.Cellpadding = 1;
            lineTable.Cellspacing = 0;
			lineTable.Width = 100;
            Chunk lblQty = new Chunk("Qty", lblFont);
            Cell qty = new Cell(lblQty);
			qty.Header = true;
			qty.BorderWidth = 0;
			qty.Colspan = 1;
            lineTable.AddCell(qty);
            Chunk lblDescription = new Chunk("Description", lblFont);
            Cell description = new Cell(lblDescription);
			description.BorderWidth = 0;
			description.Colspan = 1;
			lineTable.AddCell(description);
            Chunk lblUnit = new Chunk("Piece", lblFont);
            Cell unit = new Cell(lblUnit);
			unit.HorizontalAlignment = Element.ALIGN_RIGHT;
			unit.BorderWidth = 0;
			unit.Colspan = 1;
			lineTable.AddCell(unit);
            Chunk lblTotal = new Chunk("Ext", lblFont);
            Cell total = new Cell(lblTotal);
			total.HorizontalAlignment = Element.ALIGN_RIGHT;
			total.BorderWidth = 0;
			total.Colspan = 1;
			lineTable.AddCell(total);
            Chunk qtyText;
            Cell qtyCell;
            String desc;
            Chunk descText;
            Cell descCell;
            Chunk unitText;
            Cell unitCell;
            Chunk totalText;
            Cell totalCell;
			// Rows with a quantity of zero or less are left out of the PDF. The description joins
			// category and type, then adds dimensions when width is positive: Category "Banner",
			// Type "Vinyl", Width 24, Height 36 give Banner Vinyl 24" x 36".
			foreach(InvoiceBean bean in model.Rows){
				if(bean.Qty > 0){
					qtyText = new Chunk(bean.Qty.ToString());
					qtyCell = new Cell(qtyText);
					lineTable.AddCell(qtyCell);							
					desc = bean.Category + " " + bean.Type + " ";
					if(bean.Width > 0){
						desc = desc + bean.Width + "\" x " + bean.Height + "\"";
					}
					descText = new Chunk(desc);
					descCell = new Cell(descText);
					lineTable.AddCell(descCell);
					// Unit and total are printed as stored on each bean, formatted by
					// CurrencyFormat.StripDollarSignStr; nothing is recomputed here.
					unitText = new Chunk(CurrencyFormat.StripDollarSignStr(bean.Unit));
					unitCell = new Cell(unitText);
					unitCell.HorizontalAlignment = Element.ALIGN_RIGHT;
					lineTable.AddCell(unitCell);
					totalText=new Chunk(CurrencyFormat.StripDollarSignStr(bean.Total));
					totalCell = new Cell(totalText);
					totalCell.HorizontalAlignment = Element.ALIGN_RIGHT;
					lineTable.AddCell(totalCell);
				}
			}
 			document.Add(lineTable);
            // Two columns: the left holds an empty seven-column table as a spacer so the totals
            // sit in the right half.
            Table totalTable = new Table(2);
			totalTable.Width = 100;
			totalTable.BorderWidth = 0;
			totalTable.Cellpadding = 0;
            totalTable.Cellspacing = 1;

            Table totalInnerTable = new Table(7);
			totalInnerTable.BorderWidth = 0;
            Cell spacerCell = new Cell(totalInnerTable);
			spacerCell.BorderWidth = 0;
			totalTable.AddCell(spacerCell);
			
			
            // Label and amount pairs; AutoFillEmptyCells fills any incomplete row with blank
            // cells.
            Table innerTable = new Table(2);
			innerTable.Width = 35;
			innerTable.BorderWidth = 0;
			innerTable.AutoFillEmptyCells = true;
            Chunk lblSubTotal = new Chunk("SubTotal: ", lblFont);
            Cell subTotalLabelCell = new Cell(lblSubTotal);
			subTotalLabelCell.BorderWidth = 0;
			subTotalLabelCell.HorizontalAlignment = Element.ALIGN_RIGHT;
			innerTable.AddCell(subTotalLabelCell);
            // SubTotal, Tax and NetTotal are read from the model; this method does no arithmetic
            // on them.
            Cell subTotal = new Cell(CurrencyFormat.StripDollarSignStr(model.SubTotal));
			subTotal.BorderWidth = 0;
			subTotal.HorizontalAlignment = Element.ALIGN_RIGHT;
			innerTable.AddCell(subTotal);

			// Discount, deposit and shipping lines appear only when the amount is positive, while
			// subtotal, tax and net total are always printed.
			if(model.Discount >0){
                Chunk lblDiscount = new Chunk("Discount: ", lblFont);
                Cell discountLabelCell = new Cell(lblDiscount);
				discountLabelCell.BorderWidth = 0;
				discountLabelCell.HorizontalAlignment = Element.ALIGN_RIGHT;
				innerTable.AddCell(discountLabelCell);
                Cell discount = new Cell(CurrencyFormat.StripDollarSignStr(model.Discount));
				discount.BorderWidth = 0;
				discount.HorizontalAlignment = Element.ALIGN_RIGHT;
				innerTable.AddCell(discount);
			}
			
            Chunk lblTax = new Chunk("Tax: ", lblFont);
            Cell taxLabelCell = new Cell(lblTax);
			taxLabelCell.BorderWidth = 0;
			taxLabelCell.HorizontalAlignment = Element.ALIGN_RIGHT;
			innerTable.AddCell(taxLabelCell);
            Cell tax = new Cell(CurrencyFormat.StripDollarSignStr(model.Tax));
			tax.BorderWidth = 0;
			tax.HorizontalAlignment = Element.ALIGN_RIGHT;
			innerTable.AddCell(tax);
			
			if(model.Deposit > 0){
                Chunk lblDeposit = new Chunk("Deposit: ", lblFont);
                Cell depositLabelCell = new Cell(lblDeposit);
				depositLabelCell.BorderWidth = 0;
				depositLabelCell.HorizontalAlignment = Element.ALIGN_RIGHT;
				innerTable.AddCell(depositLabelCell);
                Cell deposit = new Cell(CurrencyFormat.StripDollarSignStr(model.Deposit));
				deposit.BorderWidth = 0;
				deposit.HorizontalAlignment = Element.ALIGN_RIGHT;
				innerTable.AddCell(deposit);
			}
			
			if(model.Shipping >0){
                Chunk lblShipping = new Chunk("Shipping: ", lblFont);
                Cell shippingLabelCell = new Cell(lblShipping);
				shippingLabelCell.BorderWidth = 0;
				shippingLabelCell.HorizontalAlignment = Element.ALIGN_RIGHT;
				innerTable.AddCell(shippingLabelCell);
                Cell shipping = new Cell(CurrencyFormat.StripDollarSignStr(model.Shipping));
				shipping.BorderWidth = 0;
				shipping.HorizontalAlignment = Element.ALIGN_RIGHT;
				innerTable.AddCell(shipping);
			}
            Chunk lblNet = new Chunk("NetTotal: ", lblFont);
            Cell netTotalLabelCell = new Cell(lblNet);
			netTotalLabelCell.BorderWidth = 0;
			netTotalLabelCell.HorizontalAlignment = Element.ALIGN_RIGHT;
			innerTable.AddCell(netTotalLabelCell);
            Cell netTotal = new Cell(CurrencyFormat.StripDollarSignStr(model.NetTotal));
			netTotal.BorderWidth = 0;
			netTotal.HorizontalAlignment = Element.ALIGN_RIGHT;
			innerTable.AddCell(netTotal);
            Cell totalsCell = new Cell(innerTable);
			totalsCell.BorderWidth = 0;
			totalTable.AddCell(totalsCell);
			document.Add(totalTable);
            Table footerTable = new Table(1);
			footerTable.Width = 100;
			footerTable.BorderWidth = 0;
			footerTable.Cellpadding = 0;
            footerTable.Cellspacing = 2;
            // The agreement text is whatever the company record holds.
            Chunk lblAgree = new Chunk(company.Agree);
            Cell agreeCell = new Cell(lblAgree);
			agreeCell.BorderWidth = 0;
			footerTable.AddCell(agreeCell);
            // Signature and date are bare labels with no value beside them.
            Chunk lblSignature = new Chunk("Signature:", lblFont);
            Cell signatureCell = new Cell(lblSignature); 
			signatureCell.BorderWidth = 0;
			footerTable.AddCell(signatureCell);
            Chunk lblDate = new Chunk("Date:", lblFont);
            Cell dateLabelCell = new Cell(lblDate); 
			dateLabelCell.BorderWidth = 0;
			footerTable.AddCell(dateLabelCell);
			document.Add(footerTable);
		}
		catch(DocumentException de){
			System.Console.Error.WriteLine(de.Message);
			throw;
		}
		catch(IOException ioe){
			System.Console.Error.WriteLine(ioe.Message);
			throw;
		}
		finally{
			// The document is closed before the stream so its remaining content is written out
			// first.
			document.Close();
			fs.Close();
		}

		// Reached only when writing succeeded; after an exception a partly written file may remain
		// at path.
		return path;
	}
}
}
