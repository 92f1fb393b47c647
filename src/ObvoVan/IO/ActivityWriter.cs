/*
 * Saves a list of activities as XML to resources\db\activity.xml under the program's folder,
 * replacing any existing file. Each item becomes one self-closing actv element of attributes, and
 * the method returns true once the closing tag is written.
 */
using System.IO;
using System.Windows.Forms;
using ObvoVan.Model;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	public class ActivityWriter
	{
		public ActivityWriter()
		{
		}

		public static bool   Write(System.Collections.IList activities)
		{
			FileInfo t = new FileInfo(DirInfo.GetExePath() + @"resources\db\activity.xml");
			StreamWriter sr = t.CreateText();

			// The finally closes the file even when an item is not an ActivityDto and the cast in
			// the loop throws.
			try
			{
				sr.WriteLine("<activity>");		//open tag
				foreach (ActivityDto dto in activities)
				{
					// Day, time, notification, contact and description pass through
					// XmlFormat.FormatForOutput; the other fields are written in their plain
					// string form.
					sr.WriteLine("<actv date=\""           + dto.Date + 
						"\" day=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(dto.Day) +
						"\" time=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(dto.Time) +
						"\" notify=\"" + dto.Notify +
						"\" year=\"" + dto.Year +
						"\" month=\"" + dto.Month +					
						"\" daay=\"" + dto.Daay +
						"\" hour=\"" + dto.Hour +
						"\" minute=\"" + dto.Minute +
						"\" notification=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(dto.Notification) +
						"\" contact=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(dto.Contact) +
						"\" description=\"" + ObvoVan.Utils.XmlFormat.FormatForOutput(dto.Description) +
						"\" />");
				}

				sr.WriteLine("</activity>");
			}
			finally
			{
				sr.Close();
			}
          

			return (true);
		}
	}
}
