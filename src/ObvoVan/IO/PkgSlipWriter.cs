/*
 * Builds a packing slip as an XML file from an invoice model: a stylesheet link, the company data
 * pulled in through an entity, the invoice totals, the customer, one element per invoice row, then
 * the dates and workflow flags. Rows with chooser data get nested print-style and chooser-item
 * elements; other rows are self-closing.
 */
using System;
using System.IO;
using System.Collections;
using ObvoVan.Dto;
using ObvoVan.Utils;
using ObvoVan.Model;

namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for PkgSlipWriter.
	/// </summary>
	public class PkgSlipWriter
	{
		public PkgSlipWriter()
		{
		}

		
		public static bool Write(InvoiceModel model, string fileName)
		{
			FileInfo file = new FileInfo(fileName);
			// Average piece and extended prices, keyed by invoice row id and looked up per row
			// below.
			Hashtable avgs = model.Avg();
			StreamWriter sw = file.CreateText();
			
			// Relative prefix used for both the stylesheet and the company file, so the slip must
			// sit two folders below the folder that holds resources.
			String path = "../../";

			sw.WriteLine(@"<?xml-stylesheet type=""text/xsl"" href="""+path+@"resources\styles\pkg-slip.xsl""?>");
			// Declares an external entity, cdoc, that points at company.xml; the &cdoc; reference
			// below inserts that file's content wherever a parser expands entities.
			sw.WriteLine(@"<!DOCTYPE invoice["+@"<!ENTITY cdoc SYSTEM """+path+@"resources\company\company.xml"">]>");
			sw.WriteLine(@"<invoice>");
			sw.WriteLine(@"<path id="""+path+@"""/>");
			
			sw.WriteLine(@"<cdoc>");
			sw.WriteLine("&cdoc;");
			sw.WriteLine("</cdoc>");
			
			sw.WriteLine("<details id=\""+model.InvoiceNumber+"\" type=\""+model.TYPE+"\" fileName=\""+XmlFormat.FormatForOutput(model.FileName)+"\" remoteFileName=\""+XmlFormat.FormatForOutput(model.RemoteFileName)+"\" subTotal=\""+model.SubTotal+"\" discount=\""+model.Discount+"\" discountSelection=\""+model.DiscountSelection+"\" customTax=\""+model.CustomTax+"\" ttlQty=\""+model.TotalInvCount+"\" tax=\""+model.Tax+"\" deposit=\""+model.Deposit+"\" shipping=\""+model.Shipping+"\" netTotal=\""+model.NetTotal+"\" notes=\""+XmlFormat.FormatForOutput(model.Notes)+"\" date=\""+DateUtil.GetNow()+"\" poNumber=\""+XmlFormat.FormatForOutput(model.PoNumber)+"\" />");
			
			// The customer element is written only when the model has a customer.
			if(!(null==model.Customer))
			{
				CustomerDto cd = model.Customer;
				sw.WriteLine("<customer name=\""+XmlFormat.FormatForOutput(cd.Name)+"\" phone=\""+XmlFormat.FormatForOutput(cd.Phone)+"\" fax=\""+XmlFormat.FormatForOutput(cd.Fax)+"\" address=\""+XmlFormat.FormatForOutput(cd.Address)+"\" address2=\""+XmlFormat.FormatForOutput(cd.Address2)+"\" shipToCompany=\""+XmlFormat.FormatForOutput(cd.ShipToCompany)+"\" shipToAddress=\""+XmlFormat.FormatForOutput(cd.ShipToAddress)+"\" shipToAddress2=\""+XmlFormat.FormatForOutput(cd.ShipToAddress2)+"\" />");
			}
			
			foreach (InvoiceRow ir in model)
			{
				double avgPiece=0.0;
				double avgExt=0.0;

				// Rows with no entry in the averages table are written with averages of 0.0.
				if(avgs.Contains(ir.Id))
				{                             
					InvAvgDto avgDto=(InvAvgDto)avgs[ir.Id];
					avgPiece=avgDto.Piece;
					avgExt=avgDto.Extended;
				}

				// The start tag is left open here so that the branch below either closes it with
				// children or makes it self-closing.
				sw.WriteLine("<invoice-item id=\""+ir.Id+"\" type=\""+ir.Type+"\" link=\""+ir.Link+"\" style=\""+XmlFormat.FormatForOutput(ir.Style)+"\" description=\""+XmlFormat.FormatForOutput(ir.Description)+"\" color=\""+XmlFormat.FormatForOutput(ir.Color)+"\" specificColor=\""+XmlFormat.FormatForOutput(ir.SpecificColor)+"\" supplier=\""+XmlFormat.FormatForOutput(ir.Supplier)+"\" position=\""+XmlFormat.FormatForOutput(ir.Position)+"\" printSize=\""+XmlFormat.FormatForOutput(ir.PrintSize)+"\" imagePath=\""+XmlFormat.FormatForOutput(ir.ImagePath)+"\" imagePosition=\""+ir.ImagePosition+"\" xs=\""+ir.XS+"\" s=\""+ir.S+"\" m=\""+ir.M+"\" l=\""+ir.L+"\" xl=\""+ir.XL+"\" xxl=\""+ir.XXL+"\" xxxl=\""+ir.XXXL+"\" xxxxl=\""+ir.XXXXL+"\" xxxxxl=\""+ir.XXXXXL+"\" other=\""+XmlFormat.FormatForOutput(ir.Other)+"\" otherQty=\""+ir.OtherQty+"\" totalQty=\""+ir.TotalQty+"\" markup=\""+ir.Markup+"\" piecePrice=\""+ir.PiecePrice+"\" extPrice=\""+ir.ExtendedPrice+"\" avgPiece=\""+avgPiece+"\" avgExt=\""+avgExt+"\" pricing=\""+ir.Pricing+"\" customMarkup=\""+ir.CustomMarkup+"\" customPiecePrice=\""+ir.CustomPiecePrice+"\" customConfigQty=\""+ir.CustomConfigQty+"\" customPrintPrice=\""+ir.CustomPrintPrice+"\" customEmbPrice=\""+ir.CustomEmbPrice+"\" isSpecial=\""+ir.IsSpecial+"\" ");
				
				// A row with chooser data gets its print styles and chooser rows as child elements
				// and an explicit closing tag.
				if(!(null == ir.ChooserModel))
				{
					sw.Write(">");
					foreach (PrintStyle ps in ir.SelectedStyles)
					{
						sw.WriteLine("<print-style id=\""+ps.Id+"\" style=\""+XmlFormat.FormatForOutput(ps.Style)+"\" print=\""+(ps.Print)+"\" qty=\""+ps.Qty+"\" customQty=\""+ps.CustomQty+"\" comments=\""+XmlFormat.FormatForOutput(ps.Comments)+"\" ");
						sw.Write("/>");
					}
					int ix = 0;
					// ix walks CustomColor in step with the chooser rows, so the row needs at
					// least as many custom colors as chooser rows; the first chooser row takes
					// CustomColor[0].
					foreach (ChooserRow cr in ir.ChooserModel)
					{
						sw.WriteLine("<chooser-item chooser=\""+cr.Chooser+"\" A=\"" + ir.CustomColor[ix].A + "\" R=\"" + ir.CustomColor[ix].R + "\" G=\"" + ir.CustomColor[ix].G + "\" B=\"" + ir.CustomColor[ix].B + "\" ink=\""+XmlFormat.FormatForOutput(cr.Ink)+"\" inkType=\""+XmlFormat.FormatForOutput(cr.InkType)+"\" screenNumber=\""+XmlFormat.FormatForOutput(cr.ScreenNumber)+"\" meshCount=\""+XmlFormat.FormatForOutput(cr.MeshCount)+"\" flash=\""+cr.Flash+"\" comments=\""+XmlFormat.FormatForOutput(cr.Comments)+"\" ");
						sw.Write("/>");
						ix++;
					}
					sw.WriteLine("</invoice-item>");		
				}
				else
				{
					// Without chooser data the open tag is closed as an empty element and the line
					// is ended by hand, since Write adds no newline.
					sw.Write("/>");
					sw.Write(sw.NewLine);
				}
			}
			
			sw.WriteLine("<job-date day=\""+model.JobDateDay+"\" month=\""+model.JobDateMonth+"\" year=\""+model.JobDateYear+"\" />");
			sw.WriteLine("<due-date day=\""+model.DueDateDay+"\" month=\""+model.DueDateMonth+"\" year=\""+model.DueDateYear+"\" />");
			sw.WriteLine("<schedule-date day=\""+model.ScheduleDay+"\" month=\""+model.ScheduleMonth+"\" year=\""+model.ScheduleYear+"\" />");

			sw.WriteLine("<workflow wfOrder=\""+model.WfOrder+"\" wfPurchase=\""+model.WfPurchase+"\" wfArtwork=\""+model.WfArtwork+"\" wfArtworkAppr=\""+model.WfArtworkAppr+"\" wfStock=\""+model.WfStock+"\" wfOrderCmpl=\""+model.WfOrderCmpl+"\" wfContact=\""+model.WfContact+"\" />");
			
			sw.WriteLine("</invoice>");
			sw.Close();

			// Returns true once the file has been written.
			return true;
		}
	}
}
