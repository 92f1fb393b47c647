using System.IO;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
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
