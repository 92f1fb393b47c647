/*
 * Writes each archive record as a self-closing arch element into an archive.xml file under the
 * executable's path, replacing any existing file; only the path value is passed through XmlFormat.
 */
using System.IO;
using System.Collections;
using ObvoVan.Dto;
using ObvoVan.Utils;

namespace ObvoVan.IO
{
	public class ArchiveWriter
	{
		public ArchiveWriter()
		{
		}

		public static bool Write(IList archives)
		{
			FileInfo file = new FileInfo(DirInfo.GetExePath() +@"resources\db\archive\archive.xml");
			StreamWriter writer = file.CreateText();
			writer.WriteLine("<archive>");
			foreach (ArchiveDto dto in archives)
			{
				writer.WriteLine("<arch id=\"" + dto.Id + "\" date=\"" + dto.Date + "\" path=\"" + XmlFormat.FormatForOutput(dto.Path) + "\" />");
			}
			writer.WriteLine("</archive>");
			writer.Close();
			// Returns true on every normal exit; a failure shows up as an exception instead.
			return true;
		}
	}
}
