/*
 * Generates a static HTML price list under resources\pricelist\prices beside the executable. Write
 * produces one page per style, or with MatrixOnly a page for a print or embroidery price matrix.
 * Prices come from MarkupCache, MatrixCache and EmbMatrixCache, and company details come from
 * CompanyCache. When a catalog swatch image exists, Write also writes a swatch page. WriteIndex
 * writes index.html linking to the pages named in the ZipDto values. Images are copied from the
 * catalog folders into the price list tree only when the target is absent, because File.Copy here
 * is called without overwrite.
 */
using System;
using System.Collections;
using System.IO;
using ObvoVan.Dto;
using ObvoVan.Utils;

namespace ObvoVan.IO
{
	public class PricelistCreator
	{
		const string TR = "<tr>";
		/// <summary>
		/// Every data cell uses the atoneText class from the linked style.css; CTR and CTD close
		/// the row and cell opened by TR and TD.
		/// </summary>
		const string TD = "<td class=\"atoneText\">";
		const string CTR = "</tr>";
		const string CTD = "</td>";
		public PricelistCreator()
		{
		}

		/// <summary>
		/// Writes one price list page whose file name is the style plus the chosen matrix code and
		/// its colour or stitch count; CreateText replaces any existing page of that name.
		/// </summary>
		public static void Write(PricelistDto dto)
		{
			if(dto.MatrixOnly) 
			{
				MatrixOnly(dto);
			}
			else
			{
				string filename = null;

				if(dto.AddPrint)
				{
					filename = DirInfo.GetExePath() 
						+ "resources\\pricelist\\prices\\styles\\"
						+ dto.Style + dto.PrintMatrix + dto.Colors + ".html";
				}
				
				// When both AddPrint and AddEmb are set this name replaces the print one, e.g.
				// style A1 with emb matrix E and thread count 5000 gives A1E5000.html.
				if(dto.AddEmb)
				{
					filename = DirInfo.GetExePath()
						+ "resources\\pricelist\\prices\\styles\\"
						+ dto.Style + dto.EmbMatrix + dto.ThreadCount + ".html";
				}

				if(!dto.AddPrint && !dto.AddEmb)
				{
					filename = DirInfo.GetExePath() 
						+ "resources\\pricelist\\prices\\styles\\"
						+ dto.Style + ".html";
				}

				FileInfo file = new FileInfo(filename);
				StreamWriter writer = file.CreateText();

				writer.WriteLine("<html>");
				writer.WriteLine("<link href=\"style/style.css\" rel=\"stylesheet\" type=\"text/css\">");

				if(dto.AddHeader)
				{
					writer.WriteLine(GetHeader(false));
				}

				writer.WriteLine("<table border=0>");
				writer.WriteLine(TR);
				writer.WriteLine(TD);

				// The catalog photo is the source, and the price list copy is what the page's
				// relative images/ link points at.
				string pathname = DirInfo.GetExePath() + "resources\\catalog\\images\\"
					+ dto.Style + ".jpg";

				string pricelistpathname =
					DirInfo.GetExePath() + "resources\\pricelist\\prices\\styles\\images\\"
					+ dto.Style + ".jpg";

				// The style photo is copied once, so a newer catalog image does not replace an
				// existing copy. Without a catalog image the cell stays empty.
				bool exists = File.Exists(pathname);
				if(exists)
				{
					if(!File.Exists(pricelistpathname))
					{
						File.Copy(pathname, pricelistpathname);
					}
					writer.WriteLine("<img src=\"images/" + dto.Style + ".jpg\" border=\"0\" >");
				}

				writer.WriteLine(CTD);
				writer.WriteLine(TD);
				writer.WriteLine("<table cellpadding=3 cellspacing=3 border=0>");
				writer.WriteLine(TR);
				writer.WriteLine("<td class=\"atoneText\" align=\"right\">");
				writer.WriteLine("<b>Style</b>");
				writer.WriteLine(CTD);
				writer.WriteLine(TD);
				writer.WriteLine(dto.Style);
				writer.WriteLine(CTD);
				writer.WriteLine(CTR);
				writer.WriteLine(TR);
				writer.WriteLine("<td class=\"atoneText\" align=\"right\">");
				writer.WriteLine("<b>Description</b>");
				writer.WriteLine(CTD);
				writer.WriteLine(TD);
				writer.WriteLine(dto.Description);
				writer.WriteLine(CTD);
				writer.WriteLine(CTR);

				// The link points to ../swatch/<style>.html, which WriteSwatchDetail creates and
				// whose image WriteSwatch copies, so both run only when the catalog swatch exists.
				if(SwatchExists(dto.Style))
				{
					writer.WriteLine(TR);
					writer.WriteLine("<td class=\"atoneText\" align=\"right\">");
					writer.WriteLine("<b>Colors</b>");
					writer.WriteLine(CTD);
					writer.WriteLine(TD);
					writer.WriteLine("<a href=\"../swatch/" + dto.Style + ".html\" >");
					writer.WriteLine("View Colors");
					writer.WriteLine("</a>");
					writer.WriteLine(CTD);
					writer.WriteLine(CTR);
					WriteSwatchDetail(dto);
					WriteSwatch(dto.Style);
				}

				if(dto.AddPrint)
				{
					// PrintMatrix must name a matrix known to MatrixCache, since its Description
					// is read directly.
					MatrixDetailDto mdto = MatrixCache.GetMatrixDetail(dto.PrintMatrix);

					writer.WriteLine(TR);
					writer.WriteLine("<td class=\"atoneText\" align=\"right\">");
					writer.WriteLine("<b>Printing</b>");
					writer.WriteLine(CTD);
					writer.WriteLine(TD);
					writer.WriteLine(dto.Colors + " Color Print - "
						+ mdto.Description);
					writer.WriteLine(CTD);
					writer.WriteLine(CTR);
				}

				if(dto.AddEmb)
				{
					EmbMatrixDetailDto edto = EmbMatrixCache.GetMatrixDetail(dto.EmbMatrix);
					writer.WriteLine(TR);
					writer.WriteLine("<td class=\"atoneText\" align=\"right\">");
					writer.WriteLine("<b>Embroidery</b>");
					writer.WriteLine(CTD);
					writer.WriteLine(TD);
					writer.WriteLine(dto.ThreadCount + " Stitch Count - "
						+ edto.Description);
					writer.WriteLine(CTD);
					writer.WriteLine(CTR);
				}

				writer.WriteLine("</table>");
				writer.WriteLine(CTD);
				writer.WriteLine(CTR);
				writer.WriteLine("</table>");

				writer.WriteLine("<table cellpadding=3 cellspacing=3 border=1>");
				// Calculate returns the header row plus one row per colour and size, placed inside
				// this bordered table.
				writer.WriteLine(Calculate(dto));
				writer.WriteLine("</table>");

				writer.WriteLine(CTR);
				writer.WriteLine(CTD);

				writer.WriteLine("</html>");
				writer.Close();

			}
		}

