/*
 * Carries an integer color, an integer break point and a double price. The constructor sets all
 * three, and each stays writable through its property afterwards.
 */
namespace ObvoVan.Dto
{
    public class PrintDetailDto
    {
        private int color;
        private int breakPoint;
        private double price;

        public PrintDetailDto(int color, int breakPoint, double price)
        {
            this.color = color;
            this.breakPoint = breakPoint;
            this.price = price;
        }

        public int Color
        {
            get { return color; }
            set { color = value; }
        }

        public int BreakPoint
        {
            get { return breakPoint; }
            set { breakPoint = value; }
        }

        /// <summary>
        /// Stored as a double, so sums of prices can show binary rounding.
        /// </summary>
        public double Price
        {
            get { return price; }
            set { price = value; }
        }
    }
}
