/*
 * Holds invoice details parsed from an XML file in a static table keyed by int invoice number,
 * plus a per-customer table of unpaid totals kept as strings. Cache or CacheRestore must run
 * before anything else, because every lookup dereferences these static tables; both reparse the
 * whole file and rebuild the unpaid totals. The query methods copy the keys, filter them by date,
 * stage or status, and return DTOs in descending invoice-number order through NewestFirst. The
 * per-customer queries do that ordering inline.
 */
namespace ObvoVan.IO
{
    using System;
    using System.Data.SqlClient;
    using ObvoVan.Dto;
    using ObvoVan.Utils;
	using System.Windows.Forms;
	using System.Collections;

	public class InvoiceDetailCache
	{
		/// <summary>
		/// Keys are boxed ints and values are InvoiceDetailDto, as the casts in every query
		/// require.
		/// </summary>
		static Hashtable invoiceDetails;
		/// <summary>
		/// Maps a customer name to an unpaid total string. Only LoadUnPaid fills it, so deleting an
		/// invoice does not change a total until Cache or CacheRestore runs again.
		/// </summary>
		static Hashtable unPaid;
		public InvoiceDetailCache()
		{
		}

		public static void Cache()
		{
			invoiceDetails = new Hashtable();
			unPaid = new Hashtable();
			invoiceDetails = InvoiceDetailParser.Parse(DirInfo.GetExePath() +"resources\\db\\invoice.xml");
			LoadUnPaid();
		}

		/// <summary>
		/// Works like Cache but reads a file the caller chooses, and replaces whatever was loaded
		/// before.
		/// </summary>
		public static void CacheRestore(String path)
		{
			invoiceDetails = new Hashtable();
			unPaid = new Hashtable();
			invoiceDetails = InvoiceDetailParser.Parse(path);
			LoadUnPaid();
		}

		/// <summary>
		/// Adds up the NetTotal of every unpaid invoice for each customer, starting a new entry the
		/// first time a customer is seen.
		/// </summary>
		private static void LoadUnPaid()
		{
			IList dets = new ArrayList(invoiceDetails.Values);
			foreach(InvoiceDetailDto inv in dets)
			{
				if(inv.Paid) continue;
				String customer = inv.Customer;
				// Totals are round-tripped through strings: an existing "10.50" plus NetTotal 4.25
				// is reparsed and stored as "14.75".
				if(unPaid.ContainsKey(customer))
				{
					String oldTotal = (String)unPaid[customer];
					double total = double.Parse(oldTotal);
					total += inv.NetTotal;
					String newTot = CurrencyFormat.StripDollarSignStr(total);
					unPaid[customer] = newTot;
				}
				else
				{
					String newTot = CurrencyFormat.StripDollarSignStr(inv.NetTotal);
					unPaid.Add(customer, newTot);
				}
			}
		}

		/// <summary>
		/// Returns the stored total string, or null if the customer has no unpaid invoices.
		/// </summary>
		public static String HasOutstanding(String customer)
		{
			if(unPaid.Contains(customer)){
				return (String)unPaid[customer];
			}
			return null;
		}

		public static InvoiceDetailDto GetInvoiceDetail(int invoiceNumber)
		{
			if(invoiceDetails.ContainsKey(invoiceNumber)){
				return (InvoiceDetailDto)invoiceDetails[invoiceNumber];
			}
			return null;
		}

		public static InvoiceDetailDto GetInvoiceDetail(String invoiceNumber)
		{
			// The string is parsed to int because the keys are boxed ints, and a string key would
			// never match one. Input that is not numeric throws FormatException, and an unknown
			// number returns null from the indexer.
			int key = Int32.Parse(invoiceNumber);
			return (InvoiceDetailDto) invoiceDetails[key];
		}
	   
		public static bool DeleteInvoiceDetail(int invoiceNumber)
		{
			try
			{
				// Hashtable.Remove does nothing when the key is missing, so this returns true even
				// if no invoice was removed.
				invoiceDetails.Remove(invoiceNumber);
				
			}
			catch(Exception) 
			{
				return false;
			}
			return true;
		}

