/*
 * Immutable print-matrix header: the id, description and maximum colour count are fixed by the
 * constructor and exposed read-only.
 */
namespace ObvoVan.Dto
{
	/// <summary>
	/// The header of a print price matrix.
	/// </summary>
	public class MatrixDetailDto
	{
		private string id;
		private string description;
		private int maxColors;

		public MatrixDetailDto(string id, string description, int maxColors)
		{
			this.id = id;
			this.description = description;
			this.maxColors = maxColors;
		}

		public string Id { get { return id; } }
		public string Description { get { return description; } }
		public int MaxColors { get { return maxColors; } }
	}
}
