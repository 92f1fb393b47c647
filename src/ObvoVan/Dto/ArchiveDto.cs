namespace ObvoVan.Dto
{

	/* CLASS ArchiveDto: The object mirrors the Archive table in the database where 
	 * the restore path will be a button to send the user to the archive restore process.
	*/ 
	public class ArchiveDto
	{
		private string date;
		private string path;
		private int id;

		public ArchiveDto()
		{
		}
		
		public int Id // Get or set the sql primary key.
		{
			// It stays 0 until assigned.
			get {return id;}
			set {id = value;}
		}
		public string Restore { //Will always be  button for restore process.
			// This is read-only, so every archive row shows the same label and it holds no
			// per-archive data.
			get { return "Restore";}
		}
		public string Date { // Get or set the date the archive was taken.
			get {return date;}
			set {date = value;}
		}
		public string Path { // Get or set the path of the designated archive.
			get {return path;}
			set {path = value;}
		}

	}
}
