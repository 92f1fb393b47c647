/*
 * Holds one mutable record that pairs a style with a print flag, quantity, price, comments and
 * colour. Every field has a plain get/set property except CatalogImage, which is a read-only view
 * of the style.
 */
namespace ObvoVan.Model
{
    public class PrintStyle
    {
        int psId;
        int id;
        string style;
        bool print;
        int qty;
        string comments;
        bool customQty;
        double printPrice;
        string catalogColor;

        /// <summary>
        /// Only id, style, print flag, quantity and colour are set here. PsId and PrintPrice start
        /// at 0, Comments at null and CustomQty at false until they are assigned.
        /// </summary>
        public PrintStyle(int id, string style, bool print, int qty, string specificColor)
        {
            this.id = id;
            this.style = style;
            this.print = print;
            this.qty = qty;
            this.catalogColor = specificColor;
        }

        /// <summary>
        /// Starts as the constructor's specificColor argument.
        /// </summary>
        public string CatalogColor
        {
            get { return catalogColor; }
            set { catalogColor = value; }
        }


        /// <summary>
        /// Returns the same field as Style, so assigning Style also changes this value.
        /// </summary>
        public string CatalogImage
        {
            get { return style; }
        }

        public double PrintPrice
        {
            get { return printPrice; }
            set { printPrice = value; }
        }

        public int PsId
        {
            get { return psId; }
            set { psId = value; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        public bool Print
        {
            get { return print; }
            set { print = value; }
        }

        public int Qty
        {
            get { return qty; }
            set { qty = value; }
        }
        public string Comments
        {
            get { return comments; }
            set { comments = value; }
        }

        public bool CustomQty
        {
            get { return customQty; }
            set { customQty = value; }
        }
    }
}