		public static Hashtable GetAllInvoiceDetails()
		{
			// Returns the live table, not a copy, so changes made through it alter the cache.
			return invoiceDetails;
		}

		public static IList GetSortedInvoiceDetails()
		{
			ArrayList det = new ArrayList(invoiceDetails.Keys);
			return NewestFirst(det);
		}
		
		/// <summary>
		/// date is parsed as an int and compared to the int date fields. The flags pick which of
		/// due, job and invoice date may match; Contains stops an invoice that matches several from
		/// being listed twice.
		/// </summary>
		public static IList GetSortedInvoiceDetailsByExactDate(String date, bool matchDueDate, bool matchJobDate, bool matchInvoiceDate)
		{
			ArrayList det = new ArrayList(invoiceDetails.Keys);
			int from = Int32.Parse(date);
			ArrayList tmp = new ArrayList();
			foreach(int num in det)
			{
				InvoiceDetailDto dto = (InvoiceDetailDto)invoiceDetails[num];
				if(dto.DueDate == from && matchDueDate)
				{
					tmp.Add(num);
				}
				if(dto.JobDate == from && matchJobDate)
				{
					if(!tmp.Contains(num)){
						tmp.Add(num);
					}
				}
				if(dto.Date == from && matchInvoiceDate)
				{
					if(!tmp.Contains(num)){
						tmp.Add(num);
					}
				}
			}
			return NewestFirst(tmp);
		}

		/// <summary>
		/// Keeps due dates on or after date; despite the name, only DueDate is checked.
		/// </summary>
		public static IList GetSortedInvoiceDetailsByDate(String date)
		{
			ArrayList det = new ArrayList(invoiceDetails.Keys);
			// The date is an inclusive lower bound compared as an int.
			int from = Int32.Parse(date);
			ArrayList tmp = new ArrayList();
			foreach(int num in det)
			{
				InvoiceDetailDto dto = (InvoiceDetailDto)invoiceDetails[num];
				if(dto.DueDate >= from )
				{
					tmp.Add(num);
				}
			}
			return NewestFirst(tmp);
		}

		public static IList GetSortedInvoiceDetailsByDueDate(String date)
		{
			ArrayList det = new ArrayList(invoiceDetails.Keys);
			int from = Int32.Parse(date);
			ArrayList tmp = new ArrayList();
			foreach(int num in det)
			{
				InvoiceDetailDto dto = (InvoiceDetailDto)invoiceDetails[num];
				if(dto.DueDate == from)
				{
					tmp.Add(num);
				}
			}
			return NewestFirst(tmp);
		}

		public static IList GetSortedInvoiceDetailsByDate(String from, String to)
		{
			ArrayList det = new ArrayList(invoiceDetails.Keys);
			int fromDate = Int32.Parse(from);
			int toDate = Int32.Parse(to);
			ArrayList tmp = new ArrayList();
			foreach(int num in det)
			{
				InvoiceDetailDto dto = (InvoiceDetailDto)invoiceDetails[num];
				// Both bounds are inclusive: from 100 to 200 keeps due dates 100 and 200.
				if(dto.DueDate >= fromDate && dto.DueDate <= toDate)
				{
					tmp.Add(num);
				}
			}
			return NewestFirst(tmp);
		}

		public static IList GetSortedInvoiceDetailsByWaiting()
		{
			ArrayList det = new ArrayList(invoiceDetails.Keys);
			ArrayList tmp = new ArrayList();
			foreach(int num in det)
			{
				InvoiceDetailDto dto = (InvoiceDetailDto)invoiceDetails[num];
				// An invoice is listed if any of its four stage fields equals 1. An invoice with
				// ArtWork 1 and Design 3 therefore appears both here and in
				// GetSortedInvoiceDetailsInProcess.
				if(dto.ArtWork == 1 || dto.Design == 1 || dto.Goods == 1 || dto.Production == 1)
				{
					tmp.Add(num);
				}
			}
			return NewestFirst(tmp);
		}
		
