/*
 * Edits the price types of each category in a grid. On construction the form fills the category
 * list from DBCache, loads the map from category to type table, and sets up the grid columns.
 * Choosing a category binds a sorted list of that category's TypeBean objects to the grid. AddRow,
 * DeleteType and the calculator change those beans and the shared table, and Save writes every
 * non-blank category, re-caches and rebinds. isSaved records pending changes, and closing the form
 * checks it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using ElvaTia.Component;
using ReadOnlyTextBoxColumn = ObvoVan.ChildForm.ReadOnlyTextBoxColumn;

namespace ElvaTia.ChildForm
{
	public class TypesForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.DataGrid dataGridView1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button button3;
		/// <summary>
		/// Cleared by any current-cell change, including plain navigation, and by an added row; set
		/// again only after Save succeeds.
		/// </summary>
		private bool isSaved = true;
		
		/// <summary>
		/// Maps a category name to a Hashtable of type name to TypeBean; Save writes each
		/// category's table from here.
		/// </summary>
		private System.Collections.Hashtable catTypes;
		/// <summary>
		/// The selected category's inner table, the same object held in catTypes, so AddRow and
		/// DeleteType changes reach Save; null until a non-blank category is chosen.
		/// </summary>
		private System.Collections.Hashtable types;
		
		public TypesForm()
		{
			// InitializeComponent must run first because LoadCategories binds comboBox1, which it
			// creates.
			InitializeComponent();

			LoadCategories();
			LoadTypes();
			ConfigTable();			
		
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TypesFormClosing);
			this.Resize	 += new System.EventHandler(this.TypesFormResize);
		}
		
		private void LoadTypes() 
		{
			this.catTypes = ElvaTia.IO.DBCache.GetCatAndTypes();
		}
		
		private void LoadCategories() 
		{
			IList categories = new ArrayList(ElvaTia.IO.DBCache.GetCategories());
			// The blank first entry means any selection event raised by binding sees an empty
			// category and returns before catTypes, loaded next, is needed.
			categories.Insert(0, "");
			this.comboBox1.DataSource = categories;
		}
		
		private void ConfigTable()
		{
			DataGridTableStyle tableStyle = new DataGridTableStyle();
			// A DataGrid applies a table style to a bound IList whose mapping name is the list's
			// type name, so this style only takes effect while the grid shows the ArrayList built
			// by SortTypes.
			tableStyle.MappingName = "ArrayList";		
			tableStyle.RowHeaderWidth = 45;
			tableStyle.AlternatingBackColor = System.Drawing.Color.Ivory;
			tableStyle.SelectionBackColor = Color.Yellow;
			tableStyle.SelectionForeColor = Color.Black;
			tableStyle.PreferredRowHeight = 20;
			
			DataGridTextBoxColumn typeColumn = new DataGridTextBoxColumn();
			typeColumn.MappingName = "Type";
			typeColumn.HeaderText = "Type";
			typeColumn.Width = 175;
			tableStyle.GridColumnStyles.Add(typeColumn);
			
			ReadOnlyTextBoxColumn priceColumn = new ReadOnlyTextBoxColumn();
			priceColumn.MappingName = "Price";
			priceColumn.HeaderText = "Cost/Sq.In.";
			priceColumn.Width = 65;
			tableStyle.GridColumnStyles.Add(priceColumn);
		
			Leadit.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn editlink = new Leadit.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn();
			editlink.MappingName="Calc";
			editlink.HeaderText="Calc";
			editlink.Width=15;
			tableStyle.GridColumnStyles.Add(editlink);
			// The link column opens the square-inch calculator for the current row.
			editlink.LinkLabelColumnClick +=new Leadit.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn.LinkLabelColumnClickDelegate(CalculatorClicked);

			CurrencyTextBoxColumn marketPriceColumn = new CurrencyTextBoxColumn();
			marketPriceColumn.MappingName = "MarketPrice";
			marketPriceColumn.HeaderText = "Market Price";
			marketPriceColumn.Width = 70;
			tableStyle.GridColumnStyles.Add(marketPriceColumn);
			
			PercentTextBoxColumn markupColumn = new PercentTextBoxColumn();
			markupColumn.MappingName = "Markup";
			markupColumn.HeaderText = "Markup";
			markupColumn.Width = 55;
			tableStyle.GridColumnStyles.Add(markupColumn);
			
			DataGridBoolColumn addDiscount = new DataGridBoolColumn();
			addDiscount.MappingName = "AddDiscount";
			addDiscount.HeaderText = "Qty Discount";
			addDiscount.Width = 75;
			addDiscount.AllowNull = false;
			tableStyle.GridColumnStyles.Add(addDiscount);
			
			this.dataGridView1.TableStyles.Add(tableStyle);
			this.dataGridView1.CaptionVisible = false;
			this.dataGridView1.AllowSorting = false;
			
			// Any move of the current cell counts as an edit for the close prompt.
			this.dataGridView1.CurrentCellChanged += new System.EventHandler(this.CurrentCellChanged);
			
		}
		private void CurrentCellChanged(object sender, System.EventArgs e)
		{
			isSaved = false;
		}
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox cb = (ComboBox)sender;
			string category = (string)cb.SelectedItem;
			// A blank selection leaves the grid and types as they were.
			if(category == null || category.Equals(""))
			{
			}
			else
			{
				this.types = (Hashtable)catTypes[category];
				ArrayList sorted = SortTypes(types);
				this.dataGridView1.DataSource = sorted;
			}
		}
		
		private ArrayList SortTypes(Hashtable table)
		{
			// Reads the field types, not the parameter, so the caller sets types first; keys sort
			// as strings, so "Cotton" and "Acrylic" give Acrylic then Cotton.
			ArrayList keys = new ArrayList(types.Keys);
			keys.Sort();
			Hashtable sortedL = new Hashtable();
			
			ArrayList list = new ArrayList();
			Bean.TypeBean bean;
			foreach(string typeKey in keys) 
			{
				bean = (Bean.TypeBean)types[typeKey];
				list.Add(bean);
			}
			return list;
		}
		
		private void button1_Click(object sender, System.EventArgs e)
		{
			NewTypeInputForm f = new NewTypeInputForm(this);
			f.Show();
		}
		
		/// <summary>
		/// Adds a new bean to the selected category; it does nothing when no category is chosen or
		/// the type name is already a key, so duplicates are dropped silently.
		/// </summary>
		public void AddRow(Bean.TypeBean bean) 
		{
			string category = (string)comboBox1.SelectedItem;
			if(category == null || category.Equals(""))
			{
			}
			else if(!types.ContainsKey(bean.Type)) 
			{
				types.Add(bean.Type, bean);
				CurrencyManager cm = (CurrencyManager)this.BindingContext[this.dataGridView1.DataSource, this.dataGridView1.DataMember];
				// Inserts at position 0, so a new type shows at the top until the next rebind
				// sorts it in.
				cm.List.Insert(0, bean);
				cm.Refresh();
				isSaved = false;
			}
		}
		
		private void button2_Click(object sender, System.EventArgs e)
		{
			Save();
		}
		
		/// <summary>
		/// Writes each non-blank category's beans in Hashtable order, then DBCache.Cache re-reads,
		/// LoadTypes replaces catTypes, and the handler call rebinds. On any exception it shows a
		/// warning and isSaved stays false.
		/// </summary>
		private void Save()
		{
			try 
			{
				ElvaTia.Component.Spinner.Spin(progressBar1);
				IList categories = ElvaTia.IO.DBCache.GetCategories();
				foreach(string cat in categories)
				{
					if(cat != null && !cat.Trim().Equals(""))
					{
						// A category with no entry in catTypes yields a null table here and ends
						// the save in the catch.
						Hashtable table = (Hashtable)catTypes[cat];
						IList beans = new ArrayList(table.Values);
						ElvaTia.IO.TypesWriter.Write(cat, beans);
					}				
				}
				ElvaTia.IO.DBCache.Cache();
				LoadTypes();
				// The rebind is needed because types still points into the catTypes replaced by
				// LoadTypes.
				comboBox1_SelectedIndexChanged(comboBox1, EventArgs.Empty);
				isSaved = true;
			}
			catch(Exception ex) 
			{
				SBMessage.Warn(this, "Error Writing Types:" + ex.ToString());
			}
		}
		
		/// <summary>
		/// Yes saves and lets the form close even if the save fails; No re-reads DBCache; Cancel
		/// re-reads it and keeps the form open.
		/// </summary>
		public void TypesFormClosing(object sender, System.ComponentModel.CancelEventArgs cArgs)
		{
			if(!isSaved)
			{				this.BringToFront();
				DialogResult dr = SBMessage.Question(this, "Save Changes?");
				if(dr == DialogResult.No) 
				{
					ElvaTia.IO.DBCache.Cache();
				}
				else if(dr == DialogResult.Cancel) 
				{
					cArgs.Cancel = true;
					ElvaTia.IO.DBCache.Cache();
				}
				else if(dr == DialogResult.Yes) 
				{
					Save();
				}
				
			}
		}
		 
		private void button3_Click(object sender, System.EventArgs e)
		{
			DeleteType();
		}
		
		private void DeleteType()
		{
			int rowNum = this.dataGridView1.CurrentCell.RowNumber;
			// The grid shows one row per bean of the types table, so a row past its count is no row.
			if(this.types == null || rowNum < 0 || rowNum >= this.types.Count) 
			{
				SBMessage.Info(this, "Please select a row");
			}
			else
			{
				// Column 0 is the Type column, the name the row shows.
				string type = (string)this.dataGridView1[rowNum, 0];
				DialogResult dr = SBMessage.Question(this, "Are you sure you want to delete " + type + "?");
				if(dr == DialogResult.No) 
				{
					return;
				}
				else if(dr == DialogResult.Cancel) 
				{
					return;
				}
				else if(dr == DialogResult.Yes) 
				{
					CurrencyManager cm = (CurrencyManager)this.BindingContext[this.dataGridView1.DataSource, this.dataGridView1.DataMember];
					// The row's bean is removed under the key it was loaded or added with, since a
					// name edited in the grid does not change its key.
					foreach(DictionaryEntry entry in new Hashtable(this.types))
					{
						if(entry.Value == cm.List[rowNum])
							this.types.Remove(entry.Key);
					}
					// The row leaves the bound list after its table entry, and Save runs at once,
					// so a delete is written without pressing Save.
					cm.List.RemoveAt(rowNum);
					cm.Refresh();
					Save();
				}
			}	
		}
		private void CalculatorClicked(object sender, Leadit.ExtendedDataGrid.LinkLabelColumnEventArgs e)
		{
			int rowNum = this.dataGridView1.CurrentCell.RowNumber;
			// The clicked row's own bean, as its type name may have been edited since it was keyed;
			// the calculator edits this bean in place.
			ElvaTia.Bean.TypeBean bean = (ElvaTia.Bean.TypeBean)((IList)this.dataGridView1.DataSource)[rowNum];
			SQCalculator calculator = new SQCalculator(bean);
			calculator.Disposed +=new EventHandler(calculator_Disposed);
			calculator.Show();
		}
		
		/// <summary>
		/// Repaints the grid so values the calculator wrote into the bean appear.
		/// </summary>
		private void calculator_Disposed(object sender, System.EventArgs e)
		{
			this.dataGridView1.Refresh();
		}
		
		private void TypesFormResize(object sender, System.EventArgs e)
		{
			SizeDataGrid();
		}
		private void SizeDataGrid()
		{
			int width = this.Width;
			int height= this.Height;
			// The grid keeps a fixed margin from the form size; a form of 700 by 600 gives a 650
			// by 400 grid.
			this.dataGridView1.Size = new Size(width-50, height-200);
			
		}
		
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button3 = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.dataGridView1 = new System.Windows.Forms.DataGrid();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.button3);
			this.groupBox1.Controls.Add(this.progressBar1);
			this.groupBox1.Controls.Add(this.button2);
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Controls.Add(this.comboBox1);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(587, 105);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Select a category and enter custom types";
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(279, 36);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(87, 23);
			this.button3.TabIndex = 6;
			this.button3.Text = "Delete Type";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(21, 63);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(100, 23);
			this.progressBar1.TabIndex = 5;
			this.progressBar1.Visible = false;
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(492, 36);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 4;
			this.button2.Text = "Save";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(197, 36);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 3;
			this.button1.Text = "Add Type";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(21, 36);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(163, 21);
			this.comboBox1.TabIndex = 1;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// dataGridView1
			// 
			this.dataGridView1.DataMember = "";
			this.dataGridView1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridView1.Location = new System.Drawing.Point(12, 123);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.Size = new System.Drawing.Size(587, 323);
			this.dataGridView1.TabIndex = 0;
			// 
			// TypesForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(611, 458);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.dataGridView1);
			this.Name = "TypesForm";
			this.Text = "TypesForm";
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
		
		}
      
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