		/// <summary>
		/// Builds the price grid as one string. Columns are quantity ranges from MarkupCache and
		/// rows are the catalog details of pdto.Dto, each cell holding a formatted unit price.
		/// </summary>
		private static string Calculate(PricelistDto pdto)
		{
			IList markups = MarkupCache.GetAllMarkups();

			IList catalogDetails = pdto.Dto.CatalogDetails;
            
			string content = "";
			content += TR;
			content += TD;
			content += "<b>Color</b>";
			content += CTD;
			content += TD;
			content += "<b>Size</b>";
			content += CTD;

			// Each range ends one below the next markup's start and the last is open, e.g. values
			// 12, 24, 48 give 12-23, 24-47 and 48+. Markup order sets column order, and Value must
			// be integer text because Int32.Parse reads it.
			for(int i = 0; i < markups.Count; i++)
			{
				MarkupDto mdto = (MarkupDto)markups[i];
				string toStr = "+";
				if(i != markups.Count-1)
				{
					MarkupDto nextMarkup = (MarkupDto)markups[i+1];
					int to = Int32.Parse(nextMarkup.Value);
					toStr = "-" + (to-1);
				}
				content += TD;
				content += "<b>" + mdto.Value + toStr + "</b>";
				content += CTD;
			}

			content += CTR;

			foreach(CatalogDetailDto cddto in catalogDetails)
			{
				content += TR;
				content += TD;
				content += cddto.Color;
				content += CTD;
				content += TD;
				content += cddto.Size;
				content += CTD;

				foreach(MarkupDto mdto in markups)
				{
					content += TD;

					// The base price is the detail's price for the chosen pricing level plus the
					// flat AddDollar.
					double basePrice = cddto.GetPrice(pdto.Pricing);
					basePrice += pdto.Dto.AddDollar;
					
					double baseMarkup = Double.Parse(mdto.Percent) + pdto.Dto.AddMarkup;
					// The markup percentage, raised by AddMarkup, applies only to the base price;
					// print and embroidery costs added below are not marked up. E.g. base 10,
					// percent 40 and AddMarkup 10 give a markup of 5, and adding a print price of
					// 2 yields 17.
					double markup = basePrice * (baseMarkup/100);
	
					//printing
					if(pdto.AddPrint)
					{
						// The print price is looked up by matrix, colour count and this column's
						// starting quantity.
						PrintDetailDto printDto = MatrixCache.GetPrintDetailDto(pdto.PrintMatrix,
							pdto.Colors, Int32.Parse(mdto.Value));
	
						basePrice += printDto.Price;
					}

					//embroidery
					if(pdto.AddEmb)
					{
						EmbDetailDto embDto = EmbMatrixCache.GetEmbDetailDto(pdto.EmbMatrix, Int32.Parse(mdto.Value));
						EmbMatrixDetailDto mddto = EmbMatrixCache.GetMatrixDetail(pdto.EmbMatrix);
						// Embroidery cost scales with stitch count in units of the matrix Divisor,
						// e.g. 6000 stitches, Divisor 1000 and price 0.25 add 1.50.
						basePrice += (pdto.ThreadCount / mddto.Divisor) * embDto.Price;
					}
					content += CurrencyFormat.Format(basePrice + markup);
					content += CTD;
				}
			}
			
			return content;
		}

