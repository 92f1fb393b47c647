using System.Drawing;
using System.Windows.Forms;
using ElvaTia.Utils;

namespace ObvoVan.ChildForm
{
	/// <summary>
	/// Shows a workflow state (0-4) as a status image: none for not required, red for waiting,
	/// yellow for scheduled or in process, green for finished. Not editable.
	/// </summary>
	public class ImageTextBoxColumn : DataGridTextBoxColumn
	{
		private static string[] images = {null, "red.gif", "yellow.gif", "yellow.gif", "green.gif"};

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly,
			string instantText, bool cellIsVisible)
		{
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum,
			Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			g.FillRectangle(backBrush, bounds);
			string image = images[(int)GetColumnValueAtRow(source, rowNum)];
			if(image != null)
			{
				g.DrawImage(ImageResources.GetImage("images\\" + image), bounds.X + 2, bounds.Y + 2);
			}
		}
	}
}
