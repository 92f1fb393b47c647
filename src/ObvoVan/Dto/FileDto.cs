namespace ObvoVan.Dto
{
	/// <summary>
	/// Plain holder pairing a view value with a path; neither is checked or normalised here.
	/// </summary>
	public class FileDto
	{
		private string _view;
		private string _path;
		public FileDto()
		{}
		/// <summary>
		/// property view (string)
		/// </summary>
		public string View
		{
			get
			{
				return this._view;
			}
			set
			{
				this._view = value;
			}
		}

		/// <summary>
		/// property path (string)
		/// </summary>
		public string Path
		{
			get
			{
				return this._path;
			}
			set
			{
				this._path = value;
			}
		}
	}
}
