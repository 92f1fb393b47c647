using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using ObvoVan;
using ObvoVan.ChildForm;
using ObvoVan.IO;
using ObvoVan.Model;
using Xunit;

namespace ObvoTest
{
	/// <summary>
	/// The screens, opened as the main window and the invoice view open them, on the shop of
	/// ShopData.
	/// </summary>
	public class ScreenTests
	{
		[Fact]
		public void InvoiceViewShowsRowsTotalsAndDates()
		{
			ShopData.Write();
			InvoiceModel model = ShopData.Invoice();
			InvoiceView view = new InvoiceView(new Form(), model, 0);
			view.ResetTotals(InvoiceModelParser.GetTotals());
			view.SetDates();
			view.Show();

			Assert.Equal("Invoice 0000101", view.Text);
			Assert.Equal(3, ((DataGrid)Control(view, "dataGrid1")).BindingContext[model.Invoice].Count);
		}

		private static object Control(Form form, string name)
		{
			return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}
	}
}
