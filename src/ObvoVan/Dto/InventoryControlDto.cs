/*
 * Mutable stock-line record with plain get/set properties for its text and numbers. ExtPrice is
 * the only derived value: it is computed on each read from Qty and Price and is never stored.
 */
namespace ObvoVan.Dto
{
	/// <summary>
	/// One stock line: a style in one colour and size from one supplier.
	/// </summary>
	public class InventoryControlDto
	{
		private string id;
		private string description;
		private string color;
		private string specificColor;
		private string size;
		private string supplier;
		/// <summary>
		/// The three memo fields are free text with no meaning enforced here.
		/// </summary>
		private string memo1;
		private string memo2;
		private string memo3;
		private int qty;
		private double price;

		public InventoryControlDto()
		{
		}

		public string Id { get { return id; } set { id = value; } }
		public string Description { get { return description; } set { description = value; } }
		public string Color { get { return color; } set { color = value; } }
		public string SpecificColor { get { return specificColor; } set { specificColor = value; } }
		public string Size { get { return size; } set { size = value; } }
		public string Supplier { get { return supplier; } set { supplier = value; } }
		public string Memo1 { get { return memo1; } set { memo1 = value; } }
		public string Memo2 { get { return memo2; } set { memo2 = value; } }
		public string Memo3 { get { return memo3; } set { memo3 = value; } }
		public int Qty { get { return qty; } set { qty = value; } }
		public double Price { get { return price; } set { price = value; } }
		/// <summary>
		/// Because it is recomputed on every read, it follows later changes to Qty or Price. For
		/// example, a qty of 12 at a price of 3.5 gives 42, and a negative qty gives a negative
		/// total.
		/// </summary>
		public double ExtPrice { get { return qty * price; } }
	}
}
