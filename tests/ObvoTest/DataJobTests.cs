/*
 * Runs the main window's catalog import and QuickBooks customer import by reflection on MainForm's
 * private static methods, and writes a price-list page with its index. Each test starts from
 * ShopData.Write. It then checks the status message returned and the records reloaded from the
 * caches or the files written.
 */
using System.Collections;
using System.IO;
using System.Reflection;
using ObvoVan;
using ObvoVan.Dto;
using ObvoVan.IO;
using Xunit;

namespace ObvoTest
{
	/// <summary>
	/// The main window's jobs on all records: catalog import, QuickBooks customer import, and
	/// the price-list pages.
	/// </summary>
	public class DataJobTests
	{
		[Fact]
		public void CatalogImportAddsTheTemplateStylesToTheVendorNamedByTheFile()
		{
			ShopData.Write();
			string file = DirInfo.GetExePath() + "Acme.txt";
			// The import file starts as the exported template, and its name, Acme.txt, picks the
			// vendor.
			File.Copy(CatalogTemplateExport.Write(), file, true);
			File.AppendAllText(file, "G500\tLong sleeve\tWhite\tL\t5\t50\t400\nG200\tHeavy tee\tBlack\tXL\t2.5\t\t\n");

			// The message counts two styles, G500 and G200.
			Assert.Equal("2 styles in the catalog of Acme.", Import("ImportCatalog", file));
			Assert.Equal(5, CatalogCache.getDetailById("Acme", "G500", "White", "L").PiecePrice);
			// Empty dozen and case columns import as zero.
			Assert.Equal(0, CatalogCache.getDetailById("Acme", "G200", "Black", "XL").CasePrice);
			Assert.Null(CatalogCache.getDetailById("Acme", "G200", "Black", "S"));
			// Nobody.txt is never created; the result names the vendor missing from the catalog
			// list.
			Assert.Equal("Nobody is not a vendor of the catalog list.", Import("ImportCatalog", DirInfo.GetExePath() + "Nobody.txt"));
		}

		[Fact]
		public void QuickBooksCustomerListIsImportedAndSaved()
		{
			ShopData.Write();
			// An IIF data row is tab-separated. Only fields 0, 1, 4, 14, 17, 19 and 31 are set,
			// and string.Join writes the null ones as empty text.
			string[] fields = new string[32];
			fields[0] = "CUST";
			fields[1] = "BLUE";
			fields[4] = "\"12 Oak St\"";
			fields[14] = "555-0123";
			fields[17] = "buy@blue.example";
			fields[19] = "Ann Lee";
			fields[31] = "Blue Shirts";
			File.WriteAllText(DirInfo.GetExePath() + "customers.iif", "!CUST\tNAME\n" + string.Join("\t", fields) + "\n");

			Assert.Equal("1 customers imported.", Import("ImportQbCustomers", DirInfo.GetExePath() + "customers.iif"));
			// The cache is reloaded so the checks read the saved customers.
			CustomerCache.Cache();
			CustomerDto blue = CustomerCache.GetCustomer("Blue Shirts");
			Assert.Equal("BLUE", blue.Code);
			// The quotes around the address field are stripped on import.
			Assert.Equal("12 Oak St", blue.Address);
			Assert.Equal("555-0123", blue.Phone);
			Assert.Equal("buy@blue.example", blue.DefaultEmail);
			Assert.Equal("Ann Lee", ((ContactDto)blue.Contacts[0]).Name);
			// A customer absent from the IIF file is still present, so the import adds to the
			// saved customers.
			Assert.NotNull(CustomerCache.GetCustomer("Acme Tees"));
		}

		[Fact]
		public void PriceListWritesTheStylePageAndTheIndex()
		{
			ShopData.Write();
			Directory.CreateDirectory(DirInfo.GetExePath() + "resources/pricelist/prices/styles/images");
			PricelistDto dto = new PricelistDto();
			dto.Style = "G200";
			dto.Description = "Heavy tee";
			dto.Pricing = "piece";
			dto.Dto = (CatalogItemDto)CatalogCache.getActiveCatalog("Acme")["G200"];
			dto.AddPrint = true;
			dto.PrintMatrix = "SP1";
			dto.Colors = 2;
			dto.AddHeader = true;
			PricelistCreator.Write(dto);
			ZipDto page = new ZipDto();
			// The page name joins style, print matrix and colour count: G200 + SP1 + 2.
			page.FileName = "G200SP12.html";
			page.Pldto = dto;
			Hashtable pages = new Hashtable();
			pages[page.FileName] = page;
			PricelistCreator.WriteIndex(pages);

			string style = File.ReadAllText(DirInfo.GetExePath() + @"resources\pricelist\prices\styles\G200SP12.html");
			Assert.Contains("2 Color Print - Screen print", style);
			Assert.Contains("Black", style);
			Assert.Contains("$7.00", style);
			Assert.Contains("images/logo.png", style);
			string index = File.ReadAllText(DirInfo.GetExePath() + @"resources\pricelist\prices\index.html");
			Assert.Contains("<a href=\"styles/G200SP12.html\">G200SP12</a>", index);
			Assert.Contains("Heavy tee", index);
		}

		/// <summary>
		/// Calls a private static MainForm method that takes one file path and returns its status
		/// text.
		/// </summary>
		private static string Import(string method, string file)
		{
			return (string)typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static, null,
				new System.Type[] {typeof(string)}, null).Invoke(null, new object[] {file});
		}
	}
}
