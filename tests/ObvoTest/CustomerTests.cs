/*
 * Checks the customer record round-trip and the customer export. Acme() builds a customer with
 * every string property filled, one contact, and one art record whose two chooser models carry ink
 * rows and custom colours. CustomerFileWriter saves it together with a prospect, and CustomerCache
 * reads both back for a value-by-value comparison. The export test reuses the same builder so that
 * each column header can be matched to a known property value.
 */
using System.Collections;
using ObvoVan.Dto;
using ObvoVan.IO;
using ObvoVan.Model;
using Xunit;

namespace ObvoTest
{
	/// <summary>
	/// Customers with their contacts and art, and the customer export.
	/// </summary>
	public class CustomerTests
	{
		[Fact]
		public void CustomerCacheReadsWhatCustomerFileWriterWrites()
		{
			CustomerDto acme = Acme();
			Hashtable customers = new Hashtable();
			customers[acme.Name] = acme;
			customers["Bolt"] = Customer("Bolt");
			((CustomerDto)customers["Bolt"]).Prospect = true;
			CustomerFileWriter.Write(customers);
			CustomerCache.Cache();

			CustomerDto read = CustomerCache.GetCustomer(acme.Name);
			Data.AssertSameValues(acme, read);
			Data.AssertSameValues(acme.Contacts[0], read.Contacts[0]);
			ArtDto art = (ArtDto)acme.Art[0];
			ArtDto readArt = (ArtDto)read.Art[0];
			Data.AssertSameValues(art, readArt);
			Assert.Equal(2, readArt.ChooserModel.Chooser.Rows.Count);
			Assert.Single(readArt.ChooserModel2.Chooser.Rows);
			// Row index 1 is the second chooser row, labelled "Color 2"; Chooser fills only that
			// last row with ink settings.
			ChooserRow row = (ChooserRow)readArt.ChooserModel.Chooser.Rows[1];
			Assert.Equal("Color 2", row.Chooser);
			Assert.Equal("White & <b>", row.Ink);
			Assert.Equal("Plastisol", row.InkType);
			Assert.Equal("2", row.ScreenNumber);
			Assert.Equal("156", row.MeshCount);
			Assert.True(row.Flash);
			Assert.Equal("flash \"twice\"", row.Comments);
			Data.AssertSameValues(art.CustomColor[1], readArt.CustomColor[1]);
			Data.AssertSameValues(art.CustomColor2[0], readArt.CustomColor2[0]);
			// Bolt's Code was never set, yet it reads back as the customer name.
			Assert.Equal("Bolt", CustomerCache.GetCustomer("Bolt").Code);
			Assert.Equal(acme.Name, Data.Join(CustomerCache.GetNonProspectCustomerNames()));
			// The phone lookup returns the very object GetCustomer returned.
			Assert.Same(read, CustomerCache.GetCustomerByPhone(acme.Phone));
		}

		[Fact]
		public void CustomerExportPutsEachValueUnderItsHeader()
		{
			string file = DirInfo.GetExePath() + "customers.txt";
			CustomerExport.Export(file, new ArrayList(new CustomerDto[] {Acme()}));

			// Each header is followed by its expected value. "Ship To Name" holds the
			// ShipToCompany property, and the other values are the property name plus " 1", as set
			// by Acme().
			Data.AssertColumns(file, "Customer Code", "AC1", "Name", "Acme & Co", "Address1", "Address 1", "Address2", "Address2 1",
				"Phone", "Phone 1", "Fax", "Fax 1", "Ship To Name", "ShipToCompany 1", "ShipToAddress", "ShipToAddress 1",
				"ShipToAddress2", "ShipToAddress2 1");
		}

		/// <summary>
		/// A customer with every text set, one contact and one art record with two print and one
		/// embroidery chooser colours.
		/// </summary>
		private static CustomerDto Acme()
		{
			CustomerDto acme = Customer("Acme & Co");
			// Every string property still null gets its own name plus " 1", so each field has a
			// distinct value. Name was set already and is kept, and Code is overwritten below.
			foreach(System.Reflection.PropertyInfo p in typeof(CustomerDto).GetProperties())
			{
				if(p.PropertyType == typeof(string) && p.GetValue(acme, null) == null)
				{
					p.SetValue(acme, p.Name + " 1", null);
				}
			}
			acme.Code = "AC1";
			acme.TaxExempt = acme.BulkEmail = true;
			ContactDto ann = new ContactDto();
			ann.Name = "Ann";
			ann.Title = "Buyer";
			ann.Department = "Sales & marketing";
			ann.Phone = "555-0101";
			ann.Email = "ann@acme.example";
			ann.Notes = "<vip>";
			acme.Contacts.Add(ann);
			ArtDto art = new ArtDto();
			art.Description = "Logo & text";
			art.Date = "01-05-2026";
			art.Comments = "\"bold\"";
			art.PrintColors = "2";
			art.PrintSize = "Full";
			art.PrintColors2 = "1";
			art.PrintSize2 = "Cap";
			art.Path = @"records\art\logo.jpg";
			art.ChooserModel = Chooser(2);
			art.CustomColor = new CustomColor[] {new CustomColor(255, 10, 20, 30), new CustomColor(128, 200, 100, 0)};
			art.ChooserModel2 = Chooser(1);
			art.CustomColor2 = new CustomColor[] {new CustomColor(255, 0, 0, 128)};
			acme.Art.Add(art);
			return acme;
		}

		private static CustomerDto Customer(string name)
		{
			CustomerDto dto = new CustomerDto();
			dto.Name = name;
			dto.Contacts = new ArrayList();
			dto.Art = new ArrayList();
			return dto;
		}

		private static ColorChooserModel Chooser(int rows)
		{
			ColorChooserModel model = new ColorChooserModel();
			// AddTables sets up the chooser table before AddBlankRow adds rows to it.
			model.AddTables();
			for(int i = 0; i < rows; i++)
			{
				model.AddBlankRow();
			}
			// Only the last row is filled; with rows = 2 that is row 1, the row the round-trip
			// test inspects.
			ChooserRow row = (ChooserRow)model.Chooser.Rows[rows - 1];
			row.Ink = "White & <b>";
			row.InkType = "Plastisol";
			row.ScreenNumber = "2";
			row.MeshCount = "156";
			row.Flash = true;
			row.Comments = "flash \"twice\"";
			return model;
		}
	}
}
