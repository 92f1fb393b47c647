/*
 * Renders an InvoiceModel as a landscape A4 work-order PDF with iTextSharp and returns the path of
 * the file it wrote. Write builds a three-column heading of logo, company details from
 * CompanyCache and the work-order dates, then adds the item list from BuildItemsTable. If the
 * model reports printing or embroidery work, Write then calls BuildPrintPages and BuildEmbPages,
 * which give each matching invoice row its own page of styles, colour rows and an optional image.
 * The item and per-row tables use a ten-column grid, so the colspans in each of their rows add up
 * to ten.
 */
using System;
using System.Collections.Generic;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ObvoVan.Model;
using ObvoVan.Dto;
using System.Windows.Forms;
using System.Collections;

namespace ObvoVan.IO
{
    public class WorkOrderPdfWriter
    {    
        /// <summary>
        /// Set by Write to the Document being produced and replaced on each call; the page builders
        /// get the document as a parameter rather than reading this field.
        /// </summary>
        Document document;

        /// <summary>
        /// Of these shared fonts, the code here uses f12 for the item-table headings and f8n for
        /// the item cells.
        /// </summary>
        private static Font f12 = new Font(Font.HELVETICA, 12, Font.BOLDITALIC);
        private static Font f9 = new Font(Font.HELVETICA, 9, Font.BOLDITALIC);
        private static Font f8 = new Font(Font.HELVETICA, 8, Font.BOLDITALIC);
        private static Font f8n = new Font(Font.HELVETICA, 8, Font.NORMAL);
        private static Font f6n = new Font(Font.HELVETICA, 6, Font.NORMAL);
        private static Font f12nr = new Font(Font.HELVETICA, 12, Font.NORMAL, BaseColor.Red);

        /// <summary>
        /// f1 (12pt bold italic) is used for the work-order title and the page-table headings; f3
        /// (16pt) shows each row's description and colour at the top of its own page.
        /// </summary>
        private Font f1 = new Font(Font.HELVETICA, 12, Font.BOLDITALIC);
        private Font f2 = new Font(Font.HELVETICA, 9, Font.BOLDITALIC);
        private Font f3 = new Font(Font.HELVETICA, 16, Font.BOLDITALIC);

        public WorkOrderPdfWriter()
        {

        }

