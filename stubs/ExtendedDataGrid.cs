// Stand-in for Leadit.ExtendedDataGrid (served by no registry): the link column and the list view that
// the set-up screens and TodoView (src/ObvoVan/ChildForm) and TypesForm (src/ElvaTia/ChildForm) use.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Leadit.ExtendedDataGrid
{
	/// <summary>
	/// Tells which row's link was clicked.
	/// </summary>
	public class LinkLabelColumnEventArgs : EventArgs
	{
		private int rowNumber;

		public LinkLabelColumnEventArgs(int rowNumber)
		{
			this.rowNumber = rowNumber;
		}

		public int RowNumber
		{
			get { return this.rowNumber; }
		}
	}

	/// <summary>
	/// A grid column that shows its text as a link and raises LinkLabelColumnClick when a cell of it is
	/// clicked, after the grid has made that cell current. Its cells open no text box.
	/// </summary>
	public class ExtendedDataGridLinkLabelColumn : DataGridTextBoxColumn
	{
		public delegate void LinkLabelColumnClickDelegate(object sender, LinkLabelColumnEventArgs e);

		public event LinkLabelColumnClickDelegate LinkLabelColumnClick;

		private DataGrid grid = null;
		/// <summary>
		/// The list this column last drew: a click counts only while the grid shows that list under
		/// this column's table style.
		/// </summary>
		private CurrencyManager drawnSource = null;

		protected override void SetDataGridInColumn(DataGrid value)
		{
			base.SetDataGridInColumn(value);
			if (value == this.grid)
				return;
			if (null != this.grid)
				this.grid.MouseUp -= new MouseEventHandler(this.GridMouseUp);
			this.grid = value;
			if (null != this.grid)
				this.grid.MouseUp += new MouseEventHandler(this.GridMouseUp);
		}

		/// <summary>
		/// Left empty: a link cell opens no text box.
		/// </summary>
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			object value = this.GetColumnValueAtRow(source, rowNum);
			string text = (null == value || Convert.IsDBNull(value)) ? this.NullText : value.ToString();
			Font font = this.DataGridTableStyle.DataGrid.Font;
			SizeF size = g.MeasureString(text, font);
			float width = Math.Min(size.Width, bounds.Width);
			float x = alignToRight ? bounds.Right - width : bounds.X;
			// Two pixels down, level with the text of the grid's text box columns.
			float top = bounds.Y + 2;
			float y = Math.Min(top + size.Height - 2, bounds.Bottom - 1);
			this.drawnSource = source;
			g.FillRectangle(backBrush, bounds);
			g.DrawString(text, font, Brushes.Blue, new RectangleF(x, top, width, bounds.Bottom - top));
			// The underline is a line of its own: Mono's libgdiplus leaves out a font's underline.
			g.DrawLine(Pens.Blue, x, y, x + width, y);
		}

		private void GridMouseUp(object sender, MouseEventArgs e)
		{
			DataGrid.HitTestInfo hit = this.grid.HitTest(e.X, e.Y);
			DataGridCell cell = this.grid.CurrentCell;
			if (MouseButtons.Left != e.Button || DataGrid.HitTestType.Cell != hit.Type || cell.RowNumber != hit.Row || cell.ColumnNumber != hit.Column)
				return;
			DataGridTableStyle style = this.DataGridTableStyle;
			if (this.grid.TableStyles[style.MappingName] != style || style.GridColumnStyles.IndexOf(this) != hit.Column)
				return;
			if (this.drawnSource == this.grid.BindingContext[this.grid.DataSource, this.grid.DataMember] && null != this.LinkLabelColumnClick)
				this.LinkLabelColumnClick(this, new LinkLabelColumnEventArgs(hit.Row));
		}
	}

	/// <summary>
	/// A view of a list for binding: a grid shows it under the table style named "CollectionView".
	/// Reads and writes go to the list it was made with.
	/// </summary>
	public class CollectionView : IList
	{
		private IList list;

		public CollectionView(IList list)
		{
			this.list = list;
		}

		public object this[int index]
		{
			get { return this.list[index]; }
			set { this.list[index] = value; }
		}

		public int Count
		{
			get { return this.list.Count; }
		}

		public bool IsReadOnly
		{
			get { return this.list.IsReadOnly; }
		}

		public bool IsFixedSize
		{
			get { return this.list.IsFixedSize; }
		}

		public bool IsSynchronized
		{
			get { return this.list.IsSynchronized; }
		}

		public object SyncRoot
		{
			get { return this.list.SyncRoot; }
		}

		public int Add(object value)
		{
			return this.list.Add(value);
		}

		public void Clear()
		{
			this.list.Clear();
		}

		public bool Contains(object value)
		{
			return this.list.Contains(value);
		}

		public int IndexOf(object value)
		{
			return this.list.IndexOf(value);
		}

		public void Insert(int index, object value)
		{
			this.list.Insert(index, value);
		}

		public void Remove(object value)
		{
			this.list.Remove(value);
		}

		public void RemoveAt(int index)
		{
			this.list.RemoveAt(index);
		}

		public void CopyTo(Array array, int index)
		{
			this.list.CopyTo(array, index);
		}

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
