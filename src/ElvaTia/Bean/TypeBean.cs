/*
 * Holds one item's type, discount flag, markup, prices and dimensions as plain settable
 * properties; the only logic is a fallback value for an unset markup and a constant Calc string.
 */
using System;

namespace ElvaTia.Bean
{
    public class TypeBean
    {
        /// <summary>
        /// Has no setter and no backing field, so Calc reads the same fixed "C" on every instance.
        /// </summary>
        public string Calc {
            get
            {
                return "C";
            }
        }

        private string type;

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        private bool addDiscount;

        public bool AddDiscount
        {
            get { return addDiscount; }
            set { addDiscount = value; }
        }

        private string markup;

        public string Markup
        {
            get {
                // Both null and empty count as unset, so setting "" then reading gives "0". The
                // setter stores any value unchanged, including null.
                if (markup == null || markup.Length == 0)
                    return "0";
                return markup; 
            }
            set { markup = value; }
        }

        private double price;

        /// <summary>
        /// Numeric properties read 0.0 until set, and none of them rejects negative values.
        /// </summary>
        public double Price
        {
            get { return price; }
            set { price = value; }
        }

        private double marketPrice;

        public double MarketPrice
        {
            get { return marketPrice; }
            set { marketPrice = value; }
        }

        private double width;

        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        private double height;

        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        private double usersPrice;

        public double UsersPrice
        {
            get { return usersPrice; }
            set { usersPrice = value; }
        }

    }
}
