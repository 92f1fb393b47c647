using System;
using System.ComponentModel;
using System.Data;
namespace ObvoVan.Model
{
	/// <summary>
	/// Represents a strongly typed in-memory cache of data.
	/// </summary>
	[global::System.Serializable()]
	public class PrintModel : DataTable, System.Collections.IEnumerable {
		
		private global::System.Data.DataColumn columnId;
		
		private global::System.Data.DataColumn columnStyle;
		
		private global::System.Data.DataColumn columnPrintCode;
		
		private global::System.Data.DataColumn columnDescription;
        
		private global::System.Data.DataColumn columnChooser;

		///<summary>
		///Initializes a new instance of the <see cref="PrintModel"/> class.
		///</summary>
		public PrintModel() : 
				base("Print") 
		{
			// Columns must exist before any row is made, because rows are built from this table's
			// schema.
			this.InitClass();
		}
		
		/// <summary>
		/// Gets the number of rows in this datatable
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
		/// Gets the <see cref="PrintModel.PrintItem"/> type for this datatable.
		/// </summary>
		public PrintItem this[int index] 
		{
			get 
			{
				// The cast holds because NewRowFromBuilder always creates PrintItem rows.
				return ((PrintItem)(this.Rows[index]));
			}
		}
		
		/// <summary>
		/// Returns an enumerator that can iterate through the rows in this datatable
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator() 
		{
			// Enumerates the Rows collection itself, so changing rows during a foreach throws.
			return this.Rows.GetEnumerator();
		}

		///<summary>
		///Adds a <see cref="PrintModel.PrintItem"/> row to the collection.
		///</summary>
		///<param name="row">A <see cref="PrintModel.PrintItem"/> row to add.</param>
		public void AddPrintRow(PrintItem row) 
		{
			this.Rows.Add(row);
		}

		/// <summary>
		/// Create a new instance of type <see cref="PrintModel.PrintItem"/>.
		/// </summary>
		/// <returns>Returns a <see cref="System.Type"></see> representing <see cref="PrintModel.PrintItem"/>.</returns>
		protected override System.Type GetRowType() 
		{
			// GetRowType and NewRowFromBuilder must agree, or the indexer's cast fails.
			return typeof(PrintItem);
		}
		
		/// <summary>
		/// Creates a new <see cref="PrintModel.PrintItem"/> instance from the specified <see cref="System.Data.DataRowBuilder"/>.
		/// </summary>
		/// <param name="builder">The <see cref="System.Data.DataColumn"/> to use to create a new row.</param>
		/// <returns>A new <see cref="System.Data.DataColumn"/></returns>
		protected override DataRow NewRowFromBuilder(DataRowBuilder builder) 
		{
			return new PrintItem(builder);
		}
		
		internal DataColumn IdColumn 
		{
			get 
			{
				return this.columnId;
			}
		}
		
		internal DataColumn StyleColumn 
		{
			get 
			{
				return this.columnStyle;
			}
		}
		
		internal DataColumn PrintCodeColumn 
		{
			get 
			{
				return this.columnPrintCode;
			}
		}
		
		internal DataColumn DescriptionColumn 
		{
			get 
			{
				return this.columnDescription;
			}
		}
		
		internal DataColumn ChooserColumn 
		{
			get 
			{
				return this.columnChooser;
			}
		}
		
		///<summary>
		///Initializes the DataModel columns.
		///</summary>
		private void InitClass() 
		{
			// Every column maps as an XML attribute, and its namespace repeats its own name.
			this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Attribute);
			Columns.Add(this.columnId);
			this.columnId.Namespace = "Id";
			this.columnStyle = new DataColumn("Style", typeof(string), null, MappingType.Attribute);
			Columns.Add(this.columnStyle);
			this.columnStyle.Namespace = "Style";
			// Column names with spaces, such as "Print Code", are the names bound and serialized.
			this.columnPrintCode = new DataColumn("Print Code", typeof(string), null, MappingType.Attribute);
			Columns.Add(this.columnPrintCode);
			this.columnPrintCode.Namespace = "Print Code";
			this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Attribute);
			Columns.Add(this.columnDescription);
			this.columnDescription.Namespace = "Description";
			// The chooser is stored under the column name "Color Chooser", not under its field
			// name.
			this.columnChooser = new DataColumn("Color Chooser", typeof(string), null, MappingType.Attribute);
			Columns.Add(this.columnChooser);
			this.columnChooser.Namespace = "Color Chooser";
			}
	}
}
