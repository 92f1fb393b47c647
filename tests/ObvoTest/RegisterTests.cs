/*
 * Round-trips each register through its writer and its cache or parser. The registers are
 * invoices, invoice and quote numbers, invoiced ids, quotes, stock, purchase orders, activities,
 * to-do entries, network settings, the notify text and the archive index. Each test writes through
 * the writer, calls Cache or Parse to load the file again, and checks the values and the cache's
 * filtered and sorted queries. Values holding &, < and quotes check escaping in the XML files. The
 * builders at the end give each test known data whose counts and totals the asserts trace.
 */
using System.Collections;
using System.Xml;
using ObvoVan.Dto;
using ObvoVan.IO;
using Xunit;

namespace ObvoTest
{
	/// <summary>
	/// The registers: invoices, numbers, quotes, stock, purchase orders, activities, the to-do
	/// board and the small files beside them.
	/// </summary>
	public class RegisterTests
	{
		[Fact]
		public void InvoiceDetailCacheListsWhatInvoiceDetailWriterWrites()
		{
			Hashtable register = new Hashtable();
			InvoiceDetailDto first = Invoice("1001", "Acme & Co", 20260110, 1, false);
			first.Memo = "rush <2>";
			// Register keys are the invoice numbers as ints.
			register[1001] = first;
			// The stage number is 1 for 1001, 4 for 1002, 2 for 1003 and 3 for 1004; only 1002 is
			// paid.
			register[1002] = Invoice("1002", "Acme & Co", 20260120, 4, true);
			register[1003] = Invoice("1003", "Bolt", 20260110, 2, false);
			register[1004] = Invoice("1004", "Acme & Co", 20260115, 3, false);
			((InvoiceDetailDto)register[1003]).Status = "Halted";
			InvoiceDetailWriter.Write(register);
			InvoiceDetailCache.Cache();

			InvoiceDetailDto read = InvoiceDetailCache.GetInvoiceDetail("1001");
			Data.AssertSameValues(first, read);
			Data.AssertSameValues(first.Payments[0], read.Payments[0]);
			// Every list comes back with the highest number first.
			Assert.Equal("1004 1003 1002 1001", Numbers(InvoiceDetailCache.GetSortedInvoiceDetails()));
			// Stage 1 is waiting, 2 scheduled, 3 in process and 4 finished, as the one-invoice
			// results show.
			Assert.Equal("1001", Numbers(InvoiceDetailCache.GetSortedInvoiceDetailsByWaiting()));
			Assert.Equal("1003", Numbers(InvoiceDetailCache.GetSortedInvoiceDetailsByScheduled()));
			Assert.Equal("1004", Numbers(InvoiceDetailCache.GetSortedInvoiceDetailsInProcess()));
			Assert.Equal("1002", Numbers(InvoiceDetailCache.GetSortedInvoiceDetailsFinished()));
			Assert.Equal("1003", Numbers(InvoiceDetailCache.GetSortedInvoiceDetailsHalted()));
			// Only 1001 and 1003 have this due date.
			Assert.Equal("1003 1001", Numbers(InvoiceDetailCache.GetSortedInvoiceDetailsByDueDate("20260110")));
			// Every invoice shares one invoice date and one job date inside this range, so the
			// range applies to the due date. 1002 is due after the upper bound and drops out.
			// 1004, due exactly on it, stays, so the upper bound is inclusive.
			Assert.Equal("1004 1003 1001", Numbers(InvoiceDetailCache.GetSortedInvoiceDetailsByDate("20260101", "20260115")));
			Assert.Equal("1004 1002 1001", Numbers(InvoiceDetailCache.GetSortedInvoiceDetails("Acme & Co")));
			// 1002 is Acme's only paid invoice, which leaves 1004 and 1001 unpaid.
			Assert.Equal("1004 1001", Numbers(InvoiceDetailCache.GetSortedInvoiceDetailsUnpaid("Acme & Co")));
			Assert.Equal("200.00", InvoiceDetailCache.HasOutstanding("Acme & Co"));
			// A customer with no invoices gives null rather than a zero amount.
			Assert.Null(InvoiceDetailCache.HasOutstanding("Nobody"));
		}

