/*
 * Holds the settings for one price list entry as a mutable data carrier: style, description and
 * pricing text, a nested CatalogItemDto, PrintMatrix and EmbMatrix text, color and thread counts,
 * and four flags. Every property reads and writes its backing field directly, with no checks or
 * conversion, so any value, including null, passes through unchanged.
 */
namespace ObvoVan.Dto
{
    public class PricelistDto
    {
        string style;
        string description;
        string pricing;
        CatalogItemDto dto;
        string printMatrix;
        string embMatrix;
        /// <summary>
        /// Colors and ThreadCount accept any int, including zero or negative values, because no
        /// range is enforced here.
        /// </summary>
        int colors;
        int threadCount;
        bool addPrint;
        bool addEmb;
        bool matrixOnly;
        bool addHeader;

        /// <summary>
        /// Assigns nothing, so until set the strings and Dto are null, both counts are 0 and all
        /// four flags are false.
        /// </summary>
        public PricelistDto()
        {

        }

        public string EmbMatrix
        {
            get { return embMatrix; }
            set { embMatrix = value; }
        }

        public string PrintMatrix
        {
            get { return printMatrix; }
            set { printMatrix = value; }
        }

        public int ThreadCount
        {
            get { return threadCount; }
            set { threadCount = value; }
        }

        public int Colors
        {
            get { return colors; }
            set { colors = value; }
        }

        public bool AddHeader
        {
            get { return addHeader; }
            set { addHeader = value; }
        }
        public bool AddPrint
        {
            get { return addPrint; }
            set { addPrint = value; }
        }

        public bool AddEmb
        {
            get { return addEmb; }
            set { addEmb = value; }
        }

        public bool MatrixOnly
        {
            get { return matrixOnly; }
            set { matrixOnly = value; }
        }

        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string Pricing
        {
            get { return pricing; }
            set { pricing = value; }
        }

        public CatalogItemDto Dto
        {
            get { return dto; }
            set { dto = value; }
        }
    }
}
