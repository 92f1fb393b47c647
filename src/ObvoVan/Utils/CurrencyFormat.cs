using System;

namespace ObvoVan.Utils
{
	/// <summary>
	/// Money values: rounded to cents, as plain numbers or as dollar text.
	/// </summary>
	public class CurrencyFormat
	{
		/// <summary>
		/// Rounds to cents; 12.345 gives 12.35.
		/// </summary>
		public static double StripDollarSign(double value)
		{
			return Math.Round(value, 2, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// The value in cents as a plain number, with no dollar sign: 1234.5 gives "1234.50".
		/// </summary>
		public static string StripDollarSignStr(double value)
		{
			return StripDollarSign(value).ToString("0.00");
		}

		/// <summary>
		/// The value as dollar text: 1234.5 gives "$1234.50".
		/// </summary>
		public static string Format(double value)
		{
			return "$" + StripDollarSignStr(value);
		}
	}
}
