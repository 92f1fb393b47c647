/*
 * Saves an invoice model as a small XML file in the executable's directory, named by the model's
 * FileName. It writes details, art, dates and totals elements, then a customer element when one
 * exists, then one row element per invoice row. Each element is built by concatenating attribute
 * strings.
 */
using System;
using System.IO;

using ElvaTia.Utils;

using ObvoVan.IO; 

namespace ElvaTia.IO
{
	/// <summary>
	/// Summary description for InvoiceModelWriter.
	/// </summary>
	class InvoiceModelWriter
	{
		/// <summary>
		/// Read once when the type is initialized; file paths are formed as dir followed by the
		/// file name, with no separator added.
		/// </summary>
		public static string dir = ObvoVan.IO.DirInfo.GetExePath();

		public static bool Write(Model.InvoiceModel model) {
			// FileInfo.CreateText creates the file or overwrites an existing one, writing UTF-8.
			FileInfo f = new FileInfo(dir + model.FileName);
			StreamWriter sw = f.CreateText();

			sw.WriteLine("<invoice>");

			// Text fields go through XMLFormat.FormatForOutput before being placed inside quotes;
			// the other values are concatenated using their string form.
			sw.WriteLine("<details orderNumber=\"" + XMLFormat.FormatForOutput(model.OrderNumber) + 
				"\" fileName=\"" + XMLFormat.FormatForOutput(model.FileName) + 
				"\" orderType=\"" + model.OrderType + 
				"\" notes=\"" + XMLFormat.FormatForOutput(model.Notes) + "\" A=\"" + model.A + "\" C=\"" + model.C + 
				"\" G=\"" + model.G + "\" P=\"" + model.P +
				"\" complexityValue=\"" + model.ComplexityValue + "\" complexity=\"" + model.Complexity + "\" />");
        
			sw.WriteLine("<art artImagePath=\"" + XMLFormat.FormatForOutput(model.ArtImagePath) + "\" artNotes=\"" + XMLFormat.FormatForOutput(model.ArtNotes) + "\" />");

			sw.WriteLine("<dates Jday=\"" + model.Jday + 
				"\" Jmonth=\"" + model.Jmonth + "\" Jyear=\"" + model.Jyear + 
				"\" Dday=\"" + model.Dday + "\" Dmonth=\"" + model.Dmonth + "\" Dyear=\"" + model.Dyear + 
				"\" Sday=\"" + model.Sday + "\" Smonth=\"" + model.Smonth + "\" Syear=\"" + model.Syear + "\" />");

			sw.WriteLine("<totals isDiscountPercent=\"" + model.IsDiscountPercent + 
					"\" discount=\"" + model.Discount + 
					"\" deposit=\"" + model.Deposit + 
					"\" shipping=\"" + model.Shipping + "\" />");

			// When Customer is null, no customer element is written.
			if (model.Customer != null) {
				sw.WriteLine("<customer name=\"" + 
					XMLFormat.FormatForOutput(model.Customer.Name) + "\" />");
			}

			// Each row's attributes are written in a fixed order; only the text fields are passed
			// through FormatForOutput.
			foreach(Bean.InvoiceBean b in model.Rows) {
				sw.WriteLine("<row qty=\"" + b.Qty + 
				"\" category=\"" + XMLFormat.FormatForOutput(b.Category) +
				"\" type=\"" + XMLFormat.FormatForOutput(b.Type) + 
				"\" height=\"" + b.Height +
				"\" width=\"" + b.Width + 
				"\" totalInches=\"" + XMLFormat.FormatForOutput(b.TotalInches) +
				"\" misc=\"" + XMLFormat.FormatForOutput(b.Misc) +
				"\" markup=\"" + XMLFormat.FormatForOutput(b.Markup) +
				"\" discount=\"" + XMLFormat.FormatForOutput(b.Discount) +
				"\" additional=\"" + b.Additional + 
				"\" description=\"" + XMLFormat.FormatForOutput(b.Description) + 
				"\" unit=\"" + b.Unit + 
				"\" total=\"" + b.Total + 
				"\" colors=\"" + b.Colors + 
				"\" marketPrice=\"" + b.MarketPrice + 
				"\" twoSides=\"" + b.TwoSides + 
				"\" addDiscount=\"" + b.AddDiscount + 
				"\" customDiscount=\"" + b.CustomDiscount + 
				"\" miscPrice=\"" + b.MiscPrice + 
				"\" isSign=\"" + b.IsSign +
				"\" />");
			}

			sw.WriteLine("</invoice>");
			sw.Close();

			// Returns true whenever writing finishes; any file error surfaces as an exception
			// instead.
			return true;
		}

		public InvoiceModelWriter() { }
	}
}
