/*
 * Replaces the quote-number XML file beside the executable with a single number element holding
 * the given number plus one.
 */
using System.IO;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for QuoteNumberWriter.
	/// </summary>
	public class QuoteNumberWriter
	{
		public QuoteNumberWriter()
		{
		}
		
		public static bool Write( string oldNumber )
		{
			FileInfo file = new FileInfo( DirInfo.GetExePath() + "resources\\db\\quote-number.xml" );
			
			StreamWriter writer = file.CreateText();
			writer.WriteLine("<quote>" );
						
			// oldNumber must parse as an int; for example "41" writes id="42".
			int num = int.Parse( oldNumber );
			writer.WriteLine("<number id=\"" + ( num + 1 ) + "\" />" );
									
			writer.WriteLine("</quote>" );
			
			writer.Close();
			
			return true;
		}
		
	}
}
