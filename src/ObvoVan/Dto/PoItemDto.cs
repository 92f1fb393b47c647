/*
 * Mutable purchase-order line with plain get/set properties. ExtPrice is derived on each read and
 * never stored, so it always reflects the current Qty and Price.
 */
namespace ObvoVan.Dto
{
	/// <summary>
	/// One purchase-order line: a style in one colour and size from one supplier.
	/// </summary>
	public class PoItemDto
	{
		private string style;
		private string description;
		private string color;
		private string specificColor;
		private string size;
		private string supplier;
		private int qty;
		private double price;

		public PoItemDto()
		{
		}

		public string Style { get { return style; } set { style = value; } }
		public string Description { get { return description; } set { description = value; } }
		public string Color { get { return color; } set { color = value; } }
		public string SpecificColor { get { return specificColor; } set { specificColor = value; } }
		public string Size { get { return size; } set { size = value; } }
		public string Supplier { get { return supplier; } set { supplier = value; } }
		public int Qty { get { return qty; } set { qty = value; } }
		public double Price { get { return price; } set { price = value; } }
		/// <summary>
		/// Multiplies Qty by Price, with the int qty widened to double first. For example, 24 at
		/// 2.25 gives 54.
		/// </summary>
		public double ExtPrice { get { return qty * price; } }
	}
}