		[Fact]
		public void InvoiceDetailExportWritesTheInvoicesMarkedForExport()
		{
			InvoiceDetailDto invoice = Invoice("1001", "Acme & Co", 20260110, 1, false);
			invoice.Export = true;
			string file = DirInfo.GetExePath() + "invoices.txt";
			InvoiceDetailExport.Export(file, new ArrayList(new InvoiceDetailDto[] {invoice, Invoice("1002", "Bolt", 20260110, 1, false)}));

			// Two lines: the header and the one invoice with Export set; 1002 is left out.
			Assert.Equal(2, System.IO.File.ReadAllLines(file).Length);
			// The invoice date is written as stored, while the due date is reformatted as
			// month-day-year with dashes.
			Data.AssertColumns(file, "Invoice Number", "1001", "Customer", "Acme & Co", "Invoice Date", "20260101", "Due Date", "01-10-2026");
		}

		[Fact]
		public void InvoiceAndQuoteNumbersCountOn()
		{
			InvoiceNumberCache.Increment("41");
			// After Increment("41") the next number is 42, zero-padded to seven digits; the quote
			// number below already has seven.
			Assert.Equal("0000042", InvoiceNumberCache.GetInvoiceNumber());
			QuoteNumberCache.Increment("1234566");
			Assert.Equal("1234567", QuoteNumberCache.GetQuoteNumber());
		}

		[Fact]
		public void InvoicedParserReadsWhatInvoicedWriterWrites()
		{
			InvoicedWriter.Write(new int[] {3, 7});
			// The ids read back as the same ints in the same order.
			Assert.Equal(new int[] {3, 7}, InvoicedParser.Parse());
		}

		[Fact]
		public void QuoteDetailParserReadsWhatQuoteDetailWriterWrites()
		{
			CompanyFileWriter.Write(new CompanyDto());
			CompanyCache.Cache();
			QuoteDetailDto quote = new QuoteDetailDto();
			quote.Number = "5";
			quote.Date = 20260105;
			quote.JobDate = 20260106;
			quote.DueDate = 20260107;
			quote.Customer = "Acme & Co";
			quote.Path = @"records\quotes\5.xml";
			quote.NetTotal = 99.5;
			quote.Status = "Open";
			quote.Export = true;
			quote.Memo = "cups & lids";
			Hashtable quotes = new Hashtable();
			quotes[5] = quote;
			QuoteDetailWriter.Write(quotes);

			// The parser returns quotes keyed by number, so [5] is the quote written above.
			Data.AssertSameValues(quote, QuoteDetailParser.Parse(DirInfo.GetExePath() + @"resources\db\quote.xml")[5]);
		}

