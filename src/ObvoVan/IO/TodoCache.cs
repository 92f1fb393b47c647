using System;
using System.Collections;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	/// <summary>
	/// The open orders of the workflow board (resources\db\todo.xml) and the seven to-do lists
	/// drawn from them.
	/// </summary>
	public class TodoCache
	{
		private static Hashtable todos;

		public TodoCache()
		{
		}

		public static void Cache()
		{
			todos = TodoParser.Parse();
		}

		public static IList GetOne() { return GetList(1); }
		public static IList GetTwo() { return GetList(2); }
		public static IList GetThree() { return GetList(3); }
		public static IList GetFour() { return GetList(4); }
		public static IList GetFive() { return GetList(5); }
		public static IList GetSix() { return GetList(6); }
		public static IList GetSeven() { return GetList(7); }

		/// <summary>
		/// The orders standing on list n (1-7), by order number.
		/// </summary>
		private static IList GetList(int n)
		{
			ArrayList numbers = new ArrayList(todos.Keys);
			numbers.Sort();
			IList list = new ArrayList();
			foreach(int number in numbers)
			{
				TodoDto dto = (TodoDto)todos[number];
				int[] lists = {dto.One, dto.Two, dto.Three, dto.Four, dto.Five, dto.Six, dto.Seven};
				if(lists[n - 1] != 0)
				{
					list.Add(dto);
				}
			}
			return list;
		}
	}
}
