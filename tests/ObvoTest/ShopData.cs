/*
 * Rebuilds the shop beside the test program on each call. Shipped files are copied in and the
 * build folders emptied; then everything is written through the program's own writers, or as
 * literal XML for the list files written by hand here. Write ends by running Program's private
 * LoadCaches through reflection, so every cache matches the files just written; the screen tests
 * call it first for that reason. The numbers here are the ones the tests trace: 5% tax, the SP1
 * and EM1 prices, a red 200 by 100 art image, and stages 1 and 4 for the two orders.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using ObvoVan;
using ObvoVan.Dto;
using ObvoVan.IO;
using ObvoVan.Model;
using Xunit;

namespace ObvoTest
{
	/// <summary>
	/// A small shop written beside the test exe with the program's own writers: the company,
	/// print and embroidery details and matrices, vendor Acme's tee, customer "Acme Tees" with
	/// one piece of art, invoice 101 (a tee, its print and its embroidery) and quote 102 in the
	/// register and the todo list; then every cache loaded as the start loads them.
	/// </summary>
	internal class ShopData
	{
		/// <summary>
		/// Paths are relative to DirInfo.GetExePath() and use backslashes; the numbered files are
		/// the invoice and the quote that the register points to.
		/// </summary>
		public const string InvoiceFile = @"records\invoices\0000101.xml";
		public const string QuoteFile = @"records\quotes\0000102.xml";
		public const string ArtPath = @"records\art\acme.png";

		public static void Write()
		{
			Data.CopyShippedFiles();
			// The folders the build makes beside the program, emptied.
			foreach(string dir in new string[] {@"records\pdf", @"resources\tmp\invoice\images", @"resources\tmp\quote\images"})
			{
				// Deleting recursively and then recreating leaves each folder present and empty,
				// whether or not an earlier run made it.
				if(Directory.Exists(DirInfo.GetExePath() + dir))
				{
					Directory.Delete(DirInfo.GetExePath() + dir, true);
				}
				Directory.CreateDirectory(DirInfo.GetExePath() + dir);
			}
			CompanyDto company = new CompanyDto();
			company.Name = "Obvo Prints";
			company.Phone = "555-0100";
			company.Address = "1 Main St";
			company.Address2 = "Springfield";
			company.ImagePath = @"resources\company\logo.png";
			company.ImageName = "logo.png";
			// The default matrices, position and size name entries written below; Full is the
			// print size the art dialog saves.
			company.DefaultPrintMatrix = "SP1";
			company.DefaultEmbMatrx = "EM1";
			company.DefaultPrintPosition = "Front";
			company.DefaultPrintSize = "Full";
			// The 5% rate is the tax in every total the screen tests check.
			company.TaxRate = 5;
			company.Agree = "Payment due on delivery.";
			company.PrintLayout = "invoice";
			company.IncomeAccountRef = "Sales";
			company.COGSAccountRef = "Cost of Goods";
			company.AssetAccountRef = "Inventory Asset";
			CompanyFileWriter.Write(company);
			Picture(company.ImagePath, Color.Navy, 120, 60);
			// The art picture is red and 200 by 100; the image viewer test expects that size.
			Picture(ArtPath, Color.Red, 200, 100);

			PrintSizeWriter.Write(new ArrayList(new PrintSizeDto[] {new PrintSizeDto("Full"), new PrintSizeDto("Pocket")}));
			PrintLocationWriter.Write(new ArrayList(new PrintLocationDto[] {new PrintLocationDto("Front"), new PrintLocationDto("Back")}));
			InkTypeWriter.Write(new ArrayList(new InkTypeDto[] {new InkTypeDto("Plastisol")}));
			// Ink colours and thread types are written as literal XML; Red, White, Gold, Plastisol
			// and Rayon are the values the saved print and embroidery rows use.
			Data.Write(@"resources\details\print\inkColor.xml", "<ink-color><ic id=\"Red\" /><ic id=\"White\" /></ink-color>");
			ThreadColorWriter.Write(new ArrayList(new ThreadColorDto[] {new ThreadColorDto("Gold")}));
			Data.Write(@"resources\details\emb\threadType.xml", "<thread-type><tt id=\"Rayon\" /></thread-type>");

			ArrayList print = new ArrayList();
			// SP1 prices 1 colour at 3 from 1 piece and 2 colours at 4 from 1 piece and 3.5 from
			// 48, so 12 or 14 pieces in 2 colours cost 4 each.
			print.Add(new PrintDetailDto(1, 1, 3));
			print.Add(new PrintDetailDto(2, 1, 4));
			print.Add(new PrintDetailDto(2, 48, 3.5));
			PrintMatrixWriter.Write(new MatrixDetailDto("SP1", "Screen print", 12), print);
			Data.Write(@"resources\matrix\print\matrixes.xml", "<matrixes><matrix id=\"SP1\" /></matrixes>");
			// EM1 has one tier, from 1 piece at 0.8, with divisor 1000; the screen tests price
			// 5000 stitches at 4 and 10000 at 8 from it.
			EmbMatrixWriter.Write(new EmbMatrixDetailDto("EM1", "Left chest", 1000), new ArrayList(new EmbDetailDto[] {new EmbDetailDto(1, 0.8)}));
			EmbMatrixesWriter.Write(new ArrayList(new string[] {"EM1"}));
			// One markup tier, 50% from 1 piece, matches the tee row's saved markup.
			MarkupDto markup = new MarkupDto();
			markup.Value = "1";
			markup.Percent = "50";
			MarkupWriter.Write(new ArrayList(new MarkupDto[] {markup}));

			Data.Write(@"resources\catalog\categories.xml", "<categories><category id=\"0\" description=\"All\" /></categories>");
			// The category cache is loaded before the tee is built, because the tee takes its
			// category from that cache.
			CategoryCache.Cache();
			ArrayList details = new ArrayList();
			details.Add(new CatalogDetailDto("S", "Black", 240, 24, 2));
			details.Add(new CatalogDetailDto("M", "Black", 240, 24, 2));
			CatalogItemDto tee = new CatalogItemDto("G200", "Heavy tee", details, CategoryCache.GetCategory(0), 0, 0);
			tee.Active = true;
			Hashtable items = new Hashtable();
			items[tee.Style] = tee;
			// The catalog is written under vendor Acme, and catalogs.xml lists it.
			CatalogWriter.Write(items, "Acme");
			Data.Write(@"resources\catalog\catalogs.xml", "<catalogs><catalog id=\"Acme\" /></catalogs>");

			CustomerDto customer = new CustomerDto();
			customer.Name = "Acme Tees";
			customer.Phone = "555-0199";
			customer.Address = "9 Elm St";
			customer.Contacts = new ArrayList();
			ArtDto art = new ArtDto();
			art.Description = "Logo";
			art.Path = ArtPath;
			// The art's chooser has its tables but no rows, and its custom colour list is empty;
			// the art dialog starts from that state.
			ColorChooserModel chooser = new ColorChooserModel();
			chooser.AddTables();
			art.ChooserModel = chooser;
			art.CustomColor = new CustomColor[0];
			customer.Art = new ArrayList(new ArtDto[] {art});
			Hashtable customers = new Hashtable();
			customers[customer.Name] = customer;
			CustomerFileWriter.Write(customers);

			// Both orders carry the same rows and differ only in number, path and type: 0 for the
			// invoice file and 1 for the quote.
			Data.Write(InvoiceFile, Order("0000101", 0, InvoiceFile));
			Data.Write(QuoteFile, Order("0000102", 1, QuoteFile));
			Hashtable register = new Hashtable();
			// Invoice 101 is at stage 1 in every workflow column and quote 102 at stage 4; the
			// today monitor and state tests read these values.
			register[101] = Detail("0000101", InvoiceFile, 1);
			register[102] = Detail("0000102", QuoteFile, 4);
			InvoiceDetailWriter.Write(register);
			TodoDto todo = new TodoDto();
			todo.Id = "101";
			todo.Customer = "Acme Tees";
			todo.DueDate = Today();
			todo.One = 1;
			todo.Three = 1;
			TodoWriter.Write(new ArrayList(new TodoDto[] {todo}));

			// LoadCaches is private and static, so it is run through reflection; any text it
			// returns fails the assertion.
			MethodInfo load = typeof(Program).GetMethod("LoadCaches", BindingFlags.NonPublic | BindingFlags.Static);
			Assert.Equal("", load.Invoke(null, null));
		}

		/// <summary>
		/// Invoice 101 as the parser gives it.
		/// </summary>
		public static InvoiceModel Invoice()
		{
			return InvoiceModelParser.Parse(DirInfo.GetExePath() + InvoiceFile);
		}

		public static string Today()
		{
			// Eight digits with the year first, so int.Parse in Detail gives a number that sorts
			// like the date.
			return DateTime.Today.ToString("yyyyMMdd");
		}

		private static void Picture(string path, Color color, int width, int height)
		{
			// The whole bitmap is filled with one colour and saved as PNG under the exe folder;
			// Data.Write with empty text runs first, and the stream then overwrites that file.
			Bitmap bitmap = new Bitmap(width, height);
			Graphics.FromImage(bitmap).Clear(color);
			Data.Write(path, "");
			// Bitmap.Save takes no backslash path under Mono; a FileStream does.
			FileStream stream = new FileStream(DirInfo.GetExePath() + path, FileMode.Create);
			bitmap.Save(stream, ImageFormat.Png);
			stream.Close();
		}

		private static InvoiceDetailDto Detail(string number, string path, int stage)
		{
			InvoiceDetailDto dto = new InvoiceDetailDto();
			dto.Number = number;
			dto.Customer = "Acme Tees";
			dto.Path = path;
			// The created, job and due dates are all today, as yyyyMMdd numbers.
			dto.Date = dto.JobDate = dto.DueDate = int.Parse(Today());
			dto.Status = "Open";
			// All four workflow stages share the one stage value.
			dto.ArtWork = dto.Design = dto.Goods = dto.Production = stage;
			return dto;
		}

		/// <summary>
		/// A saved order in the form InvoiceModelWriter writes: 12 tees (6 S, 6 M) at 2.00 and
		/// 50% markup, printed in 2 colours on the front and embroidered with 5000 stitches; its
		/// FileName is the path beside the exe that it is saved at.
		/// </summary>
		private static string Order(string number, int type, string path)
		{
			DateTime today = DateTime.Today;
			// Day, month and year go unpadded into each date element.
			string date = "day=\"" + today.Day + "\" month=\"" + today.Month + "\" year=\"" + today.Year + "\"";
			string styles = "<print-style id=\"1\" style=\"G200\" print=\"True\" qty=\"12\" customQty=\"False\" catalogColor=\"Black\" comments=\"\" />";
			// Two chooser rows, Red on screen 1 and White on screen 2; the embroidery row reuses
			// them with Red swapped for Gold and Plastisol for Rayon.
			string choosers = "<chooser-item chooser=\"Color 1\" A=\"255\" R=\"255\" G=\"0\" B=\"0\" ink=\"Red\" inkType=\"Plastisol\" screenNumber=\"1\" meshCount=\"110\" flash=\"False\" comments=\"\" />"
				+ "<chooser-item chooser=\"Color 2\" A=\"255\" R=\"255\" G=\"255\" B=\"255\" ink=\"White\" inkType=\"Plastisol\" screenNumber=\"2\" meshCount=\"156\" flash=\"True\" comments=\"\" />";
			// Totals are saved as 0; the rows' extended prices 36, 48 and 48 give the 132 the
			// screen tests see after repricing, and the tee's 6 S and 6 M make the 12 that the
			// print and embroidery rows repeat.
			return "<invoice><path id=\"../../\"/>"
				+ "<details id=\"" + number + "\" type=\"" + type + "\" fileName=\"" + path + "\" remoteFileName=\"\" subTotal=\"0\" discount=\"0\" discountSelection=\"1\" customTax=\"False\" ttlQty=\"False\" tax=\"0\" deposit=\"0\" shipping=\"0\" netTotal=\"0\" notes=\"Rush\" poNumber=\"PO-7\" taxCode=\"\" salesRep=\"\" complexityValue=\"0\" complexity=\"0\" />"
				+ "<customer name=\"Acme Tees\" phone=\"555-0199\" fax=\"\" address=\"9 Elm St\" address2=\"\" shipToCompany=\"\" shipToAddress=\"\" shipToAddress2=\"\" />"
				+ "<invoice-item id=\"1\" type=\"Inventory\" link=\"\" style=\"G200\" description=\"Heavy tee\" color=\"Black\" specificColor=\"\" supplier=\"Acme\" position=\"\" printSize=\"\" imagePath=\"\" imagePosition=\"0\""
				+ " xs=\"\" s=\"6\" m=\"6\" l=\"\" xl=\"\" xxl=\"\" xxxl=\"\" xxxxl=\"\" xxxxxl=\"\" other=\"\" otherQty=\"\" totalQty=\"12\" markup=\"50\" piecePrice=\"3\" extPrice=\"36\" pricing=\"piece\""
				+ " customMarkup=\"False\" customPiecePrice=\"False\" customConfigQty=\"False\" customPrintPrice=\"False\" customEmbPrice=\"False\" isSpecial=\"False\" addToInventory=\"True\" addedToInv=\"False\" />"
				+ "<invoice-item id=\"2\" type=\"Printing\" link=\"\" style=\"SP1\" description=\"Screen print\" color=\"2 Color\" specificColor=\"\" supplier=\"\" position=\"Front\" printSize=\"Full\" imagePath=\"" + ArtPath + "\" imagePosition=\"0\""
				+ " xs=\"\" s=\"\" m=\"\" l=\"\" xl=\"\" xxl=\"\" xxxl=\"\" xxxxl=\"\" xxxxxl=\"\" other=\"\" otherQty=\"\" totalQty=\"12\" markup=\"\" piecePrice=\"4\" extPrice=\"48\" pricing=\"case\""
				+ " customMarkup=\"False\" customPiecePrice=\"False\" customConfigQty=\"False\" customPrintPrice=\"False\" customEmbPrice=\"False\" isSpecial=\"False\" >"
				+ styles + choosers + "</invoice-item>"
				+ "<invoice-item id=\"3\" type=\"Embroidery\" link=\"\" style=\"EM1\" description=\"Left chest\" color=\"5000\" specificColor=\"\" supplier=\"\" position=\"Back\" printSize=\"2 Color\" imagePath=\"" + ArtPath + "\" imagePosition=\"0\""
				+ " xs=\"\" s=\"\" m=\"\" l=\"\" xl=\"\" xxl=\"\" xxxl=\"\" xxxxl=\"\" xxxxxl=\"\" other=\"\" otherQty=\"\" totalQty=\"12\" markup=\"\" piecePrice=\"4\" extPrice=\"48\" pricing=\"case\""
				+ " customMarkup=\"False\" customPiecePrice=\"False\" customConfigQty=\"False\" customPrintPrice=\"False\" customEmbPrice=\"False\" isSpecial=\"False\" >"
				+ styles + choosers.Replace("Red", "Gold").Replace("Plastisol", "Rayon") + "</invoice-item>"
				+ "<job-date " + date + " /><due-date " + date + " /><schedule-date " + date + " />"
				+ "<workflow wfOrder=\"\" wfPurchase=\"\" wfArtwork=\"\" wfArtworkAppr=\"\" wfStock=\"\" wfOrderCmpl=\"\" wfContact=\"\" />"
				+ "</invoice>";
		}
	}
}
