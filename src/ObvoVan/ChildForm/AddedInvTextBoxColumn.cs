/*
 * Grid text column that paints a cell with a red background and white text when the model marks
 * that row as added to an invoice. Edit is overridden with an empty body, so clicking a cell opens
 * no text box.
 */
using System.Windows.Forms;
using ObvoVan.Model;
using System.Drawing;

namespace ObvoVan.ChildForm
{
    public class AddedInvTextBoxColumn : DataGridTextBoxColumn
    {
        InvoiceModel model;
        InvoiceRow invoiceRow;

        public AddedInvTextBoxColumn(InvoiceModel model)
        {
            this.model = model;
        }

        protected override void Paint(Graphics g, Rectangle Bounds,
            CurrencyManager Source, int rowNum, Brush BackBrush,
            Brush ForeBrush, bool AlignToRight)
        {
            // rowNum indexes the model directly, so the model's row order must match the grid's.
            invoiceRow = model.GetInvoiceRow(rowNum);

            if (invoiceRow.AddedToInv)
            {
                BackBrush = Brushes.Red;
                ForeBrush = Brushes.White;
            }

            // The whole cell is filled first, then base.Paint draws the text with the chosen
            // brushes.
            g.FillRectangle(BackBrush, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
            Font Fnt = new Font(FontFamily.GenericSansSerif, 8.25f);
            base.Paint(g, Bounds, Source, rowNum, BackBrush, ForeBrush, AlignToRight);
            Fnt.Dispose();
        }

        protected override void Edit(CurrencyManager source,
            int row, Rectangle bounds, bool readOnly,
            string instantText, bool cellIsVisible)
        { }
    }
}
