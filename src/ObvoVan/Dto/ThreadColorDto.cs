/*
 * Wraps one thread colour name, given to the constructor and changeable through ThreadColor.
 */
namespace ObvoVan.Dto
{
	public class ThreadColorDto
	{
		private string threadColor;

		public ThreadColorDto(string threadColor)
		{
			this.threadColor = threadColor;
		}

		public string ThreadColor
		{
			get { return threadColor; }
			set { threadColor = value; }
		}
	}
}
