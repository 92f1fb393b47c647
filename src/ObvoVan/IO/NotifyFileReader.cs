/*
 * Reads resources\db\notify.txt into one string with "\n" after each line. Returns null for an
 * empty file or one that cannot be opened; if reading fails midway, the lines read so far are
 * returned.
 */
using System;
using System.IO;

namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for NotifyFileReader.
	/// </summary>
	public class NotifyFileReader
	{
		public static string Read()
		{
			String notifyData = null;

			try
			{
				String notifyFile = DirInfo.GetExePath() + "resources\\db\\notify.txt";
				StreamReader reader = File.OpenText(notifyFile);

				String line = null;
				while ((line = reader.ReadLine()) != null)
				{
					notifyData += line + "\n";
				}

				reader.Close();
			}
			catch (System.Exception)
			{
				return notifyData;
			}

			return notifyData;
		}

		public NotifyFileReader()
		{
		}
	}
}
