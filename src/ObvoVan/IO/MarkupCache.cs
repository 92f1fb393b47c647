using System;
using System.Collections;

using ObvoVan.Dto;

namespace ObvoVan.IO
{
	/// <summary>
	/// Quantity tiers keyed by each tier's starting quantity as text.
	/// </summary>
	public class MarkupCache
	{
		static private Hashtable markupDtos;
		static private ArrayList sortedKeys;
		
		public MarkupCache()
		{
		}
		
		public static void Cache()
		{
			sortedKeys = new ArrayList();
			markupDtos  = MarkupParser.Parse(DirInfo.GetExePath()+"resources\\markup\\markup.xml");
			SortKeys(markupDtos);
		}
		
		private static void SortKeys(Hashtable keysTable)
		{
			ArrayList keys = new ArrayList(keysTable.Keys);
			for(int i=0; i<keys.Count; i++) {
				// Keys are converted to Int16, so a tier start above 32767 throws.
				sortedKeys.Add(Convert.ToInt16(keys[i]));
			}
			sortedKeys.Sort();	
		}

		/// <summary>
		/// Returns the percent of the highest tier start not above the quantity; with tiers 1, 12
		/// and 48, a quantity of 20 uses the tier at 12 and 100 uses the tier at 48. A quantity below
		/// the first start takes the first tier.
		/// </summary>
		public static int GetMarkupDto(int quantity)
		{
			// Zero quantity always gives zero markup.
			if(quantity == 0) {
				return 0;
			}
			for(int i=0; i<sortedKeys.Count; i++) {
				int cur = Convert.ToInt16(sortedKeys[i]);
				MarkupDto dto;
				
				// The last tier covers every larger quantity; a quantity below the first start
				// takes the first tier.
				if(i == sortedKeys.Count-1)
				{	//LAST ONE
					dto = (MarkupDto)markupDtos[Convert.ToString(cur)];
					return Convert.ToInt16(dto.Percent); 
				}
				int next = Convert.ToInt16(sortedKeys[i+1]);
				if((quantity >= cur || i == 0) && quantity < next) {
					dto = (MarkupDto)markupDtos[Convert.ToString(cur)];
					return Convert.ToInt16(dto.Percent); 
				}
			}
			// Reached only when no tiers are cached.
			return 0;
		}
		
		public static IList GetAllMarkups()
		{
			IList all = new ArrayList();
			for(int i=0; i<sortedKeys.Count; i++) {
				int cur = Convert.ToInt16(sortedKeys[i]);
				all.Add(markupDtos[Convert.ToString(cur)]);
			}
			return all;
		}
	}
}
