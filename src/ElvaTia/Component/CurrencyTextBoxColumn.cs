/*
 * Data-grid text column that shows values in "c" currency format; editing is passed unchanged to
 * the base column.
 */
namespace ElvaTia.Component{
using System;
using System.Windows.Forms;

public class CurrencyTextBoxColumn : DataGridTextBoxColumn 
{
	public CurrencyTextBoxColumn()
	{
		// The format string has no placeholder, so TextBox is ignored and Format becomes "c".
		Format = String.Format("c", TextBox);
	}

	protected override void Edit(CurrencyManager source, int row, System.Drawing.Rectangle bounds, 
			bool readOnly, string instantText, bool cellIsVisible) 
	{
		base.Edit(source, row, bounds, readOnly, instantText, cellIsVisible);		
	}
}
}
