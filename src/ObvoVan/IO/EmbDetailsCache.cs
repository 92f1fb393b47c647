/*
 * Loads the thread color and thread type lists from two XML resource files under the executable's
 * directory, sorts each, and keeps both in one static table that every getter reads. Cache must
 * run before any getter, because the table is null until it does. The DTO getters wrap each cached
 * name in a new DTO on every call, so callers never share DTO instances.
 */
using System;
using System.Collections;


using ObvoVan.Utils;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
    /// <summary>
    /// Caches the embroidery thread colors and thread types.
    /// </summary>
    public class EmbDetailsCache
    {
        private static Hashtable embDetails;

        public EmbDetailsCache()
        {
        }

        public static void Cache()
        {
            // A new table is built on each call, so calling Cache again drops the old lists
            // instead of making the Add calls below fail on duplicate keys.
            embDetails = new Hashtable();

            ArrayList threadColors = (ArrayList)ThreadColorParser.Parse(DirInfo.GetExePath() + "resources\\details\\emb\\threadColor.xml");
            threadColors.Sort();
            embDetails.Add("threadColors", threadColors);

            ArrayList threadTypes = (ArrayList)ThreadTypeParser.Parse(DirInfo.GetExePath() + "resources\\details\\emb\\threadType.xml");
            threadTypes.Sort();
            embDetails.Add("threadTypes", threadTypes);
        }

        public static IList GetThreadColors()
        {
            return (IList)embDetails["threadColors"];
        }

        public static IList GetThreadTypes()
        {
            return (IList)embDetails["threadTypes"];
        }

        public static IList GetThreadColorDtos()
        {
            IList dtos = new ArrayList();
            ThreadColorDto dto;
            // The loop variable is typed string, so any cached entry that is not a string throws
            // InvalidCastException here.
            foreach (string name in GetThreadColors())
            {
                dto = new ThreadColorDto(name);
                dtos.Add(dto);
            }
            return dtos;
        }

        public static IList GetThreadTypeDtos()
        {
            IList dtos = new ArrayList();
            ThreadTypeDto dto;
            foreach (string name in GetThreadTypes())
            {
                dto = new ThreadTypeDto(name);
                dtos.Add(dto);
            }
            return dtos;
        }
    }
}
