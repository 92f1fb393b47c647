/*
 * Grid text column that swaps its text box for a drop-down combo box while a cell is edited and
 * reports choices through a callback. Edit stores the row and currency manager, places the combo
 * over the hidden text box and focuses it, and the combo's Enter marks editing as in progress.
 * Picking an item calls the delegate with the row and text and hides the combo. Leaving the combo
 * or a grid Commit writes the combo text into the bound row, and the _isEditing flag limits this
 * to one write per edit.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ObvoVan.ChildForm
{
    /// <summary>
    /// Receives the edited row index and the combo's text after each selection change.
    /// </summary>
    public delegate void BasicComboValueChanged(int whichRow, string newValue);

    public class BasicComboBoxColumn: DataGridTextBoxColumn
    {
        private int _rowNum;
        private BasicComboValueChanged _valueChanging;

        /// <summary>
        /// DropDownList restricts input to the items in the list.
        /// </summary>
        public ComboBox   ColumnComboBox = null;

        /// <summary>
        /// Static, so every instance shares it; each Edit sets it to the source's current row
        /// count.
        /// </summary>
        public static int _RowCount = -1;
        private CurrencyManager _source = null;
        private bool _isEditing = false;

        public BasicComboBoxColumn(BasicComboValueChanged valueChanging)
        {
            _valueChanging = valueChanging;

            ColumnComboBox = new ComboBox();
            ColumnComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            ColumnComboBox.Leave += new EventHandler(LeaveComboBox);
            ColumnComboBox.Enter += new EventHandler(ComboMadeCurrent);
            ColumnComboBox.SelectedIndexChanged +=new EventHandler(ComboIndexChanged);
        }

        void ComboIndexChanged(object sender, EventArgs e)
        {
            _valueChanging(_rowNum, ColumnComboBox.Text);
            ColumnComboBox.Hide();
        }

        void ComboMadeCurrent(object sender, EventArgs e)
        {
            _isEditing = true;
        }

        void LeaveComboBox(object sender, EventArgs e)
        {
            // Writes only if the combo was entered since the last write, so a combo hidden without
            // focus leaves the row unchanged.
            if(_isEditing)
            {
                SetColumnValueAtRow(_source, _rowNum, ColumnComboBox.Text);

                _isEditing = false;
                Invalidate();
            }

            ColumnComboBox.Hide();
        }

        protected override void Edit(CurrencyManager source,
            int rowNum, Rectangle bounds, bool readOnly,
                                      string instantText, bool cellIsVisible)
        {
            if (_RowCount == -1) _RowCount = source.Count;
            _RowCount = source.Count;

            base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);

            _rowNum = rowNum;
            _source = source;

            ColumnComboBox.Parent = TextBox.Parent;
            ColumnComboBox.Location = TextBox.Location;
            ColumnComboBox.Size = new Size(TextBox.Size.Width, ColumnComboBox.Size.Height);
            // The handler is detached while the cell's current text is loaded, so showing the old
            // value does not fire the callback; removing a new delegate works because delegates
            // compare equal by target and method.
            ColumnComboBox.SelectedIndexChanged -= new EventHandler(ComboIndexChanged);
            ColumnComboBox.Text = TextBox.Text;
            ColumnComboBox.SelectedIndexChanged += new EventHandler(ComboIndexChanged);
            TextBox.Visible = false;
            ColumnComboBox.Visible = true;
            ColumnComboBox.BringToFront();
            ColumnComboBox.Focus();
        }

        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            if(_isEditing)
            {
                _isEditing = false;
                SetColumnValueAtRow(dataSource, rowNum, ColumnComboBox.Text);
            }

            // Returns true in every case, so the grid always accepts the commit.
            return true;
        }
    }
}
