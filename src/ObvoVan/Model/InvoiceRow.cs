/*
 * Holds one invoice line as a typed DataRow and prices it. Text columns carry the line's style,
 * colour and per-size quantities, while the catalog price of each size slot, the print styles and
 * several override flags live in fields outside the row's columns. Each pricing path (catalog
 * garments, manual lines, print, embroidery and other charges) writes PiecePrice, ExtendedPrice
 * and often TotalQty back into the row. The paths read shared state from the owning InvoiceModel,
 * such as Complexity, the invoice-wide style list and the invoice's total quantity, and look
 * prices up in static caches. Catalog pricing needs the size price objects and the catalog item
 * set beforehand, and it rewrites Markup, the special flag and the price objects of unused sizes
 * as it runs.
 */
namespace ObvoVan.Model
{
    using System;
    using System.Collections;
    using System.Data;
    using ObvoVan.Dto;
    using ObvoVan.IO;
    using ObvoVan.Utils;

    public class InvoiceRow : ContextDataRow
    {
        private InvoiceTable invoiceTable;
        private CatalogItemDto catalogItemDto;
        /// <summary>
        /// Catalog price object for each size slot, held in fields rather than columns.
        /// GetSelectedQty and the two Clear methods replace them with zero-price objects. The
        /// catalog pricing methods call GetPrice on them without a null check, so each must be set
        /// before pricing.
        /// </summary>
        private CatalogDetailDto xsPrice;
        private CatalogDetailDto smPrice;
        private CatalogDetailDto medPrice;
        private CatalogDetailDto lrgPrice;
        private CatalogDetailDto xlPrice;
        private CatalogDetailDto xxlPrice;
        private CatalogDetailDto xxxlPrice;
        private CatalogDetailDto xxxxlPrice;
        private CatalogDetailDto xxxxxlPrice;
        private CatalogDetailDto otherPrice;
        private CustomColor[] customColors;
        private ColorChooserModel colorChoosermodel;
        private string specificColor;
        /// <summary>
        /// Override flags. CustomMarkup makes CalcPiecePrice take the Markup text as is, and
        /// customPiecePrice keeps the stored PiecePrice as the base. customPrintPrice and
        /// customEmbPrice keep PiecePrice and only refresh the quantity. customConfigQty takes the
        /// print or embroidery quantity from OtherQty and leaves OtherQty out of GetQty and
        /// GetSelectedQty.
        /// </summary>
        private bool customMarkup;
        private bool customPiecePrice;
        private bool customConfigQty;
        private bool customPrintPrice;
        private bool customEmbPrice;
        private string supplier;
        private InvoiceModel im;
        /// <summary>
        /// PrintStyle objects for this line. When null, the style quantity is 0 and
        /// ReconfigureCustomStyleQtys adds nothing.
        /// </summary>
        private IList selectedStyles;
        private string position;
        private string printSize;
        private string imagePath;
        private int imagePosition;
        /// <summary>
        /// Set by CalcPiecePrice when a special's percent replaced the markup, and cleared there
        /// otherwise.
        /// </summary>
        private bool isSpecial;
        private bool addToCart;
        private string orderNumber;
        private bool addedToInv;
        private bool isManual;

        /// <summary>
        /// The casts throw InvalidCastException unless the row belongs to an InvoiceTable inside an
        /// InvoiceModel. The model kept in im supplies Complexity, TotalInvCount, the invoice-wide
        /// style list and the total quantity to the pricing methods.
        /// </summary>
        internal InvoiceRow(DataRowBuilder rb) : base(rb)
        {
            this.invoiceTable = (InvoiceTable) base.Table;
            this.im = (InvoiceModel) this.invoiceTable.DataSet;
        }

        public void SetCatalogItemDto(CatalogItemDto catalogItemDto)
        {
            this.catalogItemDto = catalogItemDto;
        }

        public CatalogItemDto GetCatalogItemDto()
        {
            return this.catalogItemDto;
        }

        public CustomColor[] CustomColor
        {
            get
            {
                return this.customColors;
            }
            set
            {
                this.customColors = value;
            }
        }

        public ColorChooserModel ChooserModel
        {
            get
            {
                return this.colorChoosermodel;
            }
            set
            {
                this.colorChoosermodel = value;
            }
        }

        public IList SelectedStyles
        {
            get
            {
                return this.selectedStyles;
            }
            set
            {
                this.selectedStyles = value;
            }
        }

        public string Position
        {
            get
            {
                return this.position;
            }
            set
            {
                this.position = value;
            }
        }

        public string Supplier
        {
            get
            {
                return this.supplier;
            }
            set
            {
                this.supplier = value;
            }
        }

        public string PrintSize
        {
            get
            {
                return this.printSize;
            }
            set
            {
                this.printSize = value;
            }
        }

        public string ImagePath
        {
            get
            {
                return this.imagePath;
            }
            set
            {
                this.imagePath = value;
            }
        }

        public int ImagePosition
        {
            get
            {
                return this.imagePosition;
            }
            set
            {
                this.imagePosition = value;
            }
        }

        public string OrderNumber
        {
            get
            {
                return this.orderNumber;
            }
            set
            {
                this.orderNumber = value;
            }
        }

        /// <summary>
        /// From here on, properties read and write DataRow columns. The casts assume the column
        /// holds a value, because a DBNull fails the cast with InvalidCastException.
        /// </summary>
        public int Id
        {
            get
            {
                return (int) base["Id"];
            }
            set
            {
                base["Id"] = value;
            }
        }

        public string Type
        {
            get
            {
                return (string) base["Type"];
            }
            set
            {
                base["Type"] = value;
            }
        }

