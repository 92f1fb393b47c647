/*
 * Plain DataRow subclass that hands the row builder to the base, serving as the base type of typed
 * rows such as ChooserRow.
 */
using System.Data;


namespace ObvoVan.Model
{
	public class ContextDataRow : DataRow
	{
		public ContextDataRow(DataRowBuilder builder)
			: base(builder)
		{
			
		}
	}
}
