/*
 * Serializes an InvoiceModel to an XML file that names an XSLT stylesheet for display. Write picks
 * the stylesheet and a relative path prefix and declares an external entity that pulls in the
 * company document. It then writes the invoice details, the customer, one invoice-item per row
 * with its print styles and chooser items, the dates, the workflow flags and the attached file
 * paths. Per-row average prices come from model.Avg(), which is computed once before any row is
 * written.
 */
using System;
using System.IO;
using System.Collections;
using ObvoVan.Utils;

namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for InvoiceModelWriter.
	/// </summary>
	public class InvoiceModelWriter
	{
		public InvoiceModelWriter()
		{
		}

		public static bool Write(ObvoVan.Model.InvoiceModel model, String fileName, bool invoice)
		{
			FileInfo infoFile = new FileInfo(fileName);		
			Hashtable avg = model.Avg();

			// CreateText overwrites any file already at fileName.
			StreamWriter sr = infoFile.CreateText();

			// Relative path to the xslt doc.
			String prefix = null;

			// A document whose number is not TMPL and that has a customer gets the deeper prefix
			// ../../../../ when it is an invoice. Every other case uses ../../. The prefix is put
			// in front of the stylesheet and company.xml paths and is also written into the path
			// element.
			if (invoice && !model.InvoiceNumber.Equals("TMPL") && null != model.Customer)
			{
				// The avg.xsl layout is used only when the company setting asks for it and at
				// least one row is an inventory item; otherwise invoice.xsl is used.
				if (CompanyCache.GetCompany().AvgPrintLayout() && model.HasInventoryItem())
				{
					prefix = "../../../../";
					sr.WriteLine("<?xml-stylesheet type=\"text/xsl\" href=\"" + prefix + "resources\\styles\\avg.xsl\"?>");
					sr.WriteLine("<!DOCTYPE invoice[<!ENTITY cdoc SYSTEM \"" + prefix + "resources\\company\\company.xml\">]>");
				}
				else
				{
					prefix = "../../../../";
					sr.WriteLine("<?xml-stylesheet type=\"text/xsl\" href=\"" + prefix + "resources\\styles\\invoice.xsl\"?>");
					sr.WriteLine("<!DOCTYPE invoice[<!ENTITY cdoc SYSTEM \"" + prefix + "resources\\company\\company.xml\">]>");
				}
			}
			else if (!invoice && !model.InvoiceNumber.Equals("TMPL") && null != model.Customer)
			{
				// Non-invoice documents that have a customer and a number other than TMPL use
				// work-order.xsl.
				prefix = "../../";
				sr.WriteLine("<?xml-stylesheet type=\"text/xsl\" href=\"" + prefix + "resources\\styles\\work-order.xsl\"?>");
				sr.WriteLine("<!DOCTYPE invoice[<!ENTITY cdoc SYSTEM \"" + prefix + "resources\\company\\company.xml\">]>");
			}
			else if (invoice)
			{
				// The remaining cases have a TMPL number or no customer. Invoices then take
				// avg.xsl regardless of the company setting, and the others take work-order.xsl.
				prefix = "../../";
				sr.WriteLine("<?xml-stylesheet type=\"text/xsl\" href=\"" + prefix + "resources\\styles\\avg.xsl\"?>");
				sr.WriteLine("<!DOCTYPE invoice[<!ENTITY cdoc SYSTEM \"" + prefix + "resources\\company\\company.xml\">]>");
			}
			else
			{
				prefix = "../../";
				sr.WriteLine("<?xml-stylesheet type=\"text/xsl\" href=\"" + prefix + "resources\\styles\\work-order.xsl\"?>");
				sr.WriteLine("<!DOCTYPE invoice[<!ENTITY cdoc SYSTEM \"" + prefix + "resources\\company\\company.xml\">]>");
			}

			sr.WriteLine("<invoice>");

			sr.WriteLine("<path id=\"" + prefix + "\"/>");
			sr.WriteLine("<cdoc>");
			// A parser that resolves the DOCTYPE's external entity replaces this reference with
			// the contents of company.xml, so the company data appears inside the cdoc element.
			sr.WriteLine("&cdoc;");
			sr.WriteLine("</cdoc>");
			// Text fields pass through XmlFormat.FormatForOutput, while the invoice number, the
			// type and the numeric values are written as their ToString output without it. The
			// date comes from DateUtil.GetNow() at the moment of writing, not from the model.
			sr.WriteLine("<details id=\"" + model.InvoiceNumber + "\" type=\"" + model.TYPE + "\" fileName=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(model.FileName) + "\" remoteFileName=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(model.RemoteFileName) + "\" subTotal=\"" + model.SubTotal + "\" discount=\"" + model.Discount + "\" discountSelection=\"" + model.DiscountSelection + "\" customTax=\"" + model.CustomTax + "\" ttlQty=\"" + model.TotalInvCount + "\" tax=\"" + model.Tax + "\" deposit=\"" + model.Deposit + "\" shipping=\"" + model.Shipping + "\" netTotal=\"" + model.NetTotal + "\" notes=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(model.Notes) + "\" date=\"" + DateUtil.GetNow() + "\" poNumber=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(model.PoNumber) + "\" taxCode=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(model.TaxCode) + "\" salesRep=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(model.SalesRep) + "\" complexityValue=\"" + model.ComplexityValue + "\" complexity=\"" + model.Complexity + "\" />");

			// Check for no <cust> because of the <description>.
			if (null != model.Customer)
			{
				ObvoVan.Dto.CustomerDto customer = model.Customer;
				sr.WriteLine("<customer" + 
									" name=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(customer.Name) + "\"" + 
									" phone=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(customer.Phone) + "\"" +
									" fax=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(customer.Fax) + "\"" +
									" address=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(customer.Address) + "\"" +
									" address2=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(customer.Address2) + "\"" +
                                    // Ship to information.
									" shipToCompany=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(customer.ShipToCompany) + "\"" +
									" shipToAddress=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(customer.ShipToAddress) + "\"" +
									" shipToAddress2=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(customer.ShipToAddress2) + "\"" +
					" />");
			}

			// These hold the average piece and extended prices for the current row. They are reset
			// at the top of each pass so that a row with no entry in avg writes 0 rather than the
			// previous row's values.
			double avgP = 0.00;
			double avgE = 0.00;


			foreach (ObvoVan.Model.InvoiceRow row in model)
			{
				avgP = 0.00;
				avgE = 0.00;

				// avg is keyed by row id, and its entries must be InvAvgDto or the cast fails.
				if (avg.Contains(row.Id))
				{
					ObvoVan.Dto.InvAvgDto avgDto = (ObvoVan.Dto.InvAvgDto) avg[row.Id];
					avgP = avgDto.Piece;
					avgE = avgDto.Extended;
				} 

				// The tag is left open here. The branch below either closes it with /> or adds
				// child elements followed by an end tag.
				sr.WriteLine("<invoice-item " + 
							"id=\"" + row.Id + "\" " + 
							"type=\"" + row.Type + "\" " + 
							"link=\"" + row.Link + "\" " + 
							"style=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(row.Style) + "\" " + 
							"description=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(row.Description) + "\" " + 
							"color=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(row.Color) + "\" " +
							"specificColor=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(row.SpecificColor) + "\" " + 
							"supplier=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(row.Supplier) + "\" " + 
							"position=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(row.Position) + "\" " + 
							"printSize=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(row.PrintSize) + "\" " + 
							"imagePath=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(row.ImagePath) + "\" " + 
							"imagePosition=\"" + row.ImagePosition + "\" " + 
							"xs=\"" + row.XS + "\" " + 
							"s=\"" + row.S + "\" " + 
							"m=\"" + row.M + "\" " + 
							"l=\"" + row.L + "\" " + 
							"xl=\"" + row.XL + "\" " + 
							"xxl=\"" + row.XXL + "\" " + 
							"xxxl=\"" + row.XXXL + "\" " + 
							"xxxxl=\"" + row.XXXXL + "\" " + 
							"xxxxxl=\"" + row.XXXXXL + "\" " + 
							"other=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(row.Other) + "\" " + 
							"otherQty=\"" + row.OtherQty + "\" " + 
							"totalQty=\"" + row.TotalQty + "\" " + 
							"markup=\"" + row.Markup + "\" " +
							"piecePrice=\"" + row.PiecePrice + "\" " + 
							"extPrice=\"" + row.ExtendedPrice + "\" " +
							"avgPiece=\"" + avgP + "\" " +
							"avgExt=\"" + avgE + "\" " +
							"pricing=\"" + row.Pricing + "\" " +
							"customMarkup=\"" + row.CustomMarkup + "\" " +
							"customPiecePrice=\"" + row.CustomPiecePrice + "\" " +
							"customConfigQty=\"" + row.CustomConfigQty + "\" " + 
							"customPrintPrice=\"" + row.CustomPrintPrice + "\" " + 
							"customEmbPrice=\"" + row.CustomEmbPrice + "\" " +
							"addToInventory=\"" + row.AddToInventory + "\" " +
							"addedToInv=\"" + row.AddedToInv + "\" " +
							"isSpecial=\"" + row.IsSpecial + "\" ");

				// A row with a ChooserModel gets child elements: one print-style per entry in
				// SelectedStyles, then one chooser-item per ChooserModel entry.
				if (null != row.ChooserModel)
				{
					sr.Write(">");

					foreach (ObvoVan.Model.PrintStyle ps in row.SelectedStyles)
					{
						sr.WriteLine("<print-style" +
									" id=\"" + ps.Id + "\"" +
									" style=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(ps.Style) + "\"" +
									" print=\"" + ps.Print + "\"" +
									" qty=\"" + ps.Qty + "\"" +
									" customQty=\"" + ps.CustomQty + "\"" +
									" catalogColor=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(ps.CatalogColor) + "\"" +
									" comments=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(ps.Comments) + "\"" +
									" ");
						sr.Write("/>");
					}

					// i walks row.CustomColor in step with ChooserModel, so CustomColor must hold
					// an entry for every chooser row.
					int i = 0;
					foreach (ObvoVan.Model.ChooserRow cr in row.ChooserModel)
					{
						sr.WriteLine("<chooser-item" +
							" chooser=\"" + cr.Chooser + "\"" +
							" A=\"" + row.CustomColor[i].A + "\"" +
							" R=\"" + row.CustomColor[i].R + "\"" +
							" G=\"" + row.CustomColor[i].G + "\"" +
							" B=\"" + row.CustomColor[i].B + "\"" +
							" ink=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(cr.Ink) + "\"" +
							" inkType=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(cr.InkType) + "\"" +
							" screenNumber=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(cr.ScreenNumber) + "\"" +
							" meshCount=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(cr.MeshCount) + "\"" +
							" flash=\"" + cr.Flash + "\"" +
							" comments=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(cr.Comments) + "\"" +
							" ");

						sr.Write("/>");

						i++;
					}

					sr.WriteLine("</invoice-item>");
				}
				else
				{
					// Write a self-closing tag instead of starttag-endtag.
					sr.Write("/>");
					// sr.NewLine is the writer's line terminator, so the self-closed element ends
					// its line just as the WriteLine in the other branch does.
					sr.Write(sr.NewLine);
				}

			}

			// Each date is written as separate day, month and year attributes with no formatting.
			sr.WriteLine("<job-date day=\"" + model.JobDateDay + "\" month=\"" + model.JobDateMonth + "\" year=\"" + model.JobDateYear + "\" />");
			sr.WriteLine("<due-date day=\"" + model.DueDateDay + "\" month=\"" + model.DueDateMonth + "\" year=\"" + model.DueDateYear + "\" />");
			sr.WriteLine("<schedule-date day=\"" + model.ScheduleDay + "\" month=\"" + model.ScheduleMonth + "\" year=\"" + model.ScheduleYear + "\" />");

			sr.WriteLine("<workflow wfOrder=\"" + model.WfOrder + "\" wfPurchase=\"" + model.WfPurchase + "\" wfArtwork=\"" + model.WfArtwork + "\" wfArtworkAppr=\"" + model.WfArtworkAppr + "\" wfStock=\"" + model.WfStock + "\" wfOrderCmpl=\"" + model.WfOrderCmpl + "\" wfContact=\"" + model.WfContact + "\" />");

			// Files is optional; when it is null, no file elements are written.
			if (model.Files != null)
			{
				foreach (ObvoVan.Dto.FileDto file in model.Files)
				{
					sr.WriteLine("<file path=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(file.Path) + "\" />");
				}
			}

			sr.WriteLine("</invoice>");

			sr.Close();

			// Returns true whenever it finishes; failures surface as exceptions rather than as a
			// false result.
			return true;
		}		
	}
}