        public string Link
        {
            get
            {
                return (string) base["Link"];
            }
            set
            {
                base["Link"] = value;
            }
        }

        public string Style
        {
            get
            {
                return (string) base["Style"];
            }
            set
            {
                base["Style"] = value;
            }
        }

        public string Description
        {
            get
            {
                return (string) base["Description"];
            }
            set
            {
                base["Description"] = value;
            }
        }

        /// <summary>
        /// Color's meaning depends on the path. Print pricing reads the number before the first
        /// space as a colour count, while embroidery pricing parses the whole text as a number.
        /// </summary>
        public string Color
        {
            get
            {
                return (string) base["Color"];
            }
            set
            {
                base["Color"] = value;
            }
        }

        /// <summary>
        /// Size quantities are stored as text. An empty string means the size is not on the line,
        /// and the pricing methods int.Parse any other value, so non-numeric text throws
        /// FormatException.
        /// </summary>
        public string XS
        {
            get
            {
                return (string) base["XS"];
            }
            set
            {
                base["XS"] = value;
            }
        }

        public string S
        {
            get
            {
                return (string) base["S"];
            }
            set
            {
                base["S"] = value;
            }
        }

        public string M
        {
            get
            {
                return (string) base["M"];
            }
            set
            {
                base["M"] = value;
            }
        }

        public string L
        {
            get
            {
                return (string) base["L"];
            }
            set
            {
                base["L"] = value;
            }
        }

        public string XL
        {
            get
            {
                return (string) base["XL"];
            }
            set
            {
                base["XL"] = value;
            }
        }

        /// <summary>
        /// The 2XL to 5XL properties map to columns named "2XL" to "5XL".
        /// </summary>
        public string XXL
        {
            get
            {
                return (string) base["2XL"];
            }
            set
            {
                base["2XL"] = value;
            }
        }

        public string XXXL
        {
            get
            {
                return (string) base["3XL"];
            }
            set
            {
                base["3XL"] = value;
            }
        }

        public string XXXXL
        {
            get
            {
                return (string) base["4XL"];
            }
            set
            {
                base["4XL"] = value;
            }
        }

        public string XXXXXL
        {
            get
            {
                return (string) base["5XL"];
            }
            set
            {
                base["5XL"] = value;
            }
        }

        /// <summary>
        /// Other holds the label of an extra size and OtherQty its quantity. GetControlQty and
        /// GetSizeDetails use the label as the size name.
        /// </summary>
        public string Other
        {
            get
            {
                return (string) base["Other"];
            }
            set
            {
                base["Other"] = value;
            }
        }

        public string OtherQty
        {
            get
            {
                return (string) base["Other Qty"];
            }
            set
            {
                base["Other Qty"] = value;
            }
        }

        /// <summary>
        /// Markup is a percentage kept as text. CalcPiecePrice divides it by 100 and rewrites it
        /// unless CustomMarkup is set.
        /// </summary>
        public string Markup
        {
            get
            {
                return (string) base["Markup"];
            }
            set
            {
                base["Markup"] = value;
            }
        }

        public string TotalQty
        {
            get
            {
                return (string) base["Total Qty"];
            }
            set
            {
                // A percent sign becomes a space and is then trimmed away, so "12%" is stored as
                // "12". A null value throws NullReferenceException.
                value = value.Replace('%', ' ');
                base["Total Qty"] = value.Trim();
            }
        }

        public double PiecePrice
        {
            get
            {
                return (double) base["Piece Price"];
            }
            set
            {
                string str = value.ToString().Replace('$', ' ');
                base["Piece Price"] = double.Parse(str.Trim());
            }
        }

        public double ExtendedPrice
        {
            get
            {
                return (double) base["Ext Price"];
            }
            set
            {
                base["Ext Price"] = value;
            }
        }

        /// <summary>
        /// Passed as the argument to GetPrice on every size price object.
        /// </summary>
        public string Pricing
        {
            get
            {
                return (string) base["Pricing"];
            }
            set
            {
                base["Pricing"] = value;
            }
        }

        public bool AddToInventory
        {
            get
            {
                return (bool) base["AddToInventory"];
            }
            set
            {
                base["AddToInventory"] = value;
            }
        }

        public CatalogDetailDto XsPrice
        {
            get
            {
                return this.xsPrice;
            }
            set
            {
                this.xsPrice = value;
            }
        }

        public CatalogDetailDto SmPrice
        {
            get
            {
                return this.smPrice;
            }
            set
            {
                this.smPrice = value;
            }
        }

        public CatalogDetailDto MedPrice
        {
            get
            {
                return this.medPrice;
            }
            set
            {
                this.medPrice = value;
            }
        }

        public CatalogDetailDto LrgPrice
        {
            get
            {
                return this.lrgPrice;
            }
            set
            {
                this.lrgPrice = value;
            }
        }

        public CatalogDetailDto XLPrice
        {
            get
            {
                return this.xlPrice;
            }
            set
            {
                this.xlPrice = value;
            }
        }

        public CatalogDetailDto XXLPrice
        {
            get
            {
                return this.xxlPrice;
            }
            set
            {
                this.xxlPrice = value;
            }
        }

        public CatalogDetailDto XXXLPrice
        {
            get
            {
                return this.xxxlPrice;
            }
            set
            {
                this.xxxlPrice = value;
            }
        }

        public CatalogDetailDto XXXXLPrice
        {
            get
            {
                return this.xxxxlPrice;
            }
            set
            {
                this.xxxxlPrice = value;
            }
        }

        public CatalogDetailDto XXXXXLPrice
        {
            get
            {
                return this.xxxxxlPrice;
            }
            set
            {
                this.xxxxxlPrice = value;
            }
        }

