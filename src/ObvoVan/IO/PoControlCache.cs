/*
 * Keeps every purchase-order item in a static table keyed by invoice number, loaded by Cache,
 * which must run before any other call. Totals and lookups read that table; Update rebuilds one
 * invoice's entries from its inventory rows and then writes the whole table back through
 * PoControlWriter.
 */
using System;
using ObvoVan.Utils;
using System.Collections;
using ObvoVan.Model;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for PoControlCache.
	/// </summary>
	public class PoControlCache
	{  
		private static Hashtable allPos;

		public PoControlCache()
		{
			
		}

		public static void Cache()
		{
			allPos=PoControlParser.Parse();
		}

		/// <summary>
		/// An invoice with no purchase order gives a total of 0.
		/// </summary>
		public static int GetTotalQty(string invoiceNumber)
		{
			IList pos = GetPo(invoiceNumber);
			int totalQty = 0;

			if(pos==null)
				return totalQty;

			foreach(PoItemDto pod in pos)
			{
				totalQty+=pod.Qty;
			}
			return totalQty;
		}

		/// <summary>
		/// Sums the extended prices of the invoice's items, or returns 0 when it has none.
		/// </summary>
		public static double GetTotalPrice(string invoiceNumber)
		{
			IList pos = GetPo(invoiceNumber);
			double totalPrice = 0;

			if(pos==null)
				return totalPrice;

			foreach(PoItemDto pod in pos)
			{
				totalPrice+=pod.ExtPrice;
			}
			return totalPrice;
		}

		public static Hashtable GetPoControlMap()
		{
			return allPos;
		}

		public static IList GetAllPos()
		{
			// Keys are sorted ascending and then copied in reverse, so invoices 101, 103 and 102
			// come back as 103, 102, 101.
			ArrayList allInvs = new ArrayList(allPos.Keys);
			IList allInvsDesc = new ArrayList();
			allInvs.Sort();

			for(int ix=allInvs.Count-1; ix>=0; ix--)
			{
				allInvsDesc.Add(allInvs[ix]);
			}
			return allInvsDesc;
		}
		
		/// <summary>
		/// Returns null rather than an empty list when the invoice has no purchase order.
		/// </summary>
		public static IList GetPo(string invoiceNumber)
		{
			if(allPos.ContainsKey(invoiceNumber))
				return (IList)allPos[invoiceNumber];
			
			return null;
		}

		/// <summary>
		/// Rebuilds the invoice's PO from scratch: old rows are dropped once the new ones are
		/// built, so a failed lookup keeps them and the Add below cannot hit a duplicate key.
		/// </summary>
		public static void Update(InvoiceModel model)
		{
			
			string invoicenumber = model.InvoiceNumber;

			IList rows = model.GetInvoiceRows();
			IList newPo = new ArrayList();
			foreach(InvoiceRow row in rows)
			{
				// Only rows whose type is "Inventory" after trimming become purchase-order items.
				if(row.Type != null && !row.Type.Trim().Equals("") && 
						row.Type.Trim().Equals("Inventory"))
				{
					// The control quantities map each size to a count, and each size becomes one
					// purchase-order item.
					Hashtable controlQty = row.GetControlQty();
					
					ArrayList sizes = new ArrayList(controlQty.Keys);
					foreach(string size in sizes)
					{
						PoItemDto po = new PoItemDto();
						po.Qty=(int)controlQty[size];
						po.Style=row.Style;
						po.Color=row.Color;
						po.Size=size;	 
						po.Description=row.Description;
						po.SpecificColor=row.SpecificColor;
						po.Supplier = row.Supplier;
						CatalogDetailDto cdd = CatalogCache.getDetailById(row.Supplier, row.Style, row.Color, size);
						// The price comes from the catalog detail for this supplier, style, color
						// and size, chosen by the row's pricing selection.
						po.Price = cdd.GetPrice(row.Pricing);
						newPo.Add(po);
					}
				}
			}

			if(allPos.ContainsKey(invoicenumber))
				allPos.Remove(invoicenumber);

			allPos.Add(invoicenumber, newPo);
			// The whole table, not just this invoice, is written back to disk.
			PoControlWriter.Write(allPos);
		} 

		private static void Print(Hashtable allPos)
		{
			IList invoices = new ArrayList(allPos.Keys);
			foreach(string invoiceNumber in invoices)
			{
				IList pos = (IList)allPos[invoiceNumber];
				foreach(PoItemDto po in pos)
				{
				}
			}


		}
	}
}
