using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Xml;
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
		private static string exe = DirInfo.GetExePath();

		[Fact]
		public void SaveAndReopenGivesBackRowsTotalsDatesAndFlags()
		{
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
			Assert.Equal("White", ((ChooserRow)reopened.GetInvoiceRow(1).ChooserModel.Chooser.Rows[1]).Ink);
		}

		/// <summary>
		/// Invoice 101 with the totals of its rows: 132.00 and 5% tax.
		/// </summary>
		private static InvoiceModel Order()
		{
			ShopData.Write();
			InvoiceModel model = ShopData.Invoice();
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
			ProcessStartInfo start = new ProcessStartInfo("pdftotext", "-layout \"" + file.Replace('\\', '/') + "\" -");
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			Process process = Process.Start(start);
			string text = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			string[] lines = text.Split('\n');
			for(int i = 0; i < lines.Length; i++)
			{
				lines[i] = String.Join(" ", lines[i].Split(new char[] {' ', '\f'}, StringSplitOptions.RemoveEmptyEntries));
			}
			return lines;
		}
	}
}
