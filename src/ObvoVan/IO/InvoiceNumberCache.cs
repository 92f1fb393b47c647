/*
 * Reads the invoice number from an XML file beside the executable, returns it zero-padded, and
 * passes an old number to a writer for incrementing.
 */
using System;

namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for InvoiceNumberCache.
	/// </summary>
	public class InvoiceNumberCache
	{
		public InvoiceNumberCache()
		{
		}
		public static int GetInt()
		{
			return InvoiceNumberParser.Parse( 
				DirInfo.GetExePath() + 
				"resources\\db\\invoice-number.xml" );
		}

		public static String GetInvoiceNumber()
		{
			return Pad( GetInt() );
		}

		private static String Pad( int num)
		{
			String str = null;
			String strNum = num.ToString();
			// Pads to seven characters: 42 gets five zeros and becomes 0000042, while seven or
			// more digits get no zeros.
			for( int i =strNum.Length; i <= 6; i++) 
			{
				str += "0";
			}
			return str + strNum;			
		}
				
		public static void Increment( string oldNumber )
		{
			InvoiceNumberWriter.Write( oldNumber );
		}
	}
}
