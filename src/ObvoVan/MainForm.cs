using System;
using System.Windows.Forms;
using ObvoVan.ChildForm;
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
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.menuFile, this.menuView});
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
			this.menuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.menuWorkflow, this.menuToday, this.menuPrintToday});
			this.menuWorkflow.Text = "&Workflow";
			this.menuWorkflow.Click += new System.EventHandler(this.ShowWorkflow);
			this.menuToday.Text = "&Today";
			this.menuToday.Click += new System.EventHandler(this.ShowToday);
			this.menuPrintToday.Text = "&Print Today...";
			this.menuPrintToday.Click += new System.EventHandler(this.PrintToday);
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
				InvoiceModel invoiceModel = InvoiceModelParser.Parse(dialog.FileName);
				InvoiceView invoiceView = new InvoiceView(this, invoiceModel, this.p);
				this.p += 10;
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
			TodoView view = new TodoView(this, this.p);
			view.MdiParent = this;
			view.Show();
		}

		private void ShowToday(object sender, System.EventArgs e)
		{
			todayMonitor = new TodayMonitor();
			todayMonitor.MdiParent = this;
			todayMonitor.Show();
		}

		/// <summary>
		/// Prints the today page, opening it first when it is not open.
		/// </summary>
		private void PrintToday(object sender, System.EventArgs e)
		{
			if(todayMonitor == null || todayMonitor.IsDisposed)
			{
				ShowToday(sender, e);
			}
			todayMonitor.Print();
		}

		private void Exit(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
