/*
 * Loads catalog favorites from an XML file into a static table keyed by colon-separated strings.
 * It then builds a sorted list of display strings and a map from each display string back to its
 * key. Callers show the display list, turn the chosen entry back into a key with
 * GetKeyFromDisplay, and fetch the item with GetFavorite. Cache must run before any lookup.
 */
using System;
using System.Collections;

using ObvoVan.Utils;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
    public class FavoritesCache
    {
        private static Hashtable favorites;
        private static Hashtable displayMap;
        private static ArrayList displayList;

        public FavoritesCache()
        {
        }

        public static void Cache()
        {
            favorites = FavoritesParser.Parse(DirInfo.GetExePath() + "resources\\catalog\\favorites.xml");
            BuildDisplayMap();
        }

        private static void BuildDisplayMap()
        {
            displayMap = new Hashtable();
            displayList = new ArrayList(favorites.Keys);

            foreach(string key in displayList)
            {
                CatalogItemDto dto = (CatalogItemDto)favorites[key];
                string[] keyFields = ParseKey(key);
                // The display text is the padded first key field, then the description, two spaces
                // and the fourth key field. Two favorites that produce the same text make Add
                // throw.
                displayMap.Add(Pad(keyFields[0])+dto.Description+"  "+keyFields[3], key);
            }
            // The list is rebuilt from the display strings, replacing the raw keys it held during
            // the loop, and then sorted.
            displayList = new ArrayList(displayMap.Keys);
            displayList.Sort();
        }

        private static string Pad(string str)
        {
            if(str.Length < 10)
            {
                // The loop runs up to 10 inclusive, so a short string ends at 11 characters. For
                // example "abc" gains 8 spaces. Strings of 10 or more characters are left
                // unchanged.
                for(int i = str.Length; i <= 10; i++)
                {
                    str += " ";
                }
            }

            return str;
        }

        public static IList GetAllFavorites()
        {
            return new ArrayList(favorites.Keys);
        }

        public static IList GetDisplayList()
        {
            return displayList;
        }

        public static string GetKeyFromDisplay(string display)
        {
            return (string)displayMap[display];
        }

        /// <summary>
        /// Returns the appropriate dto depending on key combination.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static CatalogItemDto GetFavorite(string key)
        {
            return (CatalogItemDto)favorites[key];
        }

        public static bool ContainsKey(string key)
        {
            return favorites.ContainsKey(key);
        }

        /// <summary>
        /// Splits at the first three colons. For example "a:b:c:d:e" gives "a", "b", "c", "d:e".
        /// Fields that are never reached stay null, and text after the last colon is stored only
        /// when a third colon exists. Setting i to -1 restarts the scan on the shortened string.
        /// </summary>
        public static string[] ParseKey(string str)
        {
            string[] fields = new string[4];
            int index = 0;
            for(int i = 0; i < str.Length; i++)
            {
                char ch = str[i];
                if(ch == ':')
                {
                    fields[index] = str.Substring(0, i);
                    str = str.Substring(i+1);
                    index++;
                    if(index == 3)
                    {
                        fields[index] = str;
                        break;
                    }
                    i = -1;
                }
            }
            return fields;
        }
    }
}
