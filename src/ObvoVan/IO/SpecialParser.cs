/*
 * Reads an XML file of specials into a list of SpecialDto objects built from the op, price and
 * percent attributes of elements. Only elements from the first one named "special" onward are
 * collected, and the reader is closed even when parsing throws.
 */
namespace ObvoVan.IO
{
    using System;
    using System.Collections;
    using System.Xml;
    using ObvoVan.Dto;

    public class SpecialParser
    {
        public static IList Parse(string filename)
        {
            XmlTextReader reader = null;
            IList list = new ArrayList();
            try
            {
                reader = new XmlTextReader(filename);
                // Without a resolver the reader fetches no external resources such as a DTD.
                reader.XmlResolver = null;
                reader.WhitespaceHandling = WhitespaceHandling.None;
                reader.MoveToContent();
                bool specialSeen = false;
                // The first Read moves past the root element reached by MoveToContent, so the
                // root's own attributes never yield an entry.
                while (reader.Read())
                {
                    XmlNodeType nodeType = reader.NodeType;
                    if (nodeType == XmlNodeType.Element)
                    {
                        if (reader.Name.Equals("special"))
                        {
                            specialSeen = true;
                        }
                        // Missing attributes leave op 0, price 0.0 and percent null. A value that
                        // int.Parse or double.Parse rejects throws out of Parse.
                        int op = 0;
                        double price = 0.0;
                        string percent = null;
                        while (reader.MoveToNextAttribute())
                        {
                            if (reader.Name.Equals("op"))
                            {
                                op = int.Parse(reader.Value.Trim());
                            }
                            if (reader.Name.Equals("price"))
                            {
                                price = double.Parse(reader.Value.Trim());
                            }
                            if (reader.Name.Equals("percent"))
                            {
                                percent = reader.Value.Trim();
                            }
                        }
                        if (specialSeen)
                        {
                            SpecialDto dto = new SpecialDto(op, price, percent);
                            list.Add(dto);
                        }
                    }
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return list;
        }
    }
}
