namespace ObvoVan.Dto
{
	/// <summary>
	/// A tax rate by code; Val is the rate.
	/// </summary>
	public class TaxDto
	{
		private string code;
		private double val;
		private bool isDefault;

		public TaxDto()
		{
		}

		public string Code { get { return code; } set { code = value; } }
		public double Val { get { return val; } set { val = value; } }
		public bool IsDefault { get { return isDefault; } set { isDefault = value; } }
	}
}
