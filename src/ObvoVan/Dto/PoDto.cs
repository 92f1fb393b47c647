/*
 * Mutable pair of a supplier and an order number, with plain get/set properties and no checks.
 */
namespace ObvoVan.Dto
{
	public class PoDto
	{
		private string supplier;
		private string orderNumber;

		public PoDto()
		{
		}

		public string Supplier { get { return supplier; } set { supplier = value; } }
		public string OrderNumber { get { return orderNumber; } set { orderNumber = value; } }
	}
}
