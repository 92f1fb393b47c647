/*
 * Holds one invoice or quote as a DataSet whose single InvoiceTable carries the line items, with
 * header values such as totals, dates, workflow strings and the customer kept in plain fields
 * beside it. Pricing and totalling methods walk the rows in table order and branch on each row's
 * Type string. AddBlankRow creates rows with an empty Type, and UpdatePrices, UpdatePricesSpecial,
 * GetTtlQty and the first pass of Avg treat the first such row as the end of the items. Of all the
 * totals, only subTotal is computed here; the others are only stored through their setters.
 * AddTables must run before the table appears in the DataSet's Tables collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ObvoVan.Model;
using ObvoVan.Utils;
using System.Drawing;

namespace ObvoVan.Model
{
    public class InvoiceModel : System.Data.DataSet
    {
        /// <summary>
        /// Values meant for the TYPE property; nothing in this class reads or checks them.
        /// </summary>
        public const int INVOICE = 0;
        public const int QUOTE = 1;

        /// <summary>
        /// Written by UpdatePrices and UpdatePricesSpecial on every exit path, or directly through
        /// the SubTotal setter.
        /// </summary>
        private double subTotal;
        private double discount;
        private int discountSelection;
        private bool customTax;
        private double tax;
        private double deposit;
        private double shipping;
        private double netTotal;
        
        /// <summary>
        /// The string fields below are only stored and returned; no method here reads them.
        /// </summary>
        private string taxCode;
        private string salesRep;
        private bool ttlInvCount;
        private string fileName;
        private string remoteFileName;
        private string invoiceNumber;
        private string notes;

        /// <summary>
        /// Each date is kept as three separate integers with no range check, so invalid
        /// combinations such as month 13 are stored as given.
        /// </summary>
        private int jobDateDay;
        private int jobDateMonth;
        private int jobDateYear;

        private int dueDateDay;
        private int dueDateMonth;
        private int dueDateYear;

        private int scheduleDay;
        private int scheduleMonth;
        private int scheduleYear;

        private string wfOrder;
        private string wfPurchase;
        private string wfArtwork;
        private string wfArtworkAppr;
        private string wfStock;
        private string wfOrderCmpl;
        private string wfContact;

        /// <summary>
        /// Stays null until the Files setter is called.
        /// </summary>
        private IList files;

        private string poNumber;

        private int type;
        private bool paid;

        /// <summary>
        /// A fraction that Avg adds on top of print and embroidery piece prices, as price += price
        /// * complexity, so 0.25 turns 4.00 into 5.00.
        /// </summary>
        private double complexity;
        /// <summary>
        /// Starts at 0 and is only stored and returned; no calculation here uses it.
        /// </summary>
        private int complexityValue = 0;
        private ObvoVan.Dto.CustomerDto customerDto;

        public double Complexity
        {
            get
            {
                return complexity;
            }
            set
            {
                complexity = value;
            }
        }

        public int ComplexityValue
        {
            get { return complexityValue; }
            set { complexityValue = value; }
        }

        public bool Paid
        {
            get { return paid; }
            set { paid = value; }
        }

        public string TaxCode
        {
            get
            {
                return this.taxCode;
            }
            set
            {
                this.taxCode = value;
            }
        }

        public string SalesRep
        {
            get
            {
                return this.salesRep;
            }
            set
            {
                this.salesRep = value;
            }
        }

        /// <summary>
        /// The same table instance for the model's whole life, reachable here even before AddTables
        /// has put it into Tables.
        /// </summary>
        public InvoiceTable Invoice
        {
            get
            {
                return invoiceTable;
            }
        }

        public ObvoVan.Dto.CustomerDto Customer
        {
            get
            {
                return customerDto;
            }
            set
            {
                customerDto = value;
            }
        }

        /// <summary>
        /// Enumerates the table's rows, blank rows included.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return this.Invoice.GetEnumerator();
        }

        /// <summary>
        /// Returns a new list holding the table's own row objects, blank rows included. Adding to
        /// or removing from the list leaves the table unchanged.
        /// </summary>
        public IList GetInvoiceRows()
        {
            IList rows = new ArrayList();
            for (int i = 0; i < invoiceTable.Rows.Count; i++)
            {
                rows.Add(this.GetInvoiceRow(i));
            }
            return rows;
        }

        /// <summary>
        /// Throws if the index is out of range.
        /// </summary>
        public InvoiceRow GetInvoiceRow(int row)
        {
            return ((InvoiceRow)invoiceTable.Rows[row]);
        }

        /// <summary>
        /// Sums GetQty over the rows until the first row whose Type is empty. For rows Inventory
        /// 10, Printing 10, blank, Inventory 5, the result is 20, because the row after the blank
        /// is never read.
        /// </summary>
        public int GetTtlQty()
        {
            int ttlQty = 0;

            for (int i = 0; i < Invoice.Count; i++)
            {
                InvoiceRow row = Invoice[i];
                if (!row.Type.Equals(""))
                {
                    ttlQty += row.GetQty();
                }
                else
                {
                    return ttlQty;
                }
            }
            return ttlQty;
        }

        /// <summary>
        /// Adds the result of the matching Update*Price call for each typed row. A Type outside the
        /// five names adds nothing. The sum replaces subTotal when the first blank row is reached
        /// or the table ends, so an empty table sets subTotal to 0.
        /// </summary>
        public void UpdatePrices()
        {
            double price = 0.0;

            for (int i = 0; i < Invoice.Count; i++)
            {
                InvoiceRow row = Invoice[i];
                if (!row.Type.Equals(""))
                {
                    // The checks are separate ifs rather than else-ifs, but a Type equals at most
                    // one of these strings, so each row adds at most one price.
                    if (row.Type.Equals("Inventory"))
                    {
                        price += row.UpdateInventoryPrice();

                    }

                    if (row.Type.Equals("Printing"))
                    {
                        price += row.UpdatePrintPrice();
                    }

                    if (row.Type.Equals("Embroidery"))
                    {
                        price += row.UpdateEmbroideryPrice();
                    }

                    if (row.Type.Equals("Other"))
                    {
                        price += row.UpdateOtherPrice();
                    }

                    if (row.Type.Equals("Manual"))
                    {
                        price += row.UpdateManualPrice();
                    }

                }
                else
                {
                    this.subTotal = price;
                    return;
                }
            }
            this.subTotal = price;
        }

        /// <summary>
        /// Returns a hashtable
        /// </summary>
        /// <returns>hashtable</returns>
        public Hashtable Avg()
        {
            // The first pass creates one InvAvgDto per Inventory row before the first blank row,
            // keyed by the row Id, seeded with the row's ExtendedPrice and its TotalQty. Two
            // Inventory rows with the same Id make Hashtable.Add throw.
            Hashtable itemsAvg = new Hashtable();
            int i = 0;
            InvoiceRow row;
            for (; i < Invoice.Count; i++)
            {
                row = Invoice[i];
                if (!row.Type.Equals(""))
                {
                    if (row.Type.Equals("Inventory"))
                    {
                        ObvoVan.Dto.InvAvgDto dto = new ObvoVan.Dto.InvAvgDto();
                        dto.Id = row.Id;
                        dto.Style = row.Style;
                        dto.Description = row.Description;
                        dto.Extended = row.ExtendedPrice;
                        // An empty or non-numeric TotalQty throws here, which ends the whole
                        // average.
                        dto.Qty = Int32.Parse(row.TotalQty);
                        itemsAvg.Add(row.Id, dto);
                    }
                }
                else
                {
                    break;
                }
            }
            // Unlike the first pass, this loop skips blank rows and keeps going. Printing and
            // embroidery rows after a blank still add cost, but only to inventory rows collected
            // before the blank.
            i = 0;
            double price;
            for (; i < Invoice.Count; i++)
            {
                row = Invoice[i];
                if (!row.Type.Equals(""))
                {
                    if (row.Type.Equals("Printing"))
                    {
                        if (!row.Color.Equals(""))
                        {
                            // Each selected style is matched to an inventory entry by style Id.
                            // Styles with no matching Inventory row are ignored.
                            IList styles = row.GetSelectedStyles();
                            foreach (PrintStyle style in styles)
                            {
                                if (itemsAvg.Contains(style.Id))
                                {
                                    ObvoVan.Dto.InvAvgDto dto = (ObvoVan.Dto.InvAvgDto)itemsAvg[style.Id];
                                    // The color count is the number before any space in Color, so
                                    // "3" and "3 colors" both give 3 and "12 Color" gives 12; a
                                    // non-numeric Color throws. TotalQty must parse as an integer
                                    // or the whole average fails.
                                    ObvoVan.Dto.PrintDetailDto detail = ObvoVan.IO.MatrixCache.GetPrintDetailDto(row.Style, Int32.Parse(row.Color.Split(' ')[0]), Int32.Parse(row.TotalQty));

                                    // A style with Print false adds nothing to the inventory
                                    // entry's Extended value.
                                    if (style.Print)
                                    {
                                        // Without a custom price, a matrix Price of 2.00 with
                                        // complexity 0.5 becomes 3.00 per piece, then goes through
                                        // StripDollarSign and is multiplied by style.Qty. With a
                                        // custom price, the row's PiecePrice is used as it stands,
                                        // with no complexity added.
                                        if (!row.CustomPrintPrice)
                                        {
                                            price = detail.Price;
                                            price += price * complexity;
                                            dto.Extended += CurrencyFormat.StripDollarSign(price) * style.Qty;
                                        }
                                        else
                                        {
                                            dto.Extended += CurrencyFormat.StripDollarSign(row.PiecePrice) * style.Qty;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (row.Type.Equals("Embroidery"))
                    {
                        if (!row.Color.Equals(""))
                        {
                            IList styles = row.GetSelectedStyles();
                            foreach (PrintStyle style in styles)
                            {
                                if (itemsAvg.Contains(style.Id))
                                {
                                    ObvoVan.Dto.InvAvgDto dto = (ObvoVan.Dto.InvAvgDto)itemsAvg[style.Id];
                                    // These lookups use only the row's Style and TotalQty, and
                                    // they sit outside the try, so a failing TotalQty parse or
                                    // lookup still propagates.
                                    ObvoVan.Dto.EmbDetailDto detail = ObvoVan.IO.EmbMatrixCache.GetEmbDetailDto(row.Style, Int32.Parse(row.TotalQty));
                                    price = detail.Price;
                                    ObvoVan.Dto.EmbMatrixDetailDto matrixDto = ObvoVan.IO.EmbMatrixCache.GetMatrixDetail(row.Style);
                                    try
                                    {
                                        // Scales the matrix price by Color divided by the matrix
                                        // Divisor. For example, Color "5000" with Divisor 1000 and
                                        // a price of 1.20 gives 6.00. If Color does not parse, the
                                        // price is 0, as UpdateEmbroideryPrice charges for the row.
                                        price = Double.Parse(row.Color) / matrixDto.Divisor * price;
                                    }
                                    catch (Exception) { price = 0; }
                                    // The same Print check as for printing rows. Here complexity
                                    // is applied after the Color and Divisor scaling, and a custom
                                    // embroidery price again bypasses both.
                                    if (style.Print)
                                    {
                                        if (!row.CustomEmbPrice)
                                        {
                                            price += price * complexity;
                                            dto.Extended += CurrencyFormat.StripDollarSign(price) * style.Qty;
                                        }
                                        else
                                        {
                                            dto.Extended += CurrencyFormat.StripDollarSign(row.PiecePrice) * style.Qty;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Rebuilds the result keyed by each dto's Id. That Id was set from the row Id used as
            // the first table's key, so the result has the same keys and the same dto objects.
            Hashtable avgById = new Hashtable();

            IList list = new ArrayList(itemsAvg.Values);
            foreach (ObvoVan.Dto.InvAvgDto dto in list)
            {
                avgById.Add(dto.Id, dto);
            }

            return avgById;
        }

        /// <summary>
        /// Sums GetInventoryPrice over every Inventory row in the table. Blank rows are skipped but
        /// do not end the loop, unlike UpdatePrices, and subTotal is left unchanged.
        /// </summary>
        public double CalculateBeforeMarkup()
        {
            double price = 0.0;

            for (int i = 0; i < Invoice.Count; i++)
            {
                InvoiceRow row = Invoice[i];
                if (!row.Type.Equals(""))
                {
                    if (row.Type.Equals("Inventory"))
                    {
                        price += row.GetInventoryPrice();

                    }
                }
            }
            return price;
        }

        /// <summary>
        /// Uses UpdateInventoryPrice, the same call UpdatePrices makes for Inventory rows. It scans
        /// the whole table and does not write subTotal.
        /// </summary>
        public double CalculateAfterMarkup()
        {
            double price = 0.0;

            for (int i = 0; i < Invoice.Count; i++)
            {
                InvoiceRow row = Invoice[i];
                if (!row.Type.Equals(""))
                {
                    if (row.Type.Equals("Inventory"))
                    {
                        price += row.UpdateInventoryPrice();

                    }
                }
            }
            return price;
        }

        /// <summary>
        /// The printing counterpart using UpdatePrintPrice. It scans every row and leaves subTotal
        /// unchanged.
        /// </summary>
        public double CalculateAfterPrint()
        {
            double price = 0.0;

            for (int i = 0; i < Invoice.Count; i++)
            {
                InvoiceRow row = Invoice[i];
                if (!row.Type.Equals(""))
                {
                    if (row.Type.Equals("Printing"))
                    {
                        price += row.UpdatePrintPrice();
                    }
                }
            }
            return price;
        }

        /// <summary>
        /// Sums GetPrintPrice rather than UpdatePrintPrice, over every Printing row.
        /// </summary>
        public double CalculateBeforePrint()
        {
            double price = 0.0;

            for (int i = 0; i < Invoice.Count; i++)
            {
                InvoiceRow row = Invoice[i];
                if (!row.Type.Equals(""))
                {
                    if (row.Type.Equals("Printing"))
                    {
                        price += row.GetPrintPrice();
                    }
                }
            }
            return price;
        }

        /// <summary>
        /// Sums UpdateEmbroideryPrice over every Embroidery row, the same call UpdatePrices makes
        /// for those rows.
        /// </summary>
        public double CalculateAfterEmb()
        {
            double price = 0.0;

            for (int i = 0; i < Invoice.Count; i++)
            {
                InvoiceRow row = Invoice[i];
                if (!row.Type.Equals(""))
                {
                    if (row.Type.Equals("Embroidery"))
                    {
                        price += row.UpdateEmbroideryPrice();
                    }
                }
            }
            return price;
        }

        /// <summary>
        /// Sums GetEmbPrice over every Embroidery row, skipping blank rows without stopping.
        /// </summary>
        public double CalculateBeforeEmb()
        {
            double price = 0.0;

            for (int i = 0; i < Invoice.Count; i++)
            {
                InvoiceRow row = Invoice[i];
                if (!row.Type.Equals(""))
                {
                    if (row.Type.Equals("Embroidery"))
                    {
                        price += row.GetEmbPrice();
                    }
                }
            }
            return price;
        }

        /// <summary>
        /// Sets subTotal from the ExtendedPrice already stored on each row, with no per-type Update
        /// call, and stops at the first blank row. For rows of 12.50 and 30.00 followed by a blank,
        /// subTotal becomes 42.50.
        /// </summary>
        public void UpdatePricesSpecial()
        {
            double price = 0.0;

            for (int i = 0; i < Invoice.Count; i++)
            {
                InvoiceRow row = Invoice[i];
                if (!row.Type.Equals(""))
                {
                    price += row.ExtendedPrice;

                }
                else
                {
                    this.subTotal = price;
                    return;
                }
            }
            this.subTotal = price;
        }

        /// <summary>
        /// Builds one PrintStyle per Inventory or Manual row with a non-empty Style, with its print
        /// flag set to true and its quantity parsed from TotalQty, which throws on an empty or
        /// non-numeric value. Blank rows fail the Type test and are skipped.
        /// </summary>
        public IList GetSelectedStyles()
        {
            IList styles = new ArrayList();

            for (int i = 0; i < Invoice.Count; i++)
            {
                InvoiceRow row = Invoice[i];

                if (row.Type.Equals("Inventory") ||
                    row.Type.Equals("Manual"))
                {
                    if (!row.Style.Equals(""))
                    {
                        PrintStyle style = new PrintStyle(
                        row.Id,
                        row.Style,
                        true,
                        Int32.Parse(row.TotalQty),
                        row.SpecificColor);
                        styles.Add(style);
                    }
                }
            }
            return styles;
        }

        /// <summary>
        /// Passes the id to every row, blank rows included; each row decides what to remove.
        /// </summary>
        public void RemoveSelectedStyle(int id)
        {
            for (int i = 0; i < Invoice.Count; i++)
            {
                InvoiceRow row = Invoice[i];
                row.RemoveSelectedStyle(id);
            }
        }

        /// <summary>
        /// This and the other Has* methods scan the whole table without an early exit and return
        /// only whether any row has the given Type.
        /// </summary>
        public bool HasInventoryItem()
        {
            bool found = false;
            for (int i = 0; i < Invoice.Count; i++)
            {
                InvoiceRow row = Invoice[i];
                if (row.Type.Equals("Inventory"))
                {
                    found = true;
                }
            }
            return found;
        }

        public bool HasPrinting()
        {
            bool found = false;
            for (int i = 0; i < Invoice.Count; i++)
            {
                InvoiceRow row = Invoice[i];
                if (row.Type.Equals("Printing"))
                {
                    found = true;
                }
            }
            return found;
        }

        /// <summary>
        /// Returns the Ids of Printing rows in table order, including rows after a blank row.
        /// </summary>
        public IList GetPrintingRowIds()
        {
            IList list = new ArrayList();
            for (int i = 0; i < Invoice.Count; i++)
            {
                InvoiceRow row = Invoice[i];
                if (row.Type.Equals("Printing"))
                {
                    list.Add(row.Id);
                }
            }
            return list;
        }

        public bool HasEmbroidery()
        {
            bool found = false;
            for (int i = 0; i < Invoice.Count; i++)
            {
                InvoiceRow row = Invoice[i];
                if (row.Type.Equals("Embroidery"))
                {
                    found = true;
                }
            }
            return found;
        }

        public IList GetEmbroideryRowIds()
        {
            IList list = new ArrayList();
            for (int i = 0; i < Invoice.Count; i++)
            {
                InvoiceRow row = Invoice[i];
                if (row.Type.Equals("Embroidery"))
                {
                    list.Add(row.Id);
                }
            }
            return list;
        }

        /// <summary>
        /// Only Printing and Embroidery rows count, and only when ImagePath is neither null nor
        /// empty.
        /// </summary>
        public bool HasImages()
        {
            bool found = false;
            for (int i = 0; i < Invoice.Count; i++)
            {
                InvoiceRow row = Invoice[i];
                if (row.Type.Equals("Embroidery") || row.Type.Equals("Printing"))
                {
                    if (row.ImagePath != null && !row.ImagePath.Equals(""))
                    {
                        found = true;
                    }
                }
            }

            return found;
        }

        public bool HasOther()
        {
            bool found = false;
            for (int i = 0; i < Invoice.Count; i++)
            {
                InvoiceRow row = Invoice[i];
                if (row.Type.Equals("Other"))
                {
                    found = true;
                }
            }
            return found;
        }

        /// <summary>
        /// The new Id is the last row's Id plus one, or 1 for an empty table. If the last row has
        /// Id 7, the new row gets 8 no matter what lower Ids are missing.
        /// </summary>
        public InvoiceRow AddBlankRow()
        {
            InvoiceRow row;

            row = (InvoiceRow)invoiceTable.NewRow();

            int id = 0;
            if (invoiceTable.Rows.Count > 0)
            {
                InvoiceRow lastRow = (InvoiceRow)invoiceTable.Rows[invoiceTable.Rows.Count - 1];
                id = lastRow.Id + 1;
            }
            else
            {
                id = 1;
            }

            row.Id = id;
            row.Style = "";
            row.Description = "";
            row.Color = "";
            // An empty Type marks the row as blank, so the loops that stop at the first blank row
            // ignore it and every row after it.
            row.Type = "";
            row.Link = "";
            row.XS = "";
            row.S = "";
            row.M = "";
            row.L = "";
            row.XL = "";
            row.XXL = "";
            row.XXXL = "";
            row.XXXXL = "";
            row.XXXXXL = "";
            row.Other = "";
            row.OtherQty = "";
            row.TotalQty = "";
            row.Markup = "";

            // New rows start with zero prices, Pricing "case" and AddToInventory true.
            row.PiecePrice = 0.0;
            row.ExtendedPrice = 0.0;
            row.Pricing = "case";
            row.AddToInventory = true;

            row.ImagePath = "";

            // The row joins the table before it is returned, so Invoice and every scan see it at
            // once.
            invoiceTable.AddInvoiceRow(row);
            return row;
        }

        /// <summary>
        /// Setting this overrides the value computed by UpdatePrices or UpdatePricesSpecial until
        /// one of them runs again.
        /// </summary>
        public double SubTotal
        {
            get
            {
                return this.subTotal;
            }
            set
            {
                this.subTotal = value;
            }
        }

        public double Discount
        {
            get
            {
                return this.discount;
            }
            set
            {
                this.discount = value;
            }
        }

        public int DiscountSelection
        {
            get
            {
                return this.discountSelection;
            }
            set
            {
                this.discountSelection = value;
            }
        }

        public bool CustomTax
        {
            get
            {
                return customTax;
            }
            set
            {
                customTax = value;
            }
        }

        public double Tax
        {
            get
            {
                return this.tax;
            }
            set
            {
                this.tax = value;
            }
        }

        public double Deposit
        {
            get
            {
                return this.deposit;
            }
            set
            {
                this.deposit = value;
            }
        }

        public double Shipping
        {
            get
            {
                return this.shipping;
            }
            set
            {
                this.shipping = value;
            }
        }

        /// <summary>
        /// Nothing in this class computes the net total; it holds whatever was last set.
        /// </summary>
        public double NetTotal
        {
            get
            {
                return this.netTotal;
            }
            set
            {
                this.netTotal = value;
            }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public string RemoteFileName
        {
            get { return remoteFileName; }
            set { remoteFileName = value; }
        }

        /// <summary>
        /// Call this once: a DataTable can belong to only one DataSet, and adding it again throws.
        /// </summary>
        public void AddTables()
        {
            this.Tables.Add(invoiceTable);
        }

        public int JobDateDay
        {
            get { return jobDateDay; }
            set { jobDateDay = value; }
        }

        public int JobDateMonth
        {
            get { return jobDateMonth; }
            set { jobDateMonth = value; }
        }

        public int JobDateYear
        {
            get { return jobDateYear; }
            set { jobDateYear = value; }
        }

        public int DueDateDay
        {
            get { return dueDateDay; }
            set { dueDateDay = value; }
        }

        public int DueDateMonth
        {
            get { return dueDateMonth; }
            set { dueDateMonth = value; }
        }

        public int DueDateYear
        {
            get { return dueDateYear; }
            set { dueDateYear = value; }
        }

        public int ScheduleDay
        {
            get { return scheduleDay; }
            set { scheduleDay = value; }
        }

        public int ScheduleMonth
        {
            get { return scheduleMonth; }
            set { scheduleMonth = value; }
        }

        public int ScheduleYear
        {
            get { return scheduleYear; }
            set { scheduleYear = value; }
        }

        public bool TotalInvCount
        {
            get { return ttlInvCount; }
            set { ttlInvCount = value; }
        }

        public string InvoiceNumber
        {
            get { return invoiceNumber; }
            set { invoiceNumber = value; }
        }

        public string PoNumber
        {
            get { return poNumber; }
            set { poNumber = value; }
        }

        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        /// <summary>
        /// type = INVOICE OR QUOTE
        /// </summary>
        public int TYPE
        {
            get { return type; }
            set { type = value; }
        }

        public string WfOrder
        {
            get { return wfOrder; }
            set { wfOrder = value; }
        }

        public string WfPurchase
        {
            get { return wfPurchase; }
            set { wfPurchase = value; }
        }

        public string WfArtwork
        {
            get { return wfArtwork; }
            set { wfArtwork = value; }
        }

        public string WfArtworkAppr
        {
            get { return wfArtworkAppr; }
            set { wfArtworkAppr = value; }
        }

        public string WfStock
        {
            get { return wfStock; }
            set { wfStock = value; }
        }

        public string WfOrderCmpl
        {
            get { return wfOrderCmpl; }
            set { wfOrderCmpl = value; }
        }

        public string WfContact
        {
            get { return wfContact; }
            set { wfContact = value; }
        }

        /// <summary>
        /// Null until assigned; the getter returns the stored list itself.
        /// </summary>
        public IList Files
        {
            get { return files; }
            set { files = value; }
        }

        #region

        /// <summary>
        /// Created with the model and never replaced. Invoice, AddBlankRow, AddTables and every
        /// scan use this one instance.
        /// </summary>
        private InvoiceTable invoiceTable = new InvoiceTable();

        private Hashtable allPrintItems = new Hashtable();
        #endregion
    }


}
