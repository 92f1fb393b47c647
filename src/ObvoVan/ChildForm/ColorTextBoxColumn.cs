/*
 * A read-only grid column that fills each cell with the colour listed for its row in the supplied
 * array and then draws the cell's text over it in black. The colour array is indexed by row
 * number, so it must hold an entry for every row the grid paints.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using ObvoVan.Model;


namespace ObvoVan.ChildForm
{
    public class ColorTextBoxColumn : DataGridTextBoxColumn
    {
        private CustomColor[] customColors;

        public ColorTextBoxColumn(CustomColor[] customColors)
            : base()
        {
            this.customColors = customColors;
        }

        protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum, Brush BackBrush, Brush ForeBrush, bool AlignToRight)
        {

            // The row number picks the colour directly; a row at or past the array's length cannot
            // be painted.
            Color c = Color.FromArgb(customColors[RowNum].A, customColors[RowNum].R, customColors[RowNum].G, customColors[RowNum].B);
            // Both ends of the gradient use the same colour, so the fill is solid and the angle
            // has no visible effect.
            LinearGradientBrush lgb = new LinearGradientBrush(Bounds, c, c, 10f);
            string s = (string)this.GetColumnValueAtRow(Source, RowNum);
            g.FillRectangle(lgb, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);

            Font font = new Font(FontFamily.GenericSansSerif, 8.25f);

            g.DrawString(s, font, Brushes.Black, Bounds.X, Bounds.Y);
            lgb.Dispose();
            font.Dispose();

        }

        /// <summary>
        /// Left empty, so clicking a cell never opens the text box and the column cannot be edited.
        /// </summary>
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
        }
    }
}
