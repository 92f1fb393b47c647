/*
 * A dialog that lists five fixed process states in a read-only grid, lets the user highlight one,
 * and on Ok stores that state number in one of four fields of the invoice detail it was given. The
 * constructor keeps the detail and a field selector, builds the controls, adds the grid's table
 * style and then binds an ArrayList of ProcessDto rows. Save reads the grid's current row, sets
 * the field, writes every detail returned by InvoiceDetailCache, calls InvoiceDetailCache.Cache
 * and closes the form. The second class is a grid column that fills each cell with a color taken
 * by row index from an SpcDto list.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ObvoVan.Dto;
using ObvoVan.IO;

namespace ObvoVan.ChildForm
{
	/// <summary>
	/// Summary description for StateView.
	/// </summary>
	public class StateView : Form
	{		
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private InvoiceDetailDto invoiceDetail = null;
		/// <summary>
		/// Chooses the field Save sets: 0 ArtWork, 1 Design, 2 Goods, 3 Production. Any other value
		/// leaves the detail unchanged, but Save still writes and calls Cache.
		/// </summary>
		private int row = -1;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The index of each entry is the state number it stands for; LoadStateTable reads indexes
		/// 0 to 4.
		/// </summary>
		private string[] descriptions = {"Not Required", "Waiting", "Scheduled", "In Process", "Finished"};
		
		public StateView(InvoiceDetailDto invoiceDetail, int row)
		{
			this.invoiceDetail = invoiceDetail;
			this.row = row;
			InitializeComponent();
			// Must run after InitializeComponent, which creates dataGrid1. The style is added
			// before LoadStateTable binds the data.
			ConfigColumns();
			LoadStateTable();			
		}

		/// <summary>
		/// Adds the rows in state order, so grid row n holds state n; Save relies on this when it
		/// maps the current row number to a state.
		/// </summary>
		private void LoadStateTable()
		{
			ArrayList states = new ArrayList();
			ProcessDto state0  = new ProcessDto();
			state0.StateDescription = this.descriptions[0];			
			state0.State = 0;
			states.Add(state0);
			ProcessDto state1  = new ProcessDto();
			state1.StateDescription = this.descriptions[1];			
			state1.State = 1;
			states.Add(state1);
			ProcessDto state2  = new ProcessDto();
			state2.StateDescription = this.descriptions[2];			
			state2.State = 2;
			states.Add(state2);
			ProcessDto state3  = new ProcessDto();
			state3.StateDescription = this.descriptions[3];			
			state3.State = 3;
			states.Add(state3);
			ProcessDto state4  = new ProcessDto();
			state4.StateDescription = this.descriptions[4];			
			state4.State = 4;
			states.Add(state4);
			this.dataGrid1.DataSource = states;
		}

		private void ConfigColumns()
		{
			DataGridTableStyle ts = new DataGridTableStyle();
			// The grid applies a table style to a list source whose type name matches MappingName;
			// the source bound later is an ArrayList.
			ts.MappingName = "ArrayList";
			ts.RowHeaderWidth = 45;			
			ts.AlternatingBackColor = Color.Ivory;			
			ts.SelectionBackColor = Color.Yellow;
			ts.SelectionForeColor = Color.Black;
			
			ImageTextBoxColumn stateColumn = new ImageTextBoxColumn();
			stateColumn.MappingName = "State";
			stateColumn.HeaderText = "State";
			stateColumn.Width=40;
			ts.GridColumnStyles.Add(stateColumn);
									
			ReadOnlyTextBoxColumn columnDescription = new ReadOnlyTextBoxColumn();
			columnDescription.MappingName = "StateDescription";
			columnDescription.HeaderText = "Description";
			columnDescription.Width = 200;
			ts.GridColumnStyles.Add(columnDescription);

			this.dataGrid1.TableStyles.Add(ts);
		}
				
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.dataGrid1);
			this.groupBox1.Location = new System.Drawing.Point(16, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(472, 248);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Highlight State and Click Ok";
			// 
			// dataGrid1
			// 
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(24, 24);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.Size = new System.Drawing.Size(424, 200);
			this.dataGrid1.TabIndex = 0;
			this.dataGrid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HighlightRow);
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 328);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(504, 22);
			this.statusBar1.TabIndex = 1;
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.Location = new System.Drawing.Point(312, 272);
			this.button1.Name = "button1";
			this.button1.TabIndex = 2;
			this.button1.Text = "Ok";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button2.Location = new System.Drawing.Point(392, 272);
			this.button2.Name = "button2";
			this.button2.TabIndex = 3;
			this.button2.Text = "Cancel";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// StateView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(504, 350);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.groupBox1);
			this.Name = "StateView";							
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "State";
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void button2_Click(object sender, System.EventArgs e)
		{			
			Close();
		}
		
		private void HighlightRow(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// CurrentCell has already moved to the clicked cell by mouse up. Selecting its row
			// highlights the whole row, not just the one cell.
			int rowNum = dataGrid1.CurrentCell.RowNumber;			
			this.dataGrid1.Select(rowNum);								
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			Save();			
		}

		private void Save()
		{
			int rowNum = dataGrid1.CurrentCell.RowNumber;					
			int state = -1;
			// Row numbers 0 to 4 map directly to states 0 to 4. Any other row leaves state at -1,
			// so the status bar shows a message and nothing is saved.
			switch(rowNum)
			{
				case 0:
					state = 0; 
					break;
				case 1: 
					state = 1; 
					break;
				case 2: 
					state = 2; 
					break;
				case 3: 
					state = 3; 
					break;
				case 4: 
					state = 4; 
					break;				
			}
			if(state<0)
			{
				this.statusBar1.Text = "Please highlight a column";
				return;
			}

			switch(row)
			{
				case 0: invoiceDetail.ArtWork = state; break;
				case 1: invoiceDetail.Design = state; break;
				case 2: invoiceDetail.Goods = state; break;
				case 3: invoiceDetail.Production = state; break;
			}
			
			// Writes the whole list held by InvoiceDetailCache, not only the detail edited above,
			// and then calls Cache.
			InvoiceDetailWriter.Write(InvoiceDetailCache.GetAllInvoiceDetails());														
			InvoiceDetailCache.Cache();
			this.Close();
		}
	}

	/// <summary>
	/// Each cell's fill color comes from the SpcDto at the same row index in colors, so the list
	/// needs an entry for every painted row.
	/// </summary>
	public class SpcColorTextBoxColumn : System.Windows.Forms.DataGridTextBoxColumn 
	{	
		private IList colors;

		public SpcColorTextBoxColumn(IList colors) 
		{  								
			this.colors = colors;
		}
				
		protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle Bounds, System.Windows.Forms.CurrencyManager Source, int RowNum, System.Drawing.Brush BackBrush, System.Drawing.Brush ForeBrush, bool AlignToRight)     
		{
			SpcDto spcDto = (SpcDto) colors[RowNum];
			Color spColor = new Color();
			spColor = System.Drawing.Color.FromArgb(255, 255, 255, 255);
			// A color with alpha 0 keeps the opaque white default. For example, a transparent
			// SpColor paints white, while any SpColor with alpha above 0 is used as it is.
			if(spcDto.SpColor.A > 0) 
			{
				spColor = spcDto.SpColor;
			}        
						
			// The start and end colors are the same, so the gradient paints one solid color.
			Brush b = new System.Drawing.Drawing2D.LinearGradientBrush(Bounds, spColor, spColor, 10);
			g.FillRectangle(b, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height); 			

			Font font = new Font(FontFamily.GenericSansSerif, 8.25f);
			g.DrawString("", font, Brushes.Black, Bounds.X, Bounds.Y);
			b.Dispose();
			font.Dispose();
		}
		
		/// <summary>
		/// Left empty, so clicking a cell opens no text box for editing.
		/// </summary>
		protected override void Edit(System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
		}
	}
}
