/*
 * A price column that draws its value in red when its invoice row has any custom price flag set.
 * On edit, it marks the price as hand-set according to the row's type. Both Paint and Edit look up
 * the row in the model by grid row index, so the model's rows must line up with the grid's rows.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using ObvoVan.Model;

namespace ObvoVan.ChildForm
{
    public class PiecePriceTextBoxColumn : DataGridTextBoxColumn
    {
        private InvoiceModel model;
        /// <summary>
        /// Holds the row most recently painted; each Paint call overwrites it.
        /// </summary>
        private InvoiceRow invoiceRow;

        public PiecePriceTextBoxColumn(InvoiceModel model)
        {
            this.model = model;
            // The format string "c" has no placeholders, so Format becomes "c", the currency
            // format.
            this.Format = string.Format("c", base.TextBox);
        }

        protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source, int rowNum, Brush BackBrush, Brush ForeBrush, bool AlignToRight)
        {
            invoiceRow = model.GetInvoiceRow(rowNum);
            // Any one of the three custom flags is enough to turn the text red; base.Paint then
            // draws the value with that brush.
            if (invoiceRow.CustomPiecePrice || invoiceRow.CustomPrintPrice || invoiceRow.CustomEmbPrice)
            {
              ForeBrush = Brushes.Red;
            }

            g.FillRectangle(BackBrush, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
            Font font = new Font(FontFamily.GenericSansSerif, 8.25f);

            base.Paint(g, Bounds, Source, rowNum, BackBrush, ForeBrush, AlignToRight);
            font.Dispose();
        }

        protected override void Edit(CurrencyManager source, int row, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            // A local row: base.Edit can repaint the grid, and Paint sets the invoiceRow field.
            InvoiceRow invoiceRow = model.GetInvoiceRow(row);
            // The four type checks are exact, case-sensitive matches. A row of any other type
            // never reaches base.Edit, so its cell stays uneditable.
            if (invoiceRow.Type.Equals("Inventory"))
            {
                invoiceRow.CustomPiecePrice = true;
                invoiceRow.CustomMarkup = true;
                // Editing an inventory price by hand resets the markup to zero and flags it as
                // custom.
                model.GetInvoiceRow(row).Markup = "0";
                base.Edit(source, row, bounds, readOnly, instantText, cellIsVisible);
            }

            if (invoiceRow.Type.Equals("Printing"))
            {
                invoiceRow.CustomPrintPrice = true;
                base.Edit(source, row, bounds, readOnly, instantText, cellIsVisible);
            }

            if (invoiceRow.Type.Equals("Embroidery"))
            {
                invoiceRow.CustomEmbPrice = true;
                base.Edit(source, row, bounds, readOnly, instantText, cellIsVisible);
            }

            if (invoiceRow.Type.Equals("Manual"))
            {
                invoiceRow.IsManual = true;
                base.Edit(source, row, bounds, readOnly, instantText, cellIsVisible);
            }


        }

    }
}
