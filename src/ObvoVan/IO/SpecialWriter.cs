/*
 * Overwrites special.xml in resources\markup with a specials root and one special element per
 * SpecialDto, writing Op, Price and Percent through string concatenation.
 */
using System.Collections;
using System.IO;

using ObvoVan.Dto;

namespace ObvoVan.IO
{
	/// <summary>
	/// SpecialWriter.
	/// </summary>
	public class SpecialWriter
	{
		public SpecialWriter()
		{
		}

		public static bool Write(IList specials)
		{
			FileInfo file = new FileInfo(DirInfo.GetExePath() + "resources\\markup\\special.xml");
			StreamWriter writer = file.CreateText();
			writer.WriteLine("<specials>");
			// Each item is cast to SpecialDto, so any other type throws.
			foreach(SpecialDto dto in specials)
			{
				writer.WriteLine("<special op=\"" + dto.Op  + "\" price=\"" + dto.Price + "\" percent=\"" + dto.Percent + "\" />");
			}
			writer.WriteLine("</specials>");
			writer.Close();
			return true;
		}
	}
}