		/// <summary>
		/// AddPrint takes precedence; any other case, including AddEmb being false, writes the
		/// embroidery matrix.
		/// </summary>
		private static void MatrixOnly(PricelistDto dto)
		{
			if(dto.AddPrint)
			{
				MakePrintMatrix(dto);
			}
			else
			{
				MakeEmbMatrix(dto);
			}
		}

		/// <summary>
		/// Writes &lt;code&gt;.html with one column of quantity ranges followed by one column per
		/// colour count. The range labels come from the first colour's breakpoints, so every colour
		/// list is expected to hold the same breakpoints in the same order.
		/// </summary>
		private static void MakePrintMatrix(PricelistDto dto)
		{
			string code = dto.PrintMatrix;
			MatrixDetailDto mddto = MatrixCache.GetMatrixDetail(code);
			Hashtable ht = MatrixCache.GetMatrix(code);
			
			FileInfo file = new FileInfo(DirInfo.GetExePath()
				+ "resources\\pricelist\\prices\\styles\\" + code + ".html");
			StreamWriter writer = file.CreateText();

			writer.WriteLine("<html>");
			writer.WriteLine("<link href=\"style/style.css\" rel=\"stylesheet\" type=\"text/css\">");

			if(dto.AddHeader)
			{
				writer.WriteLine(GetHeader(false));
			}

			writer.WriteLine("<table border=0 cellpadding=5 cellspacing=10>");
			writer.WriteLine(TR);
			writer.WriteLine(TD);
			writer.WriteLine("<b>" + mddto.Description + "</b>");
			writer.WriteLine(CTD);
			writer.WriteLine(CTR);
			writer.WriteLine("</table>");

			writer.WriteLine("<table border=0>");
			
			// Sorting makes the columns run by ascending colour count. The keys must be boxed
			// ints, because the foreach casts each one to int.
			ArrayList keys = new ArrayList(ht.Keys);
			keys.Sort();
			int ctr = 0;
			foreach(int colorKey in keys)
			{
				IList rowDtos = (IList)ht[colorKey];
				// Only the first colour opens the single table row and writes the Min column. Each
				// colour then adds a cell, and the row is closed after the last key. With no keys
				// only the outer table tags are written.
				if(ctr == 0)
				{
					writer.WriteLine(TR);
					writer.WriteLine(TD);
					//break points
					writer.WriteLine("<table border=0 cellpadding=5 cellspacing=10>");
					writer.WriteLine(TR);
					writer.WriteLine(TD);
					writer.WriteLine("<b><u>Min</u></b>");
					writer.WriteLine(CTD);
					writer.WriteLine(CTR);

					for(int i = 0; i < rowDtos.Count; i++)
					{
						PrintDetailDto printDto = (PrintDetailDto)rowDtos[i];
						string toStr = "+";
						if(i != rowDtos.Count-1)
						{
							PrintDetailDto nextPrintDto = (PrintDetailDto)rowDtos[i+1];
							int to = nextPrintDto.BreakPoint;
							toStr = "-" + (to-1);
						}

						writer.WriteLine(TR);
						writer.WriteLine(TD);
						writer.WriteLine("<b>" + printDto.BreakPoint + toStr
							+ "</b>");
						writer.WriteLine(CTD);
						writer.WriteLine(CTR);
					}
					
					writer.WriteLine("</table>");
					writer.WriteLine(CTD);
				}

				writer.WriteLine(TD);
				int breakPointCtr = 0;
				//price
				writer.WriteLine("<table border=0 cellpadding=5 cellspacing=10>");
				foreach(PrintDetailDto ddto in rowDtos)
				{
					// The colour heading appears only above the first price of each column.
					if(breakPointCtr == 0)
					{
						writer.WriteLine(TR);
						writer.WriteLine(TD);
						writer.WriteLine("<b><u>" + colorKey + " Color</u></b>");
						writer.WriteLine(CTD);
						writer.WriteLine(CTR);
					}

					writer.WriteLine(TR);
					writer.WriteLine(TD);
					writer.WriteLine(CurrencyFormat.Format(ddto.Price));
					writer.WriteLine(CTD);
					writer.WriteLine(CTR);
					breakPointCtr++;
				}
				writer.WriteLine("</table>");
				writer.WriteLine(CTD);
				if(ctr == keys.Count-1)
				{
					writer.WriteLine(CTR);
				}
				ctr++;
			}
			writer.WriteLine("</table>");
			writer.Close();
		}

