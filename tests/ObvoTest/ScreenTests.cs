/*
 * Drives the shop's windows against the small shop that ShopData writes again at the start of each
 * test: the workflow board, the invoice view with its print, embroidery, customer-art and
 * workflow-state dialogs, the image viewer and the today monitor. Private controls, models and
 * handlers are reached by name through Field and Call, so renaming a control or handler in a form
 * breaks these tests when they run, not when they build. Prices are checked as the six total boxes
 * joined by spaces. They are worked out from the order's three rows, the 5% company tax and the
 * matrices ShopData writes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ObvoVan;
using ObvoVan.ChildForm;
using ObvoVan.Dto;
using ObvoVan.IO;
using ObvoVan.Model;
using Xunit;

namespace ObvoTest
{
	/// <summary>
	/// The screens on the shop of ShopData, opened as the main window and the invoice view open
	/// them; buttons are pressed through their own handlers.
	/// </summary>
	public class ScreenTests
	{
		[Fact]
		public void WorkflowBoardListsEachStageAndAnOrderNumberOpensItsInvoice()
		{
			ShopData.Write();
			Form main = new Form();
			// The board and the invoice it opens are MDI children, so the main form must be an MDI
			// container and be shown first; the opened invoice is then found in main.MdiChildren.
			main.IsMdiContainer = true;
			main.Show();
			TodoView board = new TodoView(main, 0);
			board.MdiParent = main;
			board.Show();

			Assert.Equal(1, ((IList)Grid(board, "dataGrid1").DataSource).Count);
			Assert.Empty((IList)Grid(board, "dataGrid2").DataSource);
			Assert.Equal("Acme Tees", ((TodoDto)((IList)Grid(board, "dataGrid3").DataSource)[0]).Customer);
			// With the first row current, InvoiceClicked1 opens that row's invoice; Call passes
			// null for sender and event arguments, and the board is disposed once the invoice is
			// open.
			Grid(board, "dataGrid1").CurrentCell = new DataGridCell(0, 0);
			Call(board, "InvoiceClicked1", null, null);

			Form invoice = main.MdiChildren[0];
			Assert.Equal("Invoice 0000101", invoice.Text);
			Assert.True(board.IsDisposed);
		}

		[Fact]
		public void InvoiceViewShowsRowsTotalsAndDates()
		{
			InvoiceView view = OpenInvoice();

			// The saved order has three rows: the tee, its print and its embroidery.
			Assert.Equal(3, view.BindingContext[Grid(view, "dataGrid1").DataSource].Count);
			Assert.Equal("Acme Tees", ((Label)Field(view, "label2")).Text);
			// Dates show as month-day-year without leading zeros, matching the job and due dates
			// ShopData writes as today.
			string today = DateTime.Today.Month + "-" + DateTime.Today.Day + "-" + DateTime.Today.Year;
			Assert.Equal("Job Date: " + today + "    Due Date: " + today, ((Label)Field(view, "label3")).Text);
			Hashtable totals = new Hashtable();
			totals["subTotal"] = 100.0;
			totals["discount"] = 10.0;
			totals["tax"] = 4.5;
			totals["deposit"] = 20.0;
			totals["shipping"] = 5.0;
			totals["netTotal"] = 79.5;
			// The values are shown as given, each with two decimals, in the order subTotal,
			// discount, tax, deposit, shipping, netTotal.
			view.ResetTotals(totals);
			Assert.Equal("100.00 10.00 4.50 20.00 5.00 79.50", Totals(view));

			InvoiceModel saved = ShopData.Invoice();
			saved.UpdatePricesSpecial();
			// 132 is the sum of the three saved extended prices, 36 + 48 + 48.
			Assert.Equal(132.0, saved.SubTotal);
			InvoiceRow row = saved.GetInvoiceRow(0);
			// Setting M to 0 leaves only the 6 S tees; the inventory piece price for that is
			// asserted as 2.0.
			row.M = "0";
			Assert.Equal(2.0, row.GetInventoryPiecePrice());
			row = ((InvoiceModel)Field(view, "model")).GetInvoiceRow(0);
			// A quantity that is not a number may throw inside the grid; Record.Exception swallows
			// it, and the row keeps its piece price of 3.
			Record.Exception(() => Grid(view, "dataGrid1")[0, 6] = "x");
			Assert.Equal(3.0, row.PiecePrice);
			// Column 6 is the M size: 6 S plus 8 M makes 14 pieces at 3.00, so 42.00.
			Grid(view, "dataGrid1")[0, 6] = "8";
			Assert.Equal("14", row.TotalQty);
			Assert.Equal(42.0, row.ExtendedPrice);
			// 154.00 is 42 plus the print and embroidery rows repriced at 14 pieces, 56 each at
			// 4.00 a piece; 5% tax on 154 is 7.70, giving 161.70.
			Assert.Equal("154.00 0.00 7.70 0.00 0.00 161.70", Totals(view));

			InvoiceModel model = (InvoiceModel)Field(view, "model");
			// A blank fourth row is added and the type column is painted at row 3, so the
			// combo-box column has to draw a row with no values without throwing.
			model.Invoice.AddInvoiceRow((InvoiceRow)model.Invoice.NewRow());
			typeof(TypeComboBoxColumn).GetMethod("Paint", BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] {typeof(Graphics), typeof(Rectangle), typeof(CurrencyManager), typeof(int), typeof(Brush), typeof(Brush), typeof(bool)}, null)
				.Invoke(Grid(view, "dataGrid1").TableStyles[0].GridColumnStyles[0], new object[] {Graphics.FromImage(new Bitmap(80, 20)), new Rectangle(0, 0, 80, 20), view.BindingContext[model.Invoice], 3, Brushes.White, Brushes.Black, false});
		}

		[Fact]
		public void PrintSetUpOkPricesTheRowFromTheMatrix()
		{
			InvoiceView view = OpenInvoice();
			InvoiceModel model = (InvoiceModel)Field(view, "model");
			PrintView print = new PrintView(model, 1, view);
			print.Show();
			((CustomColor[])Field(print, "customColors"))[1].B = 0;
			// The colour was changed on the dialog's own array; button2 closes without saving, so
			// the row's second custom colour keeps blue at 255.
			Call(print, "button2_Click", null, null);
			Assert.Equal(255, model.GetInvoiceRow(1).CustomColor[1].B);
			print = new PrintView(model, 1, view);
			// SetUpClosed is a private handler on the invoice view; hooking it to Closed lets the
			// view re-total when the dialog closes, which the totals asserted below depend on.
			print.Closed += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), view, "SetUpClosed");
			print.Show();

			// The order's print row has two chooser rows, with Red first.
			Assert.Equal(2, ((ColorChooserModel)Field(print, "colorChoosermodel")).Chooser.Rows.Count);
			Assert.Equal("Red", ((ChooserRow)((ColorChooserModel)Field(print, "colorChoosermodel")).Chooser.Rows[0]).Ink);
			Assert.NotNull(((UltraPictureBox)Field(print, "pictureBox1")).Image);
			((ListBox)Field(print, "listBox3")).SelectedItem = "1 Color";
			// Choosing 1 Color and pressing button1 writes the row: one custom colour and SP1's
			// 1-colour price of 3.00, times 12 pieces, which is 36.
			Call(print, "button1_Click", null, null);

			InvoiceRow row = model.GetInvoiceRow(1);
			Assert.Equal("1 Color", row.Color);
			Assert.Single(row.CustomColor);
			Assert.Equal(3.0, row.PiecePrice);
			Assert.Equal(36.0, row.ExtendedPrice);
			// 120 is 36 + 36 + 48 for the tee, the print and the embroidery; 5% tax on it is 6.00.
			Assert.Equal("120.00 0.00 6.00 0.00 0.00 126.00", Totals(view));
		}

		[Fact]
		public void TotalsTakeADiscountPercentOrAmountAndNoTaxForAnExemptCustomer()
		{
			InvoiceView view = OpenInvoice();
			InvoiceModel model = (InvoiceModel)Field(view, "model");
			model.Discount = 10;
			model.DiscountSelection = 0;
			model.Shipping = 5;
			model.Deposit = 20;
			Call(view, "UpdateTotals");
			// Selection 0 takes 10 as a percent: 132 less 13.20 is 118.80, 5% tax on that is 5.94,
			// then minus the 20 deposit and plus 5 shipping gives 109.74.
			Assert.Equal("132.00 10.00 5.94 20.00 5.00 109.74", Totals(view));

			// Selection 1 takes 10 as an amount, and the tax-exempt customer pays no tax: 132 - 10
			// - 20 + 5 = 107.
			model.DiscountSelection = 1;
			CustomerCache.GetCustomer("Acme Tees").TaxExempt = true;
			Call(view, "UpdateTotals");
			Assert.Equal("132.00 10.00 0.00 20.00 5.00 107.00", Totals(view));
		}

		[Fact]
		public void TenColoursAreTenChooserRowsAndPriceAtTen()
		{
			InvoiceView view = OpenInvoice();
			InvoiceModel model = (InvoiceModel)Field(view, "model");
			ArrayList print = new ArrayList();
			print.Add(new PrintDetailDto(10, 1, 9));
			// SP1 is rewritten with one 10-colour price of 9 and the matrix cache is reloaded, so
			// the print dialog offers 10 Color.
			PrintMatrixWriter.Write(new MatrixDetailDto("SP1", "Screen print", 12), print);
			MatrixCache.Cache();
			PrintView setUp = new PrintView(model, 1, view);
			setUp.Show();
			((ListBox)Field(setUp, "listBox3")).SelectedItem = "10 Color";
			// Picking 10 Color grows the chooser to ten rows before OK is pressed.
			Assert.Equal(10, ((ColorChooserModel)Field(setUp, "colorChoosermodel")).Chooser.Rows.Count);
			Call(setUp, "button1_Click", null, null);

			Assert.Equal(9.0, model.GetInvoiceRow(1).PiecePrice);
		}

		[Fact]
		public void EmbroiderySetUpOkWritesTheRowAndPricesIt()
		{
			InvoiceView view = OpenInvoice();
			InvoiceModel model = (InvoiceModel)Field(view, "model");
			EmbroideryView emb = new EmbroideryView(model, 2, view);
			emb.Show();
			((CustomColor[])Field(emb, "customColors"))[1].B = 0;
			Call(emb, "button2_Click", null, null);
			Assert.Equal(255, model.GetInvoiceRow(2).CustomColor[1].B);
			emb = new EmbroideryView(model, 2, view);
			emb.Show();
			((ListBox)Field(emb, "listBox1")).SelectedItem = "Front";
			((TextBox)Field(emb, "textBox3")).Text = "10000";
			((ComboBox)Field(emb, "comboBox1")).SelectedItem = "3 Color";
			// Button1 writes the Front position, the 10000 stitches from textBox3 and the 3 Color
			// choice to the row.
			Call(emb, "button1_Click", null, null);

			InvoiceRow row = model.GetInvoiceRow(2);
			Assert.Equal("Front", row.Position);
			// The description joins the position and EM1's description.
			Assert.Equal("Front - Left chest", row.Description);
			Assert.Equal("10000", row.Color);
			Assert.Equal("3 Color", row.PrintSize);
			Assert.Equal(3, row.ChooserModel.Chooser.Rows.Count);
			Assert.Equal(12, ((PrintStyle)row.SelectedStyles[0]).Qty);
			// 8.00 a piece is EM1's 0.8 for each 1000 of the 10000 stitches; times 12 pieces gives
			// 96.
			Assert.Equal(8.0, row.PiecePrice);
			Assert.Equal(96.0, row.ExtendedPrice);
			emb = new EmbroideryView(model, 2, view);
			emb.Show();
			((TextBox)Field(emb, "textBox3")).Text = "10000 st";
			// A stitch count that is not a plain number prices the row at 0.
			Call(emb, "button1_Click", null, null);
			Assert.Equal(0.0, row.ExtendedPrice);
		}

		[Fact]
		public void CustomerArtCancelDropsTheChangesAndOkSavesThem()
		{
			InvoiceView view = OpenInvoice();
			Grid(view, "dataGrid1").CurrentCell = new DataGridCell(1, 0);
			CustomerPrintView art = OpenArt(view);
			((ListBox)Field(art, "listBox3")).SelectedItem = "4 Color";
			((Button)Field(art, "button2")).PerformClick();
			// Button2 drops the change, so the customer's first art keeps its empty print colours.
			Assert.Equal("", ((ArtDto)CustomerCache.GetCustomer("Acme Tees").Art[0]).PrintColors);

			art = OpenArt(view);
			((ListBox)Field(art, "listBox3")).SelectedItem = "2 Color";
			((Button)Field(art, "button1")).PerformClick();

			// Reloading the customer cache from disk shows that button1 wrote the art to the
			// customer file, with Full, the company's default print size.
			CustomerCache.Cache();
			ArtDto saved = (ArtDto)CustomerCache.GetCustomer("Acme Tees").Art[0];
			Assert.Equal("2 Color", saved.PrintColors);
			Assert.Equal("Full", saved.PrintSize);
			Assert.Equal(2, saved.ChooserModel.Chooser.Rows.Count);
			Assert.Equal(2, saved.CustomColor.Length);

			art = OpenArt(view);
			((ListBox)Field(art, "listBox3")).SelectedItem = "4 Color";
			// A grid edit, a colour change and a new colour count all end in cancel; reopening
			// shows the saved 2-colour art unchanged.
			Grid(art, "dataGrid1")[1, 7] = "x";
			((CustomColor[])Field(art, "customColors"))[1].R = 0;
			((Button)Field(art, "button2")).PerformClick();
			art = OpenArt(view);
			Assert.Equal("2 Color", ((ListBox)Field(art, "listBox3")).Text);
			Assert.Equal(2, ((ColorChooserModel)Field(art, "colorChoosermodel")).Chooser.Rows.Count);
			Assert.Equal(2, ((CustomColor[])Field(art, "customColors")).Length);
			Assert.Equal("", Grid(art, "dataGrid1")[1, 7].ToString());
		}

		[Fact]
		public void WorkflowStateIsWrittenToTheRegister()
		{
			InvoiceView view = OpenInvoice();
			// Item 2 of the state menu opens the state dialog; choosing row 3 and pressing button1
			// sets the goods stage to 3.
			Call(view, "WorkflowState", ((MenuItem)Field(view, "menuState")).MenuItems[2], null);
			StateView state = (StateView)SignTests.Open("StateView");
			Grid(state, "dataGrid1").CurrentCell = new DataGridCell(3, 0);
			Call(state, "button1_Click", null, null);

			// The stage is written both to the register file and to the cache, and design keeps
			// the 1 that ShopData gave it.
			Assert.Contains("goods=\"3\"", File.ReadAllText(DirInfo.GetExePath() + @"resources\db\invoice.xml"));
			Assert.Equal(3, InvoiceDetailCache.GetInvoiceDetail(101).Goods);
			Assert.Equal(1, InvoiceDetailCache.GetInvoiceDetail(101).Design);
		}

		[Fact]
		public void ImageViewerShowsTheArtAtItsSizePsdToo()
		{
			ShopData.Write();
			ArtDto art = new ArtDto();
			art.Path = ShopData.ArtPath;
			// The 200 by 100 art opens with a client size 50 larger in each direction.
			Assert.Equal(new Size(250, 150), new ImageViewer(art).ClientSize);

			int width = 120, height = 60;
			MemoryStream psd = new MemoryStream();
			BinaryWriter w = new BinaryWriter(psd);
			// Height and width are each cast into one byte of the header, so both must stay below
			// 256.
			w.Write(new byte[] {(byte)'8', (byte)'B', (byte)'P', (byte)'S', 0, 1, 0, 0, 0, 0, 0, 0, 0, 3, 0, 0, 0, (byte)height, 0, 0, 0, (byte)width, 0, 8, 0, 3});
			w.Write(new byte[14]);
			// Three all-zero channel planes of width times height bytes make every pixel black.
			for(int channel = 0; channel < 3; channel++)
			{
				w.Write(new byte[width * height]);
			}
			// As in ShopData.Picture, Data.Write runs first with empty text, and then the real
			// bytes are written over the file.
			Data.Write(@"records\art\black.psd", "");
			File.WriteAllBytes(DirInfo.GetExePath() + @"records\art\black.psd", psd.ToArray());
			art.Path = @"records\art\black.psd";
			ImageViewer viewer = new ImageViewer(art);

			// 170 by 110 is again 50 more than 120 by 60, and the pixel at 119,59 is the last one
			// in the image.
			Assert.Equal(new Size(170, 110), viewer.ClientSize);
			Assert.Equal(Color.FromArgb(255, 0, 0, 0), ((Bitmap)((PictureBox)Field(viewer, "pictureBox1")).Image).GetPixel(119, 59));
		}

		[Fact]
		public void TodayMonitorListsOrdersInProgressAndDueToday()
		{
			ShopData.Write();
			TodayMonitor today = new TodayMonitor();
			today.Show();

			string inProgress = (string)Call(today, "GetInProgress");
			// Order 101, at stage 1, is listed as in progress with its ArtWork stage inside a font
			// tag; quote 102, at stage 4, is not in progress but is due today.
			Assert.Contains("0000101   Acme Tees", inProgress);
			Assert.Contains(">ArtWork</font>", inProgress);
			Assert.DoesNotContain("0000102", inProgress);
			Assert.Contains("0000102", (string)Call(today, "GetDue"));
		}

		/// <summary>
		/// Invoice 101 in an invoice view, as the main window opens it.
		/// </summary>
		private static InvoiceView OpenInvoice()
		{
			ShopData.Write();
			// InvoiceModelParser.GetTotals is called after ShopData.Invoice has parsed the file,
			// and SetDates fills the date label that the dates test checks.
			InvoiceView view = new InvoiceView(new Form(), ShopData.Invoice(), 0);
			view.ResetTotals(InvoiceModelParser.GetTotals());
			view.SetDates();
			view.Show();
			return view;
		}

		private static CustomerPrintView OpenArt(InvoiceView view)
		{
			// CustomerArt opens the art dialog for the grid's current row; SignTests.Open then
			// fetches that form by its type name.
			Call(view, "CustomerArt", null, null);
			return (CustomerPrintView)SignTests.Open("CustomerPrintView");
		}

		private static string Totals(InvoiceView view)
		{
			// The six total boxes are joined by single spaces, in their order in the totals field.
			string text = "";
			foreach(TextBox box in (TextBox[])Field(view, "totals"))
			{
				text += " " + box.Text;
			}
			return text.Trim();
		}

		private static DataGrid Grid(Form form, string name)
		{
			return (DataGrid)Field(form, name);
		}

		internal static object Field(object o, string name)
		{
			// Finds public or private instance fields on the runtime type; a name that is not
			// found gives a null FieldInfo and so a NullReferenceException.
			return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
		}

		internal static object Call(object o, string name, params object[] args)
		{
			// Only non-public instance methods are found; an empty params array calls a method
			// that takes no parameters, and each handler is given both its arguments, usually
			// null.
			return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
		}
	}
}
