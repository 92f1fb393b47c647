/*
 * A grid column that shows each cell's text with exactly one trailing percent sign, whether or not
 * the stored value already ends in one.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;

namespace ObvoVan.ChildForm
{
    public class PercentTextBoxColumn : DataGridTextBoxColumn
    {
        public PercentTextBoxColumn()
            : base()
        { }

        protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source, int rowNum, Brush BackBrush, Brush ForeBrush, bool AlignToRight)
        {
            string s = (string)this.GetColumnValueAtRow(Source, rowNum);
            
                g.FillRectangle(BackBrush, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
            Font font = new Font(FontFamily.GenericSansSerif, 8.25f);

            // Strips the stored sign first so it is not doubled. For example, "12.5%" becomes
            // "12.5" and is drawn as "12.5%", and "12.5" is also drawn as "12.5%".
            if (s.EndsWith("%"))
            {
                s = s.Substring(0, s.IndexOf('%'));
            }

            // An empty value leaves the cell blank rather than showing a lone "%".
            if (!s.Equals(""))
                g.DrawString(s + "%", font, ForeBrush, Bounds.X, Bounds.Y);
            font.Dispose();
        }



    }
}