		/// <summary>
		/// Writes &lt;code&gt;.html as a grid of quantity breakpoints against nine fixed stitch
		/// counts. Each price is (stitches / Divisor) × the per-unit price for that breakpoint.
		/// </summary>
		private static void MakeEmbMatrix(PricelistDto dto)
		{
			string code = dto.EmbMatrix;
			EmbMatrixDetailDto mddto = EmbMatrixCache.GetMatrixDetail(code);
			
			FileInfo file = new FileInfo(DirInfo.GetExePath()
				+ "resources\\pricelist\\prices\\styles\\" + code + ".html");
			StreamWriter writer = file.CreateText();

			writer.WriteLine("<html>");
			writer.WriteLine("<link href=\"style/style.css\" rel=\"stylesheet\" type=\"text/css\">");

			if(dto.AddHeader)
			{
				writer.WriteLine(GetHeader(false));
			}

			writer.WriteLine("<table border=0 cellpadding=5 cellspacing=10>");
			writer.WriteLine(TR);
			writer.WriteLine(TD);
			writer.WriteLine("<b>" + mddto.Description + "</b>");
			writer.WriteLine(CTD);
			writer.WriteLine(CTR);
			writer.WriteLine("</table>");

			writer.WriteLine("<table border=0 cellpadding=5 cellspacing=10>");
			
			writer.WriteLine(TR);
			writer.WriteLine(TD);
			writer.WriteLine("<b><u>Min</u></b>");
			writer.WriteLine(CTD);

			//column headers
			for(int j = 0; j < 9; j++)
			{
				writer.WriteLine(TD);
				
				string text = "";
				switch(j)
				{
					case 0 :
						text = "2000";
						break;
					case 1 :
						text = "4000";
						break;
					case 2:
						text = "6000";
						break;
					case 3:
						text = "8000";
						break;
					case 4:
						text = "10,000";
						break;
					case 5:
						text = "16,000";
						break;
					case 6:
						text = "24,000";
						break;
					case 7:
						text = "32,000";
						break;
					case 8:
						text = "48,000";
						break;
				}

				writer.WriteLine("<b><u>" + text + "</u></b>");
				writer.WriteLine(CTD);
			}
				
			writer.WriteLine(CTR);
				
			IList rowDtos = EmbMatrixCache.GetMatrix(code);
				
			for(int i = 0; i < rowDtos.Count; i++)
			{
				EmbDetailDto embDto = (EmbDetailDto)rowDtos[i];
				writer.WriteLine(TR);
				writer.WriteLine(TD);
				string toStr = "+";
				// The labels follow the same range rule as Calculate, e.g. breakpoints 12 and 48
				// give 12-47 and 48+.
				if(i != rowDtos.Count-1)
				{
					EmbDetailDto nextEmbDto = (EmbDetailDto)rowDtos[i+1];
					int to = nextEmbDto.BreakPoint;
					toStr = "-" + (to-1);
				}
				writer.WriteLine("<b>" + embDto.BreakPoint + toStr
					+ "</b>");
				writer.WriteLine(CTD);

				// The row's price comes from the detail that EmbMatrixCache returns for this
				// breakpoint.
				EmbDetailDto edto = EmbMatrixCache.GetEmbDetailDto(code, embDto.BreakPoint);
					
				//price
				for(int j = 0; j < 9; j++)
				{
					double prc = 0;
					switch(j)
					{
						case 0 :
							// E.g. Divisor 1000 and price 0.40 give (2000/1000)×0.40 = 0.80 here
							// and 48×0.40 = 19.20 in the last column.
							prc = ( 2000 / mddto.Divisor) * edto.Price;
							break;
						case 1 :
							prc = ( 4000 / mddto.Divisor) * edto.Price;
							break;
						case 2:
							prc = ( 6000 / mddto.Divisor) * edto.Price;
							break;
						case 3:
							prc = ( 8000 / mddto.Divisor) * edto.Price;
							break;
						case 4:
							prc = ( 10000 / mddto.Divisor) * edto.Price;
							break;
						case 5:
							prc = ( 16000 / mddto.Divisor) * edto.Price;
							break;
						case 6:
							prc = ( 24000 / mddto.Divisor) * edto.Price;
							break;
						case 7:
							prc = ( 32000 / mddto.Divisor) * edto.Price;
							break;
						case 8:
							prc = ( 48000 / mddto.Divisor) * edto.Price;
							break;
					}
					writer.WriteLine(TD);
					writer.WriteLine(CurrencyFormat.Format(prc));
					writer.WriteLine(CTD);
				}
				writer.WriteLine(CTR);
			}
			writer.WriteLine("</table>");
			writer.Close();
		}