		public static IList GetSortedInvoiceDetailsByScheduled()
		{
			ArrayList det = new ArrayList(invoiceDetails.Keys);
			ArrayList tmp = new ArrayList();
			foreach(int num in det)
			{
				InvoiceDetailDto dto = (InvoiceDetailDto)invoiceDetails[num];
				if(dto.ArtWork == 2 || dto.Design == 2 || dto.Goods == 2 || dto.Production == 2)
				{
					tmp.Add(num);
				}
			}
			return NewestFirst(tmp);
		}
		
		public static IList GetSortedInvoiceDetailsInProcess()
		{
			ArrayList det = new ArrayList(invoiceDetails.Keys);
			ArrayList tmp = new ArrayList();
			foreach(int num in det)
			{
				InvoiceDetailDto dto = (InvoiceDetailDto)invoiceDetails[num];
				if(dto.ArtWork == 3 || dto.Design == 3 || dto.Goods == 3 || dto.Production == 3)
				{
					tmp.Add(num);
				}
			}
			return NewestFirst(tmp);
		}

		public static IList GetSortedInvoiceDetailsFinished()
		{
			ArrayList det = new ArrayList(invoiceDetails.Keys);
			ArrayList tmp = new ArrayList();
			foreach(int num in det)
			{
				InvoiceDetailDto dto = (InvoiceDetailDto)invoiceDetails[num];
				// Unlike the other stage queries, all four fields must equal 4.
				if(dto.ArtWork == 4 && dto.Design == 4 && dto.Goods == 4 && dto.Production == 4)
				{
					tmp.Add(num);
				}
			}
			return NewestFirst(tmp);
		}

		public static IList GetSortedInvoiceDetailsCancelled()
		{
			ArrayList det = new ArrayList(invoiceDetails.Keys);
			ArrayList tmp = new ArrayList();
			foreach(int num in det)
			{
				InvoiceDetailDto dto = (InvoiceDetailDto)invoiceDetails[num];
				// The Status match is exact and case-sensitive.
				if(dto.Status.Equals("Cancelled"))
				{
					tmp.Add(num);
				}
			}
			return NewestFirst(tmp);
		}

		public static IList GetSortedInvoiceDetailsHalted()
		{
			ArrayList det = new ArrayList(invoiceDetails.Keys);
			ArrayList tmp = new ArrayList();
			foreach(int num in det)
			{
				InvoiceDetailDto dto = (InvoiceDetailDto)invoiceDetails[num];
				if(dto.Status.Equals("Halted"))
				{
					tmp.Add(num);
				}
			}
			return NewestFirst(tmp);
		}

		/// <summary>
		/// Sorts the passed key list in place in ascending order, then walks it backwards and looks
		/// each key up. Keys 3, 12 and 7 give the DTOs for 12, 7 and 3.
		/// </summary>
		private static IList NewestFirst(ArrayList details)
		{
			IList invoices = new ArrayList();
			details.Sort();
			for(int x = details.Count - 1 ; x >= 0; x--)
			{
				invoices.Add(invoiceDetails[details[x]]);
			}
			return invoices;
		}

		public static IList GetSortedInvoiceDetailsUnpaid(String customer)
		{
			// Walks the keys from highest to lowest and keeps the unpaid invoices whose customer
			// name matches exactly. This gives the same order as NewestFirst.
			ArrayList details = new ArrayList(invoiceDetails.Keys);
			IList invoices = new ArrayList();
			details.Sort();
            for (int x = details.Count - 1; x >= 0; x--)
            {
                InvoiceDetailDto inv = (InvoiceDetailDto)invoiceDetails[details[x]];
                if (inv.Customer.Equals(customer) && !inv.Paid)
                {
                    invoices.Add(inv);
                }
            }
			return invoices;
		}

		public static IList GetSortedInvoiceDetails(String customer)
		{
			// Uses the same descending walk and exact name match as GetSortedInvoiceDetailsUnpaid,
			// but keeps paid invoices too.
			ArrayList details = new ArrayList(invoiceDetails.Keys);
			IList invoices = new ArrayList();
			details.Sort();
			for(int x = details.Count - 1 ; x >= 0; x--)
			{
				InvoiceDetailDto inv = (InvoiceDetailDto)invoiceDetails[details[x]];
				if(inv.Customer.Equals(customer))
				{
					invoices.Add(inv);
				}
			}
			return invoices;
		}
	}
}
