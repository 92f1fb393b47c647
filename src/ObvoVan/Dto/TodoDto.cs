namespace ObvoVan.Dto
{
	/// <summary>
	/// An order on the workflow board. One to Seven tell whether it stands on each of the seven
	/// to-do lists (0 = not on it).
	/// </summary>
	public class TodoDto
	{
		private string id;
		private string customer;
		private string dueDate;
		private int one;
		private int two;
		private int three;
		private int four;
		private int five;
		private int six;
		private int seven;

		public TodoDto()
		{
		}

		public string Id { get { return id; } set { id = value; } }
		public string Customer { get { return customer; } set { customer = value; } }
		public string DueDate { get { return dueDate; } set { dueDate = value; } }
		public int One { get { return one; } set { one = value; } }
		public int Two { get { return two; } set { two = value; } }
		public int Three { get { return three; } set { three = value; } }
		public int Four { get { return four; } set { four = value; } }
		public int Five { get { return five; } set { five = value; } }
		public int Six { get { return six; } set { six = value; } }
		public int Seven { get { return seven; } set { seven = value; } }

		/// <summary>
		/// Complete when the order stands on none of the lists.
		/// </summary>
		public bool Complete
		{
			get { return one == 0 && two == 0 && three == 0 && four == 0 && five == 0 && six == 0 && seven == 0; }
		}
	}
}
