/*
 * Rewrites resources\db\quote.xml from the table of quote details, one quote element per entry,
 * headed by the company image name and linked to the web quote stylesheet.
 */
using System.IO;
using System.Collections;
using ObvoVan.Utils;
using ObvoVan.Dto;


namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for QuoteDetailWriter.
	/// </summary>
	public class QuoteDetailWriter
	{
		public QuoteDetailWriter()
		{
		}

		public static bool  Write(Hashtable quoteDetails)
		{
			FileInfo file = new FileInfo(DirInfo.GetExePath()+@"resources\db\quote.xml");
			StreamWriter sw = file.CreateText();
			// Values come out in hash order, so quotes are not sorted by number or date.
			IList quoteDetailList = new ArrayList(quoteDetails.Values);

			sw.WriteLine(@"<?xml-stylesheet type=""text/xsl"" href=""../cstyle/quote-web.xsl""?>");
			sw.WriteLine("<details>"); 

			// The company's image name is written once, before any quote.
			sw.WriteLine("<image name=\""+CompanyCache.GetCompany().ImageName+"\" />");
			
			foreach(QuoteDetailDto qd in quoteDetailList)
			{
				// Only the dates, number, net total and export flag are written without XmlFormat.
				sw.WriteLine("<quote date=\""+qd.Date+"\" number=\""+qd.Number+"\" customer=\""+XmlFormat.FormatForOutput(qd.Customer)+"\" jobDate=\""+qd.JobDate+"\" dueDate=\""+qd.DueDate+"\" path=\""+XmlFormat.FormatForOutput(qd.Path)+"\" netTotal=\""+qd.NetTotal+"\" status=\""+XmlFormat.FormatForOutput(qd.Status)+"\" export=\""+qd.Export+"\" memo=\""+XmlFormat.FormatForOutput(qd.Memo)+"\" />");			
			}

			sw.WriteLine("</details>");
			sw.Close();
			// Returns true once the file has been written and closed.
			return true;
		}

	}
}
