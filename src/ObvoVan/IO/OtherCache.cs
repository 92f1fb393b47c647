/*
 * Loads other.xml once into a static table keyed by code; Cache must run before any lookup, and
 * GetOtherDto returns null for an unknown code.
 */
using System.Collections;
using ObvoVan.Dto;
using ObvoVan.Utils;


namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for OtherCache.
	/// </summary>
	public class OtherCache
	{
		private static Hashtable others;

		public OtherCache()
		{
		}

		public static void Cache()
		{
			others = OtherParser.Parse(DirInfo.GetExePath()+@"resources\matrix\other\other.xml");
		}

		public static OtherDto GetOtherDto(string code)
		{
			return (OtherDto)others[code];
		}

		public static bool ContainsKey(string otherKey)
		{
			return others.ContainsKey(otherKey);
		}

		public static IList GetOtherNames()
		{
			// Names come in hash order, unsorted.
			return new ArrayList(others.Keys);
		}


		/// <summary>
		/// Returns the live table itself.
		/// </summary>
		public static Hashtable GetOthers()
		{
			return others;
		}
	}
}
