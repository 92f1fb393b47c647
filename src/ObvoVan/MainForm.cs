/*
 * The main window and its menu handlers. Invoices open as maximized MDI children that each receive
 * the running offset p. The Today window is kept so printing can reuse it. The Data menu exports
 * cached customers, inventory and invoices to tab files. It also imports catalog templates and
 * QuickBooks customer lists: the merged data is written to disk and the matching cache is
 * reloaded, so other screens see it.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using ObvoVan.ChildForm;
using ObvoVan.Dto;
using ObvoVan.IO;
using ObvoVan.Model;

namespace ObvoVan
{
	/// <summary>
	/// The main window: an MDI container whose menu opens each screen.
	/// </summary>
	public class MainForm : Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuOpen;
		private System.Windows.Forms.MenuItem menuExit;
		private System.Windows.Forms.MenuItem menuView;
		private System.Windows.Forms.MenuItem menuWorkflow;
		private System.Windows.Forms.MenuItem menuToday;
		private System.Windows.Forms.MenuItem menuPrintToday;
		private System.Windows.Forms.MenuItem menuSignTypes;
		private System.Windows.Forms.MenuItem menuData;
		/// <summary>
		/// The Today window opened last; PrintToday reuses it while it is not disposed.
		/// </summary>
		private TodayMonitor todayMonitor;
		/// <summary>
		/// Handed to each invoice view and stepped by 10, as the workflow board does.
		/// </summary>
		private int p = 0;

		public MainForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuOpen = new System.Windows.Forms.MenuItem();
			this.menuExit = new System.Windows.Forms.MenuItem();
			this.menuView = new System.Windows.Forms.MenuItem();
			this.menuWorkflow = new System.Windows.Forms.MenuItem();
			this.menuToday = new System.Windows.Forms.MenuItem();
			this.menuPrintToday = new System.Windows.Forms.MenuItem();
			this.menuSignTypes = new System.Windows.Forms.MenuItem();
			this.menuData = new System.Windows.Forms.MenuItem();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.menuFile, this.menuView, this.menuData});
			// 
			// menuFile
			// 
			this.menuFile.Text = "&File";
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.menuOpen, this.menuExit});
			// 
			// menuOpen
			// 
			this.menuOpen.Text = "&Open Invoice...";
			this.menuOpen.Click += new System.EventHandler(this.OpenInvoice);
			// 
			// menuExit
			// 
			this.menuExit.Text = "E&xit";
			this.menuExit.Click += new System.EventHandler(this.Exit);
			// 
			// menuView
			// 
			this.menuView.Text = "&View";
			this.menuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.menuWorkflow, this.menuToday, this.menuPrintToday, this.menuSignTypes});
			this.menuWorkflow.Text = "&Workflow";
			this.menuWorkflow.Click += new System.EventHandler(this.ShowWorkflow);
			this.menuToday.Text = "&Today";
			this.menuToday.Click += new System.EventHandler(this.ShowToday);
			this.menuPrintToday.Text = "&Print Today...";
			this.menuPrintToday.Click += new System.EventHandler(this.PrintToday);
			this.menuSignTypes.Text = "&Sign Types";
			this.menuSignTypes.Click += new System.EventHandler(this.ShowSignTypes);
			// 
			// menuData
			// 
			this.menuData.Text = "&Data";
			this.menuData.MenuItems.Add("Export &Customers...", new System.EventHandler(this.ExportCustomers));
			this.menuData.MenuItems.Add("Export &Inventory...", new System.EventHandler(this.ExportInventory));
			this.menuData.MenuItems.Add("Export In&voices...", new System.EventHandler(this.ExportInvoices));
			this.menuData.MenuItems.Add("-");
			this.menuData.MenuItems.Add("Export Catalog &Template", new System.EventHandler(this.ExportCatalogTemplate));
			this.menuData.MenuItems.Add("Import C&atalog...", new System.EventHandler(this.ImportCatalog));
			this.menuData.MenuItems.Add("Import &QuickBooks Customers...", new System.EventHandler(this.ImportQbCustomers));
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(1024, 700);
			this.IsMdiContainer = true;
			this.Menu = this.mainMenu1;
			this.Name = "MainForm";
			this.Text = "ObvoVan";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
		}

		/// <summary>
		/// Opens a saved invoice or quote the way the workflow board opens one.
		/// </summary>
		private void OpenInvoice(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.InitialDirectory = DirInfo.GetExePath() + @"records\invoices";
			dialog.Filter = "Invoices and quotes (*.xml)|*.xml";
			if(dialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			try
			{
				// Any failure in parsing or building the view lands in the catch below.
				InvoiceModel invoiceModel = InvoiceModelParser.Parse(dialog.FileName);
				InvoiceView invoiceView = new InvoiceView(this, invoiceModel, this.p);
				// The view gets p before it is stepped: the first invoice gets 0, the second 10.
				this.p += 10;
				// The totals are taken right after the parse of this file.
				invoiceView.ResetTotals(InvoiceModelParser.GetTotals());
				invoiceView.SetDates();
				invoiceView.MdiParent = this;
				invoiceView.WindowState = FormWindowState.Maximized;
				invoiceView.Show();
			}
			catch (Exception)
			{
				MessageBox.Show("Failed to open. Please verify catalogs are still available.");
			}
		}

		private void ShowWorkflow(object sender, System.EventArgs e)
		{
			// The board receives the current p without stepping it.
			TodoView view = new TodoView(this, this.p);
			view.MdiParent = this;
			view.Show();
		}

		private void ShowToday(object sender, System.EventArgs e)
		{
			// Every click makes a new Today window, which replaces the one kept for printing.
			todayMonitor = new TodayMonitor();
			todayMonitor.MdiParent = this;
			todayMonitor.Show();
		}

		/// <summary>
		/// Prints the today page, opening it first when it is not open.
		/// </summary>
		private void PrintToday(object sender, System.EventArgs e)
		{
			// IsDisposed covers a Today window the user has closed; in either case one is opened
			// first.
			if(todayMonitor == null || todayMonitor.IsDisposed)
			{
				ShowToday(sender, e);
			}
			try
			{
				// Only NotImplementedException is caught; any other error propagates.
				todayMonitor.Print();
			}
			catch(NotImplementedException)
			{
				TBMessage.Info(this, "The Today page cannot be printed here: this WebBrowser has no print preview.");
			}
		}

		private void ShowSignTypes(object sender, System.EventArgs e)
		{
			ElvaTia.ChildForm.TypesForm types = new ElvaTia.ChildForm.TypesForm();
			types.MdiParent = this;
			types.Show();
		}

		/// <summary>
		/// The tab file to export to, or null when none is chosen.
		/// </summary>
		private string AskExportFile()
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "Tab separated text (*.txt)|*.txt";
			// A cancelled dialog gives null, and each export handler then does nothing.
			return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
		}

		private void ExportCustomers(object sender, System.EventArgs e)
		{
			string file = AskExportFile();
			if(file != null)
			{
				// The values come in Hashtable order, so the export order is not by name.
				CustomerExport.Export(file, new ArrayList(CustomerCache.GetAllCustomers().Values));
				TBMessage.Info(this, "Customers exported to " + file);
			}
		}

		private void ExportInventory(object sender, System.EventArgs e)
		{
			string file = AskExportFile();
			if(file != null)
			{
				InventoryExport.Export(file, InventoryControlCache.GetSortedInventory());
				TBMessage.Info(this, "Inventory exported to " + file);
			}
		}

		private void ExportInvoices(object sender, System.EventArgs e)
		{
			string file = AskExportFile();
			if(file != null)
			{
				InvoiceDetailExport.Export(file, new ArrayList(InvoiceDetailCache.GetAllInvoiceDetails().Values));
				TBMessage.Info(this, "Invoices exported to " + file);
			}
		}

		private void ExportCatalogTemplate(object sender, System.EventArgs e)
		{
			TBMessage.Info(this, "Catalog template written to " + CatalogTemplateExport.Write());
		}

		private void ImportCatalog(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "Tab separated text (*.txt)|*.txt";
			if(dialog.ShowDialog(this) == DialogResult.OK)
			{
				TBMessage.Info(this, ImportCatalog(dialog.FileName));
			}
		}

		/// <summary>
		/// Reads a filled-in catalog template into the catalog of the vendor the file is named
		/// after (Acme.txt into Acme): its styles are added to, or replace, the vendor's own.
		/// </summary>
		private static string ImportCatalog(string file)
		{
			string vendor = Path.GetFileNameWithoutExtension(file);
			// The vendor is the file name without folder or extension, and it must be in the
			// vendor list.
			if(!CatalogCache.getVendors().Contains(vendor))
			{
				return vendor + " is not a vendor of the catalog list.";
			}
			Hashtable items = new Hashtable();
			// The vendor's style tables are flattened into one table keyed by style.
			foreach(Hashtable styles in (IList)CatalogCache.GetCatalogs()[vendor])
			{
				foreach(DictionaryEntry item in styles)
				{
					items[item.Key] = item.Value;
				}
			}
			// Template entries go in last, so a style in both replaces the vendor's own.
			foreach(DictionaryEntry item in CatalogTemplateImport.Import(new StreamReader(file)))
			{
				items[item.Key] = item.Value;
			}
			// The catalog is written first, then the cache is reloaded from disk.
			CatalogWriter.Write(items, vendor);
			CatalogCache.Cache();
			// The count is after the merge: 100 styles, plus 5 new and 3 replaced, gives 105.
			return items.Count + " styles in the catalog of " + vendor + ".";
		}

		private void ImportQbCustomers(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "QuickBooks files (*.iif)|*.iif";
			if(dialog.ShowDialog(this) == DialogResult.OK)
			{
				TBMessage.Info(this, ImportQbCustomers(dialog.FileName));
			}
		}

		/// <summary>
		/// Adds the customers of a QuickBooks customer list (IIF) and saves them.
		/// </summary>
		private static string ImportQbCustomers(string file)
		{
			IList customers = QBCustomerParser.Parse(file);
			foreach(CustomerDto customer in customers)
			{
				// Customers are keyed by name, so an imported name that already exists replaces
				// that customer.
				CustomerCache.GetAllCustomers()[customer.Name] = customer;
			}
			// All customers are saved, then the cache is reloaded. The count reported includes
			// replaced customers.
			CustomerFileWriter.Write(CustomerCache.GetAllCustomers());
			CustomerCache.Cache();
			return customers.Count + " customers imported.";
		}

		private void Exit(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
