/*
 * Holds a catalog entry's id, its description and a list of detail DTOs; the list starts empty and
 * grows through addCatalogDetail.
 */
using System.Collections;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	public class CatalogItem
	{

		private string id;
		private string description;
		private IList catalogDetails;

		public CatalogItem()
		{
			catalogDetails = new ArrayList();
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
		/// The list passed in replaces the one made in the constructor, and later adds go into it,
		/// so passing null makes addCatalogDetail throw.
		/// </summary>
		public void setCatalogDetails(IList catalogDetails) {
			this.catalogDetails = catalogDetails;
		}

		public IList getCatalogDetails() {
			return catalogDetails;
		}

		public void addCatalogDetail(CatalogDetailDto detail) 
		{
			catalogDetails.Add(detail);
		}
	}
}
