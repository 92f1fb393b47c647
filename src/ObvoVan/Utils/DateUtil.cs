using System;

namespace ObvoVan.Utils
{
	/// <summary>
	/// The sign part's date helpers (GetNow gives today as "MM-dd-yyyy"), and today as the
	/// yyyyMMdd number text the registers store.
	/// </summary>
	public class DateUtil : ElvaTia.Utils.DateUtil
	{
		/// <summary>
		/// Today as "yyyyMMdd", e.g. "20261214", the form of InvoiceDetailDto.DueDate.
		/// </summary>
		public static string GetNowStr()
		{
			return DateTime.Today.ToString("yyyyMMdd");
		}
	}
}
