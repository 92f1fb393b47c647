/*
 * Edits a grid column through a drop-down instead of a text box. Edit lays one shared ComboBox
 * over the cell's text box, copies the text into it and focuses it, and that focus sets the
 * editing flag through Enter. A selection change reports the row and text to the supplied callback
 * and hides the box. Leave or Commit write the combo text back into the bound row only while the
 * flag is set, and Paint draws the stored value as black text on white.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using ObvoVan.Model;
using ObvoVan.Dto;

namespace ObvoVan.ChildForm
{
	public delegate void PricingComboValueChanged( int whichRow, string newValue );

	public class PricingComboBoxColumn : DataGridTextBoxColumn 
	{	
		private ObvoVan.Model.InvoiceModel model;
		private int _rowNum;
		private PricingComboValueChanged _valueChanging;

		/// <summary>
		/// The callback gets the edited row index and the combo's text on each selection change;
		/// the model is only read when painting.
		/// </summary>
		public PricingComboBoxColumn(PricingComboValueChanged valueChanging, ObvoVan.Model.InvoiceModel model) 
		{
			this.model = model;
			_valueChanging = valueChanging;
			ColumnComboBox = new ComboBox();
			ColumnComboBox.Leave += new EventHandler(LeaveComboBox);
			ColumnComboBox.Enter += new EventHandler(ComboMadeCurrent);
			ColumnComboBox.SelectedIndexChanged += new EventHandler(ComboIndexChanged);
		}


		/// <summary>
		/// Reports the change without writing the cell; the value reaches the data source later
		/// through LeaveComboBox or Commit.
		/// </summary>
		private void ComboIndexChanged(object sender, System.EventArgs e)
		{
			_valueChanging( _rowNum, ColumnComboBox.Text );
			ColumnComboBox.Hide();
		}

		private void ComboMadeCurrent(object sender, System.EventArgs e)
		{
			_isEditing = true;
		}

		/// <summary>
		/// Clearing the flag after the write keeps a following Commit from writing the same text a
		/// second time.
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
			base.Edit(source,rowNum,bounds,readOnly,instantText,cellIsVisible);
			_rowNum = rowNum;
			_source = source;
			ColumnComboBox.Parent = TextBox.Parent;
			ColumnComboBox.Location = TextBox.Location;
			ColumnComboBox.Size = new Size(TextBox.Size.Width,ColumnComboBox.Size.Height);
			
			// Set the value without firing the ComboMadeCurrent to avoid
			// messing up the isEditing flag:
			ColumnComboBox.SelectedIndexChanged -= new EventHandler(ComboIndexChanged);
			// Removing and re-adding a new delegate works because delegates for the same method
			// and instance compare equal, so copying the text does not reach the callback.
			ColumnComboBox.Text = TextBox.Text;
			ColumnComboBox.SelectedIndexChanged += new EventHandler(ComboIndexChanged);
			TextBox.Visible = false;
			ColumnComboBox.Visible = true;
			ColumnComboBox.BringToFront();
			ColumnComboBox.Focus();
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			if ( _isEditing )
			{
				_isEditing = false;
				this.SetColumnValueAtRow(dataSource,rowNum,ColumnComboBox.Text);
			}
			return true;
		}

		/// <summary>
		/// Cell values must be strings, since the value is cast directly, and RowNum must index the
		/// model's invoice rows, because that row is fetched before drawing.
		/// </summary>
		protected override void Paint(Graphics g, Rectangle Bounds,CurrencyManager Source, int RowNum, Brush BackBrush, Brush ForeBrush, bool AlignToRight)
		{
			InvoiceRow row = (InvoiceRow)model.Invoice.Rows[RowNum];
			CatalogItemDto dto = row.GetCatalogItemDto();
			
			BackBrush = System.Drawing.Brushes.White;
			string text =  (string)GetColumnValueAtRow(Source, RowNum);
			g.FillRectangle(BackBrush,Bounds.X,Bounds.Y,Bounds.Width,Bounds.Height);
			System.Drawing.Font font = new System.Drawing.Font( FontFamily.GenericSansSerif, (float)8.25);
			g.DrawString(text, font, System.Drawing.Brushes.Black, Bounds.X, Bounds.Y);
		}
	}
}