		/// <summary>
		/// Returns the company header table with name, two address lines and phone. index chooses
		/// the logo path relative to the page: pages in styles use images/, while index.html one
		/// level up uses styles/images/. The logo is shown only when the image under the exe path
		/// exists, and it is copied into styles\images when absent.
		/// </summary>
		private static string GetHeader(bool index)
		{
			CompanyDto comp = CompanyCache.GetCompany();
			string content = "";

			string imagesPath = DirInfo.GetExePath() + comp.ImagePath;

			FileInfo info = null;
			bool exists = File.Exists(imagesPath);
			if(exists)
			{
				info = new FileInfo(imagesPath);
			
				string styleImagesPath =
					DirInfo.GetExePath() + "resources\\pricelist\\prices\\styles\\images\\"
					+ info.Name;

				string imagesPathCopy = DirInfo.GetExePath()
					+ "resources\\pricelist\\prices\\styles\\images\\" + info.Name;

				if(!File.Exists(styleImagesPath))
				{
					File.Copy(imagesPath, styleImagesPath);
	
					if(!File.Exists(imagesPathCopy))
					{
						File.Copy(imagesPath, imagesPathCopy);
					}
				}
			}

			content += "<table class=\"border-bottom\">";
			content += TR;
			if(exists)
			{
				content += TD;
				if(!index)
				{
					content += "<img src=\"images/" + info.Name + "\" >";
				}
				else
				{
					content += "<img src=\"styles/images/" + info.Name + "\" >";
				}
				content += CTD;
			}
			content += TD;
			content += "<table border=0>";
			content += TR;
			content += TD;

			content += "<b>" + comp.Name + "</b>";

			content += CTD;
			content += CTR;

			content += TR;
			content += TD;

			content += "<b>" + comp.Address + "</b>";

			content += CTD;
			content += CTR;

			content += TR;
			content += TD;

			content += "<b>" + comp.Address2 + "</b>";

			content += CTD;
			content += CTR;

			content += TR;
			content += TD;

			content += "<b>" + comp.Phone + "</b>";

			content += CTD;
			content += CTR;

			content += "</table>";

			content += CTD;
			content += CTR;

			content += TR;
			content += TD;

			content += "<br>";

			content += CTD;
			content += CTR;

			content += "</table>";

			content += "<br>";

			return content;
		}

