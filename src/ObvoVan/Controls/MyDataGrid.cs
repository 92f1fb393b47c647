using System.Windows.Forms;

namespace ObvoVan.Controls
{
	/// <summary>
	/// The set-up screens' grid: a plain DataGrid.
	/// </summary>
	public class MyDataGrid : DataGrid
	{
	}
}
