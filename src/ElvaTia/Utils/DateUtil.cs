/*
 * Formats dates as MM-DD-YYYY strings, either from a YYYYMMDD value or, through GetNow, from
 * today's date.
 */
using System;
using System.Windows.Forms;

namespace ElvaTia.Utils
{
	/// <summary>
	/// Summary description for DateUtil.
	/// </summary>
	public class DateUtil
	{
		public static string PadDate(string date)
		{
			if (date.Length == 1)
			{
				date = "0" + date;
			}

			return date;
		}

		/// <summary>
		/// Reads fixed positions: four year characters, then two month characters, with the rest
		/// taken as the day. Input shorter than six characters throws.
		/// </summary>
		public static string Normalize(string str)
		{
			String year = str.Substring(0, 4);
			String month = str.Substring(4, 2);
			String day = str.Substring(6);

			return month + "-" + day + "-" + year; 
		}

		public static string Normalize(int i)
		{
			return Normalize("" + i);
		}

		public static string GetNow()
		{
			DateTimePicker picker = new DateTimePicker();
			// Month and day are padded to two digits so that Normalize's fixed offsets stay
			// aligned.
			String now = "" + picker.Value.Year 
						+ PadDate("" + picker.Value.Month)
						+ PadDate("" + picker.Value.Day);

			return Normalize(now);					
		}
	}
}