        public CatalogDetailDto OtherPrice
        {
            get
            {
                return this.otherPrice;
            }
            set
            {
                this.otherPrice = value;
            }
        }

        public bool AddToCart
        {
            get
            {
                return this.addToCart;
            }
            set
            {
                this.addToCart = value;
            }
        }

        public bool AddedToInv
        {
            get
            {
                return this.addedToInv;
            }
            set
            {
                this.addedToInv = value;
            }
        }

        public bool IsSpecial
        {
            get
            {
                return this.isSpecial;
            }
            set
            {
                this.isSpecial = value;
            }
        }

        public bool CustomMarkup
        {
            get
            {
                return this.customMarkup;
            }
            set
            {
                this.customMarkup = value;
            }
        }

        public bool CustomPiecePrice
        {
            get
            {
                return this.customPiecePrice;
            }
            set
            {
                this.customPiecePrice = value;
            }
        }

        public bool IsManual
        {
            get
            {
                return this.isManual;
            }
            set
            {
                this.isManual = value;
            }
        }

        public bool CustomPrintPrice
        {
            get
            {
                return this.customPrintPrice;
            }
            set
            {
                this.customPrintPrice = value;
            }
        }

        public bool CustomEmbPrice
        {
            get
            {
                return this.customEmbPrice;
            }
            set
            {
                this.customEmbPrice = value;
            }
        }

        public bool CustomConfigQty
        {
            get
            {
                return this.customConfigQty;
            }
            set
            {
                this.customConfigQty = value;
            }
        }

        public string SpecificColor
        {
            get
            {
                return this.specificColor;
            }
            set
            {
                this.specificColor = value;
            }
        }

        /// <summary>
        /// Catalog garment path. Unless the piece price is custom, PiecePrice is first refreshed
        /// from RealPiecePrice. GetExtendedPrice then recomputes the piece price itself rather than
        /// reading PiecePrice, and it also rewrites TotalQty.
        /// </summary>
        public double UpdateInventoryPrice()
        {
            if (!this.customPiecePrice)
            {
                this.PiecePrice = this.GetPiecePrice();
            }
            double extendedPrice = this.GetExtendedPrice();
            this.ExtendedPrice = extendedPrice;
            return extendedPrice;
        }

        /// <summary>
        /// A manual line with no quantity is given "0" and Style "-", so it prices to 0. Otherwise
        /// TotalQty is parsed as a double, so "2.5" at 4.00 gives 10.00, and non-numeric text
        /// throws.
        /// </summary>
        public double UpdateManualPrice()
        {
            if ((this.TotalQty == null) || this.TotalQty.Equals(""))
            {
                this.TotalQty = "0";
                this.Style = "-";
            }
            double extendedPrice = this.PiecePrice * double.Parse(this.TotalQty);
            this.ExtendedPrice = extendedPrice;
            return extendedPrice;
        }

        /// <summary>
        /// Writes the summed size quantity into TotalQty as a side effect. Example: S "2" and XL
        /// "1" with a piece price of 11.00 give TotalQty "3" and a result of 33.00.
        /// </summary>
        public double GetExtendedPrice()
        {
            int qty = this.GetQty();
            this.TotalQty = qty.ToString();
            double piecePrice = this.GetPiecePrice();
            piecePrice = CurrencyFormat.StripDollarSign(piecePrice);
            return (piecePrice * qty);
        }

        public double GetPiecePrice()
        {
            return this.RealPiecePrice();
        }

        /// <summary>
        /// The number before the space in Color is the colour count: "3 colours" gives 3 and
        /// "10 Color" gives 10; an empty or non-numeric Color throws.
        /// </summary>
        public double GetPrintPrice()
        {
            int colors = int.Parse(this.Color.Split(' ')[0]);
            PrintMarginDto dto = PrintMarginParser.Parse();
            // The quantity passed is the summed Qty of styles with Print set, not the size
            // quantities.
            return dto.Calculate(this.GetSelectedStylesQty(), colors);
        }

        /// <summary>
        /// Works like GetPrintPrice, but uses EmbMarginParser and passes a fixed 1 where the print
        /// version passes the colour count.
        /// </summary>
        public double GetEmbPrice()
        {
            EmbMarginDto dto = EmbMarginParser.Parse();
            return dto.Calculate(this.GetSelectedStylesQty(), 1);
        }

        /// <summary>
        /// Unlike RealPiecePrice, no markup or Complexity is applied. Example: an average raw price
        /// of 9.50 over 4 pieces gives 38.00.
        /// </summary>
        public double GetInventoryPrice()
        {
            return (this.GetInventoryPiecePrice() * this.GetQty());
        }

        /// <summary>
        /// Adds the raw price of all ten size slots, unused ones zeroed first, and divides by the
        /// number of sizes with a nonzero count. With no such size the divisor is 0, and the
        /// double division gives Infinity or NaN instead of throwing.
        /// </summary>
        public double GetInventoryPiecePrice()
        {
            // Example: with XS "0", S "3" at 8.00 and M "2" at 9.00, the result is 17.00 / 2 =
            // 8.50. This is a plain average per used size that ignores how many pieces each size
            // has.
            int selectedQty = this.GetSelectedQty();
            double priceSum = 0.0;
            priceSum += this.XsPrice.GetPrice(this.Pricing);
            priceSum += this.SmPrice.GetPrice(this.Pricing);
            priceSum += this.MedPrice.GetPrice(this.Pricing);
            priceSum += this.LrgPrice.GetPrice(this.Pricing);
            priceSum += this.XLPrice.GetPrice(this.Pricing);
            priceSum += this.XXLPrice.GetPrice(this.Pricing);
            priceSum += this.XXXLPrice.GetPrice(this.Pricing);
            priceSum += this.XXXXLPrice.GetPrice(this.Pricing);
            priceSum += this.XXXXXLPrice.GetPrice(this.Pricing);
            priceSum += this.OtherPrice.GetPrice(this.Pricing);
            return (priceSum / selectedQty);
        }

