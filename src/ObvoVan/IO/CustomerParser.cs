/*
 * Builds a table of customers, keyed by name, from customer XML by reading it forward one element
 * at a time. Nesting is never checked. Each contact and art element attaches to the customer read
 * last, and each chooser item attaches to the art read last, so the order of elements carries the
 * structure. The locals customer, art, colors and colors2 hold that "current" state between loop
 * passes. AddChooserRow puts one chooser item into a colour model and turns its A, R, G and B
 * attributes into a CustomColor.
 */
using System;
using System.Collections;
using System.Xml;
using ObvoVan.Dto;
using ObvoVan.Model;

namespace ObvoVan.IO
{
	/// <summary>
	/// Reads customers.xml as CustomerFileWriter writes it. Every customer gets Contacts and Art
	/// lists, and every art record chooser models and colour arrays, empty where the file has
	/// none, so the writer and the screens can use them directly.
	/// </summary>
	public class CustomerParser
	{
		public CustomerParser()
		{
		}

		/// <summary>
		/// Maps each customer name to its CustomerDto.
		/// </summary>
		public static Hashtable Parse(string filename)
		{
			// Hold the customer, art and colour lists read last; they stay null until their first
			// element appears.
			Hashtable customers = new Hashtable();
			CustomerDto customer = null;
			ArtDto art = null;
			ArrayList colors = null;
			ArrayList colors2 = null;
			XmlTextReader reader = new XmlTextReader(filename);
			try
			{
				// With no resolver, the reader fetches no external DTDs or entities named in the
				// file.
				reader.XmlResolver = null;
				while(reader.Read())
				{
					// Only start elements count; end elements and text are skipped, so a misplaced
					// element attaches to whatever was read last.
					if(reader.NodeType != XmlNodeType.Element)
					{
						continue;
					}
					switch(reader.Name)
					{
						case "customer":
							customer = new CustomerDto();
							customer.Name = reader.GetAttribute("name");
							customer.Phone = reader.GetAttribute("phone");
							customer.Fax = reader.GetAttribute("fax");
							customer.Address = reader.GetAttribute("address");
							customer.Address2 = reader.GetAttribute("address2");
							customer.ShipToCompany = reader.GetAttribute("shipToCompany");
							customer.ShipToAddress = reader.GetAttribute("shipToAddress");
							customer.ShipToAddress2 = reader.GetAttribute("shipToAddress2");
							customer.Code = reader.GetAttribute("code");
							// Only the exact text "True" gives true: "true", "1" or a missing
							// attribute all give false.
							customer.Prospect = "True".Equals(reader.GetAttribute("prospect"));
							customer.TaxExempt = "True".Equals(reader.GetAttribute("taxExempt"));
							customer.CompanyType = reader.GetAttribute("companyType");
							customer.Employees = reader.GetAttribute("employees");
							customer.BulkEmail = "True".Equals(reader.GetAttribute("bulkEmail"));
							customer.DefaultEmail = reader.GetAttribute("defaultEmail");
							customer.Ref1 = reader.GetAttribute("ref1");
							customer.Ref2 = reader.GetAttribute("ref2");
							customer.Ref3 = reader.GetAttribute("ref3");
							customer.Contacts = new ArrayList();
							customer.Art = new ArrayList();
							// A later customer with the same name replaces the earlier one, and
							// later contacts go to the new one. A customer without a name
							// attribute gives a null key, which the Hashtable rejects with an
							// exception.
							customers[customer.Name] = customer;
							break;
						case "contact":
							ContactDto contact = new ContactDto();
							contact.Name = reader.GetAttribute("contactName");
							contact.Title = reader.GetAttribute("title");
							contact.Department = reader.GetAttribute("department");
							contact.Phone = reader.GetAttribute("contactPhone");
							contact.Email = reader.GetAttribute("email");
							contact.Notes = reader.GetAttribute("notes");
							// A contact that comes before any customer element throws a
							// NullReferenceException here.
							customer.Contacts.Add(contact);
							break;
						case "art":
							art = new ArtDto();
							art.Description = reader.GetAttribute("description");
							art.Date = reader.GetAttribute("date");
							art.Comments = reader.GetAttribute("comments");
							art.PrintColors = reader.GetAttribute("printColors");
							art.PrintSize = reader.GetAttribute("printSize");
							art.PrintColors2 = reader.GetAttribute("printColors2");
							art.PrintSize2 = reader.GetAttribute("printSize2");
							art.Path = reader.GetAttribute("path");
							// Both models get their tables here, before AddChooserRow adds rows to
							// model.Chooser.
							art.ChooserModel = new ColorChooserModel();
							art.ChooserModel.AddTables();
							art.ChooserModel2 = new ColorChooserModel();
							art.ChooserModel2.AddTables();
							// The colour lists restart for each art. The arrays start at length
							// zero, so an art with no chooser items has empty arrays rather than
							// null.
							colors = new ArrayList();
							colors2 = new ArrayList();
							art.CustomColor = new CustomColor[0];
							art.CustomColor2 = new CustomColor[0];
							customer.Art.Add(art);
							break;
						case "p-chooser-item":
							// Print items go to the first model, embroidery items to the second.
							// The array is rebuilt from all colours so far, so after three items
							// it has length 3 and stays in step with the model's rows.
							colors.Add(AddChooserRow(reader, art.ChooserModel));
							art.CustomColor = (CustomColor[])colors.ToArray(typeof(CustomColor));
							break;
						case "e-chooser-item":
							colors2.Add(AddChooserRow(reader, art.ChooserModel2));
							art.CustomColor2 = (CustomColor[])colors2.ToArray(typeof(CustomColor));
							break;
					}
				}
			}
			finally
			{
				// The reader is closed even when parsing throws; the exception still reaches the
				// caller.
				reader.Close();
			}
			return customers;
		}

		/// <summary>
		/// Adds the chooser row of a chooser item to the model and returns its colour.
		/// </summary>
		private static CustomColor AddChooserRow(XmlTextReader reader, ColorChooserModel model)
		{
			ChooserRow row = (ChooserRow)model.Chooser.NewRow();
			row.Chooser = reader.GetAttribute("chooser");
			// The row's Color text stays empty; the colour itself travels in the returned
			// CustomColor.
			row.Color = "";
			row.Ink = reader.GetAttribute("ink");
			row.InkType = reader.GetAttribute("inkType");
			row.ScreenNumber = reader.GetAttribute("screenNumber");
			row.MeshCount = reader.GetAttribute("meshCount");
			row.Flash = "True".Equals(reader.GetAttribute("flash"));
			row.Comments = reader.GetAttribute("comments");
			model.Chooser.AddChooserRow(row);
			// A missing or non-numeric A, R, G or B makes int.Parse throw after the row was
			// already added to the model.
			return new CustomColor(int.Parse(reader.GetAttribute("A")), int.Parse(reader.GetAttribute("R")),
				int.Parse(reader.GetAttribute("G")), int.Parse(reader.GetAttribute("B")));
		}
	}
}
