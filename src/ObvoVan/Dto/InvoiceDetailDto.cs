/*
 * Mutable register record for an invoice: plain get/set properties plus three derived read-only
 * values. Complete tests the four stage fields. JobDateString and DueDateString pass the stored
 * date numbers through DateUtil.Normalize but return an empty string for 0, so an unset date never
 * reaches the formatter.
 */
using System.Collections;
using ObvoVan.Utils;

namespace ObvoVan.Dto
{
	/// <summary>
	/// One entry of the invoice register. Dates are yyyyMMdd numbers; each workflow stage
	/// (ArtWork, Design, Goods, Production) is a state from 0 (not required) to 4 (finished).
	/// </summary>
	public class InvoiceDetailDto
	{
		/// <summary>
		/// Date has no string helper here, unlike JobDate and DueDate.
		/// </summary>
		private int date;
		private int jobDate;
		private int dueDate;
		private string number;
		private string customer;
		private string path;
		private string remotePath;
		private string status;
		private string memo;
		private double netTotal;
		private double grandTotal;
		/// <summary>
		/// PaidAmount and Paid are stored separately; nothing here derives Paid from PaidAmount and
		/// GrandTotal.
		/// </summary>
		private double paidAmount;
		private double tax;
		private bool export;
		private bool paid;
		private int artWork;
		private int design;
		private int goods;
		private int production;
		/// <summary>
		/// Payments is an untyped IList that stays null until assigned.
		/// </summary>
		private IList payments;

		public InvoiceDetailDto()
		{
		}

		public int Date { get { return date; } set { date = value; } }
		public int JobDate { get { return jobDate; } set { jobDate = value; } }
		public int DueDate { get { return dueDate; } set { dueDate = value; } }
		public string Number { get { return number; } set { number = value; } }
		public string Customer { get { return customer; } set { customer = value; } }
		public string Path { get { return path; } set { path = value; } }
		public string RemotePath { get { return remotePath; } set { remotePath = value; } }
		public string Status { get { return status; } set { status = value; } }
		public string Memo { get { return memo; } set { memo = value; } }
		public double NetTotal { get { return netTotal; } set { netTotal = value; } }
		public double GrandTotal { get { return grandTotal; } set { grandTotal = value; } }
		public double PaidAmount { get { return paidAmount; } set { paidAmount = value; } }
		public double Tax { get { return tax; } set { tax = value; } }
		public bool Export { get { return export; } set { export = value; } }
		public bool Paid { get { return paid; } set { paid = value; } }
		public int ArtWork { get { return artWork; } set { artWork = value; } }
		public int Design { get { return design; } set { design = value; } }
		public int Goods { get { return goods; } set { goods = value; } }
		public int Production { get { return production; } set { production = value; } }
		public IList Payments { get { return payments; } set { payments = value; } }

		/// <summary>
		/// Complete when every stage is finished (4), the same rule as
		/// InvoiceDetailCache.GetSortedInvoiceDetailsFinished.
		/// </summary>
		public bool Complete
		{
			// A stage at 0 (not required) does not equal 4, so an invoice with any skipped stage
			// never reports Complete.
			get { return artWork == 4 && design == 4 && goods == 4 && production == 4; }
		}

		/// <summary>
		/// The job date as "MM-dd-yyyy", empty when none is set.
		/// </summary>
		public string JobDateString { get { return ToDateString(jobDate); } }
		/// <summary>
		/// Follows the same rule as JobDateString: 0 gives an empty string, and any other value
		/// goes to DateUtil.Normalize.
		/// </summary>
		public string DueDateString { get { return ToDateString(dueDate); } }

		private static string ToDateString(int date)
		{
			// Only 0 counts as unset; every other value, well-formed or not, is passed on
			// unchanged.
			if(date == 0)
			{
				return "";
			}
			return DateUtil.Normalize(date);
		}
	}
}
