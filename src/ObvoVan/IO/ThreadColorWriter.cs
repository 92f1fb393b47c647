/*
 * Overwrites resources\details\emb\threadColor.xml with a thread-color root holding one tc element
 * for each DTO that has a non-blank color, escaped through XmlFormat.FormatForOutput.
 */
using System;
using System.Collections;
using System.IO;
using ObvoVan.Dto;
using ObvoVan.Utils;

namespace ObvoVan.IO
{
    public class ThreadColorWriter
    {
        public ThreadColorWriter()
        {
        }

        public static bool Write(IList dtos)
        {
            FileInfo fileInfo = new FileInfo(ObvoVan.IO.DirInfo.GetExePath() + "resources\\details\\emb\\threadColor.xml");

            StreamWriter sw = fileInfo.CreateText();
            sw.WriteLine("<thread-color>");
            foreach (ThreadColorDto dto in dtos)
            {
                // Whitespace-only colors are skipped, and a null ThreadColor throws
                // NullReferenceException at Trim.
                if (!dto.ThreadColor.Trim().Equals(""))
                {
                    sw.WriteLine("<tc id=\"" + XmlFormat.FormatForOutput(dto.ThreadColor) + "\" />");
                }
            }
            sw.WriteLine("</thread-color>");
            sw.Close();
            return true;
        }
    }
}