        /// <summary>
        /// Returns the full path of the PDF. A failure to create the file, or a DocumentException
        /// or IOException raised outside the inner block, is rethrown. Failures while adding the
        /// content are shown in a message box, and the path is still returned.
        /// </summary>
        public string Write(InvoiceModel model)
        {
            string fileName = DirInfo.GetExePath() + @"records\pdf\";
            if (File.Exists(fileName))
            {
                try
                {
                    File.Delete(fileName);
                }
                catch (Exception e)
                {
                    document.Close();
                    MessageBox.Show(e.ToString());
                    return null;
                }
            }

            // Invoices get the prefix "woi" and every other type gets "woq", so invoice number 42
            // gives records\pdf\woi42.pdf. FileMode.Create below overwrites an existing file of
            // that name.
            if (model.TYPE == InvoiceModel.INVOICE)
                fileName = fileName  + "woi" + model.InvoiceNumber + ".pdf";
            else
                fileName = fileName + "woq" + model.InvoiceNumber + ".pdf";

            CompanyDto company = CompanyCache.GetCompany();

            // Rotating A4 makes every page landscape.
            document = new Document(PageSize.A4.Rotate());

            FileStream fs = null;
            try
            {
                // If the file can't be created, for example because the folder is missing or the
                // file is open elsewhere, the exception goes to the caller before any PDF work
                // starts.
                fs = new FileStream(fileName, FileMode.Create);
            }
            catch (Exception e)
            {
                if (fs != null)
                    fs.Close();
                throw;
            }

            try
            {
                // GetInstance attaches a writer that sends the document's content to fs; it has to
                // be called before document.Open.
                PdfWriter writer = PdfWriter.GetInstance(document, fs);
                document.Open();
                // Three columns hold the logo, the company block and the header info. A Width of
                // 100 is a percentage of the usable page width.
                Table outterTable = new Table(3);
                outterTable.Width = 100;
                outterTable.BorderWidth = 0;
                outterTable.Cellpadding = 0;
                outterTable.Cellspacing = 1;


                Image img;
                Cell imgCell;
                // A missing or unreadable logo is only logged to the console. No cell is added in
                // that case, so the company block and header info fill the first two of the three
                // columns.
                try
                {
                    img = Image.GetInstance(DirInfo.GetExePath() + company.ImagePath);
                    // Only logos wider than the portrait A4 width are shrunk; ScaleToFit keeps the
                    // aspect ratio within the A4 width and height.
                    if (img.Width > PageSize.A4.Width)
                        img.ScaleToFit(PageSize.A4.Width, PageSize.A4.Height);
                    imgCell = new Cell(img);
                    imgCell.BorderWidth = 0;
                    outterTable.AddCell(imgCell);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }


                // One-column table that stacks company name, two address lines and phone, one per
                // row. It then becomes a single cell of the outer table.
                Table innerTable = new Table(1);
                innerTable.BorderWidth = 0;
                innerTable.Cellpadding = 0;
                innerTable.Cellspacing = 1;

                Cell cellName = new Cell(company.Name);
                cellName.BorderWidth = 0;
                innerTable.AddCell(cellName);

                Cell cellAddress = new Cell(company.Address);
                cellAddress.BorderWidth = 0;
                innerTable.AddCell(cellAddress);


                Cell cellAddress2 = new Cell(company.Address2);
                cellAddress2.BorderWidth = 0;
                innerTable.AddCell(cellAddress2);

                Cell cellPhone = new Cell(company.Phone);
                cellPhone.BorderWidth = 0;
                innerTable.AddCell(cellPhone);

                Cell outterCell = new Cell(innerTable);
                outterTable.AddCell(outterCell);


                CustomerDto cus = model.Customer;
                // Two columns of label/value pairs sit under a title that spans both columns.
                Table headerInfo = new Table(2);
                headerInfo.BorderWidth = 0;
                headerInfo.Cellpadding = 0;
                headerInfo.Cellspacing = 1;

                Chunk chunk = new Chunk("Work Order # " + model.InvoiceNumber, f1);

                Cell cTitle = new Cell(chunk);
                cTitle.BorderWidth = 0;
                cTitle.Colspan = 2;
                headerInfo.AddCell(cTitle);

                Cell cDueDateLabel = new Cell("Due Date:");
                cDueDateLabel.BorderWidth = 0;
               headerInfo.AddCell(cDueDateLabel);




                // Each date is shown as the model's month, day and year parts joined by hyphens,
                // with no padding or validation.
                Cell cDueDateValue = new Cell(model.DueDateMonth + "-" +
                    model.DueDateDay + "-" + model.DueDateYear);
                cDueDateValue.BorderWidth = 0;
                headerInfo.AddCell(cDueDateValue);

                Cell cScheDateLabel = new Cell("Schedule Date:");
                cScheDateLabel.BorderWidth = 0;
                headerInfo.AddCell(cScheDateLabel);

                Cell cSched = new Cell(model.ScheduleMonth + "-" +
                    model.ScheduleDay + "-"
                    + model.ScheduleYear);
                cSched.BorderWidth = 0;
                headerInfo.AddCell(cSched);


                Cell cJobDateLabel = new Cell("Job Date:");
                cJobDateLabel.BorderWidth = 0;
                headerInfo.AddCell(cJobDateLabel);


                Cell cJobV = new Cell(model.JobDateMonth + "-" +
                    model.JobDateDay + "-"
                    + model.JobDateYear);
                cJobV.BorderWidth = 0;
                headerInfo.AddCell(cJobV);


                Cell finalCell;
                // Errors from here on, including those from the item table and the extra pages,
                // are shown in a message box and not rethrown. The finally below still runs, and
                // Write returns the file name of whatever was written.
                try
                {
                    finalCell = new Cell(headerInfo);
                    outterTable.AddCell(finalCell);

                    // The heading is added first so the item table follows it on the first page.
                    document.Add(outterTable);


                    document.Add(BuildItemsTable(model));
                    // Printing pages come before embroidery pages, and each matching row starts a
                    // new page.
                    if (model.HasPrinting())
                        BuildPrintPages(model,document);
                    if (model.HasEmbroidery())
                        BuildEmbPages(model,document);

                }
                catch (Exception e)
                {
                    document.Close();
                    fs.Close();
                    MessageBox.Show(e.ToString());
                }

            }
            catch (DocumentException de)
            {
                // Logged to standard error and rethrown, so the caller sees the failure after the
                // finally has closed the document and stream.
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
                // Runs on every path. Closing the document completes the PDF, and the stream is
                // released afterwards.
                document.Close();
                fs.Close();
            }
            return fileName;
        }

