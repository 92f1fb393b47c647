/*
 * Round-trips the catalog data through its writers and readers. Each test writes categories,
 * vendor catalogs, favorites, a cart file or the tab-separated price template, then reloads it
 * through the matching cache, parser or importer and checks the values that come back. Texts such
 * as "Caps & Hats" and "Heavy & soft" hold XML-special characters, so the checks also cover
 * escaping. Tests that use a static cache write their files first and call Cache before any query.
 * The favorites test reuses WriteAcmeCatalog because a favorite resolves to a catalog item of that
 * vendor.
 */
using System.Collections;
using System.IO;
using ObvoVan.Dto;
using ObvoVan.IO;
using Xunit;

namespace ObvoTest
{
	/// <summary>
	/// Categories, vendor catalogs, favorites, the cart and the tab price-list template.
	/// </summary>
	public class CatalogTests
	{
		[Fact]
		public void CategoryCacheReadsWhatCategoryWriterWrites()
		{
			// The categories are written out of id order (3, 0, 1), and the names come back in id
			// order: All, Tees, Caps & Hats.
			CategoryWriter.Write(new ArrayList(new CategoryDto[] {new CategoryDto(3, "Caps & Hats"), new CategoryDto(0, "All"), new CategoryDto(1, "Tees")}));
			CategoryCache.Cache();

			Assert.Equal(new string[] {"All", "Tees", "Caps & Hats"}, CategoryCache.GetCategoryNames().ToArray(typeof(string)));
			Assert.Equal("Tees", CategoryCache.GetCategory("1").Description);
			// No category has id 9, so the lookup falls back to the id 0 category "All" rather
			// than returning null.
			Assert.Equal("All", CategoryCache.GetCategory(9).Description);
			Assert.Equal(3, CategoryCache.GetCategoryByName("Caps & Hats").Id);
		}

		[Fact]
		public void CatalogCacheReadsWhatCatalogWriterWrites()
		{
			WriteAcmeCatalog();

			Assert.Equal("Acme", Data.Join(CatalogCache.getVendors()));
			// Only G200 is marked Active, so it is found in the active catalog and C10 only in the
			// inactive one.
			CatalogItemDto tee = (CatalogItemDto)CatalogCache.getActiveCatalog("Acme")["G200"];
			Assert.Equal("Heavy & soft", tee.Description);
			Assert.Equal(2, tee.CatalogDetails.Count);
			Assert.Null(CatalogCache.getActiveCatalog("Acme")["C10"]);
			CatalogItemDto cap = (CatalogItemDto)CatalogCache.getInActiveCatalog("Acme")["C10"];
			Assert.Equal("Caps", cap.Category.Description);
			Assert.Equal(5, cap.AddMarkup);
			Assert.Equal(1.5, cap.AddDollar);
			// The detail was stored with size "xl" and is found with "XL", so size matching
			// ignores case. A colour with no detail gives null.
			CatalogDetailDto detail = CatalogCache.getDetailById("Acme", "G200", "Black", "XL");
			// The expected prices show the CatalogDetailDto argument order: size, colour, case
			// price, dozen price, piece price (400, 36, 3.5).
			Assert.Equal(3.5, detail.PiecePrice);
			Assert.Equal(36, detail.DozenPrice);
			Assert.Equal(400, detail.CasePrice);
			Assert.Null(CatalogCache.getDetailById("Acme", "G200", "Red", "XL"));
			// Putting the cap under G200 in the inactive catalog leaves the best rate unchanged:
			// it still returns the active tee for Acme.
			CatalogCache.getInActiveCatalog("Acme")["G200"] = cap;
			Assert.Same(tee, CatalogCache.FindBestRate("G200")["Acme"]);
		}

		[Fact]
		public void FavoritesCacheReadsWhatFavoritesWriterWritesEmptyFieldsToo()
		{
			WriteAcmeCatalog();
			// Keys join style, vendor, colour and specific colour with colons, and either colour
			// may be empty. Both forms must survive the write and read.
			FavoritesWriter.Write(new ArrayList(new string[] {"G200:Acme::Navy", "G200:Acme:Black:"}));
			FavoritesCache.Cache();

			ArrayList keys = new ArrayList(FavoritesCache.GetAllFavorites());
			// The keys are sorted because the test does not rely on the order GetAllFavorites
			// returns.
			keys.Sort();
			Assert.Equal("G200:Acme::Navy G200:Acme:Black:", Data.Join(keys));
			Assert.Equal("Heavy & soft", FavoritesCache.GetFavorite("G200:Acme::Navy").Description);
			// The padded display text of a favorite maps back to its colon key.
			Assert.Equal("G200:Acme::Navy", FavoritesCache.GetKeyFromDisplay("G200       Heavy & soft  Navy"));
		}

