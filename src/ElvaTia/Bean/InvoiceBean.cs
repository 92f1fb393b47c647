/*
 * Holds the values of one invoice line, such as quantity, size, text fields, prices and several
 * on/off flags, as a plain data object with no calculation of its own. Each property except Calc
 * reads and writes its own backing field directly, with no checks or side effects, so values are
 * stored exactly as callers set them. A new instance starts with the C# defaults, apart from the
 * three initialised fields at the end of the class.
 */
namespace ElvaTia.Bean
{
    /// <summary>
    /// Declares no constructor, so instances come from the default one and are filled in afterwards
    /// through the property setters.
    /// </summary>
    public class InvoiceBean
    {
        
        #region Private Fields
        /// <summary>
        /// Has no range check, so zero or negative quantities are stored as given.
        /// </summary>
        private System.Int32 qty;
		
        private System.String category;
		
        private System.String type;
		
        private System.Double width;
		
        private System.Double height;
		
        /// <summary>
        /// Kept as a string, while Width and Height are doubles. Nothing in this class derives it
        /// from them, so whoever sets the size must also keep this value in step.
        /// </summary>
        private System.String totalInches;
		
        private System.String misc;
		
        private System.Double additional;
		
        private System.String description;
		
        private System.Double unit;
		
        /// <summary>
        /// Is not computed from Qty, Unit or the other prices here. It holds whatever value was
        /// last assigned.
        /// </summary>
        private System.Double total;
		
        private System.Int32 colors;
		
        private double marketPrice;

        private bool twoSides;

        private bool addDiscount;

        private bool customDiscount;

        private double miscPrice;

        #endregion
        
        #region Public Properties
        /// <summary>
        /// Its backing field isSign is declared at the end of the class, where it is initialised to
        /// true.
        /// </summary>
        public bool IsSign
        {
            get { 
                return this.isSign;
            }
            set { 
                this.isSign = value;
            }
        }

        public double MarketPrice
        {
            get { return marketPrice; }
            set { marketPrice = value; }
        }

        public System.String TotalInches
        {
            get { 
                return this.totalInches;
            }
            set { 
                this.totalInches = value;
            }
        }
		
        public System.Int32 Colors
        {
            get { 
                return this.colors;
            }
            set { 
                this.colors = value;
            }
        }		
		
        public System.Int32 Qty
        {
            get { 
                return this.qty;
            }
            set { 
                this.qty = value;
            }
        }
		
        public System.String Category
        {
            get { 
                return this.category;
            }
            set { 
                this.category = value;
            }
        }
		
        public System.String Type
        {
            get { 
                return this.type;
            }
            set { 
                this.type = value;
            }
        }
		
        public System.Double Width
        {
            get { 
                return this.width;
            }
            set { 
                this.width = value;
            }
        }
		
        public System.Double Height
        {
            get { 
                return this.height;
            }
            set { 
                this.height = value;
            }
        }
		
        /// <summary>
        /// Is read-only and has no backing field, so every instance returns the same constant "C".
        /// </summary>
        public System.String Calc
        {
            get { 
                return "C";
            }
        }
		
        public System.String Misc
        {
            get { 
                return this.misc;
            }
            set { 
                this.misc = value;
            }
        }
		
        public System.Double Additional
        {
            get { 
                return this.additional;
            }
            set { 
                this.additional = value;
            }
        }
		
        public System.String Description
        {
            get { 
                return this.description;
            }
            set { 
                this.description = value;
            }
        }
		
        /// <summary>
        /// Is stored as text and starts as "0" through the initialiser on discount. A new bean
        /// therefore reports "0" rather than null. Nothing in this class parses it as a number.
        /// </summary>
        public System.String Discount
        {
            get { 
                return this.discount;
            }
            set { 
                this.discount = value;
            }
        }
		
        public System.Double Unit
        {
            get { 
                return this.unit;
            }
            set { 
                this.unit = value;
            }
        }
		
        public System.Double Total
        {
            get { 
                return this.total;
            }
            set { 
                this.total = value;
            }
        }

        public double MiscPrice
        {
            get { return miscPrice; }
            set { miscPrice = value; }
        }

        public bool AddDiscount
        {
            get { return addDiscount; }
            set { addDiscount = value; }
        }

        public bool TwoSides
        {
            get { return twoSides;}
            set { twoSides = value; }
        }

        public bool CustomDiscount
        {
            get { return customDiscount; }
            set { customDiscount = value; }
        }

        /// <summary>
        /// Like Discount, it is a string that starts as "0", and it is not parsed or checked here.
        /// </summary>
        public System.String Markup
        {
            get { return this.markup; }
            set { this.markup = value; }
        }

        private System.String markup = "0";
        private System.String discount = "0";
        /// <summary>
        /// Is the only flag that starts true. TwoSides, AddDiscount and CustomDiscount start false
        /// until they are set.
        /// </summary>
        private bool isSign = true;
        #endregion
    }
}
