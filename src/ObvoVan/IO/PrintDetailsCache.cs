/*
 * Loads print option lists from XML files into one static Hashtable keyed by name, which the
 * getters read. Cache must run before any getter, as printDetails is null until then, and each
 * call replaces the whole table. The Dto getters wrap each cached string in a new Dto on every
 * call.
 */
using System;
using System.Collections;

using ObvoVan.Dto;
using ObvoVan.IO;

namespace ObvoVan.IO
{
	public class PrintDetailsCache
	{
		static private Hashtable printDetails;
		
		public PrintDetailsCache()
		{
				
		}
		
		public static void Cache()
		{
			printDetails = new Hashtable();
			
			ArrayList printSizes = (ArrayList)PrintSizeParser.Parse(DirInfo.GetExePath()+"resources\\details\\print\\printSize.xml");
			// Each list is sorted with the default comparer; the Dto getters cast elements to
			// string, so these lists hold strings and sort alphabetically.
			printSizes.Sort();
			printDetails.Add("printSizes", printSizes);	
			
			ArrayList inkTypes = (ArrayList)InkTypeParser.Parse(DirInfo.GetExePath()+"resources\\details\\print\\inkType.xml");
			inkTypes.Sort();
			printDetails.Add("inkTypes", inkTypes);
			
			ArrayList printPositions = (ArrayList)PrintPositionParser.Parse(DirInfo.GetExePath()+"resources\\details\\print\\printPosition.xml");
			printPositions.Sort();
			printDetails.Add("printPositions", printPositions);
			
			ArrayList inkColors = (ArrayList)InkColorParser.Parse(DirInfo.GetExePath()+"resources\\details\\print\\inkColor.xml");
			inkColors.Sort();
			printDetails.Add("inkColors", inkColors);
			
			// SpcParser gives a two-element array: the list of SpcDto objects, then a Hashtable
			// from name to SpcDto.
			object[] spcs = SpcParser.Parse(DirInfo.GetExePath()+"resources\\details\\print\\spc.xml");
			printDetails.Add("spc", spcs[0]);
			printDetails.Add("spcMap", spcs[1]);

			
		}
		public static IList GetInkColors()
		{
			return (IList) printDetails["inkColors"];
		}
		
		public static IList GetPrintPositions()
		{
			return (IList) printDetails["printPositions"];
		}
		
		public static IList GetPrintSizes()
		{
			return (IList) printDetails["printSizes"];
		}

		public static IList GetInkTypes()
		{
			return (IList) printDetails["inkTypes"];
		}

		public static IList GetSpcDtos()
		{
			return (IList) printDetails["spc"];
		}
		public static SpcDto GetSpcDto(string name)
		{
			Hashtable map = (Hashtable) printDetails["spcMap"];	
			// An unknown name returns null rather than throwing.
			if(map.ContainsKey(name)) {
				return ((SpcDto)map[name]);
			}
			return null;
		}
		public static IList GetInkColorDtos()
		{
			// A new list each call, so callers can change it without touching the cache.
			IList dtos = new ArrayList();
			InkColorDto dto;
			foreach(string inkColor in GetInkColors())
			{
				dto= new InkColorDto(inkColor);
				dtos.Add(dto);
			}
			return dtos;
		}
		
		public static IList GetInkTypeDtos()
		{
			IList dtos = new ArrayList();
			InkTypeDto dto;
			foreach(string inkType in GetInkTypes())
			{
				dto= new InkTypeDto(inkType);
				dtos.Add(dto);
			}
			return dtos;
		}
		
		public static IList GetPrintLocationDtos()
		{
			IList dtos = new ArrayList();
			PrintLocationDto dto;
			foreach(string location in GetPrintPositions())
			{
				dto= new PrintLocationDto(location);
				dtos.Add(dto);
			}
			return dtos;
		}
		
		public static IList GetPrintSizeDtos()
		{
			IList dtos = new ArrayList();
			PrintSizeDto dto;
			foreach(string printSize in GetPrintSizes())
			{
				dto = new PrintSizeDto(printSize);
				dtos.Add(dto);
			}
			return dtos;
		}

	}
}
