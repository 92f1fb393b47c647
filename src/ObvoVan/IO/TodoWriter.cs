using System.IO;
using System.Collections;
using ObvoVan.Dto;
using ObvoVan.Utils;

namespace ObvoVan.IO
{
    public class TodoWriter
    {
        public TodoWriter()
        {
        }

        /// <summary>
        /// Write the given todos that are in a list of TodoDtos
        /// </summary>
        /// <param name="todos">List of TodoDtos to write</param>
        /// <returns>Always true</returns>
        public static bool Write(IList todos)
        {
            FileInfo file = new FileInfo(DirInfo.GetExePath() + @"resources\db\todo.xml");
            StreamWriter writer = file.CreateText();

            // Beginning of the todo XML
            writer.WriteLine("<todo>");

            /*
             * for each dto, print it out
             */
            foreach(TodoDto dto in todos)
            {
                // Only Customer goes through XmlFormat.FormatForOutput. The other values are
                // written into the attributes exactly as they convert to text.
                writer.WriteLine("<invoice id=\"" + dto.Id +
                    "\" customer=\"" + XmlFormat.FormatForOutput(dto.Customer) +
                    "\" dueDate=\"" + dto.DueDate +
                    "\" one=\"" + dto.One +
                    "\" two=\"" + dto.Two +
                    "\" three=\"" + dto.Three +
                    "\" four=\"" + dto.Four +
                    "\" five=\"" + dto.Five +
                    "\" six=\"" + dto.Six +
                    "\" seven=\"" + dto.Seven +
                    "\" />");
            }
            // If an exception occurs earlier, execution never reaches Close, so false is never
            // returned. Failures surface as exceptions rather than through the return value.
            writer.WriteLine("</todo>");
            writer.Close();
            return true;
        }
    }
}
