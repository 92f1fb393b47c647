/*
 * Typed row for the chooser table, exposing each column as a property that casts the stored value,
 * so a DBNull in a column makes its getter throw InvalidCastException. Several column names
 * contain spaces, such as "Ink Type", and must match the table's columns exactly.
 */
using System;
using System.Data;


namespace ObvoVan.Model
{
	public class ChooserRow : ObvoVan.Model.ContextDataRow
	{
		private ChooserTable chooserTable;

		/// <summary>
		/// Rows come from the table's row builder, so Table is already the ChooserTable.
		/// </summary>
		internal ChooserRow(DataRowBuilder rb) : base(rb)
		{
			this.chooserTable = (ChooserTable )this.Table;
		}
		
		public string Chooser
		{
			get {return (string)this["Chooser"];}
			set {this["Chooser"] = value;}
		}

		public string Color
		{
			get {return (string)this["Color"];}
			set {this["Color"] = value;}
		}
		
		public string Ink
		{
			get {return (string)this["Ink"];}
			set {this["Ink"] = value;}
		}

		public string InkType
		{
			get {return (string)this["Ink Type"];}
			set {this["Ink Type"] = value;}
		}

		public string ScreenNumber
		{
			get {return (string)this["Screen Number"];}
			set {this["Screen Number"] = value;}
		}

		public string MeshCount
		{
			get {return (string)this["Mesh Count"];}
			set {this["Mesh Count"] = value;}
		}

		public bool Flash
		{
			get {return (bool)this["Flash"];}
			set {this["Flash"] = value;}
		}

		public string Comments
		{
			get {return (string)this["Comments"];}
			set {this["Comments"] = value;}
		}
	}
}
