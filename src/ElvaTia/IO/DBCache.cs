/*
 * Loads category, markup, per-category type and miscellaneous price data from XML files into
 * static tables, then answers invoice lookups from memory. Cache must run before any other member,
 * because every getter reads the static fields it fills and those start out null. Cache reads the
 * category list first and then builds one type table per category, so the categories file decides
 * which db files are opened. Markup keys are turned into a sorted list of numbers, which
 * GetAllMarkups and GetDiscount walk in ascending order to fetch markup beans back by their string
 * key.
 */
using System;
using ElvaTia.Bean;
using System.Collections;

namespace ElvaTia.IO
{
	internal class DBCache
	{
        private static ArrayList categories;
        private static Hashtable types;
        private static Hashtable markupBeans;
        /// <summary>
        /// Markup keys held as Int16 values in ascending order; filled by SortKeys from the markup
        /// table's string keys.
        /// </summary>
        private static ArrayList sortedKeys;
        private static Hashtable miscellaneous;
        private static ICollection miscellaneousKeys;

        public static void Cache()
        {
            categories = (ArrayList)CategoriesParser.Parse(@"categories\categories.xml");
            // Must exist before SortKeys runs, since SortKeys appends to it rather than creating
            // it.
            sortedKeys = new ArrayList();
            markupBeans = MarkupParser.Parse(@"markup\markup.xml");
            SortKeys(markupBeans);
            types = new Hashtable();
            foreach (string category in categories)
            {
                // Keyed by category name; Hashtable.Add throws if the categories file lists the
                // same name twice.
                types.Add(category, TypesParser.Parse(@"db\" + category + ".xml"));
            }
            miscellaneous = MiscParser.Parse(@"misc\miscellaneous.xml");
            // Hashtable.Keys is a view over the table, not a copy taken at this point.
            miscellaneousKeys = miscellaneous.Keys;
        }

        public static IList GetMiscBeans()
        {
            IList beans = new ArrayList();
            MiscBean bean;
            foreach (string id in miscellaneousKeys)
            {
                bean = new MiscBean();
                bean.Id = id;
                // The stored value goes through ToString and Double.Parse, so a non-numeric price
                // throws FormatException here.
                bean.Price = Double.Parse(miscellaneous[id].ToString());
                beans.Add(bean);
            }
            return beans;
        }

        public static bool HasMisc(string key)
        {
            return miscellaneous.ContainsKey(key);
        }

        public static Hashtable GetCatAndTypes()
        {
            return types;
        }

        /// <summary>
        /// Sorting numbers rather than strings keeps "10" after "9"; Convert.ToInt16 throws on a
        /// key that is not a number or lies outside the short range.
        /// </summary>
        private static void SortKeys(Hashtable keysTable)
        {
            ArrayList keys = new ArrayList(keysTable.Keys);
            for (int i = 0; i < keys.Count; i++)
            {
                sortedKeys.Add(Convert.ToInt16(keys[i]));
            }
            sortedKeys.Sort();
        }

        public static IList GetAllMarkups()
        {
            IList ret = new ArrayList();
            for (int i = 0; i < sortedKeys.Count; i++) {
                int start = Convert.ToInt16(sortedKeys[i]);
                // The key is rebuilt with Convert.ToString, so a key written as "05" becomes "5",
                // finds no bean and adds null to the list.
                ret.Add(markupBeans[Convert.ToString(start)]);
            }
            return ret;
        }

        /// <summary>
        /// A band runs from its start up to but not including the next start. For example, with
        /// keys 1, 10 and 50, a quantity of 12 gets the percent for band 10. The last band has no
        /// upper limit, and a quantity below the first start takes the first band. A quantity of 0
        /// always returns 0.
        /// </summary>
        public static int GetDiscount(int quantity)
        {
            if (quantity == 0)
            {
                return 0;
            }
            for (int i = 0; i < sortedKeys.Count; i++)
            {
                int start = Convert.ToInt16(sortedKeys[i]);
                if (i == (sortedKeys.Count - 1))
                {
                    MarkupBean bean = (MarkupBean)markupBeans[Convert.ToString(start)];
                    return Convert.ToInt16(bean.Percent);
                }
                else
                {
                    int end = Convert.ToInt16(sortedKeys[i+1]);
                    // With keys 1, 10 and 50 and a quantity of 50: at i=0 the test 50 < 10 fails,
                    // at i=1 50 < 50 fails, and i=2 is the last band, so 50 gets band 50's
                    // percent.
                    if ( (quantity >= start || i == 0) && quantity < end )
                    {
                        MarkupBean bean = (MarkupBean)markupBeans[Convert.ToString(start)];
                        return Convert.ToInt16(bean.Percent);
                    }
                }
            }
            // Reached only when the markup table has no keys, so the loop never runs.
            return 0;
        }

        public static ICollection GetMiscellaneousKeys()
        {
            return miscellaneousKeys;
        }

        public static IList GetCategories()
        {
            return DBCache.categories;
        }
        /// <summary>
        /// One bean per category name, in the order of the categories file.
        /// </summary>
        public static ArrayList GetCategoryBeans()
        {
            ArrayList ret = new ArrayList();

            CategoryBean bean;
            foreach (string cat in categories)
            {
                bean = new CategoryBean();
                bean.Category = cat;
                ret.Add(bean);
            }

            return ret;
        }

        public static Hashtable GetTypes(InvoiceBean bean)
        {
            // Returns null for an unknown category; the price methods below test for that before
            // indexing.
            if (types.ContainsKey(bean.Category))
            {
                return (Hashtable)types[bean.Category];
            }
            else return null;
        }

        public static Hashtable GetTypes(String category)
        {
            if (types.ContainsKey(category))
            {
                return (Hashtable)types[category];
            }
            else return null;
        }

        public static double GetSquareInchPrice(InvoiceBean bean)
		{
			if(bean.Category == null || bean.Type == null)
			{
				return 0;
			}
            Hashtable types = DBCache.GetTypes(bean);
            if (types == null)
            {
                return 0;
            }
          	// The invoice's type must be a key in its category's table for the cast result to be
          	// usable on the next line.
          	TypeBean typeBean = (TypeBean) types[bean.Type];
            // Besides returning the price, this copies the type's AddDiscount onto the invoice
            // bean, a side effect the other lookups do not have.
            bean.AddDiscount = typeBean.AddDiscount;
          	return typeBean.Price;
		}
        
		public static double GetMarketPrice(InvoiceBean bean)
		{
			if(bean.Category == null || bean.Type == null)
			{
                return 0;
			}
            Hashtable types = DBCache.GetTypes(bean);
            if (types == null)
            {
                return 0;
            }
            TypeBean typeBean = (TypeBean)types[bean.Type];
          	return typeBean.MarketPrice;
		}
        
		public static String GetMarkup(InvoiceBean bean)
		{
			if(bean.Category == null || bean.Type == null)
			{
				// Markup is kept as a string, so the fallback is "0" rather than a number.
				return "0";
			}
            Hashtable types = DBCache.GetTypes(bean);
            if (types == null)
            {
                return "0";
            }
            TypeBean typeBean = (TypeBean)types[bean.Type];
          	return typeBean.Markup;
		}

        public static double GetMiscPrice(InvoiceBean bean)
        {
            // Double.Parse throws if Misc is not a key, because the lookup then yields null.
            string price = (string) miscellaneous[bean.Misc];
            return Double.Parse(price);
        }
	}
}
