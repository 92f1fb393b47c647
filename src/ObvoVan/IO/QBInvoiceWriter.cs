/*
 * Exports invoice models as a tab-delimited QuickBooks import (IIF) file. For each model it writes
 * the account block, a customer header and record, and the transaction and split headers. Then
 * come one TRNS line for the invoice total, one SPL line per styled row, and SPL lines for
 * discount and tax, closed by ENDTRNS. The total is computed here from the model's subtotal,
 * discount mode and tax.
 */
using System;
using System.Collections;
using System.IO;
using ObvoVan.Model;
using ObvoVan.Dto;
using ObvoVan.Utils;
namespace ObvoVan.IO
{
	/// <summary>
	/// Writes invoices to a QuickBooks import file.
	/// </summary>
	public class QBInvoiceWriter
	{

		public QBInvoiceWriter()
		{
		}

		/// <summary>
		/// Writes the accounts, customer and invoice transactions of each model to the file at path
		/// </summary>
		public static bool Write(string path, IList models, QBConfigDto qbConfig)
		{
			FileInfo fileInfo = new FileInfo(path);
			// CreateText truncates any existing file, so the output holds only the models passed
			// to this call.
			StreamWriter sw = fileInfo.CreateText();

			foreach(InvoiceModel model in models)
			{

				// The header blocks are repeated for each model, so a file with two invoices holds
				// two copies of every header.
				sw.Write("!ACCNT\tNAME\tACCNTTYPE\tDESC\tACCNUM\tEXTRA\n");
				sw.Write("ACCNT\t");
				sw.Write(qbConfig.AcctRecAcctName + "\t");
				sw.Write("AR\t");
				sw.Write("\t");
				sw.Write(qbConfig.AcctRecAccNumber + "\t");
				sw.Write("\t\n");

				sw.Write("ACCNT\t");
				sw.Write(qbConfig.SalesAcctName + "\t");
				sw.Write("INC\t");
				sw.Write("Sales Invoice\t");
				sw.Write(qbConfig.SalesAcctNumber + "\t");
				sw.Write("\t");
				sw.Write("\n");

				sw.Write("ACCNT\t");
				sw.Write(qbConfig.SalesTaxAcctName + "\t");
				sw.Write("OCLIAB\t");
				sw.Write("\t");
				sw.Write(qbConfig.SalesTaxAcctNumber + "\t");
				sw.Write("SALESTAX\t");
				sw.Write("\n");


				sw.Write("!CUST\t");
				sw.Write("NAME\t");
				sw.Write("COMPANYNAME\t");
				sw.Write("BADDR1\t");
				sw.Write("BADDR2\t");
				sw.Write("BADDR3\t");
				sw.Write("BADDR4\t");
				sw.Write("SADDR1\t");
				sw.Write("SADDR2\t");
				sw.Write("SADDR3\t");
				sw.Write("SADDR4\t");
				sw.Write("PHONE1\t");
				sw.Write("PHONE2\t");
				sw.Write("FAXNUM\t");
				sw.Write("EMAIL\t");
				sw.Write("CONT1\t");
				sw.Write("\t");
				sw.Write("CONT2\t");
				sw.Write("CTYPE\t");
				sw.Write("FIRSTNAME\t");
				sw.Write("\t");
				sw.Write("LASTNAME\t");
				sw.Write("CUSTFLD1\t");
				sw.Write("CUSTFLD2\t");
				sw.Write("CUSTFLD3\t");
				sw.Write("TERMS\t");
				sw.Write("TAXABLE\t");
				sw.Write("LIMIT\t");
				sw.Write("REP\t");
				sw.Write("NOTEPAD\t");
				sw.Write("\n");

				CustomerDto customer = model.Customer;
				sw.Write("CUST\t");
				// A customer without a code uses its name. The TRNS line below writes the same
				// customer.Code in its NAME column, so the invoice names the customer the same way
				// as the CUST record.
				if(null == customer.Code)
				{
					customer.Code = customer.Name;
				}
				sw.Write(customer.Code + "\t");
				sw.Write(customer.Name + "\t");
				sw.Write(customer.Address + "\t");
				sw.Write(customer.Address2 + "\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write(customer.ShipToAddress + "\t");
				sw.Write(customer.ShipToAddress2 + "\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write(customer.Phone + "\t");
				sw.Write("\t");
				sw.Write(customer.Fax + "\t");
				sw.Write(customer.DefaultEmail + "\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("COD\t");
				sw.Write("Y\t");
				sw.Write("\t");
				sw.Write(":2:JM\t");
				sw.Write("\t");
				sw.Write("\n");

				sw.Write("!TRNS\t");
				sw.Write("TRNSID\t");
				sw.Write("TRNSTYPE\t");
				sw.Write("DATE\t");
				sw.Write("ACCNT\t");
				sw.Write("NAME\t");
				sw.Write("AMOUNT\t");
				sw.Write("DOCNUM\t");
				sw.Write("CLEAR\t");
				sw.Write("PONUM\t");
				sw.Write("TERMS\t");
				sw.Write("MEMO\t");
				sw.Write("INVMEMO\t");
				sw.Write("ADDR1\t");
				sw.Write("ADDR2\t");
				sw.Write("ADDR3\t");
				sw.Write("ADDR4\t");
				sw.Write("SADDR1\t");
				sw.Write("SADDR2\t");
				sw.Write("SADDR3\t");
				sw.Write("SADDR4\t");
				sw.Write("REP\t");
				sw.Write("SHIPVIA\t");
				sw.Write("INVTITLE\t");
				sw.Write("EXTRA\t");
				sw.Write("\n");

				sw.Write("!SPL\t");
				sw.Write("SPLID\t");
				sw.Write("TRNSTYPE\t");
				sw.Write("DATE\t");
				sw.Write("ACCNT\t");
				sw.Write("NAME\t");
				sw.Write("AMOUNT\t");
				sw.Write("DOCNUM\t");
				sw.Write("CLEAR\t");
				sw.Write("PONUM\t");
				sw.Write("TERMS\t");
				sw.Write("MEMO\t");
				sw.Write("INVMEMO\t");
				sw.Write("ADDR1\t");
				sw.Write("ADDR2\t");
				sw.Write("ADDR3\t");
				sw.Write("ADDR4\t");
				sw.Write("SADDR1\t");
				sw.Write("SADDR2\t");
				sw.Write("SADDR3\t");
				sw.Write("SADDR4\t");
				sw.Write("REP\t");
				sw.Write("SHIPVIA\t");
				sw.Write("INVTITLE\t");
				sw.Write("EXTRA\t");
				sw.Write("\n");
				
				sw.Write("!ENDTRNS\n");

				//calculate total
				//calc discount
				double subTotal = model.SubTotal;
				// Discount stays 0 for any DiscountSelection other than 0 or 1.
				double discount = 0.0;
				switch(model.DiscountSelection)
				{
					case 0://percent
					// Mode 0 reads Discount as a percent of the subtotal; mode 1 uses it as a
					// fixed amount.
					discount = model.Discount / 100;
					discount = CurrencyFormat.StripDollarSign(subTotal * discount);
					break;

					case 1://dollars off
					discount = model.Discount;
					discount = CurrencyFormat.StripDollarSign(discount);
					break;
				}
				// For example, a subtotal of 200, a discount of 30 and tax of 12.60 give 200 - 30
				// + 12.60 = 182.60 before StripDollarSign.
				double total = CurrencyFormat.StripDollarSign(subTotal - discount + model.Tax);

				sw.Write("TRNS\t");
				sw.Write("\t");
				sw.Write("INVOICE\t");
				// The date column is the schedule month, day and year joined with slashes, as
				// stored on the model.
				sw.Write(model.ScheduleMonth + "/" + model.ScheduleDay + "/" + model.ScheduleYear + "\t");
				sw.Write(qbConfig.AcctRecAcctName + "\t");
				sw.Write(customer.Code + "\t");
				// The positive total here is balanced by the split lines. When the rows add up to
				// the subtotal, the example above gives -200 + 30 - 12.60 = -182.60.
				sw.Write(total + "\t");
				sw.Write(model.InvoiceNumber + "\t");
				sw.Write("N\t");
				sw.Write("\t");
				sw.Write("COD\t");
				sw.Write(model.Notes + "\t");
				sw.Write("\t");
				sw.Write(customer.Address + "\t");
				sw.Write(customer.Address2 + "\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write(customer.ShipToAddress + "\t");
				sw.Write(customer.ShipToAddress2 + "\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write(":2:JM\t");
				sw.Write("\t");
				sw.Write("Invoice Imported\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\n");


				// Rows whose Style is the empty string are skipped, so only filled rows become
				// sales split lines.
				foreach(InvoiceRow row in model)
				{
					if(!(row.Style.Equals("")))
					{
						sw.Write("SPL\t");
						sw.Write("\t");
						sw.Write("INVOICE\t");
						sw.Write(model.ScheduleMonth + "/" + model.ScheduleDay + "/" + model.ScheduleYear + "\t");
						sw.Write(qbConfig.SalesAcctName + "\t");
						sw.Write("\t");
						sw.Write("-" + row.ExtendedPrice + "\t");
						sw.Write("\t");
						sw.Write("\t");
						sw.Write("\t");
						sw.Write("\t");
						// The memo joins quantity, style and description, e.g. 24 : A1 : Shirt.
						sw.Write(row.TotalQty + " : " + row.Style + " : " + row.Description + "\t");
						sw.Write("\t");
						sw.Write("\t");
						sw.Write("\t");
						sw.Write("\t");
						sw.Write("\t");
						sw.Write("\t");
						sw.Write("\t");
						sw.Write("\t");
						sw.Write("\t");
						sw.Write("\t");
						sw.Write("Invoice Imported\t");
						sw.Write("\t");
						sw.Write("\t");
						sw.Write("\t");
						sw.Write("\t");
						sw.Write("\t");
						sw.Write("\t");
						sw.Write("\n");
					}
				}

				//discount
				sw.Write("SPL\t");
				sw.Write("\t");
				sw.Write("INVOICE\t");
				sw.Write(model.ScheduleMonth + "/" + model.ScheduleDay + "/" + model.ScheduleYear + "\t");
				sw.Write(qbConfig.SalesAcctName + "\t");
				sw.Write("\t");
				// The discount split is written even when the discount is 0. Unlike the sales
				// lines it is positive, which reduces the income posted.
				sw.Write(discount + "\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("Discount\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("Invoice Imported\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\n");

				//tax
				sw.Write("SPL\t");
				sw.Write("\t");
				sw.Write("INVOICE\t");
				sw.Write(model.ScheduleMonth + "/" + model.ScheduleDay + "/" + model.ScheduleYear + "\t");
				sw.Write(qbConfig.SalesTaxAcctName + "\t");
				sw.Write(qbConfig.SalesTaxAcctNumber + "\t");
				// Tax is credited to the sales tax account with a negative amount, the same sign
				// rule as the sales rows.
				sw.Write("-" + model.Tax + "\t");
				sw.Write(model.InvoiceNumber + "\t");
				sw.Write("N\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				// AUTOSTAX falls in the EXTRA column and marks this split as the automatic sales
				// tax line.
				sw.Write("AUTOSTAX\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\t");
				sw.Write("\n");

				// ENDTRNS closes the transaction opened by this model's TRNS line.
				sw.Write("ENDTRNS\n");

			}
				sw.Close();

			// Returns true whenever the loop completes; failures reach the caller as exceptions
			// instead.
			return true;
		}
	}
}
