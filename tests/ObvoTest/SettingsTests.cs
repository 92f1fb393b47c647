/*
 * Round-trips each settings writer through the parser or cache that reads its file back, using
 * values with ampersands, quotes and angle brackets so that XML escaping is exercised. Each cache
 * is reloaded with Cache after its write. The lookups then check the tier rules: quantities below
 * the lowest tier, between tiers and beyond the highest, blank or repeated ids that are dropped,
 * and unknown keys. Detail lists come back sorted by name, as the joined strings show.
 */
using System.Collections;
using System.Drawing;
using ObvoVan.Dto;
using ObvoVan.IO;
using Xunit;

namespace ObvoTest
{
	/// <summary>
	/// Company settings, price tables and detail lists: each writer's file read back by its
	/// parser or cache.
	/// </summary>
	public class SettingsTests
	{
		[Fact]
		public void CompanyCacheReadsWhatCompanyFileWriterWrites()
		{
			CompanyDto company = new CompanyDto();
			// Each string property gets its own name plus an ampersand, so every one of them has
			// to survive escaping.
			foreach(System.Reflection.PropertyInfo p in typeof(CompanyDto).GetProperties())
			{
				if(p.PropertyType == typeof(string))
				{
					p.SetValue(company, p.Name + " & 1", null);
				}
			}
			company.Name = "Tees & \"Co\" <Ltd>";
			company.TaxRate = 7.25;
			company.WinMax = company.AutoDeduct = company.NotifyIfQty = company.IncludePhotos = true;
			company.NotifyQty = 5;
			CompanyFileWriter.Write(company);
			CompanyCache.Cache();
			Data.AssertSameValues(company, CompanyCache.GetCompany());

			// A default DTO round-trips as well, so empty values read back as defaults;
			// AvgPrintLayout is false for it.
			CompanyFileWriter.Write(new CompanyDto());
			CompanyCache.Cache();
			Data.AssertSameValues(new CompanyDto(), CompanyCache.GetCompany());
			Assert.False(CompanyCache.GetCompany().AvgPrintLayout());
		}

		[Fact]
		public void MatrixCachePricesWhatPrintMatrixWriterWrites()
		{
			ArrayList rows = new ArrayList();
			rows.Add(new PrintDetailDto(1, 12, 4.5));
			rows.Add(new PrintDetailDto(1, 48, 3.25));
			rows.Add(new PrintDetailDto(2, 12, 6));
			rows.Add(new PrintDetailDto(2, 48, 5));
			PrintMatrixWriter.Write(new MatrixDetailDto("P1", "Screen & print", 2), rows);
			// The list file is written by hand and names P1, which GetAllMatrixNames returns.
			Data.Write(@"resources\matrix\print\matrixes.xml", "<matrixes><matrix id=\"P1\" /></matrixes>");
			MatrixCache.Cache();

			Assert.Equal("P1", Data.Join(MatrixCache.GetAllMatrixNames()));
			Assert.Equal("Screen & print", MatrixCache.GetMatrixDetail("P1").Description);
			Assert.Equal(2, MatrixCache.GetMatrixDetail("P1").MaxColors);
			// 30 pieces in 2 colours use the 12 tier, 6; 100 pieces in 1 colour use the 48 tier,
			// 3.25; 6 pieces, below the lowest tier, still get that tier's 6.
			Assert.Equal(6, MatrixCache.GetPrintDetailDto("P1", 2, 30).Price);
			Assert.Equal(3.25, MatrixCache.GetPrintDetailDto("P1", 1, 100).Price);
			Assert.Equal(6, MatrixCache.GetPrintDetailDto("P1", 2, 6).Price);
		}