        /// <summary>
        /// Maps each size label to its parsed quantity, including sizes entered as "0". The extra
        /// size uses the Other text as its key, so an Other label equal to a filled standard label,
        /// such as "XS", makes Hashtable.Add throw ArgumentException. Unlike GetQty, OtherQty is
        /// included even when customConfigQty is set.
        /// </summary>
        public Hashtable GetControlQty()
        {
            Hashtable qtyBySize = new Hashtable();
            if (!this.XS.Equals(""))
            {
                qtyBySize.Add("XS", int.Parse(this.XS));
            }
            if (!this.S.Equals(""))
            {
                qtyBySize.Add("S", int.Parse(this.S));
            }
            if (!this.M.Equals(""))
            {
                qtyBySize.Add("M", int.Parse(this.M));
            }
            if (!this.L.Equals(""))
            {
                qtyBySize.Add("L", int.Parse(this.L));
            }
            if (!this.XL.Equals(""))
            {
                qtyBySize.Add("XL", int.Parse(this.XL));
            }
            if (!this.XXL.Equals(""))
            {
                qtyBySize.Add("2XL", int.Parse(this.XXL));
            }
            if (!this.XXXL.Equals(""))
            {
                qtyBySize.Add("3XL", int.Parse(this.XXXL));
            }
            if (!this.XXXXL.Equals(""))
            {
                qtyBySize.Add("4XL", int.Parse(this.XXXXL));
            }
            if (!this.XXXXXL.Equals(""))
            {
                qtyBySize.Add("5XL", int.Parse(this.XXXXXL));
            }
            if (!this.OtherQty.Equals(""))
            {
                qtyBySize.Add(this.Other, int.Parse(this.OtherQty));
            }
            return qtyBySize;
        }

        /// <summary>
        /// Sum of every non-empty size quantity. OtherQty is left out when customConfigQty is set;
        /// with that flag, UpdatePrintPrice and UpdateEmbroideryPrice use OtherQty as their
        /// quantity instead. Example: S "2", XL "1" and OtherQty "5" with the flag set give 3.
        /// </summary>
        public int GetQty()
        {
            int qty = 0;
            if (!this.XS.Equals(""))
            {
                qty += int.Parse(this.XS);
            }
            if (!this.S.Equals(""))
            {
                qty += int.Parse(this.S);
            }
            if (!this.M.Equals(""))
            {
                qty += int.Parse(this.M);
            }
            if (!this.L.Equals(""))
            {
                qty += int.Parse(this.L);
            }
            if (!this.XL.Equals(""))
            {
                qty += int.Parse(this.XL);
            }
            if (!this.XXL.Equals(""))
            {
                qty += int.Parse(this.XXL);
            }
            if (!this.XXXL.Equals(""))
            {
                qty += int.Parse(this.XXXL);
            }
            if (!this.XXXXL.Equals(""))
            {
                qty += int.Parse(this.XXXXL);
            }
            if (!this.XXXXXL.Equals(""))
            {
                qty += int.Parse(this.XXXXXL);
            }
            if (!this.OtherQty.Equals("") && !this.customConfigQty)
            {
                qty += int.Parse(this.OtherQty);
            }
            return qty;
        }

        /// <summary>
        /// Counts sizes whose text is neither empty nor exactly "0", so "00" counts as used. As a
        /// side effect, it replaces the price object of every other size with a zero-price one.
        /// CalcPiecePrice calls this each time, so after any catalog pricing, a size whose quantity
        /// is entered later has lost its catalog price until a caller sets it again.
        /// </summary>
        public int GetSelectedQty()
        {
            int usedSizes = 0;
            if (!this.XS.Equals("") && !this.XS.Equals("0"))
            {
                usedSizes++;
            }
            else
            {
                this.XsPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            }
            if (!this.S.Equals("") && !this.S.Equals("0"))
            {
                usedSizes++;
            }
            else
            {
                this.SmPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            }
            if (!this.M.Equals("") && !this.M.Equals("0"))
            {
                usedSizes++;
            }
            else
            {
                this.MedPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            }
            if (!this.L.Equals("") && !this.L.Equals("0"))
            {
                usedSizes++;
            }
            else
            {
                this.LrgPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            }
            if (!this.XL.Equals("") && !this.XL.Equals("0"))
            {
                usedSizes++;
            }
            else
            {
                this.XLPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            }
            if (!this.XXL.Equals("") && !this.XXL.Equals("0"))
            {
                usedSizes++;
            }
            else
            {
                this.XXLPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            }
            if (!this.XXXL.Equals("") && !this.XXXL.Equals("0"))
            {
                usedSizes++;
            }
            else
            {
                this.XXXLPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            }
            if (!this.XXXXL.Equals("") && !this.XXXXL.Equals("0"))
            {
                usedSizes++;
            }
            else
            {
                this.XXXXLPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            }
            if (!this.XXXXXL.Equals("") && !this.XXXXXL.Equals("0"))
            {
                usedSizes++;
            }
            else
            {
                this.XXXXXLPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            }
            // OtherQty counts only without customConfigQty, matching GetQty.
            if (!this.OtherQty.Equals("") && !this.OtherQty.Equals("0") && !this.customConfigQty)
            {
                usedSizes++;
            }
            else
            {
                this.OtherPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            }
            return usedSizes;
        }