        /// <summary>
        /// Adds one page per invoice row whose Type is exactly "Embroidery". Each page has a
        /// heading with description and colour, the styles marked for printing, one line per
        /// ChooserModel row with a colour swatch, and the row's image if it loads.
        /// </summary>
        private void BuildEmbPages(InvoiceModel model, Document document)
        {
            IList rows = model.GetInvoiceRows();
            foreach (InvoiceRow ir in rows)
            {
                string type = ir.Type;
                // Null or blank Types are skipped. Blankness is tested after trimming, but the
                // comparison below uses the untrimmed Type and is case-sensitive.
                if (type != null && type.Trim().Equals("") == false)
                {
                    if (type.Equals(@"Embroidery"))
                    {
                        Table t = new Table(10);
                        t.BorderWidth = 0;
                        t.Cellpadding = 1;
                        t.Cellspacing = 0;
                        t.Width = 100;


                        Chunk chunkDesc = new Chunk(ir.Description, f3);
                        Cell cellDesc = new Cell(chunkDesc);
                        cellDesc.BorderWidth = 0;
                        // Description and colour each span five of the ten columns, so together
                        // they fill the first row.
                        cellDesc.Colspan = 5;
                        t.AddCell(cellDesc);


                        Chunk chunk = null;
                        string spColor = ir.SpecificColor;
                        // A non-empty SpecificColor replaces the row's Color in the heading.
                        if (spColor == null || spColor.Equals(""))
                        {
                            chunk = new Chunk(ir.Color,f3);                           
                        }
                        else
                        {
                            chunk = new Chunk(spColor,f3);                           
                        }

                        Cell cellColor = new Cell(chunk);
                        cellColor.BorderWidth = 0;
                        cellColor.Colspan = 5;
                        t.AddCell(cellColor);



                        // The same empty ten-column cell is added four times to leave four blank
                        // rows under the heading.
                        Cell c1 = new Cell("");
                        c1.Colspan = 10;
                        c1.BorderWidth = 0;
                        t.AddCell(c1);
                        t.AddCell(c1);
                        t.AddCell(c1);
                        t.AddCell(c1);

                        // The style header fills Qty 1 + Style 1 + Comments 8 = 10 columns,
                        // matching the style lines below it.
                        Chunk ch1 = new Chunk("Qty", f1);
                        Cell c11 = new Cell(ch1);
                        c11.Header = true;
                        c11.BorderWidth = 0;
                        c11.Colspan = 1;
                        t.AddCell(c11);


                        Chunk ch2 = new Chunk("Style", f1);
                        Cell c12 = new Cell(ch2);
                        c12.BorderWidth = 0;
                        c12.Colspan = 1;
                        t.AddCell(c12);

                        Chunk ch3 = new Chunk("Comments", f1);
                        Cell c13 = new Cell(ch3);
                        c13.BorderWidth = 0;
                        c13.Colspan = 8;
                        t.AddCell(c13);


                        // Only styles with Print set are listed; "" + ps.Qty turns the quantity
                        // into text for the cell.
                        foreach (PrintStyle ps in ir.SelectedStyles)
                        {
                            if (ps.Print)
                            {
                                t.AddCell(new Cell("" + ps.Qty));
                                t.AddCell(new Cell(ps.Style));
                                Cell c31 = new Cell(ps.Comments);
                                c31.Colspan = 8;
                                t.AddCell(c31);
                            }
                        }

                        // The thread header fills Thrd Color 1, an unlabeled column 1 above the
                        // swatch, Thrd Type 1, Stch Count 1 and Comments 6 = 10 columns.
                        Chunk ch11 = new Chunk("Thrd Color", f1);
                        Cell c131 = new Cell(ch11);
                        c131.Header = true;
                        c131.BorderWidth = 0;
                        c131.Colspan = 1;
                        t.AddCell(c131);

                        Cell tmpCell111 = new Cell("");
                        tmpCell111.BorderWidth = 0;
                        t.AddCell(tmpCell111);



                        Chunk ch21 = new Chunk("Thrd Type", f1);
                        Cell c121 = new Cell(ch21);
                        c121.BorderWidth = 0;
                        c121.Colspan = 1;
                        t.AddCell(c121);

                        Chunk ch31 = new Chunk("Stch Count", f1);
                        Cell c131a = new Cell(ch31);
                        c131a.BorderWidth = 0;
                        c131a.Colspan = 1;
                        t.AddCell(c131a);

                        Chunk chm3 = new Chunk("Comments", f1);
                        Cell ccm3 = new Cell(chm3);
                        ccm3.BorderWidth = 0;
                        ccm3.Colspan = 6;
                        t.AddCell(ccm3);


                        // k walks ir.CustomColor in step with ChooserModel, so CustomColor needs
                        // at least as many entries as ChooserModel has rows, or the indexing
                        // throws. Each line holds Ink, a swatch filled with colour k, InkType,
                        // MeshCount under the Stch Count heading, and Comments across 6 columns.
                        int k = 0;
                        foreach (ChooserRow cr in ir.ChooserModel)
                        {

                            Cell colorCell = new Cell();
                            colorCell.BackgroundColor = new BaseColor(ir.CustomColor[k].R, ir.CustomColor[k].G, ir.CustomColor[k].B);
                            t.AddCell(new Cell(cr.Ink));
                            t.AddCell(colorCell);
                            t.AddCell(new Cell(cr.InkType));

                            t.AddCell(new Cell(cr.MeshCount));
                            Cell c31 = new Cell(cr.Comments);
                            c31.Colspan = 6;
                            t.AddCell(c31);
                            k++;
                        }

                        // The image is loaded only when ImagePath is non-empty, resolved against
                        // DirInfo.GetExePath(). If it loads, four more blank rows are added. If it
                        // fails, a message is shown, img stays null and the page has no image.
                        Image img = null;
                        if (ir.ImagePath != null && ir.ImagePath.Equals("") == false)
                        {
                            try
                            {
                                img = Image.GetInstance(DirInfo.GetExePath() + ir.ImagePath);
                                if (img.Width > PageSize.A4.Width)
                                    img.ScaleToFit(PageSize.A4.Width, PageSize.A4.Height);

                                Cell c99 = new Cell("");
                                c99.Colspan = 10;
                                c99.BorderWidth = 0;
                                t.AddCell(c99);
                                t.AddCell(c99);
                                t.AddCell(c99);
                                t.AddCell(c99);
                            }
                            catch (Exception e)
                            {

                                MessageBox.Show(e.ToString());
                            }
                        }


                        // NewPage starts each row's table on a fresh page; the image follows the
                        // table as its own element rather than inside a cell.
                        document.NewPage();
                        document.Add(t);
                        if (img != null)
                        {
                            try
                            {
                                document.Add(img);
                            }
                            catch (Exception e)
                            {

                                MessageBox.Show(e.ToString());
                            }

                        }                      
                    }
                }
            }
        }

