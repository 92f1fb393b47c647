namespace ObvoVan.Dto
{

	/* CLASS ShopCartDto: The object mirrors the Cart Inventory table in the database where the data for this 
	 *  object is loaded into a structured grid.
	*/ 
	public class ShopCartDto
	{
	    private string specificColor = "";
		private string qty;
        private string style;
        private string description;
        private string color;
        private string size;
        private string supplier;

        public ShopCartDto()
		{
		}
		
		public string Qty // Get or set the specific quantity being viewed
		{
			get {return qty;}
			set {qty = value;}
		}
		public string Catalog { // Could be an area for manual entry. Will always be catalog for any of the other three cart classifications.
			// There is no setter or field, so every instance returns the same label whatever the
			// line's data.
			get { return "Catalog";}
		}
		public string Style { // Get or set maintenance and queries which will return the style of the specific SKU.
			get {return style;}
			set {style = value;}
		}
		public string Description { // Get or set maintenance and data queries which will return the description of the specific SKU.
			get {return description;}
			set {description = value;}
		}
	    public string SpecificColor
	    {
	        get { return specificColor; }
	        set { specificColor = value; }
	    }
	    public string Color { // Get or set maintenance and data queries which will return the designated color of the specific SKU.
			// Reading does not give back what was set: the stored colour, a space and
			// SpecificColor are joined, so "Navy" with shade "Dark" reads "Navy Dark". Assigning
			// the read value back would store the shade twice.
			get {return color + " " + SpecificColor;}
			set {color = value;}
		}
		public string Size { // Get or set maintenance and data queries which will return the size of the specific SKU.
			get {return size;}
			set {size = value;}
		}
		public string Supplier { // Get or set some maintenance and data queries will return the supplier for the specific SKU.
			get {return supplier;}
			set {supplier = value;}
		}
	}
}
