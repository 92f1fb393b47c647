/*
 * Holds one payment's amount, method, memo and date, with the date kept as text rather than a
 * parsed value.
 */
namespace ObvoVan.Dto
{
	public class PaymentDto
	{
		private double   amount;
		private string   method;
		private string   date;
		private string   memo;

		public PaymentDto() 
		{
		}
		
		public string   Date { get { return date; } set { date = value; } }
		public double   Amount { get { return amount; } set { amount = value; } }
		public string   Method { get { return method; } set { method = value; } }
		public string   Memo { get { return memo; } set { memo = value; } }
	}
}