		[Fact]
		public void InventoryControlCacheQueriesWhatInventoryControlWriterWrites()
		{
			// The file is the same on a machine with a decimal comma.
			System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			InventoryControlWriter.Write(Stock());
			InventoryControlCache.Cache();
			// The original culture is put back right after the cache loads, so only the write and
			// read run under de-DE.
			System.Globalization.CultureInfo.CurrentCulture = culture;
			Assert.Contains("price=\"2.5\"", System.IO.File.ReadAllText(DirInfo.GetExePath() + @"resources\db\inventory-control.xml"));

			// The lookup key is style, colour, size, specific colour and supplier. "NAVY" finds
			// the line stored as "navy", so specific colour ignores case.
			Data.AssertSameValues(Stock()[0], InventoryControlCache.GetInventoryControlDto("G200", "Black", "L", "NAVY", "Acme"));
			// The white line's specific colour is empty text, and null does not match it, so ""
			// and null are distinct keys.
			Assert.True(InventoryControlCache.ContainsDto("G200", "White", "M", "", "Acme"));
			Assert.False(InventoryControlCache.ContainsDto("G200", "White", "M", null, "Acme"));
			// G200 is listed once even though it has two lines.
			Assert.Equal("C10 G200", Data.Join(InventoryControlCache.GetAllStyles()));
			Assert.Equal(2, InventoryControlCache.GetInventoryByStyle("G200").Count);
			// The quantities below 5 are the black L line (3) and the cap (1); the white line with
			// 10 is left out.
			Assert.Equal(2, InventoryControlCache.GetInventoryLessThan(5).Count);
			Assert.Equal("Caps & Co Acme", Data.Join(InventoryControlCache.GetAllSuppliers()));
			// Lines with an empty specific colour add nothing to this list.
			Assert.Equal("navy", Data.Join(InventoryControlCache.GetAllSpecificColors()));
			Assert.Single(InventoryControlCache.GetByMemo1("shelf <2>"));

			// No black S line exists yet, so AutoAddTo creates one. The two PO items share that
			// key, and their quantities add up to 2 + 3 = 5.
			InventoryControlCache.AutoAddTo(new ArrayList(new PoItemDto[] {PoItem("S", 2, 2), PoItem("S", 3, 2)}));
			Assert.Equal(5, InventoryControlCache.GetInventoryControlDto("G200", "Black", "S", "navy", "Acme").Qty);
		}

		[Fact]
		public void InventoryExportPutsEachValueUnderItsHeader()
		{
			string file = DirInfo.GetExePath() + "inventory.txt";
			InventoryExport.Export(file, Stock());

			// Ext Price is quantity times price: 3 × 2.5 = 7.5.
			Data.AssertColumns(file, "Qty", "3", "Style", "G200", "Description", "Tee", "Color", "Black", "Specific Color", "navy",
				"Size", "L", "Price", "2.5", "Ext Price", "7.5", "Supplier", "Acme");
		}

		[Fact]
		public void PoControlCacheTotalsWhatPoControlWriterWrites()
		{
			Hashtable pos = new Hashtable();
			// PO 1001 holds 12 at 2.5 and 6 at 3; 1003 is empty.
			pos["1001"] = new ArrayList(new PoItemDto[] {PoItem("L", 12, 2.5), PoItem("XL", 6, 3)});
			pos["1002"] = new ArrayList(new PoItemDto[] {PoItem("M", 1, 2)});
			pos["1003"] = new ArrayList();
			PoControlWriter.Write(pos);
			PoControlCache.Cache();

			Data.AssertSameValues(PoItem("L", 12, 2.5), PoControlCache.GetPo("1001")[0]);
			// PO numbers come back highest first.
			Assert.Equal("1003 1002 1001", Data.Join(PoControlCache.GetAllPos()));
			Assert.Equal(18, PoControlCache.GetTotalQty("1001"));
			// Total price sums quantity times price per item: 12 × 2.5 + 6 × 3 = 30 + 18 = 48.
			Assert.Equal(48, PoControlCache.GetTotalPrice("1001"));
			// An empty PO and an unknown number both total zero.
			Assert.Equal(0, PoControlCache.GetTotalQty("1003"));
			Assert.Equal(0, PoControlCache.GetTotalQty("9"));
		}

		[Fact]
		public void PoWriterWritesThePoList()
		{
			PoDto po = new PoDto();
			po.Supplier = "Acme & Co";
			po.OrderNumber = "PO-7";
			PoWriter.Write(new ArrayList(new PoDto[] {po}));

			XmlDocument doc = new XmlDocument();
			doc.Load(DirInfo.GetExePath() + @"resources\po\po.xml");
			// Each PO is an item element under the po root, with one attribute per field.
			XmlElement item = (XmlElement)doc.SelectSingleNode("/po/item");
			Assert.Equal("Acme & Co", item.GetAttribute("supplier"));
			Assert.Equal("PO-7", item.GetAttribute("orderNumber"));
		}

