/*
 * Overwrites resources\db\print-margin.xml beside the exe with a single pm element holding the
 * five margin values, the form PrintMarginParser reads back.
 */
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
            FileInfo file = new FileInfo(DirInfo.GetExePath() + @"resources\db\print-margin.xml");
            StreamWriter sw = file.CreateText();

            sw.WriteLine("<profit-margin>");
            // All five attributes are always written, each with its default ToString.
            sw.WriteLine("<pm materials=\"" + dto.Materials + "\" setup=\"" + dto.Setup + 
                "\" down-time=\"" + dto.DownTime + "\" production=\"" + dto.Production +
                 "\" ink=\"" + dto.Ink + "\" />");
            sw.WriteLine("</profit-margin>");
            sw.Close();

            return true;
        }
    }
}