		/// <summary>
		/// Header for swatch pages, which sit in the swatch folder, so the logo is referenced
		/// through ../styles/images/ whatever index says. comp.ImagePath is used as given, so a
		/// relative path resolves against the current directory rather than the exe path.
		/// </summary>
		private static string GetSwatchHeader(bool index)
		{
			CompanyDto comp = CompanyCache.GetCompany();
			string content = "";

			string imagesPath = comp.ImagePath;

			FileInfo info = null;
			bool exists = File.Exists(imagesPath);
			if(exists)
			{
				info = new FileInfo(imagesPath);
			
				string styleImagesPath =
					DirInfo.GetExePath() + "resources\\pricelist\\prices\\styles\\images\\"
					+ info.Name;

				string imagesPathCopy = DirInfo.GetExePath()
					+ "resources\\pricelist\\prices\\styles\\images\\" + info.Name;

				if(!File.Exists(styleImagesPath))
				{
					File.Copy(imagesPath, styleImagesPath);
					File.Copy(imagesPath, imagesPathCopy);
				}
			}

			content += "<table class=\"border-bottom\">";
			content += TR;
			if(exists)
			{
				content += TD;
				if(!index)
				{
					content += "<img src=\"../styles/images/" + info.Name + "\" >";
				}
				else
				{
					content += "<img src=\"../styles/images/" + info.Name + "\" >";
				}
				content += CTD;
			}
			content += TD;
			content += "<table border=0>";
			content += TR;
			content += TD;

			content += "<b>" + comp.Name + "</b>";

			content += CTD;
			content += CTR;

			content += TR;
			content += TD;

			content += "<b>" + comp.Address + "</b>";

			content += CTD;
			content += CTR;

			content += TR;
			content += TD;

			content += "<b>" + comp.Address2 + "</b>";

			content += CTD;
			content += CTR;

			content += TR;
			content += TD;

			content += "<b>" + comp.Phone + "</b>";

			content += CTD;
			content += CTR;

			content += "</table>";

			content += CTD;
			content += CTR;

			content += TR;
			content += TD;

			content += "<br>";

			content += CTD;
			content += CTR;

			content += "</table>";

			content += "<br>";

			return content;
		}

		/// <summary>
		/// Writes prices\index.html with one row per ZipDto value, in Hashtable enumeration order,
		/// which is not defined.
		/// </summary>
		public static void WriteIndex(Hashtable zipDtos)
		{
			FileInfo file = new FileInfo(DirInfo.GetExePath()
				+ "resources\\pricelist\\prices\\index.html");
			StreamWriter writer = file.CreateText();

			writer.WriteLine("<html>");
			// index.html sits one level above styles, hence the styles/style/ stylesheet path and
			// GetHeader(true).
			writer.WriteLine("<link href=\"styles/style/style.css\" rel=\"stylesheet\" type=\"text/css\">");
			writer.WriteLine(GetHeader(true));
			writer.WriteLine("<table border=0 cellpadding=5 cellspacing=10>");
			writer.WriteLine(TR);
			writer.WriteLine(TD);
			writer.WriteLine("Click on the item(s) below to see details. ");
			writer.WriteLine(CTD);
			writer.WriteLine(CTR);
			writer.WriteLine("</table>");

			writer.WriteLine("<table border=1 cellpadding=5 cellspacing=10>");

			IList values = new ArrayList(zipDtos.Values);
			foreach(ZipDto dto in values)
			{
				writer.WriteLine(TR);
				writer.WriteLine(TD);
				// The label is the text before the first dot of FileName, e.g. A1.html shows A1.
				// FileName must contain a dot, since IndexOf returning -1 makes Substring throw.
				writer.WriteLine("<a href=\"styles/" + dto.FileName + "\">"
					+ dto.FileName.Substring(0, dto.FileName.IndexOf('.'))
					+ "</a>");
				writer.WriteLine(CTD);
				writer.WriteLine(TD);
				writer.WriteLine("<a href=\"styles/" + dto.FileName + "\">");
				// Matrix-only pages show the matrix description instead of a style description;
				// with both flags set, both descriptions appear.
				if(dto.Pldto.MatrixOnly)
				{
					if(dto.Pldto.AddEmb)
					{
						EmbMatrixDetailDto embDto = EmbMatrixCache.GetMatrixDetail(dto.Pldto.EmbMatrix);
						writer.WriteLine(embDto.Description);
					}
					
					if(dto.Pldto.AddPrint)
					{
						MatrixDetailDto printDto = MatrixCache.GetMatrixDetail(dto.Pldto.PrintMatrix);
						writer.WriteLine(printDto.Description);
					}
				}
				if(!dto.Pldto.MatrixOnly)
				{
					writer.WriteLine(dto.Pldto.Description);
				}
				writer.WriteLine("</a>");
				writer.WriteLine(CTD);
				writer.WriteLine(CTR);
			}
			
			writer.WriteLine("</table>");

			writer.WriteLine("</html>");
			writer.Close();	
		}