        /// <summary>
        /// Builds the same page layout as BuildEmbPages for rows whose Type is exactly "Printing",
        /// with ink and screen columns in place of the thread columns.
        /// </summary>
        private void BuildPrintPages(InvoiceModel model,Document document)
        {
            IList rows = model.GetInvoiceRows();
            foreach (InvoiceRow ir in rows)
            {
                string type = ir.Type;
                if (type != null && type.Trim().Equals("") == false)
                {
                    if (type.Equals(@"Printing"))
                    {
                        Table t = new Table(10);
                        t.BorderWidth = 0;
                        t.Cellpadding = 1;
                        t.Cellspacing = 0;
                        t.Width = 100;


                        Chunk chunkDesc = new Chunk(ir.Description, f3);
                        Cell cellDesc = new Cell(chunkDesc);
                        cellDesc.BorderWidth = 0;
                        cellDesc.Colspan = 5;
                        t.AddCell(cellDesc);


                            Chunk chunk = null;
                            string spColor = ir.SpecificColor;
                            if (spColor == null || spColor.Equals(""))
                            {
                                chunk = new Chunk(ir.Color,f3);                               
                            }
                            else
                            {
                                chunk = new Chunk(spColor,f3);                                                           
                            }

                            Cell cellColor = new Cell(chunk);     
                            cellColor.BorderWidth = 0;
                            cellColor.Colspan = 5;
                            t.AddCell(cellColor);


                        
                        Cell c1 = new Cell("");
                        c1.Colspan = 10;
                        c1.BorderWidth = 0;
                        t.AddCell(c1);
                        t.AddCell(c1);
                        t.AddCell(c1);
                        t.AddCell(c1);

                        Chunk ch1 = new Chunk("Qty", f1);
                        Cell c11 = new Cell(ch1);
                        c11.Header = true;
                        c11.BorderWidth = 0;
                        c11.Colspan = 1;
                        t.AddCell(c11);   


                        Chunk ch2 = new Chunk("Style", f1);
                        Cell c12 = new Cell(ch2);
                        c12.BorderWidth = 0;
                        c12.Colspan = 1;
                        t.AddCell(c12);  
                                                
                        Chunk ch3 = new Chunk("Comments", f1);
                        Cell c13 = new Cell(ch3);
                        c13.BorderWidth = 0;
                        c13.Colspan = 8;
                        t.AddCell(c13);

                        foreach (PrintStyle ps in ir.SelectedStyles)
                        {
                            if (ps.Print)
                            {
                                t.AddCell(new Cell("" + ps.Qty));
                                t.AddCell(new Cell(ps.Style));
                                Cell c31 = new Cell(ps.Comments);
                                c31.Colspan = 8;
                                t.AddCell(c31);
                            }
                        }

                        // The ink header fills Ink Color 1, an unlabeled swatch column 1, Ink Type
                        // 1, Screen # 1, Mesh Count 1, Flash 1 and Comments 4 = 10 columns.
                        Chunk ch11 = new Chunk("Ink Color", f1);
                        Cell c131 = new Cell(ch11);
                        c131.Header = true;
                        c131.BorderWidth = 0;
                        c131.Colspan = 1;
                        t.AddCell(c131); 

                        Cell tmpCell111 = new Cell("");
                        tmpCell111.BorderWidth = 0;
                        t.AddCell(tmpCell111);



                        Chunk ch21 = new Chunk("Ink Type",f1);
                        Cell c121 = new Cell(ch21);
                        c121.BorderWidth= 0;
                        c121.Colspan= 1;                       
                        t.AddCell(c121);


                        Chunk ch31 = new Chunk("Screen #", f1);
                        Cell c131a = new Cell(ch31);
                        c131a.BorderWidth = 0;
                        c131a.Colspan = 1;
                        t.AddCell(c131a); 


                        Chunk ch41 = new Chunk("Mesh Count", f1);
                        Cell c141 = new Cell(ch41);
                        c141.BorderWidth = 0;
                        c141.Colspan = 1;
                        t.AddCell(c141);

                        Chunk ch51 = new Chunk("Flash", f1);
                        Cell c151 = new Cell(ch51);
                        c151.BorderWidth = 0;
                        c151.Colspan = 1;
                        t.AddCell(c151); 


                        Chunk ch61 = new Chunk("Comments", f1);
                        Cell c161 = new Cell(ch61);
                        c161.BorderWidth = 0;
                        c161.Colspan = 4;
                        t.AddCell(c161);

                        // Uses the same swatch indexing as BuildEmbPages, with the same
                        // requirement on CustomColor's length. Each line fills Ink, the swatch,
                        // InkType, ScreenNumber, MeshCount, Flash as text and Comments across 4
                        // columns.
                        int k = 0;
                        foreach (ChooserRow cr in ir.ChooserModel)
                        {

                            Cell colorCell = new Cell();
                            colorCell.BackgroundColor = new BaseColor(ir.CustomColor[k].R, ir.CustomColor[k].G, ir.CustomColor[k].B);
                            t.AddCell(new Cell(cr.Ink));
                            t.AddCell(colorCell);
                            t.AddCell(new Cell(cr.InkType));
                            t.AddCell(new Cell(cr.ScreenNumber));
                            t.AddCell(new Cell(cr.MeshCount));
                            t.AddCell(new Cell("" + cr.Flash));  

                            Cell c31 = new Cell(cr.Comments);
                            c31.Colspan = 4;
                            t.AddCell(c31);
                            k++;
                        }

                        Image img = null;
                        if (ir.ImagePath != null && ir.ImagePath.Equals("") == false)
                        {
                            try
                            {
                                img = Image.GetInstance(DirInfo.GetExePath() + ir.ImagePath);
                                if (img.Width > PageSize.A4.Width)
                                    img.ScaleToFit(PageSize.A4.Width, PageSize.A4.Height);
                            }
                            catch (Exception e)
                            {

                                MessageBox.Show(e.ToString());
                            }
                            // Here the four blank rows are added whenever ImagePath is non-empty,
                            // even when the image failed to load.
                            Cell c99 = new Cell("");
                            c99.Colspan = 10;
                            c99.BorderWidth = 0;
                            t.AddCell(c99);
                            t.AddCell(c99);
                            t.AddCell(c99);
                            t.AddCell(c99);
                        }


                        // Each printing row's table starts on a fresh page, followed by its image
                        // if one loaded.
                        document.NewPage();
                        document.Add(t);
                        if (img != null)
                        {
                            try
                            {
                                document.Add(img);
                            }
                            catch (Exception e)
                            {

                                MessageBox.Show(e.ToString());
                            }
                            
                        }
                       
                    }
                }
            }
        }