        /// <summary>
        /// Resets the line to an empty catalog item. Text columns, quantities and prices are
        /// blanked, a blank catalog item in category 0 is installed, and every size gets a
        /// zero-price object. customConfigQty, customPrintPrice, customEmbPrice, Supplier,
        /// Position, Type and the special flag keep their values.
        /// </summary>
        public void ClearSizes()
        {
            this.CustomMarkup = false;
            this.CustomPiecePrice = false;
            this.IsManual = false;
            this.Style = "";
            this.Description = "";
            this.Color = "";
            this.selectedStyles = new ArrayList();
            CategoryDto category = CategoryCache.GetCategory(0);
            // GetMarkup reads AddMarkup from this object without a null check, so a blank item is
            // installed rather than null.
            this.catalogItemDto = new CatalogItemDto("", "", new ArrayList(), category, 0, 0.0);
            this.XS = "";
            this.S = "";
            this.M = "";
            this.L = "";
            this.XL = "";
            this.XXL = "";
            this.XXXL = "";
            this.XXXXL = "";
            this.XXXXXL = "";
            this.Other = "";
            this.OtherQty = "";
            // The TotalQty setter calls Replace on its value, so clearing uses "" and not null.
            this.TotalQty = "";
            this.Markup = "";
            this.PiecePrice = 0.0;
            this.ExtendedPrice = 0.0;
            this.XsPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            this.SmPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            this.MedPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            this.LrgPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            this.XLPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            this.XXLPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            this.XXXLPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            this.XXXXLPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            this.XXXXXLPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            this.OtherPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
        }

        /// <summary>
        /// Performs the same reset as ClearSizes, except that the markup is fixed. CustomMarkup is
        /// true and Markup is "0", so CalcPiecePrice parses a 0% markup and adds no markup amount.
        /// It also never applies a special's percent until CustomMarkup is cleared.
        /// </summary>
        public void ClearCartSizes()
        {
            this.CustomMarkup = true;
            this.CustomPiecePrice = false;
            this.IsManual = false;
            this.Style = "";
            this.Description = "";
            this.Color = "";
            this.selectedStyles = new ArrayList();
            CategoryDto category = CategoryCache.GetCategory(0);
            this.catalogItemDto = new CatalogItemDto("", "", new ArrayList(), category, 0, 0.0);
            this.XS = "";
            this.S = "";
            this.M = "";
            this.L = "";
            this.XL = "";
            this.XXL = "";
            this.XXXL = "";
            this.XXXXL = "";
            this.XXXXXL = "";
            this.Other = "";
            this.OtherQty = "";
            this.TotalQty = "";
            this.Markup = "0";
            this.PiecePrice = 0.0;
            this.ExtendedPrice = 0.0;
            this.XsPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            this.SmPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            this.MedPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            this.LrgPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            this.XLPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            this.XXLPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            this.XXXLPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            this.XXXXLPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            this.XXXXXLPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
            this.OtherPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
        }

        /// <summary>
        /// Print pricing. Every failure is written to the console and the method returns 0, which
        /// ExtendedPrice then shows too; PiecePrice may be left as it was before the call.
        /// </summary>
        public double UpdatePrintPrice()
        {
            try
            {
                int stylesQty = 0;
                double customExtendedPrice;
                // With a custom print price, the stored PiecePrice is kept and only the quantity
                // is refreshed from the styles marked Print. For example, 4.50 over 20 pieces
                // gives 90.00.
                if (this.customPrintPrice)
                {
                    this.ReconfigureCustomStyleQtys();
                    stylesQty = this.GetSelectedStylesQty();
                    this.TotalQty = stylesQty.ToString();
                    customExtendedPrice = this.PiecePrice * stylesQty;
                    this.ExtendedPrice = customExtendedPrice;
                    return customExtendedPrice;
                }
                // The quantity normally comes from the reconciled styles, or from OtherQty under
                // customConfigQty. An empty OtherQty leaves 0, which takes the zero branch below.
                if (!this.customConfigQty)
                {
                    this.ReconfigureCustomStyleQtys();
                    stylesQty = this.GetSelectedStylesQty();
                }
                else if (!this.OtherQty.Equals(""))
                {
                    stylesQty = int.Parse(this.OtherQty);
                }
                this.TotalQty = stylesQty.ToString();
                double extendedPrice = 0.0;
                double price = 0.0;
                if (stylesQty > 0)
                {
                    // With a quantity but an empty Color, price and extended price stay 0.0 and
                    // are written as such.
                    if (this.Color.Length > 0)
                    {
                        // The lookup depends on Style, the colour count and the quantity. The
                        // colour count is parsed the same way as in GetPrintPrice.
                        PrintDetailDto printDetailDto = MatrixCache.GetPrintDetailDto(this.Style, int.Parse(this.Color.Split(' ')[0]), stylesQty);
                        price = printDetailDto.Price;
                        // Complexity is a fraction of the price. A matrix price of 4.00 with
                        // Complexity 0.25 becomes 5.00, and 12 pieces then give 60.00.
                        price += price * this.im.Complexity;
                        price = CurrencyFormat.StripDollarSign(price);
                        extendedPrice = stylesQty * price;
                    }
                }
                else
                {
                    this.PiecePrice = 0.0;
                    this.ExtendedPrice = 0.0;
                    return 0.0;
                }
                this.PiecePrice = price;
                this.ExtendedPrice = extendedPrice;
                return extendedPrice;
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.ToString());
                this.ExtendedPrice = 0.0;
                return 0.0;
            }
        }

