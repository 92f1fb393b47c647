/*
 * Overwrites favorites.xml in resources\catalog with a favorites root and one favorite element per
 * key. Each key is split by FavoritesCache.ParseKey into style, supplier, color and spc, which are
 * passed through XmlFormat.FormatForOutput before writing.
 */
using System.Collections;
using System.IO;

using ObvoVan.Dto;

namespace ObvoVan.IO
{
	/// <summary>
	/// FavoritesWriter.
	/// </summary>
	public class FavoritesWriter
	{
		public FavoritesWriter()
		{
		}

		public static bool Write(IList favorites)
		{
			FileInfo file = new FileInfo(DirInfo.GetExePath() + "resources\\catalog\\favorites.xml");
			StreamWriter writer = file.CreateText();
			writer.WriteLine("<favorites>");
			foreach(string key in favorites)
			{
				// Indexes 0 to 3 are read, so ParseKey must return at least four parts.
				string[] part = FavoritesCache.ParseKey(key);
				writer.WriteLine(
					"<favorite style=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(part[0]) + "\" supplier=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(part[1])  + "\" color=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(part[2])  
							+ "\" spc=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(part[3])  + "\" />");
			}
			writer.WriteLine("</favorites>");
			writer.Close();
			return true;
		}
	}
}
