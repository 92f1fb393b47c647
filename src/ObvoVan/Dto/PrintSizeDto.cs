/*
 * Wraps one print size name, given to the constructor and changeable afterwards.
 */
namespace ObvoVan.Dto
{
	public class PrintSizeDto
	{
		private string printSize;

		public PrintSizeDto(string printSize)
		{
			this.printSize = printSize;
		}

		public string PrintSize
		{
			get { return printSize; }
			set { printSize = value; }
		}
	}
}