		[Fact]
		public void EmbMatrixCachePricesWhatEmbMatrixWriterWrites()
		{
			ArrayList rows = new ArrayList();
			// Tiers are written out of order, 48 before 12, and lookups still pick by quantity.
			rows.Add(new EmbDetailDto(48, 2.5));
			rows.Add(new EmbDetailDto(12, 4));
			EmbMatrixWriter.Write(new EmbMatrixDetailDto("E1", "Caps & hats", 1000), rows);
			EmbMatrixesWriter.Write(new ArrayList(new string[] {"E1"}));
			EmbMatrixCache.Cache();

			Assert.Equal("E1", Data.Join(EmbMatrixCache.GetAllMatrixNames()));
			Assert.Equal("Caps & hats", EmbMatrixCache.GetMatrixDetail("E1").Description);
			Assert.Equal(1000, EmbMatrixCache.GetMatrixDetail("E1").Divisor);
			// 30 falls in the 12 tier, 4; 60 in the 48 tier, 2.5; 6, below the lowest, takes 4; an
			// unknown matrix gives a DTO priced at 0 rather than null.
			Assert.Equal(4, EmbMatrixCache.GetEmbDetailDto("E1", 30).Price);
			Assert.Equal(2.5, EmbMatrixCache.GetEmbDetailDto("E1", 60).Price);
			Assert.Equal(4, EmbMatrixCache.GetEmbDetailDto("E1", 6).Price);
			Assert.Equal(0, EmbMatrixCache.GetEmbDetailDto("E9", 60).Price);
		}

		[Fact]
		public void MarkupCacheTiersWhatMarkupWriterWrites()
		{
			ArrayList tiers = new ArrayList();
			// The row with a blank value is dropped on reading, which leaves three tiers.
			string[,] values = {{"6", "50"}, {"12", "40"}, {"48", "30"}, {" ", "99"}};
			for(int i = 0; i < values.GetLength(0); i++)
			{
				MarkupDto dto = new MarkupDto();
				dto.Value = values[i, 0];
				dto.Percent = values[i, 1];
				tiers.Add(dto);
			}
			MarkupWriter.Write(tiers);
			MarkupCache.Cache();

			Assert.Equal(3, MarkupCache.GetAllMarkups().Count);
			// Both 11 and 2 take the 6-piece tier's 50%, because the lowest tier also covers
			// quantities below it; 20 takes 40, 100 takes 30, and 0 pieces get no markup.
			Assert.Equal(50, MarkupCache.GetMarkupDto(11));
			Assert.Equal(50, MarkupCache.GetMarkupDto(2));
			Assert.Equal(40, MarkupCache.GetMarkupDto(20));
			Assert.Equal(30, MarkupCache.GetMarkupDto(100));
			Assert.Equal(0, MarkupCache.GetMarkupDto(0));
		}

		[Fact]
		public void SpecialCacheMatchesWhatSpecialWriterWrites()
		{
			SpecialWriter.Write(new ArrayList(new SpecialDto[] {new SpecialDto(0, 5, "10"), new SpecialDto(1, 20, "15")}));
			SpecialCache.Cache();

			// 4.99 is under 5 and 25 is over 20; exactly 20 matches neither special, so that bound
			// is exclusive.
			Assert.Equal("10", SpecialCache.GetSpecial(4.99).Percent);
			Assert.Equal("15", SpecialCache.GetSpecial(25).Percent);
			Assert.Null(SpecialCache.GetSpecial(20));
		}

		[Fact]
		public void OtherCacheReadsWhatOtherWriterWrites()
		{
			// The id with a leading space repeats SCR, and one id is blank; both are dropped, and
			// the first SCR keeps its description and price.
			OtherWriter.Write(new ArrayList(new OtherDto[] {new OtherDto("SCR", "Screen & film", 15), new OtherDto(" SCR", "again", 1),
				new OtherDto(" ", "blank", 2), new OtherDto("FOLD", "Folding", 0.5)}));
			OtherCache.Cache();

			Assert.Equal(2, OtherCache.GetOthers().Count);
			Assert.Equal("Screen & film", OtherCache.GetOtherDto("SCR").Description);
			Assert.Equal(15, OtherCache.GetOtherDto("SCR").Price);
			Assert.Equal(0.5, OtherCache.GetOtherDto("FOLD").Price);
		}

		[Fact]
		public void MarginParsersCalculateWhatTheMarginWritersWrite()
		{
			PrintMarginDto print = new PrintMarginDto();
			print.Setup = 10;
			print.DownTime = 5;
			print.Materials = 0.5;
			print.Production = 1;
			print.Ink = 0.25;
			PrintMarginWriter.Write(print);
			Assert.Equal(54, PrintMarginParser.Parse().Calculate(12, 2));

			EmbMarginDto emb = new EmbMarginDto();
			emb.Setup = 20;
			emb.Production = 2;
			EmbMarginWriter.Write(emb);
			// 44 equals the 20 setup plus 12 pieces at 2 each; the embroidery margins left unset
			// stay at their defaults.
			Assert.Equal(44, EmbMarginParser.Parse().Calculate(12, 1));
		}

