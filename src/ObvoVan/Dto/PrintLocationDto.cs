/*
 * Wraps one print location name, given to the constructor and changeable through PrintLocation.
 */
namespace ObvoVan.Dto
{
	public class PrintLocationDto
	{
		private string printLocation;

		public PrintLocationDto(string printLocation)
		{
			this.printLocation = printLocation;
		}

		public string PrintLocation
		{
			get { return printLocation; }
			set { printLocation = value; }
		}
	}
}
