/*
 * Draws a DataGrid text cell as a percentage: it fills the cell background, strips any percent
 * suffix from the cell's string, then draws the rest with one '%' appended.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaTia.Component
{
	/// <summary>
	/// PercentTextBoxColumn.
	/// </summary>
	public class PercentTextBoxColumn : DataGridTextBoxColumn
	{
		public PercentTextBoxColumn()
		{
		}

		protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source, int rowNum, Brush BackBrush, Brush ForeBrush, bool AlignToRight)
		{
			string data = (string)GetColumnValueAtRow(Source, rowNum);

			g.FillRectangle(BackBrush, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);

			Font textFont = new Font(FontFamily.GenericSansSerif, (float)8.25);

			if(data != null)
			{
				if(data.EndsWith("%"))
				{
					// The cut starts at the first '%', so "12%" becomes "12" and is redrawn as
					// "12%".
					data = data.Substring(0, data.IndexOf('%'));
				}

				// A value of just "%" or "" leaves only the filled background.
				if(!data.Equals(""))
					g.DrawString(data + "%", textFont, ForeBrush, Bounds.X, Bounds.Y);
			}
		}
	}
}