        /// <summary>
        /// Follows the same structure and error handling as UpdatePrintPrice, including the
        /// custom-price and customConfigQty branches. Only the price lookup differs.
        /// </summary>
        public double UpdateEmbroideryPrice()
        {
            try
            {
                int stylesQty = 0;
                double customExtendedPrice;
                if (this.customEmbPrice)
                {
                    this.ReconfigureCustomStyleQtys();
                    stylesQty = this.GetSelectedStylesQty();
                    this.TotalQty = stylesQty.ToString();
                    customExtendedPrice = this.PiecePrice * stylesQty;
                    this.ExtendedPrice = customExtendedPrice;
                    return customExtendedPrice;
                }
                if (!this.customConfigQty)
                {
                    this.ReconfigureCustomStyleQtys();
                    stylesQty = this.GetSelectedStylesQty();
                }
                else if (!this.OtherQty.Equals(""))
                {
                    stylesQty = int.Parse(this.OtherQty);
                }
                this.TotalQty = stylesQty.ToString();
                double extendedPrice = 0.0;
                double price = 0.0;
                if (stylesQty > 0)
                {
                    if (this.Color.Length > 0)
                    {
                        EmbDetailDto embDetailDto = EmbMatrixCache.GetEmbDetailDto(this.Style, stylesQty);
                        price = embDetailDto.Price;
                        EmbMatrixDetailDto matrixDetail = EmbMatrixCache.GetMatrixDetail(this.Style);
                        // The matrix price is scaled by the whole Color value over the style's
                        // Divisor. Example: Color "7500", Divisor 1000 and a matrix price of 2.00
                        // give 15.00, and Complexity 0.1 then gives 16.50. Text such as "3
                        // colours" fails double.Parse, so the catch block returns 0.
                        price = (double.Parse(this.Color) / matrixDetail.Divisor) * price;
                        price += price * this.im.Complexity;
                        price = CurrencyFormat.StripDollarSign(price);
                        extendedPrice = stylesQty * price;
                    }
                }
                else
                {
                    this.PiecePrice = 0.0;
                    this.ExtendedPrice = 0.0;
                    return 0.0;
                }
                this.PiecePrice = price;
                this.ExtendedPrice = extendedPrice;
                return extendedPrice;
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.ToString());
                this.ExtendedPrice = 0.0;
                return 0.0;
            }
        }

        /// <summary>
        /// Quantity times the stored PiecePrice. An empty TotalQty returns 0 without touching
        /// ExtendedPrice, which keeps its previous value. Because TotalQty is parsed as a double, a
        /// fractional quantity such as "1.5" is accepted.
        /// </summary>
        public double UpdateOtherPrice()
        {
            if (this.TotalQty.Equals(""))
            {
                return 0.0;
            }
            double qty = double.Parse(this.TotalQty);
            double extendedPrice = qty * this.PiecePrice;
            this.ExtendedPrice = extendedPrice;
            return extendedPrice;
        }

        /// <summary>
        /// Removes styles with the given Id from this row's list only, and leaves a null list
        /// alone. Every element must be a PrintStyle, or the cast throws.
        /// </summary>
        public void RemoveSelectedStyle(int id)
        {
            if (null != this.selectedStyles)
            {
                for (int i = 0; i < this.selectedStyles.Count; i++)
                {
                    PrintStyle style = (PrintStyle) this.selectedStyles[i];
                    if (style.Id == id)
                    {
                        this.selectedStyles.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the row's own list, the same reference as SelectedStyles, so changes made by the
        /// caller affect this row's pricing.
        /// </summary>
        public IList GetSelectedStyles()
        {
            return this.selectedStyles;
        }

        /// <summary>
        /// Brings the row's styles in line with the invoice-wide list. For matching Ids, Style and
        /// CatalogColor are copied, and Qty too unless the row style has CustomQty. Invoice styles
        /// the row lacks are added with Print off, so they do not count until the user enables
        /// them. The invoice builds its list afresh on each call, so the added objects belong to
        /// this row alone. A duplicate Id in either list makes Hashtable.Add throw.
        /// </summary>
        private void ReconfigureCustomStyleQtys()
        {
            IList list = this.im.GetSelectedStyles();
            Hashtable invoiceStyles = new Hashtable();
            for (int i = 0; i < list.Count; i++)
            {
                PrintStyle style = (PrintStyle) list[i];
                invoiceStyles.Add(style.Id, style);
            }
            Hashtable rowStyles = new Hashtable();
            if (null != this.selectedStyles)
            {
                for (int j = 0; j < this.selectedStyles.Count; j++)
                {
                    PrintStyle rowStyle = (PrintStyle) this.selectedStyles[j];
                    rowStyles.Add(rowStyle.Id, rowStyle);
                    PrintStyle invoiceStyle = null;
                    if (invoiceStyles.Contains(rowStyle.Id))
                    {
                        invoiceStyle = (PrintStyle) invoiceStyles[rowStyle.Id];
                        rowStyle.Style = invoiceStyle.Style;
                        rowStyle.CatalogColor = invoiceStyle.CatalogColor;
                        if (!rowStyle.CustomQty)
                        {
                            invoiceStyle = (PrintStyle) invoiceStyles[rowStyle.Id];
                            rowStyle.Qty = invoiceStyle.Qty;
                            rowStyle.CatalogColor = invoiceStyle.CatalogColor;
                        }
                    }
                }
            }
            // Hashtable key order is unspecified, so the appended styles do not follow the invoice
            // list's order.
            IList invoiceIds = new ArrayList(invoiceStyles.Keys);
            for (int k = 0; k < invoiceIds.Count; k++)
            {
                // With a null row list nothing is added, so the row keeps no styles and its style
                // quantity stays 0. Row styles whose Id is not in the invoice list are kept as
                // they are.
                if ((this.selectedStyles != null) && !rowStyles.Contains(invoiceIds[k]))
                {
                    PrintStyle invoiceStyle = (PrintStyle) invoiceStyles[invoiceIds[k]];
                    invoiceStyle.Print = false;
                    this.selectedStyles.Add(invoiceStyle);
                }
            }
        }

        /// <summary>
        /// Sum of Qty over styles with Print set; styles turned off add nothing. Example: 12
        /// printed and 6 not printed give 12, and a null list gives 0.
        /// </summary>
        public int GetSelectedStylesQty()
        {
            int qty = 0;
            if (null == this.selectedStyles)
            {
                return qty;
            }
            for (int i = 0; i < this.selectedStyles.Count; i++)
            {
                PrintStyle style = (PrintStyle) this.selectedStyles[i];
                if (style.Print)
                {
                    qty += style.Qty;
                }
            }
            return qty;
        }

        /// <summary>
        /// Looks up a markup percentage in MarkupCache for a quantity and adds the catalog item's
        /// AddMarkup. The quantity is the whole invoice's total when the model's TotalInvCount is
        /// set, and otherwise this line's GetQty. catalogItemDto is read without a null check.
        /// </summary>
        public double GetMarkup()
        {
            double markup = 0.0;
            if (this.im.TotalInvCount)
            {
                markup = MarkupCache.GetMarkupDto(this.im.GetTtlQty());
                markup += this.catalogItemDto.AddMarkup;
            }
            else
            {
                markup = MarkupCache.GetMarkupDto(this.GetQty());
                markup += this.catalogItemDto.AddMarkup;
            }
            return markup;
        }

        /// <summary>
        /// Weighted average of the marked-up size prices, plus Complexity. For example, 2 S at 10
        /// and 1 XL at 13 give (20 + 13) / 3 = 11. With Complexity 0.1 the result is 12.10. If any
        /// step throws, such as a size that is not a number or a used size without a price, the
        /// stored piece price is returned unchanged.
        /// </summary>
        public double RealPiecePrice()
        {
            double priceAvg = 0.0;
            try
            {
                if ((this.XS != null) && !this.XS.Equals(""))
                {
                    // Each CalcPiecePrice call reruns GetMarkup and GetSelectedQty and can rewrite
                    // Markup and the special flag. As a result, the last non-empty size decides
                    // their final values.
                    priceAvg += this.CalcPiecePrice(this.XsPrice.GetPrice(this.Pricing)) * int.Parse(this.XS);
                }
                if ((this.S != null) && !this.S.Equals(""))
                {
                    priceAvg += this.CalcPiecePrice(this.SmPrice.GetPrice(this.Pricing)) * int.Parse(this.S);
                }
                if ((this.M != null) && !this.M.Equals(""))
                {
                    priceAvg += this.CalcPiecePrice(this.MedPrice.GetPrice(this.Pricing)) * int.Parse(this.M);
                }
                if ((this.L != null) && !this.L.Equals(""))
                {
                    priceAvg += this.CalcPiecePrice(this.LrgPrice.GetPrice(this.Pricing)) * int.Parse(this.L);
                }
                if ((this.XL != null) && !this.XL.Equals(""))
                {
                    priceAvg += this.CalcPiecePrice(this.XLPrice.GetPrice(this.Pricing)) * int.Parse(this.XL);
                }
                if ((this.XXL != null) && !this.XXL.Equals(""))
                {
                    priceAvg += this.CalcPiecePrice(this.XXLPrice.GetPrice(this.Pricing)) * int.Parse(this.XXL);
                }
                if ((this.XXXL != null) && !this.XXXL.Equals(""))
                {
                    priceAvg += this.CalcPiecePrice(this.XXXLPrice.GetPrice(this.Pricing)) * int.Parse(this.XXXL);
                }
                if ((this.XXXXL != null) && !this.XXXXL.Equals(""))
                {
                    priceAvg += this.CalcPiecePrice(this.XXXXLPrice.GetPrice(this.Pricing)) * int.Parse(this.XXXXL);
                }
                if ((this.XXXXXL != null) && !this.XXXXXL.Equals(""))
                {
                    priceAvg += this.CalcPiecePrice(this.XXXXXLPrice.GetPrice(this.Pricing)) * int.Parse(this.XXXXXL);
                }
                if ((this.OtherQty != null) && !this.OtherQty.Equals(""))
                {
                    priceAvg += this.CalcPiecePrice(this.OtherPrice.GetPrice(this.Pricing)) * int.Parse(this.OtherQty);
                }
                int qty = this.GetQty();
                // With every size empty, qty is 0 and the division is skipped; the sum is then 0,
                // and so is the result.
                if (qty > 0)
                {
                    priceAvg /= qty;
                }
                // Complexity applies after averaging, so it is not part of the per-size prices
                // from CalcPiecePrice or GetSizeDetails.
                priceAvg += priceAvg * this.im.Complexity;
            }
            catch (Exception)
            {
                priceAvg = this.PiecePrice;
            }
            return priceAvg;
        }

        /// <summary>
        /// Builds one LiSizeDto per non-empty size, including sizes entered as "0", with the
        /// marked-up per-size price from CalcPiecePrice. Unlike RealPiecePrice, it adds no
        /// Complexity and has no catch, so a bad quantity or a missing price object throws to the
        /// caller.
        /// </summary>
        public IList GetSizeDetails()
        {
            IList list = new ArrayList();
            if (!this.XS.Equals(""))
            {
                LiSizeDto dto = new LiSizeDto();
                dto.Size = "XS";
                dto.Qty = int.Parse(this.XS);
                dto.PiecePrice = this.CalcPiecePrice(this.XsPrice.GetPrice(this.Pricing));
                list.Add(dto);
            }
            if (!this.S.Equals(""))
            {
                LiSizeDto dto = new LiSizeDto();
                dto.Size = "S";
                dto.Qty = int.Parse(this.S);
                dto.PiecePrice = this.CalcPiecePrice(this.SmPrice.GetPrice(this.Pricing));
                list.Add(dto);
            }
            if (!this.M.Equals(""))
            {
                LiSizeDto dto = new LiSizeDto();
                dto.Size = "M";
                dto.Qty = int.Parse(this.M);
                dto.PiecePrice = this.CalcPiecePrice(this.MedPrice.GetPrice(this.Pricing));
                list.Add(dto);
            }
            if (!this.L.Equals(""))
            {
                LiSizeDto dto = new LiSizeDto();
                dto.Size = "L";
                dto.Qty = int.Parse(this.L);
                dto.PiecePrice = this.CalcPiecePrice(this.LrgPrice.GetPrice(this.Pricing));
                list.Add(dto);
            }
            if (!this.XL.Equals(""))
            {
                LiSizeDto dto = new LiSizeDto();
                dto.Size = "XL";
                dto.Qty = int.Parse(this.XL);
                dto.PiecePrice = this.CalcPiecePrice(this.XLPrice.GetPrice(this.Pricing));
                list.Add(dto);
            }
            if (!this.XXL.Equals(""))
            {
                LiSizeDto dto = new LiSizeDto();
                dto.Size = "2XL";
                dto.Qty = int.Parse(this.XXL);
                dto.PiecePrice = this.CalcPiecePrice(this.XXLPrice.GetPrice(this.Pricing));
                list.Add(dto);
            }
            if (!this.XXXL.Equals(""))
            {
                LiSizeDto dto = new LiSizeDto();
                dto.Size = "3XL";
                dto.Qty = int.Parse(this.XXXL);
                dto.PiecePrice = this.CalcPiecePrice(this.XXXLPrice.GetPrice(this.Pricing));
                list.Add(dto);
            }
            if (!this.XXXXL.Equals(""))
            {
                LiSizeDto dto = new LiSizeDto();
                dto.Size = "4XL";
                dto.Qty = int.Parse(this.XXXXL);
                dto.PiecePrice = this.CalcPiecePrice(this.XXXXLPrice.GetPrice(this.Pricing));
                list.Add(dto);
            }
            if (!this.XXXXXL.Equals(""))
            {
                LiSizeDto dto = new LiSizeDto();
                dto.Size = "5XL";
                dto.Qty = int.Parse(this.XXXXXL);
                dto.PiecePrice = this.CalcPiecePrice(this.XXXXXLPrice.GetPrice(this.Pricing));
                list.Add(dto);
            }
            if (!this.OtherQty.Equals(""))
            {
                LiSizeDto dto = new LiSizeDto();
                dto.Size = this.Other;
                dto.Qty = int.Parse(this.OtherQty);
                dto.PiecePrice = this.CalcPiecePrice(this.OtherPrice.GetPrice(this.Pricing));
                list.Add(dto);
            }
            return list;
        }

        /// <summary>
        /// Turns one raw catalog price into a marked-up piece price. Example: raw 8.00, AddDollar
        /// 0.50 and markup 40 give 8.50 plus 3.40, which is 11.90. If SpecialCache has a special
        /// for the raw price and the markup is not custom, the special's percent replaces the
        /// markup, is written to Markup and sets the special flag.
        /// </summary>
        public double CalcPiecePrice(double piecePrice)
        {
            double markup = 0.0;
            if (!this.CustomMarkup)
            {
                markup = this.GetMarkup();
                this.Markup = markup.ToString();
            }
            else
            {
                // A custom Markup that is empty or not a number throws FormatException here.
                // RealPiecePrice catches it, but GetSizeDetails does not.
                markup = double.Parse(this.Markup);
            }
            // Counts used sizes for the whole line, not just the size being priced; with none, the
            // stored PiecePrice is returned instead. The call also zeroes the price objects of
            // unused sizes.
            int selectedQty = this.GetSelectedQty();
            if (!this.customPiecePrice)
            {
                if (selectedQty > 0)
                {
                    // The special is looked up with the raw price, before AddDollar is added.
                    SpecialDto dto = SpecialCache.GetSpecial(piecePrice);
                    if ((dto != null) && !this.CustomMarkup)
                    {
                        markup = double.Parse(dto.Percent);
                        this.Markup = markup.ToString();
                        this.isSpecial = true;
                    }
                    else
                    {
                        this.isSpecial = false;
                    }
                    if (this.catalogItemDto != null)
                    {
                        piecePrice += this.catalogItemDto.AddDollar;
                    }
                    double markupAmount = piecePrice * (markup / 100.0);
                    markupAmount = CurrencyFormat.StripDollarSign(markupAmount);
                    piecePrice = CurrencyFormat.StripDollarSign(piecePrice) + markupAmount;
                }
                else
                {
                    piecePrice = this.PiecePrice;
                }
            }
            else
            {
                // With a custom piece price, the argument is ignored and the markup goes on top of
                // the stored PiecePrice; for example, 10.00 at 20 gives 12.00. The special flag is
                // not touched on this branch.
                piecePrice = this.PiecePrice;
                double markupAmount = piecePrice * (markup / 100.0);
                markupAmount = CurrencyFormat.StripDollarSign(markupAmount);
                piecePrice += markupAmount;
            }
            if (piecePrice == 0.0)
            {
                return 0.0;
            }
            return piecePrice;
        }
    }
}
