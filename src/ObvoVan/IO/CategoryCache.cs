/*
 * Holds the parsed categories in a static table that Cache fills; every lookup reads that table,
 * so Cache must run first. Lookups by id or by numeric text fall back to the entry stored under 0,
 * and name lookups scan the categories in ascending id order.
 */
using System;
using System.Collections;
using ObvoVan.Dto;

namespace ObvoVan.IO
{

	public class CategoryCache
	{
		private static Hashtable categories=null;

		public static void  Cache()
		{
			categories = CategoryParser.Parse();
		}

		public static CategoryDto GetCategory(int category)
		{
			// An id with no entry, such as 99, returns the category under key 0.
			if(categories.ContainsKey(category))
				return (CategoryDto)categories[category];
			else
				return (CategoryDto)categories[0];
		}

		public static CategoryDto GetCategory(string category)
		{
			int intCategory=0;
			try
			{
				// Text that does not parse as an integer leaves the id at 0, so it maps to the
				// fallback category.
				intCategory=Int32.Parse(category);
			}
			catch(Exception)
			{
			}
			return GetCategory(intCategory);
		}

		public static ArrayList GetCategories()
		{
			ArrayList categ = new ArrayList(categories.Values);
			ArrayList catIds = new ArrayList();
			foreach(CategoryDto cd in categ)
			{
				catIds.Add(cd.Id);
			}

			// Sorting the ids and then fetching each category by id gives the categories in
			// ascending id order.
			catIds.Sort();
			
			ArrayList sortedCateg = new ArrayList();
			foreach(int catId in catIds)
			{
				sortedCateg.Add(categories[catId]);
			}
			return sortedCateg;
		}

		public static ArrayList GetCategoryNames()
		{
			ArrayList categories = GetCategories();
			ArrayList categoryDescriptions = new ArrayList();

			foreach(CategoryDto cd in categories)
			{
				categoryDescriptions.Add(cd.Description);
			}
			return categoryDescriptions;
		}

		public static CategoryDto GetCategoryByName(string name)
		{
			if(name==null)
				return null;
			
			ArrayList categories = GetCategories();
			
			foreach(CategoryDto cd in categories)
			{
				if(name.Equals(cd.Description))
				{
					return cd;
				}
			}
			return null;
		}
	}
}
