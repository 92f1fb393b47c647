/*
 * Defines a typed DataTable named "Invoice" whose rows are InvoiceRow objects. The constructor
 * builds a fixed set of attribute-mapped columns, and the row-type overrides make NewRow produce
 * InvoiceRow instances, which the indexer can then cast. Internal accessors expose each column
 * object so code in the assembly can work with row fields without looking columns up by name. The
 * IEnumerable implementation lets callers iterate the rows with foreach.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;

namespace ObvoVan.Model
{
    public class InvoiceTable : DataTable, IEnumerable
    {
        /// <summary>
        /// Each column field is assigned once in InitClass during construction and is read
        /// afterward only through the internal accessors. Column order follows the Add calls in
        /// InitClass, not the order of these fields.
        /// </summary>
        private DataColumn columnId;
            private DataColumn columnType;
            private DataColumn columnLink;
            private DataColumn columnStyle;
            private DataColumn columnDescription;
            private DataColumn columnColor;
            private DataColumn xsColumn;
            private DataColumn smColumn;
            private DataColumn medColumn;
            private DataColumn lrgColumn;
            private DataColumn xlColumn;
            private DataColumn xxlColumn;
            private DataColumn xxxlColumn;
            private DataColumn xxxxlColumn;
            private DataColumn xxxxxlColumn;
            private DataColumn otherColumn;
            private DataColumn otherQtyColumn;
            private DataColumn ttlQtyColumn;
            private DataColumn markupColumn;
            private DataColumn pricingColumn;
            private DataColumn piecePriceColumn;
            private DataColumn extendedPriceColumn;
        private DataColumn columnAddToInventory;

        /// <summary>
        /// Being internal, only code in this assembly can create the table; InitClass runs here, so
        /// every column exists before any row is made or any accessor is read.
        /// </summary>
        internal InvoiceTable() : base("Invoice")
		{
			InitClass();
		}

		/// <summary>
		/// Browsable(false) keeps the count out of designer property grids; the value always equals
		/// Rows.Count, so an empty table gives 0.
		/// </summary>
		[Browsable(false)]
		public int Count
		{
			get
			{
				return this.Rows.Count;
			}
		}

		/// <summary>
		/// The cast holds for rows this table creates, because GetRowType and NewRowFromBuilder
		/// make each of them an InvoiceRow; an index outside 0 to Count - 1 throws from the Rows
		/// collection.
		/// </summary>
		public InvoiceRow this[int index]
		{
			get
			{
                return ((InvoiceRow)(this.Rows[index]));
			}
		}

		/// <summary>
		/// DataTable does not itself implement IEnumerable, so this is what lets foreach run over
		/// the table directly; rows come out in Rows order, typed as object.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return this.Rows.GetEnumerator();
		}

		/// <summary>
		/// Rows.Add rejects a row that already belongs to a table, so pass a detached row made by
		/// this table's NewRow and add it only once.
		/// </summary>
		public void AddInvoiceRow(InvoiceRow row)
		{
			this.Rows.Add(row);
		}

		protected override System.Type GetRowType()
		{
            return typeof(InvoiceRow);
		}

		/// <summary>
		/// NewRow reaches this override with a framework-supplied builder, so each new row is an
		/// InvoiceRow that already carries this table's columns.
		/// </summary>
		protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder)
		{
            return new InvoiceRow(builder);
		}

        /// <summary>
        /// These accessors let assembly code index a row by its DataColumn object instead of by
        /// name.
        /// </summary>
        internal DataColumn AddToInventoryColumn
        {
            get { return columnAddToInventory; }
        }

        internal DataColumn IdColumn
        {
            get { return this.columnId; }
        }

        internal DataColumn TypeColumn
        {
            get { return this.columnType; }
        }

        internal DataColumn LinkColumn
        {
            get { return this.columnLink; }
        }

        internal DataColumn StyleColumn
        {
            get { return this.columnStyle; }
        }

        internal DataColumn DescriptionColumn
        {
            get { return this.columnDescription; }
        }

        internal DataColumn ColorColumn
        {
            get { return this.columnColor; }
        }

        internal DataColumn XsColumn
        {
            get { return this.xsColumn; }
        }

        internal DataColumn SmColumn
        {
            get { return this.smColumn; }
        }

        internal DataColumn MedColumn
        {
            get { return this.medColumn; }
        }

        internal DataColumn LrgColumn
        {
            get { return this.lrgColumn; }
        }

        internal DataColumn XlColumn
        {
            get { return this.xlColumn; }
        }

        internal DataColumn XXLColumn
        {
            get { return this.xxlColumn; }
        }

        internal DataColumn XXXLColumn
        {
            get { return this.xxxlColumn; }
        }

        internal DataColumn XXXXLColumn
        {
            get { return this.xxxxlColumn; }
        }

        internal DataColumn XXXXXLColumn
        {
            get { return this.xxxxxlColumn; }
        }

        internal DataColumn OtherColumn
        {
            get { return this.otherColumn; }
        }

        internal DataColumn OtherQtyColumn
        {
            get { return this.otherQtyColumn; }
        }

        internal DataColumn TtlQtyColumn
        {
            get { return this.ttlQtyColumn; }
        }

        internal DataColumn MarkupColumn
        {
            get { return this.markupColumn; }
        }

        internal DataColumn PiecePriceColumn
        {
            get { return this.piecePriceColumn; }
        }

        internal DataColumn ExtendedPriceColumn
        {
            get { return this.extendedPriceColumn; }
        }

        internal DataColumn PricingColumn
        {
            get { return this.pricingColumn; }
        }

        private void InitClass()
		{
            // Columns get ordinals in the order they are added here: AddToInventory is 0, Id is 1,
            // Type is 2, and so on through Pricing last. Any code that reads rows by position
            // depends on this order. Every column uses MappingType.Attribute and has its Namespace
            // set to its own name.
            this.columnAddToInventory = new DataColumn("AddToInventory", typeof(bool), null, MappingType.Attribute);
            base.Columns.Add(this.columnAddToInventory);
            this.columnAddToInventory.Namespace = "AddToInventory";

            // Id is the only int column and AddToInventory the only bool column; assigning a value
            // that cannot convert to a column's type throws.
            this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Attribute);
            base.Columns.Add(this.columnId);
			this.columnId.Namespace = "Id";

			this.columnType = new DataColumn("Type", typeof(string), null, MappingType.Attribute);
			base.Columns.Add(this.columnType);
			this.columnType.Namespace = "Type";

			this.columnLink = new DataColumn("Link", typeof(string), null, MappingType.Attribute);
			base.Columns.Add(this.columnLink);
			this.columnLink.Namespace = "Link";

			this.columnStyle = new DataColumn("Style", typeof(string), null, MappingType.Attribute);
			base.Columns.Add(this.columnStyle);
			this.columnStyle.Namespace = "Style";

			this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Attribute);
			base.Columns.Add(this.columnDescription);
			this.columnDescription.Namespace = "Description";

			this.columnColor = new DataColumn("Color", typeof(string), null, MappingType.Attribute);
			base.Columns.Add(this.columnColor);
			this.columnColor.Namespace = "Color";

			// XS through 5XL, Other, Other Qty, Total Qty and Markup are strings, so sorting and
			// comparing them works on text, where "10" orders before "9".
			this.xsColumn = new DataColumn("XS", typeof(string), null, MappingType.Attribute);
			base.Columns.Add(this.xsColumn);
			this.xsColumn.Namespace = "XS";

			this.smColumn = new DataColumn("S", typeof(string), null, MappingType.Attribute);
			base.Columns.Add(this.smColumn);
			this.smColumn.Namespace = "S";

			this.medColumn = new DataColumn("M", typeof(string), null, MappingType.Attribute);
			base.Columns.Add(this.medColumn);
			this.medColumn.Namespace = "M";

			this.lrgColumn = new DataColumn("L", typeof(string), null, MappingType.Attribute);
			base.Columns.Add(this.lrgColumn);
			this.lrgColumn.Namespace = "L";

			this.xlColumn = new DataColumn("XL", typeof(string), null, MappingType.Attribute);
			base.Columns.Add(this.xlColumn);
			this.xlColumn.Namespace = "XL";

            this.xxlColumn = new DataColumn("2XL", typeof(string), null, MappingType.Attribute);
			base.Columns.Add(this.xxlColumn);
			this.xxlColumn.Namespace = "2XL";

            this.xxxlColumn = new DataColumn("3XL", typeof(string), null, MappingType.Attribute);
			base.Columns.Add(this.xxxlColumn);
			this.xxxlColumn.Namespace = "3XL";

            this.xxxxlColumn = new DataColumn("4XL", typeof(string), null, MappingType.Attribute);
			base.Columns.Add(this.xxxxlColumn);
			this.xxxxlColumn.Namespace = "4XL";

            this.xxxxxlColumn = new DataColumn("5XL", typeof(string), null, MappingType.Attribute);
            base.Columns.Add(this.xxxxxlColumn);
			this.xxxxxlColumn.Namespace = "5XL";

			this.otherColumn = new DataColumn("Other", typeof(string), null, MappingType.Attribute);
			base.Columns.Add(this.otherColumn);
			this.otherColumn.Namespace = "Other";

			this.otherQtyColumn = new DataColumn("Other Qty", typeof(string), null, MappingType.Attribute);
			base.Columns.Add(this.otherQtyColumn);
			this.otherQtyColumn.Namespace = "Other Qty";

			// No column has an expression, so Total Qty is not computed from the size columns; it
			// holds whatever a caller stores.
			this.ttlQtyColumn = new DataColumn("Total Qty", typeof(string), null, MappingType.Attribute);
			base.Columns.Add(this.ttlQtyColumn);
			this.ttlQtyColumn.Namespace = "Total Qty";

			this.markupColumn = new DataColumn("Markup", typeof(string), null, MappingType.Attribute);
			base.Columns.Add(this.markupColumn);
			this.markupColumn.Namespace = "Markup";

			// Piece Price and Ext Price are doubles, and Ext Price, like Total Qty, is stored
			// rather than derived from Piece Price and quantity.
			this.piecePriceColumn = new DataColumn("Piece Price", typeof(double), null, MappingType.Attribute);
			base.Columns.Add(this.piecePriceColumn);
			this.piecePriceColumn.Namespace = "Piece Price";

			this.extendedPriceColumn = new DataColumn("Ext Price", typeof(double), null, MappingType.Attribute);
			base.Columns.Add(this.extendedPriceColumn);
			this.extendedPriceColumn.Namespace = "Ext Price";

            // Pricing is declared among the price fields but added last, so its ordinal comes
            // after Ext Price.
            this.pricingColumn = new DataColumn("Pricing", typeof(string), null, MappingType.Attribute);
            base.Columns.Add(this.pricingColumn);
            this.pricingColumn.Namespace = "Pricing";
		}
	}
}
