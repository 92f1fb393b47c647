namespace ObvoVan.Dto
{
	/// <summary>
	/// The shop's own costs of an embroidery job (resources\db\emb-margin.xml); the same
	/// fields and rule as the print margin.
	/// </summary>
	public class EmbMarginDto : PrintMarginDto
	{
		public EmbMarginDto()
		{
		}
	}
}
