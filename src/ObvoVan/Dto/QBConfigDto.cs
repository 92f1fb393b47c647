/*
 * Mutable holder that pairs a name with a number for each of three accounts: sales, accounts
 * receivable and sales tax. All six values are strings behind plain get/set properties.
 */
namespace ObvoVan.Dto
{
	/// <summary>
	/// The QuickBooks account names and numbers the IIF export posts to.
	/// </summary>
	public class QBConfigDto
	{
		private string salesAcctName;
		private string salesAcctNumber;
		private string acctRecAcctName;
		private string acctRecAccNumber;
		private string salesTaxAcctName;
		/// <summary>
		/// Account numbers are kept as strings, so no numeric check or formatting happens here.
		/// </summary>
		private string salesTaxAcctNumber;

		public QBConfigDto()
		{
		}

		public string SalesAcctName { get { return salesAcctName; } set { salesAcctName = value; } }
		public string SalesAcctNumber { get { return salesAcctNumber; } set { salesAcctNumber = value; } }
		public string AcctRecAcctName { get { return acctRecAcctName; } set { acctRecAcctName = value; } }
		public string AcctRecAccNumber { get { return acctRecAccNumber; } set { acctRecAccNumber = value; } }
		public string SalesTaxAcctName { get { return salesTaxAcctName; } set { salesTaxAcctName = value; } }
		public string SalesTaxAcctNumber { get { return salesTaxAcctNumber; } set { salesTaxAcctNumber = value; } }
	}
}
