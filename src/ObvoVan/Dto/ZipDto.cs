namespace ObvoVan.Dto
{
	/// <summary>
	/// A price-list page (FileName) and the options it was made with.
	/// </summary>
	public class ZipDto
	{
		private string fileName;
		private PricelistDto pldto;

		public ZipDto()
		{
		}

		public string FileName { get { return fileName; } set { fileName = value; } }
		public PricelistDto Pldto { get { return pldto; } set { pldto = value; } }
	}
}