		[Fact]
		public void CartParserReadsTheCart()
		{
			// The second item has only a style, so every missing attribute, such as qty, reads
			// back as null.
			Data.Write(@"resources\db\cart.xml", "<cart><item qty=\"12\" style=\"G200\" description=\"Heavy &amp; soft\" color=\"Black\" size=\"XL\" supplier=\"Acme\" /><item style=\"C10\" /></cart>");
			IList cart = CartParser.Parse();

			Assert.Equal(2, cart.Count);
			ShopCartDto item = (ShopCartDto)cart[0];
			Assert.Equal("12", item.Qty);
			Assert.Equal("Heavy & soft", item.Description);
			// Color is compared after Trim, so the parsed value may carry padding.
			Assert.Equal("Black", item.Color.Trim());
			Assert.Equal("XL", item.Size);
			Assert.Equal("Acme", item.Supplier);
			Assert.Null(((ShopCartDto)cart[1]).Qty);
		}

		[Fact]
		public void TemplateExportWritesBesideTheExeAndImportKeepsEmptyColumns()
		{
			string path = CatalogTemplateExport.Write();
			// The template is written beside the executable, and the returned path is that file,
			// which the test then extends.
			Assert.Equal(DirInfo.GetExePath() + "excelTemplate.txt", path);
			// Columns are style, description, colour, size, piece, dozen and case price. G200
			// appears twice and merges into one item with two details. G500 leaves description,
			// colour, dozen and case empty.
			File.AppendAllText(path, "G200\tHeavy\tBlack\tL\t2.5\t25\t200\nG500\t\t\tXL\t3\t\t\nG200\tHeavy\tWhite\tM\t2\t20\t150\n");
			Hashtable items = CatalogTemplateImport.Import(new StreamReader(path));

			// Only the two appended styles become items, so the template's own lines add none.
			Assert.Equal(2, items.Count);
			Assert.Equal(2, ((CatalogItemDto)items["G200"]).CatalogDetails.Count);
			CatalogItemDto empty = (CatalogItemDto)items["G500"];
			// Empty columns take defaults: description "Not Specified", category id 0, colour
			// "All" and zero prices.
			Assert.Equal("Not Specified", empty.Description);
			Assert.Equal(0, empty.Category.Id);
			CatalogDetailDto detail = (CatalogDetailDto)empty.CatalogDetails[0];
			Assert.Equal("All", detail.Color);
			Assert.Equal("XL", detail.Size);
			Assert.Equal(3, detail.PiecePrice);
			Assert.Equal(0, detail.DozenPrice);
			Assert.Equal(0, detail.CasePrice);
		}

		/// <summary>
		/// Vendor Acme: the active tee G200 in two sizes and the inactive cap C10, loaded into
		/// the caches with its categories.
		/// </summary>
		private static void WriteAcmeCatalog()
		{
			// Categories are cached first because the items below take their category objects from
			// CategoryCache.
			Data.Write(@"resources\catalog\categories.xml", "<categories><category id=\"0\" description=\"All\" /><category id=\"3\" description=\"Caps\" /></categories>");
			CategoryCache.Cache();
			Hashtable items = new Hashtable();
			ArrayList details = new ArrayList();
			details.Add(new CatalogDetailDto("L", "Black", 300, 30, 3));
			details.Add(new CatalogDetailDto("xl", "Black", 400, 36, 3.5));
			CatalogItemDto tee = new CatalogItemDto("G200", "Heavy & soft", details, CategoryCache.GetCategory(0), 0, 0);
			tee.Active = true;
			items[tee.Style] = tee;
			items["C10"] = new CatalogItemDto("C10", "Cap", new ArrayList(), CategoryCache.GetCategory(3), 5, 1.5);
			CatalogWriter.Write(items, "Acme");
			// catalogs.xml is written after the catalog file and before Cache; it lists Acme, the
			// single vendor getVendors reports.
			Data.Write(@"resources\catalog\catalogs.xml", "<catalogs><catalog id=\"Acme\" /></catalogs>");
			CatalogCache.Cache();
		}
	}
}
