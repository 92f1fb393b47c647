namespace ObvoVan.Dto
{
	/// <summary>
	/// One row of an embroidery matrix: the price from a quantity break point on.
	/// </summary>
	public class EmbDetailDto
	{
		private int breakPoint;
		private double price;

		public EmbDetailDto(int breakPoint, double price)
		{
			this.breakPoint = breakPoint;
			this.price = price;
		}

		public int BreakPoint { get { return breakPoint; } }
		public double Price { get { return price; } }
	}
}
