/*
 * Runs the writers and exporters of one order and checks what they produce. Each test first builds
 * invoice 101 through Order, runs one or more writers, then reads the output back: PDFs through
 * Pdf as normalised text lines, XML through InvoiceModelParser, and HTML, IIF and tab-separated
 * files as plain text. Tests write files under exe and change settings on the object
 * CompanyCache.GetCompany returns, such as PrintLayout, AutoDeduct and ImagePath.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ObvoVan.ChildForm;
using ObvoVan.Dto;
using ObvoVan.IO;
using ObvoVan.Model;
using Xunit;

namespace ObvoTest
{
	/// <summary>
	/// The writers the invoice view's Actions menu runs on one order: invoice 101 of ShopData
	/// with its totals set. PDFs are read back as text, one line per table row.
	/// </summary>
	public class ActionTests
	{
		/// <summary>
		/// Paths below are made by plain concatenation onto this, as in exe + "po.txt".
		/// </summary>
		private static string exe = DirInfo.GetExePath();

		[Fact]
		public void SaveAndReopenGivesBackRowsTotalsDatesAndFlags()
		{
			// Each setting below is one the save and parse round trip must carry back.
			InvoiceModel model = Order();
			model.Discount = 10;
			model.DiscountSelection = 0;
			model.CustomTax = true;
			model.Deposit = 20;
			model.Shipping = 5;
			model.DueDateDay = 1;
			model.ScheduleMonth = 2;
			model.GetInvoiceRow(0).AddedToInv = true;
			InvoiceModelWriter.Write(model, exe + model.FileName, true);
			InvoiceModel reopened = InvoiceModelParser.Parse(exe + model.FileName);

			Data.AssertSameValues(model, reopened);
			for(int i = 0; i < model.Invoice.Count; i++)
			{
				Data.AssertSameValues(model.GetInvoiceRow(i), reopened.GetInvoiceRow(i));
			}
			// Checked on its own because it is a nested chooser row; White is the expected ink of
			// chooser row 1 of invoice row 1.
			Assert.Equal("White", ((ChooserRow)reopened.GetInvoiceRow(1).ChooserModel.Chooser.Rows[1]).Ink);
		}

		[Fact]
		public void InvoicePdfsShowTheOrderAndTheIndexPageLinksIt()
		{
			InvoiceModel model = Order();
			// Pdf reduces each line to words joined by single spaces, so a table row matches
			// whatever its column widths; 12 pieces at 11.00 give 132.00.
			string[] first = Pdf(new InvoiceModelPdfWriter().Write(model));
			Assert.Contains("12 G200 Heavy tee 6-S 6-M Black 11.00 132.00", first);
			Assert.Contains("Screen print 2 Color 12-G200(s) SubTotal: 132.00", first);

			string[] second = Pdf(new InvoiceModelPdfWriter2().Write(model));
			Assert.Contains("Obvo Prints 555-0100 Invoice # 0000101", second);
			// This layout gives each size its own row: 6 S at 3.00 is 18.00.
			Assert.Contains("6 G200 Heavy tee S Black 3.00 18.00", second);
			Assert.Contains("12 --- Left chest --- 5000 4.00 48.00", second);
			// 138.60 is the NetTotal that Order sets: 132 plus 6.6 tax.
			Assert.Contains("NetTotal: 138.60", second);
			Assert.Contains("<a href=\"inv0000101.pdf\" >", File.ReadAllText(PdfHtmlWriter.Write(model)));

			// With PrintLayout "avg", the file the view's InvoicePdf action writes is expected in
			// the first layout's row format; SignTests.Answer supplies OK for any dialog it shows.
			CompanyCache.GetCompany().PrintLayout = "avg";
			SignTests.Answer(DialogResult.OK, delegate { ScreenTests.Call(new InvoiceView(new Form(), model, 0), "InvoicePdf", null, null); });
			Assert.Contains("12 G200 Heavy tee 6-S 6-M Black 11.00 132.00", Pdf(exe + @"records\pdf\inv0000101.pdf"));
		}

		[Fact]
		public void WorkOrderPdfListsTheGarmentsAndAPagePerDecoration()
		{
			string[] text = Pdf(new WorkOrderPdfWriter().Write(Order()));

			Assert.Contains("6 G200 Heavy tee M Black", text);
			Assert.Contains("White Plastisol 2 156 True", text);
			Assert.Contains("Gold Rayon 110", text);
		}

		[Fact]
		public void PackingSlipXmlReadsBackAndItsPdfListsTheGarments()
		{
			InvoiceModel model = Order();
			string file = exe + @"records\invoices\pkg0000101.xml";
			PkgSlipWriter.Write(model, file);
			InvoiceModel slip = InvoiceModelParser.Parse(file);
			// The slip keeps 6 S and 6 M on row 0 and both chooser rows of row 1.
			Assert.Equal("6 6 2", slip.GetInvoiceRow(0).S + " " + slip.GetInvoiceRow(0).M + " " + slip.GetInvoiceRow(1).ChooserModel.Chooser.Rows.Count);

			// The writer runs twice, so a second write over an existing file must succeed.
			new PkgPdfWriter().Write(model);
			string[] text = Pdf(new PkgPdfWriter().Write(model));
			Assert.Contains("6 G200 Heavy tee S Black", text);
			// The lines are joined so the check covers the whole text: the slip lists no
			// decoration.
			Assert.DoesNotContain("Screen print", String.Join("\n", text));
		}

		[Fact]
		public void PurchaseOrdersAndPoExportListTheOrdersGarments()
		{
			InvoiceModel model = Order();
			new POPdfWriter().Write(model, "Acme");
			string[] po = Pdf(new POPdfWriter().Write(model, "Acme"));
			Assert.Contains("Obvo Prints PO # 0000101", po);
			Assert.Contains("12 G200 Heavy tee 6-S 6-M Black", po);

			PoControlCache.Update(model);
			PoControlCache.Cache();
			Assert.Equal(24, PoControlCache.GetTotalPrice("0000101"));
			model.GetInvoiceRow(0).L = "3";
			// A row with an L quantity of 3 makes Update throw, and the cached total stays 24, so
			// a failed update keeps the earlier entry.
			Assert.ThrowsAny<Exception>(delegate { PoControlCache.Update(model); });
			Assert.Equal(24, PoControlCache.GetTotalPrice("0000101"));
			// Resetting L restores the order for the writers that follow.
			model.GetInvoiceRow(0).L = "";
			new AutoPoPdfWriter().Write(PoControlCache.GetPo("0000101"), "0000101");
			string[] auto = Pdf(new AutoPoPdfWriter().Write(PoControlCache.GetPo("0000101"), "0000101"));
			Assert.Contains("6 G200 Heavy tee S Black", auto);

			PoExport.Export(exe + "po.txt", model.GetInvoiceRows());
			// The columns are checked as header and value pairs; ExtendedPrice 36 is 12 pieces at
			// 3.00.
			Data.AssertColumns(exe + "po.txt", "Style", "G200", "S", "6", "M", "6", "TotalQty", "12", "ExtendedPrice", "36", "Pricing", "piece");
		}

		[Fact]
		public void InventoryUpdateDeductsTheInvoicedGarmentsAndNotesTheLowOnes()
		{
			InvoiceModel model = Order();
			CompanyDto company = CompanyCache.GetCompany();
			company.AutoDeduct = company.NotifyIfQty = true;
			company.NotifyQty = 5;
			string item = "<inventory-item id=\"G200\" description=\"Heavy tee\" color=\"Black\" specificColor=\"\" supplier=\"Acme\" price=\"2\" ";
			// Stock before the order: 20 S and 8 M of the black G200 from Acme.
			Data.Write(@"resources\db\inventory-control.xml", "<inventory-control>" + item + "size=\"S\" qty=\"20\" />" + item + "size=\"M\" qty=\"8\" /></inventory-control>");
			InventoryControlCache.Cache();

			// Deducting 6 of each leaves 14 S and 2 M; only M falls below NotifyQty 5, so it is
			// the single note.
			IList notes = InventoryControlCache.Update(model.GetInvoiceRows());
			Assert.Equal("M 2", ((InventoryControlDto)notes[0]).Size + " " + ((InventoryControlDto)notes[0]).Qty);
			Assert.Single(notes);
			Assert.Equal(14, InventoryControlCache.GetInventoryControlDto("G200", "Black", "S", "", "Acme").Qty);

			InventoryControlCache.AddTo(new ArrayList(new InvoiceRow[] {model.GetInvoiceRow(0)}));
			// Adding row 0 back returns M from 2 to 8.
			Assert.Equal(8, InventoryControlCache.GetInventoryControlDto("G200", "Black", "M", "", "Acme").Qty);
			model.GetInvoiceRow(0).Color = "White";
			InventoryControlCache.AddTo(new ArrayList(new InvoiceRow[] {model.GetInvoiceRow(0), model.GetInvoiceRow(0)}));
			// No white G200 is stocked; adding the same 6-S row twice yields 12, so the first add
			// creates the item and the second adds to it.
			Assert.Equal(12, InventoryControlCache.GetInventoryControlDto("G200", "White", "S", "", "Acme").Qty);
		}

		[Fact]
		public void EmailPageShowsTheCustomerItemsAndTotalsOfTheSavedInvoice()
		{
			InvoiceModel model = Order();
			model.Discount = 5;
			model.DiscountSelection = 0;
			InvoiceModelWriter.Write(model, exe + model.FileName, true);
			// Deleted so the page read below is the one written in this test.
			File.Delete(exe + @"resources\tmp\invoice\invoice.html");
			// An empty image file is enough for the garments page to link G200.jpg.
			Data.Write(@"resources\catalog\images\G200.jpg", "");
			EmailParser.Parse(exe + model.FileName, 0);
			EmailParser.WriteImagePage(model.GetInvoiceRows(), 0);
			// A second call must not fail on the files of the first.
			EmailParser.WriteImagePage(model.GetInvoiceRows(), 0);

			string page = File.ReadAllText(exe + @"resources\tmp\invoice\invoice.html");
			Assert.Contains("<p>Acme Tees<br />9 Elm St", page);
			// 12 at 4.00 is 48.00.
			Assert.Contains("<td>12</td><td>SP1</td><td>Screen print</td><td>2 Color</td><td align=\"right\">4.00</td><td align=\"right\">48.00</td>", page);
			// The page shows the NetTotal from Order, 138.60, even with the 5% discount set.
			Assert.Contains("<b>138.60</b>", page);
			Assert.Contains("<td>Discount</td><td align=\"right\">5%</td>", page);
			Assert.Contains("Heavy tee", File.ReadAllText(exe + @"resources\tmp\invoice\garments.html"));
			Assert.Contains("<img src=\"images/G200.jpg\" />", File.ReadAllText(exe + @"resources\tmp\invoice\garments.html"));
		}

		[Fact]
		public void QuickBooksAnswersTheCustomerItemsAndInvoiceOfTheOrder()
		{
			InvoiceModel model = Order();
			InvoiceModelWriter.Write(model, exe + model.FileName, true);
			// QbInvoiceAdd is looked up by name in QbSession's assembly and its BuildInvoice is
			// invoked through reflection.
			object invoiceAdd = Activator.CreateInstance(typeof(QbSession).Assembly.GetType("ObvoVan.IO.QbInvoiceAdd"));
			XmlDocument invoice = (XmlDocument)invoiceAdd.GetType().GetMethod("BuildInvoice").Invoke(invoiceAdd, new object[] {model});
			Assert.Equal(3, invoice.GetElementsByTagName("InvoiceLineAdd").Count);
			Assert.Equal("0000101", invoice.GetElementsByTagName("RefNumber")[0].InnerText);
			// The ampersand must appear escaped as &amp; in both the name and the description.
			Assert.Contains("<Name>Hoodie &amp; Pocket</Name><SalesDesc>Hoodie &amp; Pocket</SalesDesc>", QbInventoryAdd.BuildInventoryItem("Hoodie & Pocket", "Hoodie & Pocket").OuterXml);

			QbSession session = new QbSession();
			// RequestProcessor2Class answers every Rq element with status code 0, and a
			// CustomerAddRq with a CustomerRet whose FullName copies the request's Name, hence
			// Acme Tees.
			Assert.True(session.Connect());
			Assert.EndsWith("Customer FullName = Acme Tees", session.ProcessResponse(session.ProcessRequest(QbCustomerAdd.BuildCustomer(model.Customer)), "CustomerAddRs"));
			foreach(XmlDocument item in QbInventoryAdd.BuildInventoryItems(model))
			{
				Assert.StartsWith("statusCode = 0", session.ProcessResponse(session.ProcessRequest(item), "ItemInventoryAddRs"));
			}
			Assert.StartsWith("statusCode = 0", session.ProcessResponse(session.ProcessRequest(invoice), "InvoiceAddRs"));
			// Disconnect ends the session, leaving the processor ready for a new one.
			session.Disconnect();
		}

		[Fact]
		public void IifExportHoldsTheInvoiceAndItsBalancingSplits()
		{
			InvoiceModel model = Order();
			model.Discount = 10;
			model.DiscountSelection = 0;
			QBInvoiceWriter.Write(exe + "qb.iif", new ArrayList(new InvoiceModel[] {model}), QBConfigParser.Parse());

			double sum = 0;
			foreach(string line in File.ReadAllLines(exe + "qb.iif"))
			{
				string[] cells = line.Split('\t');
				if(cells[0].Equals("TRNS") || cells[0].Equals("SPL"))
				{
					// Column 6 holds the amount; the TRNS line and its SPL lines must sum to zero.
					sum += Double.Parse(cells[6]);
				}
				if(cells[0].Equals("TRNS"))
				{
					// 125.4 is 132 less 10% (118.8) plus 6.6 tax.
					Assert.Equal("Acme Tees 125.4 0000101", cells[5] + " " + cells[6] + " " + cells[7]);
				}
			}
			// The amounts are compared to six decimal places, allowing for floating-point rounding
			// in the sum.
			Assert.Equal(0, sum, 6);
		}

		// Faults met by these jobs

		[Fact]
		public void PdfRowsKeepTheirColumnsWhenAColourIsEmptyOrBothAreSet()
		{
			InvoiceModel model = Order();
			model.GetInvoiceRow(0).Color = "";
			model.GetInvoiceRow(1).SpecificColor = "Navy";

			string[] invoice = Pdf(new InvoiceModelPdfWriter2().Write(model));
			// With an empty Color the row closes up: size M is followed directly by the prices,
			// with no blank colour column.
			Assert.Contains("6 G200 Heavy tee M 3.00 18.00", invoice);
			// Row 1, with its SpecificColor set, shows Navy in the colour column.
			Assert.Contains("12 --- Screen print --- Navy 4.00 48.00", invoice);
			Assert.Contains("6 G200 Heavy tee M", Pdf(new PkgPdfWriter().Write(model)));
			Assert.Contains("6 G200 Heavy tee M", Pdf(new WorkOrderPdfWriter().Write(model)));
		}

		[Fact]
		public void PdfWritersReportAFileTheyCannotOpen()
		{
			InvoiceModel model = Order();
			foreach(string name in new string[] {"inv", "woi", "pkgi", "autoPo"})
			{
				// A directory at each PDF path makes opening the file fail with
				// UnauthorizedAccessException, whose message must name the file.
				Directory.CreateDirectory(exe + @"records\pdf\" + name + "0000101.pdf");
			}

			Assert.Contains("inv0000101.pdf", Assert.Throws<UnauthorizedAccessException>(delegate { new InvoiceModelPdfWriter2().Write(model); }).Message);
			Assert.Contains("woi0000101.pdf", Assert.Throws<UnauthorizedAccessException>(delegate { new WorkOrderPdfWriter().Write(model); }).Message);
			Assert.Contains("pkgi0000101.pdf", Assert.Throws<UnauthorizedAccessException>(delegate { new PkgPdfWriter().Write(model); }).Message);
			Assert.Contains("autoPo0000101.pdf", Assert.Throws<UnauthorizedAccessException>(delegate { new AutoPoPdfWriter().Write(new ArrayList(), "0000101"); }).Message);
			// With records\pdf gone, the PO writer fails with DirectoryNotFoundException instead.
			Directory.Delete(exe + @"records\pdf", true);
			Assert.Contains("po0000101.pdf", Assert.Throws<DirectoryNotFoundException>(delegate { new POPdfWriter().Write(model, "Acme"); }).Message);
		}

		[Fact]
		public void WorkOrderAndPurchaseOrderOfACompanyWithoutALogoListTheGarments()
		{
			InvoiceModel model = Order();
			// An empty ImagePath is a company without a logo; both writers must still list the
			// rows.
			CompanyCache.GetCompany().ImagePath = "";

			Assert.Contains("6 G200 Heavy tee S Black", Pdf(new WorkOrderPdfWriter().Write(model)));
			Assert.Contains("12 G200 Heavy tee 6-S 6-M Black", Pdf(new POPdfWriter().Write(model, "Acme")));
		}

		/// <summary>
		/// Invoice 101 with the totals of its rows: 132.00 and 5% tax.
		/// </summary>
		private static InvoiceModel Order()
		{
			ShopData.Write();
			InvoiceModel model = ShopData.Invoice();
			// SubTotal 132 with 5% tax gives 6.6 and a NetTotal of 138.6.
			model.SubTotal = 132;
			model.Tax = 6.6;
			model.NetTotal = 138.6;
			return model;
		}

		/// <summary>
		/// The text of a PDF as pdftotext lays it out, each line trimmed and its runs of spaces
		/// made one.
		/// </summary>
		private static string[] Pdf(string file)
		{
			// -layout keeps the columns on one line and the "-" sends the text to standard output;
			// backslashes become forward slashes in the path.
			ProcessStartInfo start = new ProcessStartInfo("pdftotext", "-layout \"" + file.Replace('\\', '/') + "\" -");
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			Process process = Process.Start(start);
			// The output is read to the end before WaitForExit, so the process cannot block on a
			// full pipe.
			string text = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			string[] lines = text.Split('\n');
			for(int i = 0; i < lines.Length; i++)
			{
				// Form feeds mark page breaks, so they are dropped along with runs of spaces.
				lines[i] = String.Join(" ", lines[i].Split(new char[] {' ', '\f'}, StringSplitOptions.RemoveEmptyEntries));
			}
			return lines;
		}
	}
}