		[Fact]
		public void ActivityParserKeepsEveryFieldActivityWriterWrites()
		{
			ActivityDto call = Activity("20260105", "Call & quote");
			call.Time = "10:30";
			call.Day = "Monday";
			call.Contact = "Ann <buyer>";
			call.Notification = "ring";
			call.Notify = true;
			call.Year = 2026;
			call.Month = 1;
			call.Daay = 5;
			call.Hour = 10;
			call.Minute = 30;
			// Two activities share one date, and Deliver sits on a later date inside the range
			// queried below.
			ActivityWriter.Write(new ArrayList(new ActivityDto[] {call, Activity("20260107", "Deliver"), Activity("20260105", "Proof")}));
			ActivityCache.Cache();

			// Activities on one date come back in the order written, so the fully filled call is
			// first.
			Data.AssertSameValues(call, ActivityCache.GetActivities("20260105")[0]);
			Assert.Equal(2, ActivityCache.GetActivities("20260105").Count);
			// A date with no activities gives null, not an empty list.
			Assert.Null(ActivityCache.GetActivities("20260106"));
			IList range = ActivityCache.GetActivities("20260101", "20260110");
			Assert.Equal(3, range.Count);
			// Deliver, the only activity on the later date, is listed first.
			Assert.Equal("Deliver", ((ActivityDto)range[0]).Description);
		}

		[Fact]
		public void TodoCacheListsWhatTodoWriterWrites()
		{
			TodoDto art = Todo("1001", 1, 0);
			// Setting Three puts 1001 on the third list as well as the first.
			art.Three = 1;
			TodoWriter.Write(new ArrayList(new TodoDto[] {art, Todo("1002", 0, 1), Todo("1003", 0, 0)}));
			TodoCache.Cache();

			Data.AssertSameValues(art, TodoCache.GetOne()[0]);
			Assert.Single(TodoCache.GetOne());
			// 1002 is the only entry with Two set.
			Assert.Equal("1002", ((TodoDto)TodoCache.GetTwo()[0]).Id);
			Assert.Single(TodoCache.GetThree());
			// No entry is on the seventh list, which comes back empty rather than null.
			Assert.Empty(TodoCache.GetSeven());
		}

		[Fact]
		public void NetworkCacheReadsWhatItWrites()
		{
			NetworkDto net = new NetworkDto();
			net.Client = true;
			net.RemotePath = @"\\server\obvo & co";
			NetworkCache.Write(net);
			NetworkCache.Cache();

			Assert.True(NetworkCache.IsClient());
			// Being a client does not count as having clients, so HasClients stays false.
			Assert.False(NetworkCache.HasClients());
			Assert.Equal(net.RemotePath, NetworkCache.GetRemotePath());
		}

		[Fact]
		public void NotifyFileReaderReadsTheNotifyText()
		{
			Data.Write(@"resources\db\notify.txt", "Low stock\nG200 L\n");
			Assert.Equal("Low stock\nG200 L\n", NotifyFileReader.Read());
			Data.Write(@"resources\db\notify.txt", "");
			// An empty notify file reads as null, not as an empty string.
			Assert.Null(NotifyFileReader.Read());
		}

		[Fact]
		public void ArchiveWriterWritesTheArchiveIndex()
		{
			ArchiveDto archive = new ArchiveDto();
			archive.Id = 3;
			archive.Date = "20260105";
			archive.Path = @"records\archive\a & b.zip";
			ArchiveWriter.Write(new ArrayList(new ArchiveDto[] {archive}));

			XmlDocument doc = new XmlDocument();
			doc.Load(DirInfo.GetExePath() + @"resources\db\archive\archive.xml");
			XmlElement arch = (XmlElement)doc.SelectSingleNode("/archive/arch");
			Assert.Equal("3", arch.GetAttribute("id"));
			Assert.Equal("20260105", arch.GetAttribute("date"));
			// The path, with its & and spaces, reads back unchanged from the attribute.
			Assert.Equal(archive.Path, arch.GetAttribute("path"));
		}

