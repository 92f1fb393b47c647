/*
 * Mutable register record for a quote, with plain get/set properties and no derived values. Unlike
 * InvoiceDetailDto, it has no payment, tax or stage fields and no date-string helpers.
 */
namespace ObvoVan.Dto
{
	/// <summary>
	/// One entry of the quote register; dates are yyyyMMdd numbers.
	/// </summary>
	public class QuoteDetailDto
	{
		private string number;
		private int date;
		private string customer;
		private string path;
		/// <summary>
		/// Unset JobDate and DueDate stay 0, the value that InvoiceDetailDto treats as no date.
		/// </summary>
		private int jobDate;
		private int dueDate;
		private double netTotal;
		private string status;
		private bool export;
		private string memo;

		public QuoteDetailDto()
		{
		}

		public string Number { get { return number; } set { number = value; } }
		public int Date { get { return date; } set { date = value; } }
		public string Customer { get { return customer; } set { customer = value; } }
		public string Path { get { return path; } set { path = value; } }
		public int JobDate { get { return jobDate; } set { jobDate = value; } }
		public int DueDate { get { return dueDate; } set { dueDate = value; } }
		public double NetTotal { get { return netTotal; } set { netTotal = value; } }
		public string Status { get { return status; } set { status = value; } }
		public bool Export { get { return export; } set { export = value; } }
		public string Memo { get { return memo; } set { memo = value; } }
	}
}
