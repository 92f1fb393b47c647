/*
 * Lets a DataGrid column edit its cells with a drop-down-list ComboBox instead of the text box.
 * Edit places the combo over the hidden text box and loads the cell's text into it. Picking an
 * item reports the row and text through the delegate given to the constructor and hides the combo.
 * Leaving the combo or Commit writes the combo text back to the row, but only after Enter has set
 * _isEditing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaTia.Component
{
	public delegate void BasicComboValueChanged(int whichRow, string newValue);

	#region BasicComboBoxColumn Class Definition
	
	/// <summary>
	/// BasicComboBoxColumn Extends DataGridTextBoxColumn 
	/// so that the column can use a ComboBox as its editing control.
	/// </summary>
	public class BasicComboBoxColumn : DataGridTextBoxColumn
	{
		private int _rowNum;
		/// <summary>
		/// Called with the row index and combo text on each selection change, except while Edit
		/// loads the cell text.
		/// </summary>
		private BasicComboValueChanged _valueChanging;
		private CurrencyManager _source = null;
		private bool _isEditing = false;
		
		public ComboBox ColumnComboBox = null;

		public BasicComboBoxColumn(BasicComboValueChanged valueChanging)
		{
			// @ setting the event for the external class
			_valueChanging = valueChanging;

			ColumnComboBox = new ComboBox();	
			ColumnComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			ColumnComboBox.Leave += new System.EventHandler(this.LeaveComboBox);
			ColumnComboBox.Enter += new EventHandler(this.ComboMadeCurrent);
			ColumnComboBox.SelectedIndexChanged += new EventHandler(ComboIndexChanged);
		}
		
		// @ event definition
		private void ComboIndexChanged(object sender, EventArgs e)
		{
			// Only reports the change; the data source is updated later, in LeaveComboBox or
			// Commit.
			_valueChanging(_rowNum, ColumnComboBox.Text);
			ColumnComboBox.Hide();
		}
		  
		private void ComboMadeCurrent(object sender, EventArgs e)
		{
			_isEditing = true;
		}

		private void LeaveComboBox(object sender, EventArgs e)
		{
			// Update the underlying data source
			if (_isEditing)
			{
				this.SetColumnValueAtRow(_source, _rowNum, ColumnComboBox.Text);
				_isEditing = false;
				this.Invalidate();			
			}
			// Hide the editing control
			ColumnComboBox.Hide();
		}

		protected override void Edit(CurrencyManager source, int rowNum, 
			Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			if (_RowCount == -1)
				_RowCount = source.Count;
			// Static, so every column shares it; after any Edit, it holds the row count of the
			// source that was edited last.
			_RowCount = source.Count;

			base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);

			_rowNum = rowNum;
			_source = source;
			
			ColumnComboBox.Parent = this.TextBox.Parent;
			ColumnComboBox.Location = this.TextBox.Location;
			ColumnComboBox.Size = new Size(this.TextBox.Size.Width, ColumnComboBox.Size.Height);

			// remove event handler
			ColumnComboBox.SelectedIndexChanged -= new EventHandler(ComboIndexChanged);
			// The handler is detached while Text is set, so loading the cell's value does not fire
			// the callback.
			ColumnComboBox.Text = this.TextBox.Text;
			ColumnComboBox.SelectedIndexChanged += new EventHandler(ComboIndexChanged);

			this.TextBox.Visible = false;
			ColumnComboBox.Visible = true;
			ColumnComboBox.BringToFront();
			ColumnComboBox.Focus();
			
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum) {
			if (_isEditing)
			{
				_isEditing = false;
				this.SetColumnValueAtRow(dataSource, rowNum, ColumnComboBox.Text);
			}
			// Always reports success; when no edit is in progress, nothing is written.
			return true;
		}

		public static int _RowCount = -1;
	}
	
	#endregion
}
