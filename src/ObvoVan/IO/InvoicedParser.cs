/*
 * Reads resources\db\invoiced.xml and returns two counters: index 0 holds the quotes attribute and
 * index 1 the invoiced attribute. Every element after the root is scanned, so a later element
 * carrying either attribute overwrites the earlier value. A counter whose attribute never appears
 * stays 0. The reader is closed in the finally block.
 */
using System;
using System.Xml;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
    public class InvoicedParser
    {
        public InvoicedParser()
        {
        }

        public static int[] Parse()
        {
            XmlTextReader reader = null;
            // Starts as {0, 0}, which is returned as-is for a file with no matching attributes.
            int[] result = new int[2];
            try
            {
                reader = new XmlTextReader(DirInfo.GetExePath() + "resources\\db\\invoiced.xml");
                reader.XmlResolver = null;
                // Skip non significant white space
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // The root is skipped: MoveToContent lands on it and the first Read moves past it,
                // so only its descendants are scanned.
                reader.MoveToContent();
                while (reader.Read())
                {

                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            int quotes = 0;
                            int invoiced = 0;
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name.Equals("quotes"))
                                {
                                    // int.Parse throws FormatException or OverflowException on bad
                                    // input. Trim lets " 12 " parse as 12.
                                    quotes = int.Parse(reader.Value.Trim());
                                    result[0] = quotes;
                                }
                                if (reader.Name.Equals("invoiced"))
                                {
                                    invoiced = int.Parse(reader.Value.Trim());
                                    result[1] = invoiced;
                                }
                            }
                            break;
                    }
                }
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return result;
        }
    }
}
