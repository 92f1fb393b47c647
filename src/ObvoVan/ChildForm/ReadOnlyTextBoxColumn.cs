using System.Windows.Forms;

namespace ObvoVan.ChildForm
{
	/// <summary>
	/// A text column whose cells are shown but never edited.
	/// </summary>
	public class ReadOnlyTextBoxColumn : DataGridTextBoxColumn
	{
		protected override void Edit(CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly,
			string instantText, bool cellIsVisible)
		{
		}
	}
}
