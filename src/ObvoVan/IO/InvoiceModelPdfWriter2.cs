/*
 * Renders an invoice or quote model to a PDF file with iTextSharp's Table API and returns the
 * file's path. Write builds the document from top to bottom: a three-column header of logo,
 * company block and document number, then optional Bill To and Ship To blocks, the line-item table
 * from BuildItems, a notes-and-totals footer, and an agreement and signature area. When the model
 * has images, a new page of artwork follows. Company data comes from CompanyCache and the paid
 * status from InvoiceDetailCache, and both methods share the static fonts. The document must be
 * opened before any table is added and closed before the file stream, and the finally block keeps
 * that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

using ObvoVan.Dto;
using ObvoVan.Model;
using ObvoVan.Utils;

namespace ObvoVan.IO
{
    public class InvoiceModelPdfWriter2
    {
        /// <summary>
        /// Shared Helvetica fonts used by both methods: f12 for headings and column titles, f9 for
        /// labels, f8n for data text, and the red f12nr for the Paid stamp.
        /// </summary>
        private static iTextSharp.text.Font f12 = new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 12, iTextSharp.text.Font.BOLDITALIC);
        private static iTextSharp.text.Font f9 = new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 9, iTextSharp.text.Font.BOLDITALIC);
        private static iTextSharp.text.Font f8 = new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 8, iTextSharp.text.Font.BOLDITALIC);
        private static iTextSharp.text.Font f8n = new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 8, iTextSharp.text.Font.NORMAL);
        private static iTextSharp.text.Font f6n = new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 6, iTextSharp.text.Font.NORMAL);

        private static iTextSharp.text.Font f12nr = new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 12, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Red);

        public InvoiceModelPdfWriter2()
        {
            
        }

        /// <summary>
        /// Writes the model to a PDF and returns the file's path. Failures creating the file, and
        /// document or IO errors while building it, reach the caller. Failures loading images or
        /// the paid status are swallowed and only leave those parts out.
        /// </summary>
        public string Write(InvoiceModel model) 
        {            
            // The folder is joined directly onto DirInfo.GetExePath(), with no separator inserted
            // between them.
            string file = DirInfo.GetExePath() + "records\\pdf\\";
            // Invoices and quotes differ here only by prefix: invoice number 1042 writes
            // inv1042.pdf, and any other TYPE writes qte1042.pdf.
            if (model.TYPE == InvoiceModel.INVOICE)
            {
                file = file + "inv" + model.InvoiceNumber + ".pdf";
            }
            else
            {
                file = file + "qte" + model.InvoiceNumber + ".pdf";
            }
            // Company details are read once and used for the logo, the company block and the
            // agreement text.
            CompanyDto cDto = CompanyCache.GetCompany();

            // step 1: creation of a document-object
            Document document = new Document();
            FileStream fileOutputStream = null;
            // FileMode.Create replaces an existing file of the same name, so regenerating a number
            // overwrites its earlier PDF. If the file can't be created, for example when
            // records\pdf does not exist, the exception is rethrown before any PDF work starts.
            try
            {
                fileOutputStream = new FileStream(file, FileMode.Create);
            }
            catch (Exception)
            {
                if (fileOutputStream != null)
                {
                    fileOutputStream.Close();
                }
                throw;
            }
            // step 2: creation of the writer


            try
            {
                // Binds the document to the file stream, so content added after Open is written
                // through it.
                PdfWriter.GetInstance(document, fileOutputStream);

                // Open must come before any Add. Tables are built after this call and added as
                // each is finished.
                document.Open();

                // The top header row has three columns, filled left to right with the logo, the
                // company block and the number block. If the logo fails to load, no cell is added,
                // so the other two blocks shift one column left.
                Table ptable = new Table(3);
                ptable.Width = 100f;
                ptable.BorderWidth = 0;
                ptable.Cellpadding = 0;
                ptable.Cellspacing = 1;

                #region logo
                Image gif;
                try
                {
                    // The logo path is relative to the executable folder. Only the width is
                    // tested. An image wider than A8 is shrunk to fit A8 with its aspect ratio
                    // kept, so 600 by 300 becomes 148 by 74. A narrow but tall image is left at
                    // full size.
                    gif = Image.GetInstance(DirInfo.GetExePath() + cDto.ImagePath);

                    if (gif.Width > PageSize.A8.Width)
                    {
                        gif.ScaleToFit(PageSize.A8.Width, PageSize.A8.Height);
                    }
                    
                    Cell cellLogoImage = new Cell(gif);
                    cellLogoImage.BorderWidth = 0;
                    ptable.AddCell( cellLogoImage);
                    
                }
                catch (Exception e)
                {
                    // Any load failure is printed to the console and the logo is skipped, rather
                    // than failing the whole PDF.
                    Console.WriteLine(e.ToString());
                }
                #endregion logo

                #region company
                Table ptableComp = new Table(1);
                ptableComp.BorderWidth = 0;
                ptableComp.Cellpadding = 0;
                ptableComp.Cellspacing = 1;

                // The name and phone share the first line, and with no phone only the name shows.
                // Address and Address2 are added without a null check, unlike the customer fields
                // below.
                string comLn0 = cDto.Name;
                if (cDto.Phone != null)
                {
                    comLn0 = comLn0 + " " + cDto.Phone;
                }

                Chunk comLn0Chunk = new Chunk(comLn0, f9);
                Cell comLn0Cell = new Cell(comLn0Chunk);
                comLn0Cell.BorderWidth = 0;
                ptableComp.AddCell(comLn0Cell);

                Chunk comLn1Chunk = new Chunk(cDto.Address, f8n);
                Cell comLn1Cell = new Cell(comLn1Chunk);
                comLn1Cell.BorderWidth = 0;
                ptableComp.AddCell(comLn1Cell);

                Chunk comLn2Chunk = new Chunk(cDto.Address2, f8n);
                Cell comLn2Cell = new Cell(comLn2Chunk);
                comLn2Cell.BorderWidth = 0;
                ptableComp.AddCell(comLn2Cell);

                // The single-column company table becomes one cell of the header row.
                Cell companyCell = new Cell(ptableComp);

                ptable.AddCell(companyCell);
                #endregion company
                
                #region inv #
                Table ptable2 = new Table(1);
                ptable2.BorderWidth = 0;
                ptable2.Cellpadding = 0;
                ptable2.Cellspacing = 1;                

                // The heading text uses the same TYPE test as the file name.
                Chunk invHeader = null;
                if (model.TYPE == InvoiceModel.INVOICE)
                {
                    invHeader = new Chunk("Invoice # " + model.InvoiceNumber, f12);
                }
                else
                {
                    invHeader = new Chunk("Quote # " + model.InvoiceNumber, f12);
                }
                Cell invHeaderCell = new Cell(invHeader);
                invHeaderCell.BorderWidth = 0;
                ptable2.AddCell(invHeaderCell);

                // The date comes from DateUtil.GetNow() at write time, not from the model, and
                // uses the cell's default font.
                Cell datehdrCell = new Cell(DateUtil.GetNow());
                datehdrCell.BorderWidth = 0;
                ptable2.AddCell(datehdrCell);

                // The PO line appears only for a PoNumber that is neither null nor empty.
                if (model.PoNumber != null && !model.PoNumber.Equals(""))
                {
                    string poNumber = "PO# : " + model.PoNumber;
                    Chunk poNumberHdr = new Chunk(poNumber, f9);
                    Cell poNumberHdrCell = new Cell(poNumberHdr);
                    poNumberHdrCell.BorderWidth = 0;
                    ptable2.AddCell(poNumberHdrCell);
                }
                // The Paid stamp is considered only for invoices. Any exception during the lookup
                // is swallowed, including the one raised when the detail is null for an unknown
                // number, so the PDF is still written without the stamp.
                try
                {
                    if (model.TYPE == InvoiceModel.INVOICE)
                    {
                        InvoiceDetailDto idd = InvoiceDetailCache.GetInvoiceDetail(model.InvoiceNumber);
                        if (idd.Paid == true)
                        {
                            Chunk paidstampedHdr = new Chunk("Paid", f12nr);
                            Cell paidstampedHdrCell = new Cell(paidstampedHdr);
                            paidstampedHdrCell.BorderWidth = 0;
                            ptable2.AddCell(paidstampedHdrCell);
                        }
                    }    
                }
                catch (Exception) {}
                
                Cell cell2 = new Cell(ptable2);
                ptable.AddCell(cell2);
                #endregion

                // The header row is added before the customer block, so it sits at the top of the
                // first page.
                document.Add(ptable);

                #region customer detail
                // The whole Bill To and Ship To block is left out when the model has no customer.
                CustomerDto cus = model.Customer;
                if (cus != null)
                {
                    // This table has three columns, but only two cells are added to it, Bill To
                    // and then Ship To, so the third column stays empty.
                    Table ptable3 = new Table(3);
                    ptable3.Width = 100f;
                    ptable3.BorderWidth = 0;
                    ptable3.Cellpadding = 0;
                    ptable3.Cellspacing = 1;

                    Table ptable4 = new Table(1);
                    ptable4.BorderWidth = 0;
                    ptable4.Cellpadding = 0;
                    ptable4.Cellspacing = 1;

                    Chunk cuscompHdr = new Chunk("Bill To:", f9);
                    Cell cuscompHdrCell = new Cell(cuscompHdr);
                    cuscompHdrCell.BorderWidth = 0;
                    ptable4.AddCell(cuscompHdrCell);

                    // Each customer line is added only when it is non-null, so missing fields
                    // collapse instead of leaving blank lines. An empty string still adds a line.
                    if (cus.Name != null)
                    {
                        Chunk cuscomp = new Chunk(cus.Name, f8n);
                        Cell cuscompCell = new Cell(cuscomp);
                        cuscompCell.BorderWidth = 0;
                        ptable4.AddCell(cuscompCell);
                    }


                    if (cus.Address != null)
                    {
                        Chunk cusaddress = new Chunk(cus.Address, f8n);
                        Cell cusaddressCell = new Cell(cusaddress);
                        cusaddressCell.BorderWidth = 0;
                        ptable4.AddCell(cusaddressCell);
                    }

                    if (cus.Address2 != null)
                    {
                        Chunk cusaddress2 = new Chunk(cus.Address2, f8n);
                        Cell cusaddress2Cell = new Cell(cusaddress2);
                        cusaddress2Cell.BorderWidth = 0;
                        ptable4.AddCell(cusaddress2Cell);
                    }

                    if (cus.Phone != null)
                    {
                        Chunk cusphone = new Chunk(cus.Phone, f8n);
                        Cell cusphoneCell = new Cell(cusphone);
                        cusphoneCell.BorderWidth = 0;
                        ptable4.AddCell(cusphoneCell);
                    }

                    // Ship To lists the company and two address lines, with no phone line.
                    Table ptable5 = new Table(1);
                    ptable5.BorderWidth = 0;
                    ptable5.Cellpadding = 0;
                    ptable5.Cellspacing = 1;

                    Chunk stcompHdr = new Chunk("Ship To:", f9);
                    Cell stcompHdrCell = new Cell(stcompHdr);
                    stcompHdrCell.BorderWidth = 0;
                    ptable5.AddCell(stcompHdrCell);

                    if (cus.ShipToCompany != null)
                    {
                        Chunk shiptocompany = new Chunk(cus.ShipToCompany, f8n);
                        Cell shiptocompanyCell = new Cell(shiptocompany);
                        shiptocompanyCell.BorderWidth = 0;
                        ptable5.AddCell(shiptocompanyCell);
                    }


                    if (cus.ShipToAddress != null)
                    {
                        Chunk shiptoaddress = new Chunk(cus.ShipToAddress, f8n);
                        Cell shiptoaddressCell = new Cell(shiptoaddress);
                        shiptoaddressCell.BorderWidth = 0;
                        ptable5.AddCell(shiptoaddressCell);
                    }

                    if (cus.ShipToAddress2 != null)
                    {
                        Chunk shiptoaddress2 = new Chunk(cus.ShipToAddress2, f8n);
                        Cell shiptoaddress2Cell = new Cell(shiptoaddress2);
                        shiptoaddress2Cell.BorderWidth = 0;
                        ptable5.AddCell(shiptoaddress2Cell);
                    }


                    Cell cell1 = new Cell(ptable4);
                    ptable3.AddCell(cell1);
                    Cell cell = new Cell(ptable5);
                    ptable3.AddCell(cell);

                    document.Add(ptable3);
                }
                #endregion

               
                // An empty paragraph is placed between the customer block and the item table.
                document.Add(new Paragraph(""));
                
                // BuildItems returns the finished 12-column line-item table, which is added here
                // between the customer block and the footer.
                document.Add(BuildItems(model));

                #region footer
                // The footer row has two columns: notes on the left and totals on the right.
                Table ptable28 = new Table(2);
                ptable28.Width = 100f;
                ptable28.BorderWidth = 0;
                ptable28.Cellpadding = 0;
                ptable28.Cellspacing = 1;

                // Fifty columns with one cell spanning all 50 give a single full-width notes cell.
                // A null Notes concatenates as an empty string, so only "Notes: " is printed.
                Table ptableSummary1 = new Table(50);
                ptableSummary1.BorderWidth = 0;
                ptableSummary1.Width = 100f;

                Chunk notes = new Chunk("Notes: " + model.Notes, f8n);
                Cell notesCell = new Cell(notes);
                notesCell.Colspan = 50;
                notesCell.BorderWidth = 0;
                ptableSummary1.AddCell(notesCell);
                

                Cell ptableSummary1Cell = new Cell(ptableSummary1);
                ptableSummary1Cell.BorderWidth = 0;
                ptable28.AddCell(ptableSummary1Cell);


                // This table holds label and value pairs, both right-aligned, and each pair of
                // AddCell calls below fills one row. AutoFillEmptyCells pads any incomplete row
                // with empty cells.
                Table ptableSummary2 = new Table(2);
                ptableSummary2.Width = 100f;
                ptableSummary2.BorderWidth = 0;
                ptableSummary2.AutoFillEmptyCells = true;                

                Chunk subt = new Chunk("SubTotal: ", f9);               
                Cell subtCell = new Cell(subt);
                subtCell.BorderWidth = 0;
                subtCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                ptableSummary2.AddCell(subtCell);

                Chunk subtval = new Chunk(CurrencyFormat.StripDollarSignStr(model.SubTotal), f8n);
                Cell subtvalCell = new Cell(subtval);
                subtvalCell.BorderWidth = 0;
                subtvalCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                ptableSummary2.AddCell(subtvalCell);

                // The Discount row appears only when the discount is positive. A DiscountSelection
                // of 0 prints a whole-number percent truncated by the int cast, so 12.75 shows as
                // "12%". Any other selection prints the discount as a currency amount.
                if (model.Discount > 0)
                {
                    Chunk dist = new Chunk("Discount: ", f9);
                    Cell distCell = new Cell(dist);
                    distCell.BorderWidth = 0;
                    distCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    ptableSummary2.AddCell(distCell);

                    string disttxt = "";
                    if (model.DiscountSelection == 0)
                    {
                        disttxt = (int)model.Discount + "%";                        
                    }
                    else
                    {
                        disttxt = CurrencyFormat.StripDollarSignStr(model.Discount);
                    }


                    Chunk distval = new Chunk(disttxt, f8n);
                    Cell distvalCell = new Cell(distval);
                    distvalCell.BorderWidth = 0;
                    distvalCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    ptableSummary2.AddCell(distvalCell);
                }

                // Tax is always printed, even when it is zero, unlike Deposit and Shipping.
                Chunk tax = new Chunk("Tax: ", f9);
                Cell taxCell = new Cell(tax);
                taxCell.BorderWidth = 0;
                taxCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                ptableSummary2.AddCell(taxCell);

                Chunk taxval = new Chunk(CurrencyFormat.StripDollarSignStr(model.Tax), f8n);
                Cell taxvalCell = new Cell(taxval);
                taxvalCell.BorderWidth = 0;
                taxvalCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                ptableSummary2.AddCell(taxvalCell);

                // The Deposit row, and the Shipping row below it, appear only for values above
                // zero.
                if (model.Deposit > 0)
                {
                    Chunk dep = new Chunk("Deposit: ", f9);
                    Cell depCell = new Cell(dep);
                    depCell.BorderWidth = 0;
                    depCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    ptableSummary2.AddCell(depCell);

                    Chunk depval = new Chunk(CurrencyFormat.StripDollarSignStr(model.Deposit), f8n);
                    Cell depvalCell = new Cell(depval);
                    depvalCell.BorderWidth = 0;
                    depvalCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    ptableSummary2.AddCell(depvalCell);
                }

                if (model.Shipping > 0)
                {
                    Chunk ship = new Chunk("Shipping: ", f9);
                    Cell shipCell = new Cell(ship);
                    shipCell.BorderWidth = 0;
                    shipCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    ptableSummary2.AddCell(shipCell);

                    Chunk shipval = new Chunk(CurrencyFormat.StripDollarSignStr(model.Shipping), f8n);
                    Cell shipvalCell = new Cell(shipval);
                    shipvalCell.BorderWidth = 0;
                    shipvalCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    ptableSummary2.AddCell(shipvalCell);
                }

                // NetTotal is printed from the model as it is, and no total is computed in this
                // method.
                Chunk net = new Chunk("NetTotal: ", f9);
                Cell netCell = new Cell(net);
                netCell.BorderWidth = 0;
                netCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                ptableSummary2.AddCell(netCell);

                Chunk netval = new Chunk(CurrencyFormat.StripDollarSignStr(model.NetTotal), f8n);
                Cell netvalCell = new Cell(netval);
                netvalCell.BorderWidth = 0;
                netvalCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                ptableSummary2.AddCell(netvalCell);

                Cell ptableSummary2Cell = new Cell(ptableSummary2);
                ptableSummary2Cell.BorderWidth = 0;
                ptable28.AddCell(ptableSummary2Cell);            

                document.Add(ptable28);

                // The agreement and signature area is a single column: the company's agreement
                // text, two empty cells as spacing, then the "Signature:" and "Date:" labels.
                Table ptable30 = new Table(1);
                ptable30.Width = 100;
                ptable30.BorderWidth = 0;
                ptable30.Cellpadding = 0;
                ptable30.Cellspacing = 2;

                Chunk pagr = new Chunk(cDto.Agree, f8n);
                Cell paCell = new Cell(pagr);
                paCell.BorderWidth = 0;
                ptable30.AddCell(paCell);

                // Two cells with empty text act as blank lines before the signature labels.
                for (int v = 0; v < 2; v++)
                {
                    Chunk paBR = new Chunk("", f8n);
                    Cell paBRCell = new Cell(paBR);
                    paBRCell.BorderWidth = 0;
                    ptable30.AddCell(paBRCell);
                }

                Chunk sign = new Chunk("Signature:", f9);
                Cell signCell = new Cell(sign);
                signCell.BorderWidth = 0;
                ptable30.AddCell(signCell);

                Chunk d8 = new Chunk("Date:", f9);
                Cell d8Cell = new Cell(d8);
                d8Cell.BorderWidth = 0;
                ptable30.AddCell(d8Cell);

                document.Add(ptable30);
                #endregion footer

                


                if (model.HasImages() == true)
                {
                    // The artwork starts on a new page, after the footer.
                    document.NewPage();
                    document.Add(new Paragraph(""));

                    Table ptable50 = new Table(1);
                    ptable50.Width = 100;
                    ptable50.BorderWidth = 0;
                    ptable50.Cellpadding = 2;
                    ptable50.Cellspacing = 2;

                    // Only Printing and Embroidery rows with a non-empty ImagePath get an entry.
                    // Type is compared case-sensitively.
                    foreach (InvoiceRow row in model)
                    {
                        if (row.Type.Equals("Printing") || row.Type.Equals("Embroidery"))
                        {
                            if (row.ImagePath != null && !row.ImagePath.Equals(""))
                            {
                                Image gif50 = null;
                                try
                                {
                                    // This uses the same executable-relative path and A8 width
                                    // test as the logo. A load failure leaves gif50 null.
                                    gif50 = Image.GetInstance(DirInfo.GetExePath() + row.ImagePath);
                                    if (gif50.Width > PageSize.A8.Width)
                                    {
                                        gif50.ScaleToFit(PageSize.A8.Width, PageSize.A8.Height);
                                    }                                    
                                }
                                catch (Exception) { }

                                // The description is added even when the image failed to load, so
                                // the entry still names the item. It uses the default font, not
                                // one of the static fonts.
                                Chunk desc50 = new Chunk(row.Description);
                                Cell desc50Cell = new Cell(desc50);
                                desc50Cell.BorderWidth = 0;
                                ptable50.AddCell(desc50Cell);

                                if (gif50 != null)
                                {
                                    try
                                    {
                                        Cell gif50Cell = new Cell(gif50);
                                        gif50Cell.BorderWidth = 0;
                                        ptable50.AddCell(gif50Cell);
                                    }
                                    catch (Exception)
                                    {
                                        //sometimes it doesnt like a gif - skip it
                                    }
                                }
                            }
                        }
                    }                    
                    // The table is added even when no row qualified, and in that case it has no
                    // cells.
                    document.Add(ptable50);
                }

            }
            catch (DocumentException de)
            {
                // A document or IO error goes to standard error and on to the caller.
                Console.Error.WriteLine(de.Message);
                throw;
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
                throw;
            }
            finally
            {
                // The document is closed first so the writer can finish the PDF into the stream,
                // and then the stream is closed. This runs on success and on any exception,
                // including those the catches above do not handle.
                document.Close();
                fileOutputStream.Close();
            }
            // Returns the full path built at the start of the method.
            return file;
        }


        /// <summary>
        /// Builds the 12-column line-item table. The header spans 1+1+5+2+1+1+1 add up to 12, and
        /// every data line uses the same spans, so each line fills exactly one table row. Rows with
        /// a null or empty Style are skipped in both passes. Inventory rows come first, then all
        /// other rows, so the printed order groups rows by kind rather than following the model's
        /// order.
        /// </summary>
        public Table BuildItems(InvoiceModel model)
        {
            // model.Avg() is called before either loop reads the rows, and it must stay ahead of
            // both loops.
            model.Avg();

            Table ptable5 = new Table(12);
            ptable5.BorderWidth = 0;
            ptable5.Cellpadding = 1;
            ptable5.Cellspacing = 0;
            ptable5.Width = 100;


            // Column titles use the heading font. Piece and Ext are right-aligned to match the
            // numbers printed under them.
            Chunk d50 = new Chunk("Qty", f12);
            Cell c50 = new Cell(d50);
            c50.Header = true;
            c50.BorderWidth = 0;
            c50.Colspan = 1;
            ptable5.AddCell(c50);

            Chunk d51 = new Chunk("Style", f12);
            Cell c51 = new Cell(d51);
            c51.BorderWidth = 0;
            c51.Colspan = 1;
            ptable5.AddCell(c51);

            Chunk d52 = new Chunk("Description", f12);
            Cell c52 = new Cell(d52);
            c52.BorderWidth = 0;
            c52.Colspan = 5;
            ptable5.AddCell(c52);

            Chunk d53 = new Chunk("Size", f12);
            Cell c53 = new Cell(d53);
            c53.BorderWidth = 0;
            c53.Colspan = 2;
            ptable5.AddCell(c53);

            Chunk d55 = new Chunk("Color", f12);
            Cell c55 = new Cell(d55);
            c55.BorderWidth = 0;
            c55.Colspan = 1;
            ptable5.AddCell(c55);

            Chunk d57 = new Chunk("Piece", f12);
            Cell c57 = new Cell(d57);
            c57.HorizontalAlignment = Element.ALIGN_RIGHT;
            c57.BorderWidth = 0;
            c57.Colspan = 1;
            ptable5.AddCell(c57);

            Chunk d54 = new Chunk("Ext", f12);
            Cell c54 = new Cell(d54);
            c54.HorizontalAlignment = Element.ALIGN_RIGHT;
            c54.BorderWidth = 0;
            c54.Colspan = 1;
            ptable5.AddCell(c54);

            // First pass: each inventory row is expanded into one line per size detail. A row with
            // two size details, such as 3 of S and 5 of M, prints two lines that share style,
            // description and colour, each with its own quantity, size, piece price and extended
            // price.
            foreach (InvoiceRow inv in model)
            {
                if (inv.Style != null && !inv.Style.Equals(""))
                {
                    if (inv.Type.Equals("Inventory"))
                    {
                        IList sizeDetails = inv.GetSizeDetails();
                        foreach (LiSizeDto sizeDetail in sizeDetails)
                        {
                            Chunk d = new Chunk("" + sizeDetail.Qty, f8n);
                            Cell c = new Cell(d);
                            c.Colspan = 1;
                            ptable5.AddCell(c);

                            Chunk d2 = new Chunk(inv.Style, f8n);
                            Cell c2 = new Cell(d2);
                            c2.Colspan = 1;
                            ptable5.AddCell(c2);

                            Chunk d3 = new Chunk(inv.Description, f8n);
                            Cell c3 = new Cell(d3);
                            c3.Colspan = 5;
                            ptable5.AddCell(c3);

                            Chunk d4 = new Chunk(sizeDetail.Size, f8n);
                            Cell c4 = new Cell(d4);
                            c4.Colspan = 2;
                            ptable5.AddCell(c4);

                            // A specific colour takes precedence, so exactly one colour cell is
                            // added for this size entry, empty when neither colour is set.
                            bool colorAdded = false;
                            if (inv.SpecificColor != null && !inv.SpecificColor.Equals(""))
                            {
                                Chunk d5 = new Chunk(inv.SpecificColor, f8n);
                                Cell c5 = new Cell(d5);
                                c5.Colspan = 1;
                                ptable5.AddCell(c5);
                                colorAdded = true;
                            }
                            if (colorAdded == false)
                            {
                                Chunk d5 = new Chunk(inv.Color, f8n);
                                Cell c5 = new Cell(d5);
                                c5.Colspan = 1;
                                ptable5.AddCell(c5);
                            }

                            // Prices in this pass come from the size entry, not from the row.
                            Chunk d7 = new Chunk(CurrencyFormat.StripDollarSignStr(sizeDetail.PiecePrice), f8n);
                            Cell c7 = new Cell(d7);
                            c7.Colspan = 1;
                            c7.HorizontalAlignment = Element.ALIGN_RIGHT;
                            ptable5.AddCell(c7);

                            Chunk d6 = new Chunk(CurrencyFormat.StripDollarSignStr(sizeDetail.ExtendedPrice), f8n);
                            Cell c6 = new Cell(d6);
                            c6.Colspan = 1;
                            c6.HorizontalAlignment = Element.ALIGN_RIGHT;
                            ptable5.AddCell(c6);
                        }
                    }
                }
            }

            // Second pass: each non-inventory row with a Style prints one line. The Style and Size
            // columns show "---", and the quantity is the row's TotalQty, or empty when that is
            // null.
            foreach (InvoiceRow inv in model)
            {
                if (inv.Style != null && !inv.Style.Equals(""))
                {
                    if (inv.Type.Equals("Inventory") == false)
                    {
                        Chunk d = new Chunk(inv.TotalQty ?? "", f8n);
                        Cell c = new Cell(d);
                        c.Colspan = 1;
                        ptable5.AddCell(c);

                        Chunk d2 = new Chunk("---", f8n);
                        Cell c2 = new Cell(d2);
                        c2.Colspan = 1;
                        ptable5.AddCell(c2);

                        Chunk d3 = new Chunk(inv.Description, f8n);
                        Cell c3 = new Cell(d3);
                        c3.Colspan = 5;
                        ptable5.AddCell(c3);

                        Chunk d4 = new Chunk("---", f8n);
                        Cell c4 = new Cell(d4);
                        c4.Colspan = 2;
                        ptable5.AddCell(c4);

                        // The colour is SpecificColor if set, else Color if set, else "---".
                        // Exactly one colour cell is always added, which keeps the line at 12
                        // columns.
                        bool colorAdded = false;
                        if (inv.SpecificColor != null && !inv.SpecificColor.Equals(""))
                        {
                            Chunk d5 = new Chunk(inv.SpecificColor, f8n);
                            Cell c5 = new Cell(d5);
                            c5.Colspan = 1;
                            ptable5.AddCell(c5);
                            colorAdded = true;
                        }
                        if (inv.Color != null && !inv.Color.Equals("") && colorAdded == false)
                        {
                            Chunk d5 = new Chunk(inv.Color, f8n);
                            Cell c5 = new Cell(d5);
                            c5.Colspan = 1;
                            ptable5.AddCell(c5);
                            colorAdded = true;
                        }
                        if (colorAdded == false)
                        {
                            Chunk d5 = new Chunk("---", f8n);
                            Cell c5 = new Cell(d5);
                            c5.Colspan = 1;
                            ptable5.AddCell(c5);
                        }

                        // Prices in this pass come from the row itself.
                        Chunk d7 = new Chunk(CurrencyFormat.StripDollarSignStr(inv.PiecePrice), f8n);
                        Cell c7 = new Cell(d7);
                        c7.Colspan = 1;
                        c7.HorizontalAlignment = Element.ALIGN_RIGHT;
                        ptable5.AddCell(c7);

                        Chunk d6 = new Chunk(CurrencyFormat.StripDollarSignStr(inv.ExtendedPrice), f8n);
                        Cell c6 = new Cell(d6);
                        c6.Colspan = 1;
                        c6.HorizontalAlignment = Element.ALIGN_RIGHT;
                        ptable5.AddCell(c6);
                    }
                }
            }
            // The table is not added to any document here, so the caller decides where it is
            // placed.
            return ptable5;
        }
    }
}