		[Fact]
		public void TaxParserReadsWhatTaxWriterWrites()
		{
			TaxDto ca = new TaxDto();
			ca.Code = "S&U \"CA\"";
			ca.Val = 7.25;
			ca.IsDefault = true;
			// The second tax keeps the default Val and IsDefault, so defaults round-trip too, and
			// the parsed list keeps the order it was written in.
			TaxDto none = new TaxDto();
			none.Code = "OUT";
			TaxWriter.Write(new ArrayList(new TaxDto[] {ca, none}));

			// TaxParser takes a full path, built on the exe folder that the writer writes under.
			IList taxes = TaxParser.Parse(DirInfo.GetExePath() + @"resources\company\tax.xml");
			Assert.Equal(2, taxes.Count);
			Data.AssertSameValues(ca, taxes[0]);
			Data.AssertSameValues(none, taxes[1]);
		}

		[Fact]
		public void QBConfigParserReadsWhatQBConfigWriterWrites()
		{
			QBConfigDto qb = new QBConfigDto();
			qb.SalesAcctName = "Sales & Services";
			qb.SalesTaxAcctName = "Tax <State>";
			QBConfigWriter.Write(qb);
			Data.AssertSameValues(qb, QBConfigParser.Parse());
		}

		[Fact]
		public void PrintDetailsCacheReadsEveryPrintList()
		{
			// The blank size is dropped, and the names read back sorted.
			PrintSizeWriter.Write(new ArrayList(new PrintSizeDto[] {new PrintSizeDto("Full"), new PrintSizeDto(" "), new PrintSizeDto("Chest & back")}));
			PrintLocationWriter.Write(new ArrayList(new PrintLocationDto[] {new PrintLocationDto("Front"), new PrintLocationDto("Back")}));
			InkTypeWriter.Write(new ArrayList(new InkTypeDto[] {new InkTypeDto("Plastisol"), new InkTypeDto("Discharge")}));
			// Ink colours and special colours are written by hand; Heather has no colour
			// attributes and reads back as Color.Empty, and an unknown name gives null.
			Data.Write(@"resources\details\print\inkColor.xml", "<ink-color><ic id=\"White\" /><ic id=\"Black\" /></ink-color>");
			Data.Write(@"resources\details\print\spc.xml", "<spc><sp id=\"Navy\" A=\"255\" R=\"0\" G=\"0\" B=\"128\" /><sp id=\"Heather\" /></spc>");
			PrintDetailsCache.Cache();

			Assert.Equal("Chest & back Full", Data.Join(PrintDetailsCache.GetPrintSizes()));
			Assert.Equal("Back Front", Data.Join(PrintDetailsCache.GetPrintPositions()));
			Assert.Equal("Discharge Plastisol", Data.Join(PrintDetailsCache.GetInkTypes()));
			Assert.Equal("Black White", Data.Join(PrintDetailsCache.GetInkColors()));
			Assert.Equal(2, PrintDetailsCache.GetSpcDtos().Count);
			Assert.Equal(Color.FromArgb(255, 0, 0, 128), PrintDetailsCache.GetSpcDto("Navy").SpColor);
			Assert.Equal(Color.Empty, PrintDetailsCache.GetSpcDto("Heather").SpColor);
			Assert.Null(PrintDetailsCache.GetSpcDto("Red"));
		}

		[Fact]
		public void EmbDetailsCacheReadsThreadColorsAndTypes()
		{
			ThreadColorWriter.Write(new ArrayList(new ThreadColorDto[] {new ThreadColorDto("Red 1"), new ThreadColorDto("Blue & Gold")}));
			Data.Write(@"resources\details\emb\threadType.xml", "<thread-type><tt id=\"Rayon\" /><tt id=\"Metallic\" /></thread-type>");
			EmbDetailsCache.Cache();

			// Both lists come back sorted.
			Assert.Equal("Blue & Gold Red 1", Data.Join(EmbDetailsCache.GetThreadColors()));
			Assert.Equal("Metallic Rayon", Data.Join(EmbDetailsCache.GetThreadTypes()));
		}
	}
}
