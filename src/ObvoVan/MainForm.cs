using System;
using System.Windows.Forms;

namespace ObvoVan
{
	/// <summary>
	/// The main window: an MDI container whose menu opens each screen.
	/// </summary>
	public class MainForm : Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuExit;

		public MainForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuExit = new System.Windows.Forms.MenuItem();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.menuFile});
			// 
			// menuFile
			// 
			this.menuFile.Text = "&File";
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.menuExit});
			// 
			// menuExit
			// 
			this.menuExit.Text = "E&xit";
			this.menuExit.Click += new System.EventHandler(this.Exit);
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

		private void Exit(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
