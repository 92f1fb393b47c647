namespace ObvoVan.Dto
{
	/// <summary>
	/// A garment's extended price with its decoration added; Piece is that price per garment.
	/// </summary>
	public class InvAvgDto
	{
		private int id;
		private string style;
		private string description;
		private double extended;
		private int qty;

		public InvAvgDto()
		{
		}

		public int Id { get { return id; } set { id = value; } }
		public string Style { get { return style; } set { style = value; } }
		public string Description { get { return description; } set { description = value; } }
		public double Extended { get { return extended; } set { extended = value; } }
		public int Qty { get { return qty; } set { qty = value; } }

		/// <summary>
		/// Extended / Qty; 0 when there are no garments.
		/// </summary>
		public double Piece
		{
			get
			{
				if(qty == 0)
				{
					return 0;
				}
				return extended / qty;
			}
		}
	}
}
