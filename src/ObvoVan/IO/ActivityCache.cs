/*
 * Keeps one static table mapping day strings to activity lists, filled by Cache from
 * ActivityParser; Cache must run first, since the table is null before it. Getters return every
 * activity, one day's list, or an inclusive day range reversed.
 */
using System;
using System.Collections;

using ObvoVan.Dto;

namespace ObvoVan.IO
{
	public class ActivityCache
	{
		private static Hashtable activities;
		
		public ActivityCache()
		{
		}

		public static void Cache() {
			activities = ActivityParser.Parse();
		}

		public static IList GetActivities() {
			IList l = new ArrayList();

			ArrayList kl = new ArrayList(activities.Keys);
			IList sub;

			foreach(string s in kl) {
				sub = (IList)activities[s];
				foreach(ActivityDto dto in sub) {
					l.Add(dto);
				}
			}
			return l;
		}


		/// <summary>
		/// Hands back the stored list itself, so a caller's changes reach the cache; an unknown day
		/// gives null.
		/// </summary>
		public static IList GetActivities(string day) {
			if (activities.Contains(day)) {
				return (IList)activities[day];
			}
			return null;
		}

		public static IList GetActivities(string from, string to) {
			int fromVal = int.Parse(from);
			int toVal = int.Parse(to);

			IList list = new ArrayList();
			ArrayList kl = new ArrayList(activities.Keys);
			kl.Sort();

			int day;
			foreach(string s in kl) {
				day = int.Parse(s);
				if (day >= fromVal && day <= toVal) {
					IList sub = (IList)activities[s];
					foreach(ActivityDto dto in sub) {
						list.Add(dto);
					}
				}
			}
			// Reversal puts the last collected activity first.
			return Reverse(list);
		}

		/// <summary>
		/// Appends to the list for the activity's Date, creating and storing that list on first
		/// use.
		/// </summary>
		public static IList AddActivity(ActivityDto dto) {
			IList l = null;

			string s = dto.Date;

			if (activities.Contains(s)) {
				l = (IList)activities[s];
				l.Add(dto);
			}
			else {
				l = new ArrayList();
				l.Add(dto);
				activities.Add(s, l);
			}
			return l;
		}

		private static IList Reverse(IList list) {
			IList ret = new ArrayList();
		
			for(int i = list.Count-1; i >= 0; i--) {
				ret.Add(list[i]);
			}
			return ret;
		}


	}
}
