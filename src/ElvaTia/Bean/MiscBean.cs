namespace ElvaTia.Bean
{
	/// <summary>
	/// Summary description for MiscBean.
	/// </summary>
	/// Bean used to hold data about extra charges to add to an order
	internal class MiscBean
	{

		/// <summary>
		/// Id of misc charge 
		/// </summary>
		private string	id;
		/// <summary>
		/// price of misc charge
		/// </summary>
		private double price;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public MiscBean()
		{
		}

		/// <summary>
		/// Holds the charge's id exactly as given; no check is made on its form.
		/// </summary>
		public string Id
		{
			get {return id;}
			set	{id = value;}
		}
	
		/// <summary>
		/// Price of the extra charge, kept as a plain double with no rounding.
		/// </summary>
		public double Price
		{
			get {return price;}			
			set	{price=value;}
		}

	}
}
