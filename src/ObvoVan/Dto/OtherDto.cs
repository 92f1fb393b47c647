namespace ObvoVan.Dto
{
	/// <summary>
	/// An "other" charge; Id is its code.
	/// </summary>
	public class OtherDto
	{
		private string id;
		private string description;
		private double price;

		public OtherDto(string id, string description, double price)
		{
			this.id = id;
			this.description = description;
			this.price = price;
		}

		public string Id { get { return id; } }
		public string Description { get { return description; } }
		public double Price { get { return price; } }
	}
}
