/*
 * Loads special-price entries from an XML file into a static list, then answers lookups by price;
 * Cache must run before GetAllSpecials or GetSpecial.
 */
using System.Collections;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for SpecialCache.
	/// </summary>
	public class SpecialCache
	{
		private static IList specialDtos;
		
		public SpecialCache()
		{
		}
		
		public static void Cache()
		{
			specialDtos = SpecialParser.Parse( 
				DirInfo.GetExePath() + 
				"resources\\markup\\special.xml" );
		}
		
		public static IList GetAllSpecials()
		{
			return specialDtos;
		}

		public static SpecialDto GetSpecial( double price )
		{
			// Returns the first entry in list order whose IsSpecial accepts the price, or null if
			// none does.
			foreach( SpecialDto dto in specialDtos )
			{
				if( dto.IsSpecial( price ) )
				{
					return dto;
				}
			}
			return null;
		}
	}
}
