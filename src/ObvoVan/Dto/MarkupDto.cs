namespace ObvoVan.Dto
{
	/// <summary>
	/// A markup tier: Percent applies from the quantity Value on.
	/// </summary>
	public class MarkupDto
	{
		private string value;
		private string percent;

		public MarkupDto()
		{
		}

		public string Value { get { return value; } set { this.value = value; } }
		public string Percent { get { return percent; } set { percent = value; } }
	}
}
