/*
 * Typed row over a PrintModel table that maps its properties onto columns; PrintCode and Chooser
 * read the Print Code and Color Chooser columns.
 */
using System.Data;
using System.Data.SqlClient;

namespace ObvoVan.Model
{
	public class PrintItem : ContextDataRow
	{
		private PrintModel printModel;

		internal PrintItem(DataRowBuilder rb) : base(rb)
		{
			// Table must be a PrintModel, or this cast throws.
			printModel = (PrintModel) Table;
		}
		public int Id
		{
			get { return (int)base["Id"]; }
			set { base["Id"] = value; }
		}
		public string Style
		{
			// These casts throw InvalidCastException when a cell holds DBNull.
			get { return (string)base["Style"]; }
			set { base["Style"] = value; }
		}
		public string PrintCode
		{
			get { return (string)base["Print Code"]; }
			set { base["Print Code"] = value; }
		}
		public string Description
		{
			get { return (string)base["Description"]; }
			set { base["Description"] = value; }
		}
		public string Chooser
		{
			get { return (string)base["Color Chooser"]; }
			set { base["Color Chooser"] = value; }
		}
	}
}
