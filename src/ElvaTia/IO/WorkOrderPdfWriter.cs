/*
 * Renders a landscape A4 work order PDF for an invoice or quote model into the pdf folder beside
 * the executable, and returns that file's path. Write lays the content out top to bottom: a
 * three-column header table with the company logo and a title and date block, then an optional
 * customer block, then a quantity and description table of the model's rows, then a notes table
 * with the art notes and an optional art image. Company data comes from CompanyCache, and images
 * are read from the resources\company and art folders under the exe path. The document and file
 * stream are closed in the finally block whether layout succeeds or fails.
 */
using System;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ObvoVan.Dto;
using ObvoVan.IO;
using ElvaTia.Model;
using ElvaTia.Bean;
using ElvaTia.Utils;
namespace ElvaTia.IO
{
    public class WorkOrderPdfWriter
    {
        public WorkOrderPdfWriter()
        {
        }
  
        /// <summary>
        /// Builds the work order PDF for one invoice or quote and returns its path. A
        /// DocumentException or IOException that stops the layout goes to the caller.
        /// </summary>
        public string Write(InvoiceModel model)
        {
            // The file name prefix depends on order type: an invoice gets "invWo" and any other
            // type gets "qteWo". For example, invoice order number 42 gives pdf\invWo42.pdf.
            string path = DirInfo.GetExePath() + "pdf\\";
            if (model.OrderType == InvoiceModel.INVOICE)
            {
                path += "invWo" + model.OrderNumber + ".pdf";
            }
            else
            {
                path += "qteWo" + model.OrderNumber + ".pdf";
            }
        
            CompanyDto company = CompanyCache.GetCompany();
            Font headerFont = new Font(Font.HELVETICA, 12, Font.BOLDITALIC);
            Font normalFont = new Font(Font.HELVETICA, 9, Font.BOLDITALIC);
            // Rotate swaps the A4 width and height, so pages are landscape.
            Document doc = new Document(PageSize.A4.Rotate());
            // FileMode.Create truncates an existing file of the same name, so writing an order
            // again replaces its earlier PDF.
            FileStream fs = new FileStream(path, FileMode.Create);

                                         
            Table mainTable;
            try
            {
                // The writer must be bound to the document before Open, so that everything added
                // afterwards is written to fs.
                PdfWriter.GetInstance(doc, fs);
                doc.Open();

                // Table widths of 100 are percentages of the usable page width.
                mainTable = new Table(3);
                mainTable.Width = 100;
                mainTable.BorderWidth = 0;
                mainTable.Cellpadding = 0;
                mainTable.Cellspacing = 1;
                // Any failure loading the logo is swallowed and no logo cell is added, so the
                // title and date block then fills the first column instead.
                try 
                {
                    Image logo = Image.GetInstance(DirInfo.GetExePath()+"resources\\company\\"+company.ImageName);
                    Cell logoCell = new Cell(logo);
                    logoCell.BorderWidth = 0;
                    mainTable.AddCell(logoCell);
                } catch (Exception) { }                 

                Table headTable = new Table(1);
                headTable.BorderWidth = 0;
                headTable.Cellpadding = 0;
                headTable.Cellspacing = 1;
                Chunk title = null;
                if (model.OrderType == InvoiceModel.INVOICE)
                    title = new Chunk("Work Order # "+model.OrderNumber, headerFont);
                else
                    title = new Chunk("Work Order # "+model.OrderNumber, headerFont);
                Cell titleCell = new Cell(title);
                titleCell.BorderWidth = 0;
                headTable.AddCell(titleCell);

                // The date cell shows the current date text from DateUtil at the time of writing,
                // not a date stored on the model.
                Cell dateCell = new Cell(DateUtil.GetNow());
                dateCell.BorderWidth = 0;
                headTable.AddCell(dateCell);

                Cell headTableCell = new Cell(headTable);
                mainTable.AddCell(headTableCell);
                doc.Add(mainTable);
                                
                CustomerDto customer = model.Customer;
               
                // The whole customer block is skipped when there is no customer. Inside it, Name,
                // Address and Address2 are each added only when not null, so missing fields leave
                // no blank lines.
                if (null != customer)
                {

                    Table custTable = new Table(3);
                    custTable.Width = 100;
                    custTable.BorderWidth = 0;
                    custTable.Cellpadding = 0;
                    custTable.Cellspacing = 1;

                 
                    Table infoTable = new Table(1);
                    infoTable.BorderWidth = 0;
                    infoTable.Cellpadding = 0;
                    infoTable.Cellspacing = 1;


                    Chunk custTag = new Chunk("Customer:", headerFont);
                    Cell custTagCell = new Cell(custTag);
                    custTagCell.BorderWidth = 0;
                    infoTable.AddCell(custTagCell);

                  

                    if (null != customer.Name)
                    {
                        Cell custNameCell = new Cell(customer.Name);
                        custNameCell.BorderWidth = 0;
                        infoTable.AddCell(custNameCell);
                    }

                    if (null != customer.Address)
                    {
                        Cell custAddressCell = new Cell(customer.Address);
                        custAddressCell.BorderWidth = 0;
                        infoTable.AddCell(custAddressCell);
                    }

                    if (null != customer.Address2)
                    {
                        Cell custAddress2Cell = new Cell(customer.Address2);
                        custAddress2Cell.BorderWidth = 0;
                        infoTable.AddCell(custAddress2Cell);
                    }
                    Cell infoTableCell = new Cell(infoTable);
                    custTable.AddCell(infoTableCell);

               
                    doc.Add(custTable);
                }

                // The empty paragraph separates the header blocks from the line table.
                doc.Add(new Paragraph(""));

                Table lineTable = new Table(2);
                lineTable.BorderWidth = 1;
                lineTable.Cellpadding = 1;
                lineTable.Cellspacing = 0;
                lineTable.Width = 100;
         
                Chunk qtyHead = new Chunk("Qty", headerFont);
                Cell qtyHeadCell = new Cell(qtyHead);
                qtyHeadCell.Header = true;
                qtyHeadCell.BorderWidth = 0;
                qtyHeadCell.Colspan = 1;
                lineTable.AddCell(qtyHeadCell);

                Chunk descriptionHead = new Chunk("Description", headerFont);
                Cell descriptionHeadCell = new Cell(descriptionHead);
                descriptionHeadCell.BorderWidth = 0;
                descriptionHeadCell.Colspan = 1;
                lineTable.AddCell(descriptionHeadCell);
                
                // Rows with a quantity of zero or less are left out. The description joins
                // Category and Type and adds dimensions only when Width is positive. For example,
                // Category "Banner", Type "Vinyl", Width 24 and Height 36 give: Banner Vinyl 24" x
                // 36". Height is printed whenever Width is positive, even if Height is zero.
                foreach (InvoiceBean bean in model.Rows)
                {
                    
                    if (bean.Qty > 0)
                    {
                        Chunk qtyLineText = new Chunk(bean.Qty.ToString());
                        Cell cell = new Cell(qtyLineText);
                        lineTable.AddCell(cell);

                        string desc = "" + bean.Category + " " + bean.Type + " ";
                        if (bean.Width > 0) desc += bean.Width + "\" x " + bean.Height + "\"";
                        Chunk descriptionLineText = new Chunk(desc);
                        Cell descTextCell = new Cell(descriptionLineText);
                        lineTable.AddCell(descTextCell);

                      
                    }
                }

                doc.Add(lineTable);


                Table notesTable = new Table(1);
                notesTable.Width = 100;
                notesTable.BorderWidth = 0;
                notesTable.Cellpadding = 0;
                notesTable.Cellspacing = 2;
                Chunk notesTitle = new Chunk("Notes:");
                Cell notesTitleCell = new Cell(notesTitle);
                notesTitleCell.BorderWidth = 0;
                notesTable.AddCell(notesTitleCell);

                // ArtNotes is placed as given, under the "Notes:" label.
                Chunk notesText = new Chunk(model.ArtNotes);
                Cell notesTextCell = new Cell(notesText);
                notesTextCell.BorderWidth = 0;
                notesTable.AddCell(notesTextCell);

                // The art image is added only when its path is non-blank. A failure loading it is
                // not caught here: an IOException is logged and rethrown below, and any other
                // exception passes through the finally block.
                if (model.ArtImagePath != null && !model.ArtImagePath.Trim().Equals(""))
                {
                    Image art = Image.GetInstance(DirInfo.GetExePath() + "art\\" + model.ArtImagePath);
                    // Scaling happens only when the image is wider than portrait A4 (595 points).
                    // ScaleToFit keeps the aspect ratio within 595 by 842 points, so a 1190 by 400
                    // image becomes 595 by 200.
                    if (art.Width > PageSize.A4.Width)
                    {
                        art.ScaleToFit(PageSize.A4.Width, PageSize.A4.Height);
                    }
  
                    Cell artImageCell = new Cell(art);
                    artImageCell.BorderWidth = 0;
                    notesTable.AddCell(artImageCell);
                }

                doc.Add(notesTable);

            } catch (DocumentException de) {
                Console.Error.WriteLine(de.Message);
                throw;
            } catch (IOException ioe) {
                Console.Error.WriteLine(ioe.Message);
                throw;
            } finally {
                // The document is closed before the stream so the writer can flush the PDF's
                // closing structure into fs while it is still open.
                doc.Close();
                fs.Close();
            }
                                               
            return path;
        }
    }
}
