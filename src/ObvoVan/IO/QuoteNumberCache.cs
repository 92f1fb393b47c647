/*
 * Reads the current quote number from an XML file under the executable's folder and formats it as
 * a zero-padded string. Increment passes a number to the writer to be stored.
 */
using System.IO;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
    public class QuoteNumberCache
    {
        public QuoteNumberCache()
        {
        }

        public static int GetInt()
        {
            return QuoteNumberParser.Parse(DirInfo.GetExePath() + @"resources\db\quote-number.xml");
        }

        public static string GetQuoteNumber()
        {
            return Pad(GetInt());
        }

        private static string Pad(int num)
        {
            string pad = null;
            string numString = num.ToString();
            int len = numString.Length;
            // The loop adds 7 - len zeros, so 42 becomes "0000042"; a number of seven or more
            // digits gets no padding, because pad stays null and null joins as an empty string.
            for (int i = len; i <= 6; i++)
            {
                pad += '0';
            }
            return (pad + numString);
        }

        public static void Increment(string oldNumber)
        {
            QuoteNumberWriter.Write(oldNumber);
        }
    }
}
