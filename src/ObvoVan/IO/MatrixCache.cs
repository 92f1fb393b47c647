/*
 * Loads each print matrix named in resources\matrix\print\matrixes.xml into two static tables
 * keyed by matrix id. One table holds the price rows grouped by color, the other the matrix
 * details. Cache must run before any getter, because both tables are null until then; each call
 * replaces them. GetPrintDetailDto looks up the matrix, then the color's rows, then chooses a row
 * by quantity.
 */
using System;
using System.Collections;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for MatrixCache.
	/// </summary>
	public class MatrixCache
	{
		private static Hashtable printMatrixes;
		private static Hashtable printMatrixDetails;

		public MatrixCache()
		{
		}

		public static void Cache()
		{
			printMatrixes = new Hashtable();
			printMatrixDetails = new Hashtable();
			IList printMatrixNames = PrintMatrixesParser.Parse(DirInfo.GetExePath()+"resources\\matrix\\print\\matrixes.xml");
			foreach(string name in printMatrixNames)
			{
				IList priceRows = MatrixParser.Parse(DirInfo.GetExePath()+"resources\\matrix\\print\\"+name+".xml");
				MatrixDetailDto details = MatrixParser.GetMatrixDetails();
				Hashtable matrixHashtable = ConfigDetails(priceRows);
				// Keys come from details.Id, not from the file name. Hashtable.Add throws if two
				// files give the same id.
				printMatrixes.Add(details.Id, matrixHashtable);
				printMatrixDetails.Add(details.Id, details);
			}
		}
			
		public static MatrixDetailDto GetMatrixDetail(string name)
		{
			return (MatrixDetailDto) printMatrixDetails[name];
		}

		public static IList GetAllMatrixNames()
		{
			ArrayList names = new ArrayList(printMatrixDetails.Keys);
			names.Sort();
			return names;
		}

		public static Hashtable GetMatrix(string name)
		{
			return (Hashtable) printMatrixes[name];
		}

		/// <summary>
		/// Puts each row in its color's ArrayList, keeping the input order within each color.
		/// GetPrintDetailDto depends on that order.
		/// </summary>
		private static Hashtable ConfigDetails(IList printColorDtos)
		{			
			Hashtable rowsByColor = MakeUnique(printColorDtos);
			
			for(int i=0; i<printColorDtos.Count; i++)
			{
				PrintDetailDto dto = (PrintDetailDto) printColorDtos[i];				
				ArrayList detailForColor = (ArrayList) rowsByColor[dto.Color];
				detailForColor.Add(dto);
			}
			return rowsByColor;
		}

		/// <summary>
		/// Picks the row whose break point range holds qty; rows must be in rising break point
		/// order. With break points 12, 24, 48, qty 30 gives the 24 row, qty 60 gives the last row
		/// and qty 6 the first.
		/// </summary>
		public static PrintDetailDto GetPrintDetailDto(string matrixName, int color, int qty)
		{
			Hashtable colorsHashed = (Hashtable) printMatrixes[matrixName];
			// An unknown matrix name or color gives null at this point, and the lookup throws on
			// the next step.
			IList detailForColor = (IList) colorsHashed[color];			
			PrintDetailDto detailDto = null;

			for(int i=0; i<detailForColor.Count; i++)
			{
				detailDto = (PrintDetailDto) detailForColor[i];
				
				// A color with a single row returns here on the first pass.
				if(i==detailForColor.Count-1)
				{
					return detailDto;
				}

				int breakPoint = detailDto.BreakPoint;
				PrintDetailDto nextDetailDto = (PrintDetailDto)	detailForColor[i+1];
				int nextBreakPoint = nextDetailDto.BreakPoint;

				if((qty >= breakPoint || i==0) && qty < nextBreakPoint)
					return detailDto;
			}		
			// Reached only when the color's list is empty, so the method then returns null.
			return detailDto;
		}
			
		/// <summary>
		/// Creates one empty ArrayList for each distinct color. ConfigDetails then fills these
		/// lists.
		/// </summary>
		private static Hashtable MakeUnique(IList printColorDtos)
		{
			Hashtable colors = new Hashtable();			
			for(int i=0; i<printColorDtos.Count; i++)
			{
				PrintDetailDto printColorDto = (PrintDetailDto) printColorDtos[i];
				if(!colors.Contains(printColorDto.Color))
					colors.Add(printColorDto.Color, new ArrayList());
			}						
			return colors;
		}
	}
}
