/*
 * Edits a grid column through a drop-down placed over the cell's text box. Edit sizes and
 * positions one shared ComboBox from the text box, copies its text, then hides the text box and
 * focuses the combo, whose Enter sets the editing flag. Selection changes go to the caller's
 * callback with the row and text, and Leave or Commit store the combo text into the bound row
 * while the flag is set. Paint draws the value with the grid's own background brush.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using ObvoVan.Model;
using ObvoVan.Dto;

namespace ObvoVan.ChildForm
{
	public delegate void TypeComboValueChanged(int whichRow, string newValue);

	public class TypeComboBoxColumn : System.Windows.Forms.DataGridTextBoxColumn 
	{	
		private ObvoVan.Model.InvoiceModel model;
		private int _rowNum;
		private TypeComboValueChanged _valueChanging;

		public TypeComboBoxColumn(TypeComboValueChanged valueChanging, ObvoVan.Model.InvoiceModel model) 
		{
			this.model = model;
			_valueChanging = valueChanging;
			ColumnComboBox = new ComboBox();
			ColumnComboBox.Leave += new EventHandler(LeaveComboBox);
			ColumnComboBox.Enter += new EventHandler(ComboMadeCurrent);
			ColumnComboBox.SelectedIndexChanged += new EventHandler(ComboIndexChanged);
		}
		

		/// <summary>
		/// Only notifies and hides the box; storing the value is left to LeaveComboBox or Commit.
		/// </summary>
		private void ComboIndexChanged(object sender, System.EventArgs e)
		{
			_valueChanging(_rowNum, ColumnComboBox.Text);
			ColumnComboBox.Hide();
		}

		private void ComboMadeCurrent(object sender, System.EventArgs e)
		{
			_isEditing = true;
		}

		/// <summary>
		/// The write uses the source and row saved by the last Edit call, so Edit must have run
		/// before the combo can be left.
		/// </summary>
		private void LeaveComboBox(object sender, System.EventArgs e)
		{
			if ( _isEditing )
			{
				// Set the column value for the edited cell within the DataTable:
				this.SetColumnValueAtRow(_source,_rowNum,ColumnComboBox.Text);
				_isEditing = false;
				this.Invalidate();
			}
			ColumnComboBox.Hide();
		}

		/* Core text box column functionality, these methods are all
		 * overridden - they are implementing the generic column functionality.
		 */		
		public ComboBox ColumnComboBox = null;
		
		private CurrencyManager _source = null;

		private bool _isEditing = false;

		public static int _RowCount = -1;

		protected override void Edit(
			CurrencyManager source,
			int rowNum,
			Rectangle bounds,
			bool readOnly,
			string instantText,
			bool cellIsVisible)
		{
			if ( _RowCount == -1 ) _RowCount = source.Count;
			_RowCount = source.Count;
			// The base call runs first because it places the TextBox, whose parent, location and
			// width the combo then copies.
			base.Edit(source,rowNum,bounds,readOnly,instantText,cellIsVisible);
			_rowNum = rowNum;
			_source = source;
			ColumnComboBox.Parent = TextBox.Parent;
			ColumnComboBox.Location = TextBox.Location;
			ColumnComboBox.Size = new Size(TextBox.Size.Width,ColumnComboBox.Size.Height);
			
			// Set the value without firing the ComboMadeCurrent to avoid
			// messing up the isEditing flag:
			ColumnComboBox.SelectedIndexChanged -= new EventHandler(ComboIndexChanged);
			ColumnComboBox.Text = TextBox.Text;
			ColumnComboBox.SelectedIndexChanged += new EventHandler(ComboIndexChanged);
			TextBox.Visible = false;
			ColumnComboBox.Visible = true;
			ColumnComboBox.BringToFront();
			ColumnComboBox.Focus();
		}

		/// <summary>
		/// Returns true whether or not anything was written, so the grid always treats the edit as
		/// accepted.
		/// </summary>
		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			if ( _isEditing )
			{
				_isEditing = false;
				this.SetColumnValueAtRow(dataSource,rowNum,ColumnComboBox.Text);
			}
			return true;
		}

		protected override void Paint(Graphics g,	Rectangle Bounds,
			CurrencyManager Source,	int RowNum,
			Brush BackBrush, Brush ForeBrush, bool AlignToRight)
		
		{
			InvoiceRow row = (InvoiceRow)model.Invoice.Rows[RowNum];
			CatalogItemDto dto = row.GetCatalogItemDto();
			
			// Convert.ToString turns a null or DBNull cell into an empty string, so missing values
			// paint as blank cells.
			string text =  Convert.ToString(GetColumnValueAtRow(Source, RowNum));
			g.FillRectangle(BackBrush,Bounds.X,Bounds.Y,Bounds.Width,Bounds.Height);
			System.Drawing.Font font = new System.Drawing.Font( FontFamily.GenericSansSerif, (float)8.25);
			g.DrawString(text, font, System.Drawing.Brushes.Black, Bounds.X, Bounds.Y);
			font.Dispose();
		}
	}
}
