/*
 * Sorts the grid by a column index as if its header had been clicked, by passing the column's
 * property descriptor to DataGrid's non-public ColumnHeaderClicked through reflection.
 */
using System;
using System.Windows;
using System.Windows.Forms;

namespace ObvoVan.ChildForm
{
	public class SortableDataGrid : DataGrid
	{
		public void SortColumn(int columnIndex)
		{
			if (this.DataSource != null && ((System.Collections.IList)DataSource).Count > 0)
			{
				System.Type objType = ((System.Collections.IList)this.DataSource)[0].GetType();
				System.ComponentModel.PropertyDescriptor prop = TableStyles[0].GridColumnStyles[columnIndex].PropertyDescriptor;
				// Without a bound descriptor, the property is looked up on the first item's type
				// by the column's MappingName, matched case-sensitively.
				if (prop == null)
				{
					// maybe complex bound. try to find the match using property array
					System.ComponentModel.PropertyDescriptorCollection props = 
						System.ComponentModel.TypeDescriptor.GetProperties(objType);
					prop = props.Find(TableStyles[0].GridColumnStyles[columnIndex].MappingName, false);
				}

				System.Reflection.MethodInfo method = typeof(System.Windows.Forms.DataGrid).GetMethod(
					"ColumnHeaderClicked",
					System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

				method.Invoke(this, new Object[] { prop });
			}
		}
	}
}
