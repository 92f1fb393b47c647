using System;
using System.Linq;
using ObvoVan.Dto;
namespace ObvoVan.Dto
{
    /// <summary>
    /// Represent one line item from catalog products
    /// </summary>
    public class CatalogDetailDto
    {
        // style of the line item
        string style;
        // description of the line item
        string description;
        // size of the line item
        string size;
        // color of the line item
        string color;
        // price per case 
        double casePrice;
        // price per dozen
        double dozenPrice;
        // price per item
        double piecePrice;
        /// <summary>
        /// Default constructor
        /// </summary>
        public CatalogDetailDto()
        {
        }
        /// <summary>
        /// Constructor to initlaize values
        /// </summary>
        /// <param name="size"></param>
        /// <param name="color"></param>
        /// <param name="casePrice"></param>
        /// <param name="dozenPrice"></param>
        /// <param name="piecePrice"></param>
        public CatalogDetailDto(string size, string color, double casePrice, double dozenPrice,
            double piecePrice)
        {
            // Style and Description are not set by this constructor and stay null until assigned
            // through their properties; the default constructor also leaves the three prices at 0.
            this.size = size;
            this.color = color;
            this.casePrice = casePrice;
            this.dozenPrice = dozenPrice;
            this.piecePrice = piecePrice;

        }
        /// <summary>
        /// style of the line item
        /// </summary>
        public string Style
        {
            get { return style; }
            set { style = value; }
        }
        /// <summary>
        /// Description of the line item
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// Size att
        /// </summary>
        public string Size
        {
            get { return size; }
            set { size = value; }
        }
        /// <summary>
        /// color of the line item
        /// </summary>
        public string Color
        {
            get { return color; }
            set { color = value; }
        }
        /// <summary>
        /// price per case
        /// </summary>
        public double CasePrice
        {
            // Prices are stored as double, so sums of them can carry binary rounding; for example,
            // 0.1 + 0.2 gives 0.30000000000000004.
            get { return casePrice; }
            set { casePrice = value; }
        }
        /// <summary>
        /// price per dozen
        /// </summary>
        public double DozenPrice
        {
            get { return dozenPrice; }
            set { dozenPrice = value; }
        }
        /// <summary>
        /// price per each
        /// </summary>
        public double PiecePrice
        {
            get { return piecePrice; }
            set { piecePrice = value; }
        }
        /// <summary>
        /// Returns the price according to given pricingModel i.e. case, dozen, otherwise each
        /// </summary>
        /// <param name="selectedPricing">price to return</param>
        /// <returns></returns>
        public double GetPrice(string selectedPricing)
        {
            // Matching is exact and case-sensitive, so "Case" or "DOZEN" falls through to the
            // per-piece price, as does any unrecognised or empty string. A null argument throws
            // NullReferenceException here because Equals is called on it.
            if (selectedPricing.Equals("case"))
                return CasePrice;
            else if (selectedPricing.Equals("dozen"))
                return DozenPrice;
            else
                return PiecePrice;
        }
    }
}