        /// <summary>
        /// Builds the first-page item list as a ten-column table and returns it for Write to add.
        /// Only rows with a non-empty Style appear. Inventory rows give one line per size detail,
        /// Manual rows give one line with TotalQty, and rows of any other type are left out.
        /// </summary>
        public iTextSharp.text.Table BuildItemsTable(InvoiceModel model)
        {
            System.Collections.Hashtable avgPerStyle = model.Avg();
            Table t = new Table(10);
            t.BorderWidth = 0;
            t.Cellpadding = 1;
            t.Cellspacing = 0;
            t.Width = 100;


            // The header fills Qty 1, Style 1, Description 5, Size 2 and Color 1 = 10 columns.
            Chunk ch1 = new Chunk("Qty", f12);
            Cell c11 = new Cell(ch1);
            c11.Header = true;
            c11.BorderWidth = 0;
            c11.Colspan = 1;
            t.AddCell(c11);

            Chunk ch2 = new Chunk("Style", f12);
            Cell c12 = new Cell(ch2);
            c12.BorderWidth = 0;
            c12.Colspan = 1;
            t.AddCell(c12);

            Chunk ch3 = new Chunk("Description", f12);
            Cell c13 = new Cell(ch3);
            c13.BorderWidth = 0;
            c13.Colspan = 5;
            t.AddCell(c13);

            Chunk ch4 = new Chunk("Size", f12);
            Cell c14 = new Cell(ch4);
            c14.BorderWidth = 0;
            c14.Colspan = 2;
            t.AddCell(c14);

            Chunk ch5 = new Chunk("Color", f12);
            Cell c15 = new Cell(ch5);
            c15.BorderWidth = 0;
            c15.Colspan = 1;
            t.AddCell(c15);

            // The model is enumerated directly as InvoiceRows. Type must be non-null for any row
            // with a Style, since it is compared without a null check.
            foreach (InvoiceRow ir in model)
            {
                if (ir.Style != null && ir.Style.Equals("") == false)
                {
                    if (ir.Type.Equals("Inventory"))
                    {
                        IList sizeDetails = ir.GetSizeDetails();
                        // An Inventory row with sizes S, M and L yields three lines that repeat
                        // style, description and colour, each with that size's own quantity.
                        foreach (LiSizeDto sizeDto in sizeDetails)
                        {
                            Chunk c8nb = new Chunk("" + sizeDto.Qty, f8n);
                            Cell c8 = new Cell(c8nb);
                            c8.Colspan = 1;
                            t.AddCell(c8);

                            Chunk c3nb = new Chunk(ir.Style, f8n);
                            Cell c3 = new Cell(c3nb);
                            c3.Colspan = 1;
                            t.AddCell(c3);

                            Chunk c4nb = new Chunk(ir.Description, f8n);
                            Cell c4 = new Cell(c4nb);
                            c4.Colspan = 5;
                            t.AddCell(c4);

                            Chunk c5nb = new Chunk(sizeDto.Size, f8n);
                            Cell c5 = new Cell(c5nb);
                            c5.Colspan = 2;
                            t.AddCell(c5);

                            bool specOn = false;

                            // A non-empty SpecificColor is shown instead of Color. specOn makes
                            // sure exactly one colour cell is added, so the line stays at ten
                            // columns.
                            if (ir.SpecificColor != null && ir.SpecificColor.Equals("") == false)
                            {
                                Chunk c6nb = new Chunk(ir.SpecificColor, f8n);
                                Cell c6 = new Cell(c6nb);
                                c6.Colspan = 1;
                                t.AddCell(c6);
                                specOn = true;
                            }
                            if (specOn == false)
                            {
                                Chunk c6nb = new Chunk(ir.Color, f8n);
                                Cell c6 = new Cell(c6nb);
                                c6.Colspan = 1;
                                t.AddCell(c6);
                            }
                        }
                    }
                    else if (ir.Type.Equals("Manual"))
                    {
                        // Manual rows have no sizes. The quantity is TotalQty as given, or empty
                        // if null, and the size and colour cells are blank placeholders that keep
                        // the line at ten columns.
                        Chunk c8nb = new Chunk(ir.TotalQty == null ? "" : ir.TotalQty, f8n);
                        Cell c8 = new Cell(c8nb);
                        c8.Colspan = 1;
                        t.AddCell(c8);

                        Chunk c3nb = new Chunk(ir.Style, f8n);
                        Cell c3 = new Cell(c3nb);
                        c3.Colspan = 1;
                        t.AddCell(c3);

                        Chunk c4nb = new Chunk(ir.Description, f8n);
                        Cell c4 = new Cell(c4nb);
                        c4.Colspan = 5;
                        t.AddCell(c4);

                        Chunk c5nb = new Chunk("", f8n);
                        Cell c5 = new Cell(c5nb);
                        c5.Colspan = 2;
                        t.AddCell(c5);

                        Chunk c6nb = new Chunk("", f8n);
                        Cell c6 = new Cell(c6nb);
                        c6.Colspan = 1;
                        t.AddCell(c6);
                    }

                }
            }
            return t;
        }  
    
    }
}