		/// <summary>
		/// Builds an invoice with fixed totals and one payment; only the number, customer, due
		/// date, stage and paid flag vary.
		/// </summary>
		private static InvoiceDetailDto Invoice(string number, string customer, int dueDate, int stage, bool paid)
		{
			InvoiceDetailDto dto = new InvoiceDetailDto();
			dto.Number = number;
			dto.Customer = customer;
			dto.Date = 20260101;
			dto.JobDate = 20260102;
			dto.DueDate = dueDate;
			dto.Path = @"records\invoices\" + number + ".xml";
			dto.Status = "Open";
			dto.NetTotal = 100;
			dto.GrandTotal = 108;
			dto.Tax = 8;
			dto.PaidAmount = 20.5;
			dto.Paid = paid;
			// One stage value fills all four progress fields, and the stage lists in the first
			// test group by it.
			dto.ArtWork = dto.Design = dto.Goods = dto.Production = stage;
			PaymentDto payment = new PaymentDto();
			payment.Amount = 20.5;
			payment.Method = "Check & cash";
			payment.Date = "01-03-2026";
			dto.Payments = new ArrayList(new PaymentDto[] {payment});
			return dto;
		}

		private static string Numbers(IList invoices)
		{
			ArrayList numbers = new ArrayList();
			// Each entry is cast, so the list must hold only InvoiceDetailDto values.
			foreach(InvoiceDetailDto dto in invoices)
			{
				numbers.Add(dto.Number);
			}
			return Data.Join(numbers);
		}

		/// <summary>
		/// Three stock lines: G200 black L (navy, 3 at 2.50, with memos), G200 white M (10) and
		/// the cap C10 (1).
		/// </summary>
		private static IList Stock()
		{
			// Columns are style, colour, size, specific colour, supplier and quantity.
			string[,] lines = {{"G200", "Black", "L", "navy", "Acme", "3"}, {"G200", "White", "M", "", "Acme", "10"}, {"C10", "Red", "OS", "", "Caps & Co", "1"}};
			IList stock = new ArrayList();
			for(int i = 0; i < lines.GetLength(0); i++)
			{
				InventoryControlDto dto = new InventoryControlDto();
				dto.Id = lines[i, 0];
				dto.Color = lines[i, 1];
				dto.Size = lines[i, 2];
				dto.SpecificColor = lines[i, 3];
				dto.Supplier = lines[i, 4];
				dto.Qty = int.Parse(lines[i, 5]);
				dto.Description = "Tee";
				dto.Price = 2.5;
				stock.Add(dto);
			}
			// Only the first line gets memos, and GetByMemo1 and the export checks rely on them.
			InventoryControlDto first = (InventoryControlDto)stock[0];
			first.Memo1 = "shelf <2>";
			first.Memo2 = "a & b";
			first.Memo3 = "\"x\"";
			return stock;
		}

		/// <summary>
		/// Every PO item shares style, colour, specific colour and supplier, so items of the same
		/// size match the same stock line.
		/// </summary>
		private static PoItemDto PoItem(string size, int qty, double price)
		{
			PoItemDto dto = new PoItemDto();
			dto.Style = "G200";
			dto.Description = "Tee & more";
			dto.Color = "Black";
			dto.SpecificColor = "navy";
			dto.Size = size;
			dto.Supplier = "Acme";
			dto.Qty = qty;
			dto.Price = price;
			return dto;
		}

		private static ActivityDto Activity(string date, string description)
		{
			ActivityDto dto = new ActivityDto();
			dto.Date = date;
			dto.Description = description;
			return dto;
		}

		/// <summary>
		/// One and Two decide which to-do lists the entry appears on.
		/// </summary>
		private static TodoDto Todo(string id, int one, int two)
		{
			TodoDto dto = new TodoDto();
			dto.Id = id;
			dto.Customer = "Acme & Co";
			dto.DueDate = "01-10-2026";
			dto.One = one;
			dto.Two = two;
			return dto;
		}
	}
}
