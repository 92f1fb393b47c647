/*
 * Immutable pair of a numeric category id and its description, both fixed by the constructor.
 */
namespace ObvoVan.Dto
{
	public class CategoryDto
	{
		private int id;
		private string description;

		public CategoryDto(int id, string description)
		{
			this.id = id;
			this.description = description;
		}

		public int Id { get { return id; } }
		public string Description { get { return description; } }
	}
}
