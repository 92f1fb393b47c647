namespace ElvaTia.Bean
{
	/// <summary>
	/// A sign category, by name.
	/// </summary>
	public class CategoryBean
	{
		private string category;

		public CategoryBean()
		{
		}

		public string Category
		{
			get {return category;}
			set {category = value;}
		}
	}
}
