using System;
using System.Xml;
using ObvoVan.Dto;
using System.Collections;

namespace ObvoVan.IO
{
    public class TodoParser
    {
        public TodoParser()
        {


        }

        /// <summary>
        /// Static and stateless: each call reopens and rereads the file and returns a new table. A
        /// missing file, malformed XML, a non-numeric count attribute or a repeated id throws
        /// instead of returning a partial result.
        /// </summary>
        public static  Hashtable Parse()
        {
            XmlTextReader reader = null;      
            Hashtable cache = new Hashtable();   

            try
            {
                reader = new XmlTextReader(DirInfo.GetExePath() + @"resources\db\todo.xml");
                // Setting XmlResolver to null keeps the reader from fetching any external DTD or
                // entity the file refers to.
                reader.XmlResolver = null;
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // MoveToContent stops on the root element, and the first Read in the loop below
                // moves past it, so the root element's own attributes are never looked at.
                reader.MoveToContent();
                // Latches true at the first "invoice" element and is never reset. Elements before
                // it yield nothing, and every element after it, including ones with other names,
                // yields an entry.
                bool invoiceSeen = false;

                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:

                            if (reader.Name.Equals("invoice") == true)
                            {
                                invoiceSeen = true;
                            }                           
                            // Reset for every element, so attributes the element lacks stay null
                            // for the strings and 0 for the seven counts.
                            string id = null;
                            string customer = null;
                            string dueDate = null;
                            int one = 0;
                            int two = 0;
                            int three = 0;
                            int four = 0;
                            int five = 0;
                            int six = 0;
                            int seven = 0;

                            // Attribute names are matched case-sensitively and unknown attributes
                            // are skipped. Each value is trimmed, and the seven counts go through
                            // int.Parse, so an empty or non-numeric value throws FormatException
                            // and ends the whole parse.
                            while (reader.MoveToNextAttribute())
                            {
                                // Read the attributes.
                                if (reader.Name.Equals("id") == true)
                                {
                                    id = reader.Value.Trim();
                                }
                                if (reader.Name.Equals("customer") == true)
                                {
                                    customer = reader.Value.Trim();                                  
                                }
                                if (reader.Name.Equals("dueDate") == true)
                                {
                                    dueDate = reader.Value.Trim();
                                }
                                if (reader.Name.Equals("one") == true)
                                {
                                    one = int.Parse(reader.Value.Trim());
                                }
                                if (reader.Name.Equals("two") == true)
                                {
                                    two = int.Parse(reader.Value.Trim());
                                }
                                if (reader.Name.Equals("three") == true)
                                {
                                    three = int.Parse(reader.Value.Trim());
                                }
                                if (reader.Name.Equals("four") == true)
                                {
                                    four = int.Parse(reader.Value.Trim());
                                }
                                if (reader.Name.Equals("five") == true)
                                {
                                    five = int.Parse(reader.Value.Trim());
                                }
                                if (reader.Name.Equals("six") == true)
                                {
                                    six = int.Parse(reader.Value.Trim());
                                }
                                if (reader.Name.Equals("seven") == true)
                                {
                                    seven = int.Parse(reader.Value.Trim());
                                }
                            }

                            if (invoiceSeen == true)
                            {
                                TodoDto td = new TodoDto();
                                td.Id = id;
                                td.Customer = customer;
                                td.DueDate = dueDate;
                                td.One = one;
                                td.Two = two;
                                td.Three = three;
                                td.Four = four;
                                td.Five = five;
                                td.Six = six;
                                td.Seven = seven;

                                // Only entries not marked Complete are kept. The id is parsed to
                                // an int for the key, so a missing or non-numeric id throws, and a
                                // second element with the same id makes Hashtable.Add throw
                                // ArgumentException.
                                if( !td.Complete )
                                    cache.Add(int.Parse(td.Id),td);
                            }
                        break;                       
                    }
                }
            }
            finally
            {
                // Runs even when parsing throws, so the file handle is released before the
                // exception reaches the caller.
                if (reader != null)
                    reader.Close();
            }
            return cache;
        }

    }
}