		/// <summary>
		/// Writes swatch\&lt;style&gt;.html showing the style photo, its details, a Back link and
		/// the swatch image. The page sits beside styles, so shared assets are reached through
		/// ../styles/.
		/// </summary>
		private static void WriteSwatchDetail(PricelistDto dto)
		{
			FileInfo file = new FileInfo(DirInfo.GetExePath()
				+ "resources\\pricelist\\prices\\swatch\\" + dto.Style
				+ ".html");
			StreamWriter writer = file.CreateText();

			writer.WriteLine("<html>");
			writer.WriteLine("<link href=\"../styles/style/style.css\" rel=\"stylesheet\" type=\"text/css\">");

			if(dto.AddHeader)
			{
				writer.WriteLine(GetSwatchHeader(false));
			}

			writer.WriteLine("<table border=0>");
			writer.WriteLine(TR);
			writer.WriteLine(TD);

			string catalogImagesPath = DirInfo.GetExePath() + "resources\\catalog\\images\\"
				+ dto.Style + ".jpg";

			// The check is made on the catalog image, but the link goes to the copy under
			// styles\images that Write makes before calling this method.
			bool exists = File.Exists(catalogImagesPath);
			if(exists)
			{
				writer.WriteLine("<img src=\"../styles/images/" + dto.Style + ".jpg\" border=\"0\" >");
			}
			writer.WriteLine(CTD);
			writer.WriteLine(TD);
			writer.WriteLine("<table cellpadding=3 cellspacing=3 border=0>");
			writer.WriteLine(TR);
			writer.WriteLine("<td class=\"atoneText\" align=\"right\">");
			writer.WriteLine("<b>Style</b>");
			writer.WriteLine(CTD);
			writer.WriteLine(TD);
			writer.WriteLine(dto.Style);
			writer.WriteLine(CTD);
			writer.WriteLine(CTR);
			writer.WriteLine(TR);
			writer.WriteLine("<td class=\"atoneText\" align=\"right\">");
			writer.WriteLine("<b>Description</b>");
			writer.WriteLine(CTD);
			writer.WriteLine(TD);
			writer.WriteLine(dto.Description);
			writer.WriteLine(CTD);
			writer.WriteLine(CTR);

			writer.WriteLine(TR);
			writer.WriteLine("<td class=\"atoneText\" align=\"right\">");
			writer.WriteLine("<b><a href=\"javascript:history.go(-1)\"><< Back</a></b>");
			writer.WriteLine(CTD);
			writer.WriteLine(CTR);

			writer.WriteLine("</table>");
			writer.WriteLine(CTD);
			writer.WriteLine(CTR);
			writer.WriteLine("</table>");

			writer.WriteLine("<table cellpadding=3 cellspacing=3 border=0>");
			writer.WriteLine(TR);
			writer.WriteLine(TD);
			// This relative link resolves to swatch\images\<style>.jpg, the file WriteSwatch
			// copies right after this method returns.
			writer.WriteLine("<img src=\"images/" + dto.Style + ".jpg\" border=\"0\" >");
			writer.WriteLine(CTD);
			writer.WriteLine(CTR);
			writer.WriteLine("</table>");

			writer.Close();
		}

		/// <summary>
		/// A style has a swatch page only when this catalog swatch image exists.
		/// </summary>
		private static bool SwatchExists(string style)
		{
			return File.Exists(DirInfo.GetExePath() + "resources\\catalog\\swatch\\"
				+ style + ".jpg");
		}

		/// <summary>
		/// Copies the catalog swatch image into the price list swatch images folder unless a copy
		/// already exists there.
		/// </summary>
		private static void WriteSwatch(string style)
		{
			string pathname = DirInfo.GetExePath() + "resources\\catalog\\swatch\\"
				+ style + ".jpg";

			string pricelistpathname = DirInfo.GetExePath()
				+ "resources\\pricelist\\prices\\swatch\\images\\"
				+ style + ".jpg";

			bool exists = File.Exists(pathname);
			if(exists)
			{
				if(!File.Exists(pricelistpathname))
				{
					File.Copy(pathname, pricelistpathname);
				}
			}
		}
	}
}
