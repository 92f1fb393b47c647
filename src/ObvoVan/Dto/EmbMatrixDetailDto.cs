namespace ObvoVan.Dto
{
	/// <summary>
	/// The header of an embroidery matrix. A price is for Divisor stitches, so a design of n
	/// stitches costs n / Divisor times the matrix price.
	/// </summary>
	public class EmbMatrixDetailDto
	{
		private string id;
		private string description;
		private double divisor;

		public EmbMatrixDetailDto(string id, string description, double divisor)
		{
			this.id = id;
			this.description = description;
			this.divisor = divisor;
		}

		public string Id { get { return id; } }
		public string Description { get { return description; } }
		public double Divisor { get { return divisor; } }
	}
}
