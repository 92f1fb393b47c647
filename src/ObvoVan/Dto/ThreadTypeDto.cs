namespace ObvoVan.Dto
{
	/// <summary>
	/// Summary description for ThreadTypeDto.
	/// </summary>
	public class ThreadTypeDto
	{
		private string threadType;
		
		public ThreadTypeDto(string threadType)
		{
			// Stored exactly as given, with no check.
			this.threadType = threadType;
		}

		public string ThreadType 
		{
			get { return threadType; }
			set { threadType = value; }
		}
	}
}
