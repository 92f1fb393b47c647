/*
 * Tests the sign-shop code by writing its data files beside the test exe, reloading its static
 * caches and checking what its forms, price look-ups, order writer and parser, PDF writers and
 * qbXML builder produce. The GUI and cache classes are reached through reflection on private
 * fields and by type name. SignData must run before any price look-up, because the look-ups read
 * only what DBCache's Cache loaded. Order needs the customer from Customers when a test checks the
 * customer or the company. The cached data and the open forms stay behind for the tests that
 * follow.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ElvaTia.Bean;
using ElvaTia.ChildForm;
using ElvaTia.IO;
using ElvaTia.Model;
using ObvoVan.Dto;
using CompanyCache = ObvoVan.IO.CompanyCache;
using CompanyFileWriter = ObvoVan.IO.CompanyFileWriter;
using CustomerCache = ObvoVan.IO.CustomerCache;
using CustomerFileWriter = ObvoVan.IO.CustomerFileWriter;
using DirInfo = ObvoVan.IO.DirInfo;
using Xunit;

namespace ObvoTest
{
	/// <summary>
	/// The sign-shop part: its types editor, price look-ups, order files, PDFs and qbXML, on sign
	/// data written beside the test exe with the part's own writers.
	/// </summary>
	public class SignTests
	{
		/// <summary>
		/// Paths are appended straight onto this with no separator, so it is expected to end in
		/// one.
		/// </summary>
		private static readonly string Dir = DirInfo.GetExePath();

		[Fact]
		public void TypesEditorAddsPricesSavesAndDeletesAfterAsking()
		{
			SignData();
			TypesForm form = new TypesForm();
			form.Show();
			// Delete with no row selected only warns; Answer clicks OK on the modal box while
			// PerformClick is blocked in it.
			Assert.Equal("Please select a row", Answer(DialogResult.OK, ((Button)Field(form, "button3")).PerformClick));
			((ComboBox)Field(form, "comboBox1")).SelectedIndex = 1;
			((Button)Field(form, "button1")).PerformClick();
			// button1 opens the new-type prompt as a separate form, so it is found among the
			// application's open forms.
			Form input = Open("NewTypeInputForm");
			((TextBox)Field(input, "textBox1")).Text = "Mesh Vinyl";
			((Button)Field(input, "button1")).PerformClick();

			DataGrid grid = (DataGrid)Field(form, "dataGridView1");
			Assert.Equal("Mesh Vinyl", grid[0, 0]);
			// Clicking the third column of a row opens the per-square-inch calculator for that
			// row's type.
			Click(grid, 0, 2);
			Form calc = Open("SQCalculator");
			((TextBox)Field(calc, "textBox1")).Text = "160";
			((TextBox)Field(calc, "textBox2")).Text = "48";
			((TextBox)Field(calc, "textBox3")).Text = "96";
			((Button)Field(calc, "button1")).PerformClick();
			// The calculator divides the price by the area: 160 / (48 × 96) = 160 / 4608 ≈ 0.0347.
			Assert.Equal(160 / (48.0 * 96), grid[0, 1]);

			((Button)Field(form, "button2")).PerformClick();
			TypeBean saved = (TypeBean)Types()["Mesh Vinyl"];
			// The check allows 15 decimal places because the price passes through the saved file
			// and back.
			Assert.Equal(160 / (48.0 * 96), saved.Price, 15);
			Assert.Equal(160, saved.UsersPrice);
			Assert.Equal(48, saved.Width);
			Assert.Equal(96, saved.Height);

			grid[1, 0] = "Mesh Banner";
			grid.Refresh();
			Click(grid, 1, 2);
			// The calculator's title takes the name from the grid cell, so the rename is used
			// before any save.
			Assert.Equal("Cost/Sq.In. of Mesh Banner", Open("SQCalculator").Text);
			// Open returns the same calculator again, the last one of that type, and it is closed
			// so it does not stay in the open forms.
			Open("SQCalculator").Close();
			grid.CurrentCell = new DataGridCell(1, 0);
			// Answering Yes deletes and saves: afterwards neither new name is stored, and the 13oz
			// Vinyl type from SignData is kept.
			Assert.Equal("Are you sure you want to delete Mesh Banner?", Answer(DialogResult.Yes, ((Button)Field(form, "button3")).PerformClick));
			Assert.False(Types().ContainsKey("Mesh Vinyl"));
			Assert.False(Types().ContainsKey("Mesh Banner"));
			Assert.True(Types().ContainsKey("13oz Vinyl"));
			// Show left the form in Application.OpenForms, where Open would find it in later
			// tests.
			form.Dispose();
		}

		[Fact]
		public void PictureBoxOwnerFindsTheElementItsImageIsDrawnIn()
		{
			UltraPictureBox box = new UltraPictureBox();
			box.Image = new Bitmap(8, 8);
			// Drawing the control lays it out; without it the owner may have no element for the
			// image.
			box.DrawToBitmap(new Bitmap(20, 20), new Rectangle(0, 0, 20, 20));
			object owner = typeof(UltraPictureBox).GetProperty("EditorOwner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
			Assert.NotNull(owner.GetType().GetMethod("GetEditorElement").Invoke(owner, new object[] {null}));
		}

		[Fact]
		public void SignPricesAreLookedUpByCategoryTypeQuantityAndMisc()
		{
			SignData();
			InvoiceBean bean = Sign(12);
			bean.Misc = "Grommets";

			Assert.Equal(0.03, Db("GetSquareInchPrice", bean));
			// GetSquareInchPrice also copies the type's quantity-discount flag onto the bean.
			Assert.True(bean.AddDiscount);
			Assert.Equal(45.0, Db("GetMarketPrice", bean));
			Assert.Equal("25", Db("GetMarkup", bean));
			// A quantity of 12 falls in the band from 10 up to 50, which gives 30.
			Assert.Equal(30, Db("GetDiscount", bean.Qty));
			Assert.Equal(0.5, Db("GetMiscPrice", bean));
		}

		[Fact]
		public void SignOrderIsWrittenAndReadBack()
		{
			InvoiceModel model = Order(Customers());
			// The ampersand checks that the order file escapes XML text and reads it back.
			model.Notes = "Lot B & C";
			((InvoiceBean)model.Rows[0]).Misc = "Stakes";
			typeof(InvoiceModelParser).Assembly.GetType("ElvaTia.IO.InvoiceModelWriter").GetMethod("Write").Invoke(null, new object[] {model});

			InvoiceModel read = InvoiceModelParser.Parse(Dir + model.FileName);
			Assert.Equal("1001", read.OrderNumber);
			Assert.Equal(InvoiceModel.QUOTE, read.OrderType);
			Assert.Equal("Lot B & C", read.Notes);
			Assert.Equal("art.png", read.ArtImagePath);
			Assert.Equal(15, read.Dday);
			Assert.True(read.IsDiscountPercent);
			Assert.Equal(12.5, read.Shipping);
			// The parser looks the customer up by name in CustomerCache, so it returns the
			// instance that Customers cached.
			Assert.Same(CustomerCache.GetCustomer("Acme Signs"), read.Customer);
			Assert.Equal(2, read.Rows.Count);
			InvoiceBean row = (InvoiceBean)read.Rows[0];
			Assert.Equal("13oz Vinyl", row.Type);
			Assert.Equal(36, row.Height);
			Assert.Equal("864", row.TotalInches);
			Assert.Equal("Stakes", row.Misc);
			Assert.Equal(51.84, row.Total);
			Assert.True(row.AddDiscount);
			Assert.Equal("Store hours & logo", ((InvoiceBean)read.Rows[1]).Description);
			Assert.False(((InvoiceBean)read.Rows[1]).IsSign);
		}

		[Fact]
		public void SignInvoicePdfShowsCompanyCustomerLinesAndTotals()
		{
			InvoiceModel model = Order(Customers());
			model.OrderType = InvoiceModel.INVOICE;
			string path = new InvoiceModelPdfWriter().Write(model);
			string text = PdfText(path);

			// The invoice PDF is named inv plus the order number, in the pdf folder that Customers
			// creates.
			Assert.EndsWith("pdf\\inv1001.pdf", path);
			Assert.Contains("Sign Works", text);
			Assert.Contains("Invoice # 1001", text);
			Assert.Contains("Acme Signs", text);
			Assert.Contains("Banners 13oz Vinyl 24\" x 36\"", text);
			// The unit price is 24 × 36 = 864 sq. in. × 0.03 = 25.92, and the line total is 2 ×
			// 25.92 = 51.84.
			Assert.Contains("25.92", text);
			Assert.Contains("51.84", text);
			Assert.Contains("Payment on pick-up.", text);
		}

		[Fact]
		public void SignWorkOrderPdfShowsCustomerLinesAndNotes()
		{
			InvoiceModel model = Order(Customers());
			// The art path in the order is looked for under the art folder, so the picture is
			// written there.
			Picture(@"art\art.png");
			string text = PdfText(new WorkOrderPdfWriter().Write(model));

			Assert.Contains("Work Order # 1001", text);
			Assert.Contains("Acme Signs", text);
			Assert.Contains("Banners 13oz Vinyl 24\" x 36\"", text);
			Assert.Contains("Grommets every 2 ft", text);
			model.ArtImagePath = "gone.png";
			// A missing art file makes the writer fail, and the message names the file.
			Assert.Contains("gone.png", Assert.Throws<FileNotFoundException>(delegate { new WorkOrderPdfWriter().Write(model); }).Message);
		}

		[Fact]
		public void SignInventoryQbXmlAddsOneItemPerSignType()
		{
			InvoiceModel model = Order(null);
			IList docs = QbInventoryAdd.BuildInventoryItems(model);

			// Each of the two order rows gets its own document, including the board that is not
			// counted as a sign.
			Assert.Equal(2, docs.Count);
			XmlDocument doc = (XmlDocument)docs[1];
			// The node named qbxml is the document's second child, ahead of the QBXML element.
			Assert.Equal("qbxml", doc.ChildNodes[1].Name);
			Assert.Equal("3/16\" Foam Board", doc.SelectSingleNode("/QBXML/QBXMLMsgsRq/ItemInventoryAddRq/ItemInventoryAdd/Name").InnerText);
			Assert.Equal("Store hours & logo", doc.SelectSingleNode("//ItemInventoryAdd/SalesDesc").InnerText);
			Assert.Equal("Other Income", doc.SelectSingleNode("//ItemInventoryAdd/AssetAccountRef/FullName").InnerText);
		}

		// The rules the prices rest on.

		[Theory]
		[InlineData(0, 0)]
		[InlineData(1, 40)]
		[InlineData(9, 40)]
		[InlineData(10, 30)]
		[InlineData(49, 30)]
		[InlineData(50, 20)]
		[InlineData(5000, 20)]
		public void MarkupBandRunsFromItsStartToTheNextAndTheLastHasNoEnd(int qty, int percent)
		{
			SignData();
			// Quantity 0 is below the first band and gets 0; 5000 is in the last band, which has
			// no upper end.
			Assert.Equal(percent, Db("GetDiscount", qty));
		}

		[Fact]
		public void NoMarkupBandsGiveNoMarkup()
		{
			SignData();
			// An empty markup file followed by a cache reload leaves no bands.
			File.WriteAllText(Dir + @"markup\markup.xml", "<markup>\n</markup>\n");
			Db("Cache");
			Assert.Equal(0, Db("GetDiscount", 12));
		}

		[Theory]
		[InlineData("Vehicle Wraps", "13oz Vinyl")]
		[InlineData(null, "13oz Vinyl")]
		[InlineData("Banners", null)]
		public void TypePricesAreZeroWithoutAKnownCategoryOrAType(string category, string type)
		{
			SignData();
			InvoiceBean bean = Sign(1);
			bean.Category = category;
			bean.Type = type;
			// Each of the three cases misses the lookup, so the prices are zero, the markup is "0"
			// and the discount flag is never set.
			Assert.Equal(0.0, Db("GetSquareInchPrice", bean));
			Assert.Equal(0.0, Db("GetMarketPrice", bean));
			Assert.Equal("0", Db("GetMarkup", bean));
			Assert.False(bean.AddDiscount);
		}

		/// <summary>
		/// Category Banners with 13oz Vinyl (3 cents a square inch, market price 45, markup 25,
		/// quantity discount on), markup bands from 1, 10 and 50, and a Grommets charge; then the
		/// sign cache loaded.
		/// </summary>
		private static void SignData()
		{
			// The writers below write into these folders, so the folders are created first.
			Directory.CreateDirectory(Dir + "categories");
			Directory.CreateDirectory(Dir + "db");
			Directory.CreateDirectory(Dir + "markup");
			Directory.CreateDirectory(Dir + "misc");
			CategoryBean category = new CategoryBean();
			category.Category = "Banners";
			CategoriesWriter.Write(new ArrayList(new CategoryBean[] {category}));
			TypeBean type = new TypeBean();
			type.Type = "13oz Vinyl";
			type.Price = 0.03;
			type.MarketPrice = 45;
			type.Markup = "25";
			type.AddDiscount = true;
			TypesWriter.Write("Banners", new ArrayList(new TypeBean[] {type}));
			// The bands are written as 1, 50, 10, so the band lookup cannot depend on the order in
			// the file.
			File.WriteAllText(Dir + @"markup\markup.xml", "<markup>\n<break-point value=\"1\" percent=\"40\" />\n"
				+ "<break-point value=\"50\" percent=\"20\" />\n<break-point value=\"10\" percent=\"30\" />\n</markup>\n");
			File.WriteAllText(Dir + @"misc\miscellaneous.xml", "<miscellaneous>\n<misc id=\"Grommets\" price=\"0.50\" />\n</miscellaneous>\n");
			// Reloading the cache replaces whatever earlier tests left in it, so the look-ups see
			// these files.
			Db("Cache");
		}

		/// <summary>
		/// Company Sign Works with its logo and customer Acme Signs, written and cached as the start
		/// caches them, and the pdf folder the PDF writers write into.
		/// </summary>
		private static CustomerDto Customers()
		{
			Directory.CreateDirectory(Dir + "pdf");
			Directory.CreateDirectory(Dir + @"resources\company");
			Directory.CreateDirectory(Dir + @"resources\customer");
			CompanyDto company = new CompanyDto();
			company.Name = "Sign Works";
			company.Address = "2 Sign St";
			company.Phone = "555-0199";
			company.ImageName = "logo.png";
			company.Agree = "Payment on pick-up.";
			CompanyFileWriter.Write(company);
			// The logo is written before CompanyCache.Cache so the company loads with its image.
			Picture(@"resources\company\logo.png");
			CompanyCache.Cache();
			CustomerDto customer = new CustomerDto();
			customer.Name = "Acme Signs";
			customer.Address = "9 Elm St";
			customer.Contacts = new ArrayList();
			customer.Art = new ArrayList();
			Hashtable customers = new Hashtable();
			customers[customer.Name] = customer;
			CustomerFileWriter.Write(customers);
			CustomerCache.Cache();
			// Returning the cached instance, not the local one, is what lets Assert.Same compare
			// the parsed customer with it.
			return CustomerCache.GetCustomer(customer.Name);
		}

		/// <summary>
		/// Quote 1001 for Acme Signs: two 24" x 36" banners and a foam board sign that is not
		/// counted as a sign.
		/// </summary>
		private static InvoiceModel Order(CustomerDto customer)
		{
			InvoiceModel model = new InvoiceModel();
			model.OrderNumber = "1001";
			model.OrderType = InvoiceModel.QUOTE;
			model.FileName = "sign1001.xml";
			model.Notes = "Rush";
			model.ArtImagePath = "art.png";
			model.ArtNotes = "Grommets every 2 ft";
			model.Dday = 15;
			model.Dmonth = 6;
			model.Dyear = 2024;
			model.IsDiscountPercent = true;
			model.Shipping = 12.5;
			model.SubTotal = 51.84;
			// The net total is the subtotal 51.84 plus shipping 12.5 = 64.34.
			model.NetTotal = 64.34;
			model.Customer = customer;
			InvoiceBean banner = Sign(2);
			banner.Width = 24;
			banner.Height = 36;
			banner.TotalInches = "864";
			banner.Unit = 25.92;
			banner.Total = 51.84;
			banner.Description = "Open House";
			banner.AddDiscount = true;
			// Sign(1) leaves the board in category Banners with quantity 1; only its type and sign
			// flag are changed.
			InvoiceBean board = Sign(1);
			board.Type = "3/16\" Foam Board";
			board.Description = "Store hours & logo";
			board.IsSign = false;
			model.Rows = new ArrayList(new InvoiceBean[] {banner, board});
			return model;
		}

		private static InvoiceBean Sign(int qty)
		{
			InvoiceBean bean = new InvoiceBean();
			bean.Qty = qty;
			bean.Category = "Banners";
			bean.Type = "13oz Vinyl";
			return bean;
		}

		private static object Db(string method, params object[] args)
		{
			// DBCache is found by name and its methods are static, so the target is null and args
			// must match the parameters of the named method.
			return typeof(InvoiceModelParser).Assembly.GetType("ElvaTia.IO.DBCache").GetMethod(method).Invoke(null, args);
		}

		private static Hashtable Types()
		{
			// GetCatAndTypes maps each category name to a table of that category's types, keyed by
			// type name.
			return (Hashtable)((Hashtable)Db("GetCatAndTypes"))["Banners"];
		}

		private static object Field(Form form, string name)
		{
			// Controls are read from the form's private designer fields by name; a wrong name
			// returns null from GetField and throws here.
			return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		/// <summary>
		/// The last opened form of the type named.
		/// </summary>
		internal static Form Open(string type)
		{
			Form open = null;
			foreach(Form f in Application.OpenForms)
			{
				// Each match overwrites the one before, so the form opened last is kept; with no
				// match the result is null.
				if(f.GetType().Name == type)
				{
					open = f;
				}
			}
			return open;
		}

		/// <summary>
		/// Presses and releases the left button over a grid cell, as a click on it does.
		/// </summary>
		private static void Click(DataGrid grid, int row, int column)
		{
			Rectangle cell = grid.GetCellBounds(row, column);
			// The point 3 by 5 pixels inside the cell's corner makes the grid's hit test land in
			// that cell.
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 3, cell.Y + 5, 0);
			// The protected handlers are called through reflection; invoking Control's virtual
			// method runs DataGrid's override.
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] {e});
			typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] {e});
		}

		/// <summary>
		/// Runs act, answers the message box it shows and returns that box's text.
		/// </summary>
		internal static string Answer(DialogResult answer, MethodInvoker act)
		{
			string asked = null;
			// A Windows Forms timer ticks on the UI thread, and the modal message box keeps
			// pumping messages, so the tick runs while act is still blocked.
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach(Form f in Application.OpenForms)
				{
					if(f.GetType().Name == "MessageBoxForm")
					{
						// The timer stops before answering so that a later tick cannot answer a
						// box a second time.
						timer.Stop();
						asked = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
						// Setting DialogResult closes the modal box, and the call that showed it
						// returns this answer.
						f.DialogResult = answer;
						break;
					}
				}
			};
			timer.Start();
			act();
			// If no box appeared, the timer is stopped here and null is returned.
			timer.Stop();
			return asked;
		}

		private static void Picture(string path)
		{
			// Backslash paths are turned into forward slashes before they reach the file system.
			Directory.CreateDirectory(Path.GetDirectoryName(Dir + path.Replace('\\', '/')));
			Bitmap image = new Bitmap(80, 40);
			Graphics.FromImage(image).Clear(Color.Teal);
			image.Save((Dir + path).Replace('\\', '/'), ImageFormat.Png);
		}

		private static string PdfText(string path)
		{
			// pdftotext with -layout keeps the columns on the same line, and "-" sends the text to
			// standard output.
			Process p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + path.Replace('\\', '/') + "\" -") {UseShellExecute = false, RedirectStandardOutput = true});
			// The output is read to the end before waiting, so a full pipe cannot block the
			// process from exiting.
			string text = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return text;
		}
	}
}
