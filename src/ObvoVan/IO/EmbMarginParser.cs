/*
 * Reads emb-margin.xml from resources\db under the executable's folder and turns a pm element's
 * numeric attributes into an EmbMarginDto. Every element after the root is visited, and each one's
 * materials, setup, down-time, production and ink attributes are read into locals. Once a pm
 * element has been seen, that element and every later element build a fresh DTO that replaces the
 * previous result. The method returns null when no pm element exists. The reader is closed in the
 * finally block, and a missing file or bad number escapes as an exception.
 */
using System;
using System.Xml;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
    public class EmbMarginParser
    {
        public EmbMarginParser()
        {
        }

        public static EmbMarginDto Parse()
        {
            XmlTextReader reader = null;
            EmbMarginDto result = null;

            try
            {
                reader = new XmlTextReader(DirInfo.GetExePath() + "resources\\db\\emb-margin.xml");
                // A null resolver stops the reader from fetching external resources such as a
                // referenced DTD.
                reader.XmlResolver = null;
                // Skip non significant white space
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // MoveToContent stops on the root element, and the first Read then moves past it,
                // so the root's own attributes are never read.
                reader.MoveToContent();
                // Never reset, so after a pm element every following element also overwrites
                // result, with absent attributes as 0.0.
                bool isPmElement = false;
                while (reader.Read())
                {

                    switch (reader.NodeType)
                    {

                        case XmlNodeType.Element:
                            if (reader.Name.Equals("pm"))
                            {
                                isPmElement = true;
                            }
                            // Reset for each element, so an attribute missing from this element
                            // reads as 0.0 rather than a value carried over from the previous one.
                            double materials = 0.0;
                            double setup = 0.0;
                            double downTime = 0.0;
                            double production = 0.0;
                            double ink = 0.0;
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name.Equals("materials"))
                                {
                                    // double.Parse uses the current culture and throws
                                    // FormatException on non-numeric text. Trim lets padded values
                                    // such as " 0.3 " parse.
                                    materials = double.Parse(reader.Value.Trim());
                                }
                                if (reader.Name.Equals("setup"))
                                {
                                    setup = double.Parse(reader.Value.Trim());
                                }
                                if (reader.Name.Equals("down-time"))
                                {
                                    downTime = double.Parse(reader.Value.Trim());
                                }
                                if (reader.Name.Equals("production"))
                                {
                                    production = double.Parse(reader.Value.Trim());
                                }
                                if (reader.Name.Equals("ink"))
                                {
                                    ink = double.Parse(reader.Value.Trim());
                                }
                            }
                            // Example: <pm materials="0.3" setup="5"/> yields Materials 0.3, Setup
                            // 5, and DownTime, Production and Ink 0.
                            if (isPmElement)
                            {                               
                                result = new EmbMarginDto();
                                result.Materials = materials;
                                result.Setup = setup;
                                result.DownTime = downTime;
                                result.Production = production;
                                result.Ink = ink;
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
