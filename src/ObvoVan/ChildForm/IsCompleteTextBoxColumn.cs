using System.Drawing;
using System.Windows.Forms;
using ObvoVan.Dto;

namespace ObvoVan.ChildForm
{
	/// <summary>
	/// Read-only grid column that shows the complete and paid state of an invoice.
	/// </summary>
	public class IsCompleteTextBoxColumn : DataGridTextBoxColumn
	{
			public IsCompleteTextBoxColumn()
			{
			}

		
			/// <summary>
			/// Editing is suppressed, so the column stays read only.
			/// </summary>
			protected override void Edit(CurrencyManager source,
				int rowNum, Rectangle bounds, bool readOnly,
				string instantText, bool cellIsVisible)
			{
				//do nothing.
			}

			protected override void Paint(System.Drawing.Graphics g,
				System.Drawing.Rectangle Bounds,
				System.Windows.Forms.CurrencyManager Source,
				int rowNum,
				System.Drawing.Brush BackBrush,
				System.Drawing.Brush ForeBrush,
				bool AlignToRight)
			{
				string file = ObvoVan.IO.DirInfo.GetExePath() + "images\\red.gif";
				// The cell value is the invoice number used to look up its status; an unknown
				// number counts as unpaid and incomplete.
				string no = (string)this.GetColumnValueAtRow(Source,rowNum);
				InvoiceDetailDto dto = IO.InvoiceDetailCache.GetInvoiceDetail(no);
				bool paid = false;
				bool complete = false;
				if(null != dto)
				{
					paid = dto.Paid;
					complete = dto.Complete;
				}

				// Paid and complete shows green, one of the two shows yellow, and neither shows
				// salmon with the red image.
				if(complete && paid)
				{
					BackBrush = System.Drawing.Brushes.LightGreen;
					file = ObvoVan.IO.DirInfo.GetExePath() + "images\\green.gif";
				}
				else if(complete || paid)
				{
					BackBrush = System.Drawing.Brushes.LightYellow;
					file = ObvoVan.IO.DirInfo.GetExePath() + "images\\yellow.gif";
				}
				else
				{
					BackBrush = System.Drawing.Brushes.LightSalmon;
				}

				g.FillRectangle(BackBrush,Bounds.X,Bounds.Y,Bounds.Width,Bounds.Height);
				// The image file is loaded from disk on every paint of every cell, and released once drawn.
				using(System.Drawing.Image image = System.Drawing.Image.FromFile(file))
					g.DrawImage(image,Bounds.X,Bounds.Y);

			}
	}
}
