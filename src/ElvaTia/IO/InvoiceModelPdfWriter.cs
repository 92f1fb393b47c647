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
	/// Writes the invoice or quote as a landscape A4 PDF under pdf\ in the executable directory and
	/// returns its path. For example, invoice 1042 becomes pdf\inv1042.pdf, and as a quote it
	/// becomes pdf\qte1042.pdf. An existing file with that name is overwritten.
	/// </summary>
	public String Write(InvoiceModel model)
	{
		String path = ObvoVan.IO.DirInfo.GetExePath() + "pdf\\";
		if(model.OrderType == InvoiceModel.INVOICE){
			path = path + "inv" + model.OrderNumber + ".pdf";
		}
		else{
			path = path + "qte" + model.OrderNumber + ".pdf";
		}
		CompanyDto company = ObvoVan.IO.CompanyCache.GetCompany();
		Font lblFont = new Font(Font.HELVETICA, 12, Font.BOLDITALIC);
		Font textFont = new Font(Font.HELVETICA, 9, Font.BOLDITALIC);
		Document document = new Document(PageSize.A4.Rotate());
        // The stream is opened outside the try. If the pdf folder is missing or the file is
        // locked, the exception goes straight to the caller.
        FileStream fs = new FileStream(path, FileMode.Create);
		try{	
			PdfWriter writer = PdfWriter.GetInstance(document, fs);
			document.Open();
            Table headerComponents = new Table(3);
			headerComponents.Width = 100;
			headerComponents.BorderWidth = 0;
			headerComponents.Cellpadding = 0;
            headerComponents.Cellspacing = 1;
			// Any failure to load the logo is ignored, so the PDF is still produced without it.
			try{
				Image logo = iTextSharp.text.Image.GetInstance(ObvoVan.IO.DirInfo.GetExePath() + "resources\\company\\" +  company.ImageName);
				Cell logocell = new Cell(logo);
				logocell.BorderWidth = 0;
				headerComponents.AddCell(logocell);				
			}
			catch(Exception){
			}
            Table first = new Table(1);
			first.BorderWidth = 0;
			first.Cellpadding = 0;
            first.Cellspacing = 1;
            Cell compname = new Cell(company.Name);
			compname.BorderWidth = 0;
			first.AddCell(compname);
            Cell companyaddress = new Cell(company.Address);
			companyaddress.BorderWidth = 0;
			first.AddCell(companyaddress);
            Cell compAddress2 = new Cell(company.Address2);
			compAddress2.BorderWidth = 0;
			first.AddCell(compAddress2);
            Cell compphone = new Cell(company.Phone);
			compphone.BorderWidth = 0;
			first.AddCell(compphone);
            Cell homechold1 = new Cell(first);
			headerComponents.AddCell(homechold1);
            Table second = new Table(1);
			second.BorderWidth = 0;
			second.Cellpadding = 0;
            second.Cellspacing = 1;
            Chunk lab1;
			if(model.OrderType == InvoiceModel.INVOICE)
				lab1 = new Chunk("Invoice # " + model.OrderNumber, lblFont);
			else
				lab1 = new Chunk("Quote # " + model.OrderNumber, lblFont);
            Cell labCell = new Cell(lab1);
			labCell.BorderWidth = 0;
			second.AddCell(labCell);						
            // The date printed is the time of writing, not any date stored in the model.
            Cell CellDate = new Cell(DateUtil.GetNow());
			CellDate.BorderWidth = 0;
			second.AddCell(CellDate);									
            Cell chold2=new Cell(second);
			headerComponents.AddCell(chold2);
			document.Add(headerComponents);
			CustomerDto customer = model.Customer;
			// The bill-to and ship-to block appears only when a customer is set. Inside it, each
			// address line is left out when its value is null.
			if(null != customer){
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
                    Cell Header5Cell = new Cell(customer.Address);
					Header5Cell.BorderWidth = 0;
					BillTo.AddCell(Header5Cell);						
				}
				if(null != customer.Address2){
                    Cell Header10Cell = new Cell(customer.Address2);
					Header10Cell.BorderWidth = 0;
					BillTo.AddCell(Header10Cell);
				}
                Table ShipTo = new Table(1);
				ShipTo.BorderWidth = 0;
				ShipTo.Cellpadding = 0;
                ShipTo.Cellspacing = 1;
                Chunk lab2 = new Chunk("Ship To:", lblFont);
                Cell labCell2 = new Cell(lab2);
				labCell2.BorderWidth = 0;
				ShipTo.AddCell(labCell2);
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
                Cell Header15Cell = new Cell(BillTo);
				billToShip.AddCell(Header15Cell);
                Cell Header20Cell = new Cell(ShipTo);
				billToShip.AddCell(Header20Cell);
				document.Add(billToShip);
			}
			// The empty paragraph separates the address block from the line-item table.
			document.Add(new Paragraph(""));
            Table headerTable = new Table(4);
            headerTable.BorderWidth = 1;
			headerTable.Cellpadding = 1;
            headerTable.Cellspacing = 0;
			headerTable.Width = 100;
            Chunk lblQty = new Chunk("Qty", lblFont);
            Cell qty = new Cell(lblQty);
			qty.Header = true;
			qty.BorderWidth = 0;
			qty.Colspan = 1;
            headerTable.AddCell(qty);
            Chunk lblDescription = new Chunk("Description", lblFont);
            Cell description = new Cell(lblDescription);
			description.BorderWidth = 0;
			description.Colspan = 1;
			headerTable.AddCell(description);
            Chunk lblUnit = new Chunk("Piece", lblFont);
            Cell unit = new Cell(lblUnit);
			unit.HorizontalAlignment = Element.ALIGN_RIGHT;
			unit.BorderWidth = 0;
			unit.Colspan = 1;
			headerTable.AddCell(unit);
            Chunk eTotal = new Chunk("Ext", lblFont);
            Cell total = new Cell(eTotal);
			total.HorizontalAlignment = Element.ALIGN_RIGHT;
			total.BorderWidth = 0;
			total.Colspan = 1;
			headerTable.AddCell(total);
            Chunk Header175Cell;
            Cell Header30Cell;
            String desc;
            Chunk Header40Cell;
            Cell Header45Cell;
            Chunk Header50Cell;
            Cell Header55Cell;
            Chunk eLod2Cell;
            Cell Header60Cell;
			foreach(InvoiceBean bean in model.Rows){
				// Rows with a quantity of zero or less are kept in the model but not printed.
				if(bean.Qty > 0){
					Header175Cell = new Chunk(bean.Qty.ToString());
					Header30Cell = new Cell(Header175Cell);
					headerTable.AddCell(Header30Cell);							
					desc = bean.Category + " " + bean.Type + " ";
					if(bean.Width > 0){
						// Dimensions are added only when a width is set. For example, width 24 and
						// height 36 add 24" x 36" after the category and type.
						desc = desc + bean.Width + "\" x " + bean.Height + "\"";
					}
					Header40Cell = new Chunk(desc);
					Header45Cell = new Cell(Header40Cell);
					headerTable.AddCell(Header45Cell);
					Header50Cell = new Chunk(CurrencyFormat.StripDollarSignStr((bean.Unit)));
					Header55Cell = new Cell(Header50Cell);
					Header55Cell.HorizontalAlignment = Element.ALIGN_RIGHT;
					headerTable.AddCell(Header55Cell);
					eLod2Cell=new Chunk(CurrencyFormat.StripDollarSignStr((bean.Total)));
					Header60Cell = new Cell(eLod2Cell);
					Header60Cell.HorizontalAlignment = Element.ALIGN_RIGHT;
					headerTable.AddCell(Header60Cell);
				}
			}
 			document.Add(headerTable);
            Table totalTable = new Table(2);
			totalTable.Width = 100;
			totalTable.BorderWidth = 0;
			totalTable.Cellpadding = 0;
            totalTable.Cellspacing = 1;

            // This empty table fills the left half of the totals row, which pushes the totals into
            // the right column.
            Table totalInnerTable = new Table(7);
			totalInnerTable.BorderWidth = 0;
            Cell Header65Cell = new Cell(totalInnerTable);
			Header65Cell.BorderWidth = 0;
			totalTable.AddCell(Header65Cell);
			
			
            Table innerTable = new Table(2);
			innerTable.Width = 35;
			innerTable.BorderWidth = 0;
			innerTable.AutoFillEmptyCells = true;
            Chunk lblSubTotal = new Chunk("SubTotal: ", lblFont);
            Cell Header70Cell = new Cell(lblSubTotal);
			Header70Cell.BorderWidth = 0;
			Header70Cell.HorizontalAlignment = Element.ALIGN_RIGHT;
			innerTable.AddCell(Header70Cell);
            Cell subTotal = new Cell(CurrencyFormat.StripDollarSignStr(model.SubTotal));
			subTotal.BorderWidth = 0;
			subTotal.HorizontalAlignment = Element.ALIGN_RIGHT;
			innerTable.AddCell(subTotal);

			// Discount, deposit and shipping are printed only when positive. Subtotal, tax and net
			// total are always printed.
			if(model.Discount >0){
                Chunk lblDiscount = new Chunk("Discount: ", lblFont);
                Cell Header75Cell = new Cell(lblDiscount);
				Header75Cell.BorderWidth = 0;
				Header75Cell.HorizontalAlignment = Element.ALIGN_RIGHT;
				innerTable.AddCell(Header75Cell);
                Cell discount = new Cell(CurrencyFormat.StripDollarSignStr(model.Discount));
				discount.BorderWidth = 0;
				discount.HorizontalAlignment = Element.ALIGN_RIGHT;
				innerTable.AddCell(discount);
			}
			
            Chunk lblTax = new Chunk("Tax: ", lblFont);
            Cell Header80Cell = new Cell(lblTax);
			Header80Cell.BorderWidth = 0;
			Header80Cell.HorizontalAlignment = Element.ALIGN_RIGHT;
			innerTable.AddCell(Header80Cell);
            Cell tax = new Cell(CurrencyFormat.StripDollarSignStr(model.Tax));
			tax.BorderWidth = 0;
			tax.HorizontalAlignment = Element.ALIGN_RIGHT;
			innerTable.AddCell(tax);
			
			if(model.Deposit > 0){
                Chunk lblDeposit = new Chunk("Deposit: ", lblFont);
                Cell Header85Cell = new Cell(lblDeposit);
				Header85Cell.BorderWidth = 0;
				Header85Cell.HorizontalAlignment = Element.ALIGN_RIGHT;
				innerTable.AddCell(Header85Cell);
                Cell deposit = new Cell(CurrencyFormat.StripDollarSignStr(model.Deposit));
				deposit.BorderWidth = 0;
				deposit.HorizontalAlignment = Element.ALIGN_RIGHT;
				innerTable.AddCell(deposit);
			}
			
			if(model.Shipping >0){
                Chunk lblShipppingCost = new Chunk("Shipping: ", lblFont);
                Cell Header90Cell = new Cell(lblShipppingCost);
				Header90Cell.BorderWidth = 0;
				Header90Cell.HorizontalAlignment = Element.ALIGN_RIGHT;
				innerTable.AddCell(Header90Cell);
                Cell shipping = new Cell(CurrencyFormat.StripDollarSignStr(model.Shipping));
				shipping.BorderWidth = 0;
				shipping.HorizontalAlignment = Element.ALIGN_RIGHT;
				innerTable.AddCell(shipping);
			}
            Chunk lblNet = new Chunk("NetTotal: ", lblFont);
            Cell Header95Cell = new Cell(lblNet);
			Header95Cell.BorderWidth = 0;
			Header95Cell.HorizontalAlignment = Element.ALIGN_RIGHT;
			innerTable.AddCell(Header95Cell);
            Cell netTotal = new Cell(CurrencyFormat.StripDollarSignStr(model.NetTotal));
			netTotal.BorderWidth = 0;
			netTotal.HorizontalAlignment = Element.ALIGN_RIGHT;
			innerTable.AddCell(netTotal);
            Cell Header100Cell = new Cell(innerTable);
			Header100Cell.BorderWidth = 0;
			totalTable.AddCell(Header100Cell);
			document.Add(totalTable);
            Table footerTable = new Table(1);
			footerTable.Width = 100;
			footerTable.BorderWidth = 0;
			footerTable.Cellpadding = 0;
            footerTable.Cellspacing = 2;
            // The terms text comes from the cached company record and is printed above the
            // signature and date labels.
            Chunk lblAgree = new Chunk(company.Agree);
            Cell Header175_5Cell = new Cell(lblAgree);
			Header175_5Cell.BorderWidth = 0;
			footerTable.AddCell(Header175_5Cell);
            Chunk lblSignature = new Chunk("Signature:", lblFont);
            Cell Header105Cell = new Cell(lblSignature); 
			Header105Cell.BorderWidth = 0;
			footerTable.AddCell(Header105Cell);
            Chunk lblDate = new Chunk("Date:", lblFont);
            Cell Header110Cell = new Cell(lblDate); 
			Header110Cell.BorderWidth = 0;
			footerTable.AddCell(Header110Cell);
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
			// The document is closed before the stream so its content is flushed into the file first.
			document.Close();
			fs.Close();
		}

		return path;
	}
}
}
