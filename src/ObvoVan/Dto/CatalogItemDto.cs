using System.Collections;

namespace ObvoVan.Dto
{
	/// <summary>
	/// One style of a vendor catalog with its price details (CatalogDetailDto) and the extra
	/// markup points and dollars added to its prices.
	/// </summary>
	public class CatalogItemDto
	{
		private string style;
		private string description;
		private IList catalogDetails;
		private CategoryDto category;
		private int addMarkup;
		private double addDollar;
		private bool active;

		public CatalogItemDto(string style, string description, IList catalogDetails, CategoryDto category, int addMarkup, double addDollar)
		{
			this.style = style;
			this.description = description;
			this.catalogDetails = catalogDetails;
			this.category = category;
			this.addMarkup = addMarkup;
			this.addDollar = addDollar;
		}

		public string Style { get { return style; } }
		public string Description { get { return description; } set { description = value; } }
		public IList CatalogDetails { get { return catalogDetails; } }
		public CategoryDto Category { get { return category; } }
		public int AddMarkup { get { return addMarkup; } }
		public double AddDollar { get { return addDollar; } }
		public bool Active { get { return active; } set { active = value; } }
	}
}
