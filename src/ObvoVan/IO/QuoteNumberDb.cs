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
            int num = QuoteNumberParser.Parse(DirInfo.GetExePath() + @"resources\db\quote-number.xml");
            return num;
        }

        public static string GetQuoteNumber()
        {
            return Pad(GetInt());
        }

        /// <summary>
        /// Adds one zero for each position from the digit count up to 6, so numbers of up to six
        /// digits come out seven characters long. For example, 42 becomes "0000042".
        /// </summary>
        private static string Pad(int num)
        {
            string pad = null;
            string numString = num.ToString();
            int len = numString.Length;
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

    public class PrintMarginWriter
    {
        public PrintMarginWriter()
        {
        }

        public static bool Write(PrintMarginDto dto)
        {
            // CreateText overwrites the file each time. Values are concatenated into the
            // attributes without any escaping.
            FileInfo fi1 = new FileInfo(DirInfo.GetExePath() + @"resources\db\print-margin.xml");
            StreamWriter sw1 = fi1.CreateText();

            sw1.WriteLine("<profit-margin>");
            sw1.WriteLine("<pm materials=\"" + dto.Materials + "\" setup=\"" + dto.Setup + 
                "\" down-time=\"" + dto.DownTime + "\" production=\"" + dto.Production +
                 "\" ink=\"" + dto.Ink + "\" />");
            sw1.WriteLine("</profit-margin>");
            sw1.Close();

            return true;
        }
    }
}
