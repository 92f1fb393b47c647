/*
 * Builds a printable daily summary as HTML and shows it in a web browser that fills the form. The
 * page holds the company logo, the invoices not yet complete with any stage still open, and the
 * invoices due today. The page is built once, in the constructor, so later changes to the invoice
 * cache appear only in a new form. Print opens the browser's print preview of that page.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ObvoVan.IO;
using ObvoVan.Dto;
using ObvoVan.Utils;
namespace ObvoVan.ChildForm
{
	/// <summary>
	/// Shows the jobs in progress and the jobs due today.
	/// </summary>
	public class TodayMonitor : System.Windows.Forms.Form
	{

		private object o = null;
		private System.Windows.Forms.WebBrowser webBrowser1;
		private System.ComponentModel.IContainer components = null;

		public TodayMonitor()
		{

			// Required for Windows Form Designer support
			InitializeComponent();
			ShowToday();
		}

		private void ShowToday() 
		{
			string html = "";

			// Create company image
			CompanyDto company = CompanyCache.GetCompany();
			// The logo path is the executable directory plus resources\company and the company's
			// image name, drawn at a fixed 250 by 115 size.
			string img = "<img src=\"" + DirInfo.GetExePath() + "\\resources\\company\\" + company.ImageName +"\" width=250 height=115 >";
			
			string inprog = "<br><b><u>In Progress</u></b>";
			html += img;
			html += inprog;
			html += this.GetInProgress();
			html += this.GetDue();

			// Show the main view
			webBrowser1.DocumentText = html;
		}

		public void Print()
		{
			webBrowser1.ShowPrintPreviewDialog();
		}

		private string GetDue() 
		{
			string buff = "<br><b>Due Today</b>";

			// Invoices are looked up by the current date string from DateUtil; an empty result
			// leaves only the heading.
			IList list = InvoiceDetailCache.GetSortedInvoiceDetailsByDueDate(DateUtil.GetNowStr());
			foreach(InvoiceDetailDto dto in list)
			{
				buff = buff + "<br><font size=-1><u>" + dto.Number + "   " + dto.Customer + "   " + "</u></font>";
			}
			buff += "</u></font>";

			return buff;
		}


		private string GetInProgress() 
		{
			IList list = InvoiceDetailCache.GetSortedInvoiceDetails();

			string buff = "";
			foreach(InvoiceDetailDto dto in list)
			{
				if(dto.Complete == false)
				{
					buff = buff + "<br><font size=-1><u>" + dto.Number + "   " + dto.Customer + "   " + "</u></font>";
					buff += "</u></font>";
					// Each stage is flagged in red only for values 1 to 3, e.g. Design 2 appends
					// Design while Design 0 or 4 appends nothing.
					if(dto.ArtWork >= 1 && dto.ArtWork < 4)
					{
						buff += " : <font size=-1 color=#CC0000>ArtWork</font>";
					}
					if(dto.Design >= 1 && dto.Design < 4)
					{
						buff += " : <font size=-1 color=#CC0000>Design</font>";
					}
					if(dto.Goods >= 1 && dto.Goods < 4)
					{
						buff += " : <font size=-1 color=#CC0000>Goods</font>";
					}
					if(dto.Production >= 1 && dto.Production < 4)
					{
						buff += " : <font size=-1 color=#CC0000>Production</font>";
					}
				}
			}
			return buff;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// webBrowser1
			// 
			this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser1.Location = new System.Drawing.Point(0, 0);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new System.Drawing.Size(903, 527);
			this.webBrowser1.TabIndex = 0;
			// 
			// TodayMonitor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(903, 527);
			this.Controls.Add(this.webBrowser1);
			this.Name = "TodayMonitor";
			this.Text = "TodayMonitor";
			this.ResumeLayout(false);
			}
		#endregion
	}
}
