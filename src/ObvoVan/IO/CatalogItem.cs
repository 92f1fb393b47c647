using System.Collections;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	/// <summary>
	/// A catalog entry with an id, a description and a list of details that starts empty.
	/// </summary>
	public class CatalogItem
	{

		private string id;
		private string description;
		private IList catlogDetails;

		public CatalogItem()
		{
			catlogDetails = new ArrayList();
		}
		public void setId(string id) 
		{
			this.id = id;
		}

		public string getId() 
		{
			return id;
		}

		public void setDescription(string description) 
		{
			this.description = description;
		}

		public string getDescription() 
		{
			return description;
		}

		/// <summary>
		/// Stores the given list itself, not a copy, so later changes through either reference are
		/// shared.
		/// </summary>
		public void setCatlogDetails(IList catalogDetails) {
			catlogDetails = catalogDetails;
		}

		public IList getCatalogDetails() {
			return catlogDetails;
		}

		public void addCatalogDetail(CatalogDetailDto detail) 
		{
			catlogDetails.Add(detail);
		}
	}
}
