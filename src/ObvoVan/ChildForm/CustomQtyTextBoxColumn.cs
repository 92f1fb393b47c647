using System.Windows.Forms;
using ObvoVan.Model;

namespace ObvoVan.ChildForm
{
	/// <summary>
	/// The Qty column of a row's selected styles: a quantity typed in by hand marks the style
	/// CustomQty, so later changes to the garments no longer overwrite it.
	/// </summary>
	public class CustomQtyTextBoxColumn : DataGridTextBoxColumn
	{
		private InvoiceRow invoiceRow;

		public CustomQtyTextBoxColumn(InvoiceRow invoiceRow)
		{
			this.invoiceRow = invoiceRow;
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			PrintStyle style = (PrintStyle)invoiceRow.SelectedStyles[rowNum];
			int qty = style.Qty;
			bool committed = base.Commit(dataSource, rowNum);
			if(committed && style.Qty != qty)
			{
				style.CustomQty = true;
			}
			return committed;
		}
	}
}
