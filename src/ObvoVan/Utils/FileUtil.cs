using System;

namespace ObvoVan.Utils
{
	/// <summary>
	/// The name and extension of a file path written with either separator.
	/// </summary>
	public class FileUtil
	{
		private string path;

		public FileUtil(string path)
		{
			this.path = path;
		}

		/// <summary>
		/// The file name: "records\art\logo.png" gives "logo.png".
		/// </summary>
		public string GetName()
		{
			return path.Substring(path.LastIndexOfAny(new char[] {'\\', '/'}) + 1);
		}

		/// <summary>
		/// The extension without its dot: "logo.png" gives "png"; none gives "".
		/// </summary>
		public string getExtension()
		{
			string name = GetName();
			int dot = name.LastIndexOf('.');
			if(dot < 0)
			{
				return "";
			}
			return name.Substring(dot + 1);
		}
	}
}
