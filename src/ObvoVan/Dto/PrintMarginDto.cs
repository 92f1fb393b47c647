namespace ObvoVan.Dto
{
	/// <summary>
	/// The shop's own costs of a print job, kept in resources\db\print-margin.xml: Setup and
	/// DownTime per colour (one screen each), Materials and Production per piece, and Ink per
	/// colour on each piece.
	/// </summary>
	public class PrintMarginDto
	{
		private double materials;
		private double setup;
		private double downTime;
		private double production;
		private double ink;

		public PrintMarginDto()
		{
		}

		public double Materials { get { return materials; } set { materials = value; } }
		public double Setup { get { return setup; } set { setup = value; } }
		public double DownTime { get { return downTime; } set { downTime = value; } }
		public double Production { get { return production; } set { production = value; } }
		public double Ink { get { return ink; } set { ink = value; } }

		/// <summary>
		/// The cost of decorating qty pieces with the given number of colours. For example,
		/// setup 10, down-time 5, materials 0.5, production 1 and ink 0.25 give, for 12 pieces
		/// in 2 colours, 2 x 15 + 12 x (1.5 + 0.5) = 54.
		/// </summary>
		public double Calculate(int qty, int colors)
		{
			return (setup + downTime) * colors + qty * (materials + production + ink * colors);
		}
	}
}
