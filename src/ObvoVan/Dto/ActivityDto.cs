/*
 * Holds one calendar activity's values in private fields, each behind a plain get/set property
 * with no checks or derived values. Nothing here keeps the text Date, Day and Time in step with
 * the numeric Year, Month, Daay, Hour and Minute parts.
 */
namespace ObvoVan.Dto
{
	/// <summary>
	/// One calendar activity; Date is the day key the cache groups activities by.
	/// </summary>
	public class ActivityDto
	{
		private string date;
		private string day;
		private string time;
		private string notification;
		private string contact;
		private string description;
		/// <summary>
		/// The constructor assigns nothing, so numeric parts stay 0, strings stay null and Notify
		/// stays false until set.
		/// </summary>
		private int year;
		private int month;
		private int daay;
		private int hour;
		private int minute;
		/// <summary>
		/// Notify and Notification are stored independently; setting one never changes the other.
		/// </summary>
		private bool notify;

		public ActivityDto()
		{
		}

		public string Date { get { return date; } set { date = value; } }
		public string Day { get { return day; } set { day = value; } }
		public string Time { get { return time; } set { time = value; } }
		public string Notification { get { return notification; } set { notification = value; } }
		public string Contact { get { return contact; } set { contact = value; } }
		public string Description { get { return description; } set { description = value; } }
		public int Year { get { return year; } set { year = value; } }
		public int Month { get { return month; } set { month = value; } }
		public int Daay { get { return daay; } set { daay = value; } }
		public int Hour { get { return hour; } set { hour = value; } }
		public int Minute { get { return minute; } set { minute = value; } }
		public bool Notify { get { return notify; } set { notify = value; } }
	}
}
