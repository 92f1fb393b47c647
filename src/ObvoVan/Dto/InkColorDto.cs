/*
 * Wraps a single ink colour name, set by the constructor and changeable through InkColor.
 */
namespace ObvoVan.Dto
{
	public class InkColorDto
	{
		private string inkColor;

		public InkColorDto(string inkColor)
		{
			this.inkColor = inkColor;
		}

		public string InkColor
		{
			get { return inkColor; }
			set { inkColor = value; }
		}
	}
}
