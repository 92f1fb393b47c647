/*
 * Edits the embroidery settings of one invoice row. The constructor fetches the row from the
 * invoice model and builds the form through PreLoad when the row's Style is empty, or through
 * PostLoad when it already has one. PostLoad first copies the row's styles, chooser model and
 * image path so they can be put back later. The colour grid (dataGrid1) has rows that run parallel
 * to the customColors and colorDialogs arrays, and the style grid (dataGrid2) is bound to the
 * row's selected styles. Choosing a print size, or browsing to an image with a saved art
 * configuration, rebuilds the colour grid. OK writes the form back to the row, while Cancel or an
 * unsaved close puts the copies back.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.IO;


using ObvoVan.Model;
using ObvoVan.Controls;
using ObvoVan.Utils;
using ObvoVan.IO;
using ObvoVan.Dto;
using Leadit.ExtendedDataGrid;

namespace ObvoVan.ChildForm
{
	public class EmbroideryView : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.ListBox listBox2;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.ListBox listBox3;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.ComboBox comboBox1;
		private UltraPictureBox pictureBox1;
		private MyDataGrid dataGrid1;
		private MyDataGrid dataGrid2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		/// <summary>
		/// Invoice the edited row comes from; its Customer also names the art folder used when
		/// browsing for images.
		/// </summary>
		private ObvoVan.Model.InvoiceModel model;
		private System.Windows.Forms.Button button3;
		private ReadOnlyTextBoxColumn inkTypeCombo;
		private ReadOnlyTextBoxColumn inkCombo;
		/// <summary>
		/// One dialog per colour grid row: index i serves grid row i in ChooserClicked.
		/// </summary>
		private System.Windows.Forms.ColorDialog[] colorDialogs;
		/// <summary>
		/// Colours shown in the Color column and handed to the row on OK; remade whenever the
		/// colour grid's row count changes.
		/// </summary>
		private ObvoVan.Model.CustomColor[] customColors;
		private ObvoVan.Model.ColorChooserModel colorChoosermodel;
		/// <summary>
		/// Clone of the row's chooser model taken in PostLoad and put back on Cancel or an unsaved
		/// close; it stays null when the form was built through PreLoad.
		/// </summary>
		private ObvoVan.Model.ColorChooserModel colorChoosermodelClone;
		private System.Windows.Forms.Button button4;
		private ColorTextBoxColumn color;
		private System.Windows.Forms.DataGridTableStyle chooserStyle;
		private ExtendedDataGridLinkLabelColumn chooser;
		private ObvoVan.Model.InvoiceRow invoiceRow;
		private IList styles;
		/// <summary>
		/// Field-by-field copy of the row's styles made in PostLoad, restored to the row when the
		/// form closes without OK.
		/// </summary>
		private IList stylesClone;
		/// <summary>
		/// Image path the row had when PostLoad ran; Cancel restores it, because Browse writes a
		/// new path to the row straight away.
		/// </summary>
		private string imageFileBack;
		private System.Windows.Forms.ContextMenu threadColorMenu;
		private System.Windows.Forms.ContextMenu threadTypeMenu;
		/// <summary>
		/// Public flag set only by the Cancel button.
		/// </summary>
		public bool cancelled;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		/// <summary>
		/// While true, comboBox1 changes do not rebuild the colour grid, so selecting a saved print
		/// size keeps the loaded colour rows.
		/// </summary>
		private bool loading;
		/// <summary>
		/// Set by OK; EmbViewClosing restores the copies only while this is false.
		/// </summary>
		private bool saved;
		private System.Windows.Forms.LinkLabel linkLabel1;
		/// <summary>
		/// Form brought to the front when this one closes, if it has not been disposed.
		/// </summary>
		private Form parent;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// The row is read first because its Style decides which builder runs. Both builders call
		/// InitializeComponent, so the controls exist only after that branch, and ConfigPictureBox
		/// has to come last.
		/// </summary>
		public EmbroideryView(InvoiceModel model, int row, Form parent)
		{
			this.parent = parent;
			
			this.Closing += new System.ComponentModel.CancelEventHandler(this.EmbViewClosing);
			this.model = model;
			invoiceRow = this.model.GetInvoiceRow(row);

			if(invoiceRow.Style.Equals(""))
			{
				PreLoad();
			}
			else
			{
				PostLoad();
			}
			ConfigPictureBox();
		}
		
		/// <summary>
		/// Moves the picture box inside the Image group box and gives it the size that
		/// InitializeComponent leaves unset.
		/// </summary>
		private void ConfigPictureBox()
		{
			pictureBox1.BackColor = SystemColors.HighlightText;
			pictureBox1.BorderShadowColor = Color.Empty;
			pictureBox1.Location = new System.Drawing.Point(16, 24);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new System.Drawing.Size(192, 128);
			pictureBox1.TabIndex = 0;
		}
		
		/// <summary>
		/// Builds the form for a row with no style. Styles come fresh from the model, and the
		/// colour grid starts with one white row. The company defaults for code, position and print
		/// size are then selected when the lists hold them.
		/// </summary>
		private void PreLoad()
		{

			// Controls must exist before any loader binds data to them.
			InitializeComponent();

			LoadPreSelectedStyles();
			
			LoadColorTable();
			ConfigTables();
			LoadListBoxes();
			LoadPrintDetails();

			// Each default is selected only if its list contains it; otherwise the list keeps
			// whatever selection binding gave it.
			string code = CompanyCache.GetDefaultEmbMatrix();
			if(listBox2.Items.Contains(code))
			{
				listBox2.SelectedItem = code;
			}
			
			string position = CompanyCache.GetDefaultPrintPosition();
			if(listBox1.Items.Contains(position))
			{
				listBox1.SelectedItem = position;
			}
			
			String printSize = CompanyCache.GetDefaultPrintSize();
			if(comboBox1.Items.Contains(printSize))
			{
				// A different print size fires comboBox1_SelectedIndexChanged while loading is
				// false, so a default of "3 Color" rebuilds the colour grid to three rows.
				comboBox1.SelectedItem = printSize;
			}
		}
		
		/// <summary>
		/// Rebuilds the form from a row that has already been set up. loading stays true until the
		/// end, so selecting the saved print size does not wipe the saved colour rows. The copies
		/// used by Cancel are taken before any control can change the row.
		/// </summary>
		private void PostLoad()
		{
			loading = true;
			InitializeComponent();

			styles = invoiceRow.SelectedStyles;
			stylesClone = this.CloneStylesList();
			LoadPostSelectedStyles();

			colorChoosermodel = invoiceRow.ChooserModel;
			colorChoosermodelClone = (ColorChooserModel)invoiceRow.ChooserModel.Clone();
			imageFileBack = invoiceRow.ImagePath;

			colorChoosermodel = invoiceRow.ChooserModel;
			// The colours are copies, so a colour picked and then cancelled does not reach the row.
			customColors = new CustomColor[invoiceRow.CustomColor.Length];
			// One new dialog for each copied colour.
			colorDialogs = new ColorDialog[customColors.Length];
			for(int x=0; x < customColors.Length; x++)
			{
				customColors[x] = new CustomColor(invoiceRow.CustomColor[x].A, invoiceRow.CustomColor[x].R, invoiceRow.CustomColor[x].G, invoiceRow.CustomColor[x].B);
				colorDialogs[x] = new ColorDialog();
			}
				

			dataGrid1.DataSource = colorChoosermodel.Chooser;
			LoadListBoxes();
			LoadPrintDetails();
			
			listBox1.SelectedItem = invoiceRow.Position;
			// A saved code that is missing from the code list is only reported; the load carries
			// on.
			if(!listBox2.Items.Contains(invoiceRow.Style))
			{
				TBMessage.Info(this, "Catalog "+ invoiceRow.Style+" not found");
			}
			
			listBox2.SelectedItem = invoiceRow.Style;
			
			// A stitch count from the preset list is selected there. Any other value, such as a
			// typed 4500, goes straight into textBox3, the field GetStitchCount reads.
			if(LoadStitchCount().Contains(invoiceRow.Color))
			{
				listBox3.SelectedItem = invoiceRow.Color;
			}
			else
			{
				
				textBox3.Text = invoiceRow.Color;
			}

			// ConfigTables runs after dataGrid1 is bound to the saved chooser table, so its
			// AllowNew switch applies to that table.
			ConfigTables();
			// loading is still true, so this selection leaves the saved colour rows alone.
			comboBox1.SelectedItem = invoiceRow.PrintSize;
			
			string path = invoiceRow.ImagePath;
			if(path != null && !path.Equals(""))
			{
				// Passing nulls reuses the handler only to show the saved image in the picture
				// box.
				this.radioButton1_CheckedChanged(null, null);
			}

			loading = false;
		}
		
		/// <summary>
		/// Positions and codes come from caches; stitch counts come from the fixed preset list.
		/// </summary>
		private void LoadListBoxes()
		{
			listBox1.DataSource = LoadPrintPositions();
			listBox2.DataSource = LoadEmbroideryCodes();
			listBox3.DataSource = LoadStitchCount();
		}
		
		/// <summary>
		/// Builds a new list of preset stitch counts as strings on every call; PostLoad compares
		/// the row's saved Color against it with Contains.
		/// </summary>
		private IList LoadStitchCount()
		{
			IList results = new ArrayList();
			results.Add("1000");
			results.Add("2000");
			results.Add("3000");
			results.Add("5000");
			results.Add("6000");
			results.Add("7000");
			results.Add("8000");
			results.Add("9000");
			results.Add("10000");
			results.Add("12000");
			results.Add("15000");
			results.Add("18000");
			results.Add("20000");
			results.Add("22000");
			results.Add("30000");
			results.Add("40000");

			return results;
		}
		
		/// <summary>
		/// Starting colour grid for a new row: a fresh chooser model with one blank row, matched by
		/// one opaque white colour and one dialog.
		/// </summary>
		private void LoadColorTable()
		{
			colorChoosermodel = new ColorChooserModel();
			colorChoosermodel.AddTables();
			dataGrid1.DataSource = colorChoosermodel.Chooser;

			customColors = new CustomColor[1];
			colorDialogs = new ColorDialog[1];

			customColors[0] = new CustomColor(255, 255, 255, 255);
			colorDialogs[0] = new ColorDialog();

			colorChoosermodel.AddBlankRow();
		}
		
		/// <summary>
		/// Adds the table style for dataGrid2, mapped to "ArrayList" because that grid is bound to
		/// an ArrayList of styles. It then adds the colour grid's style for the PrintChooser table
		/// and builds the two thread menus.
		/// </summary>
		private void ConfigTables()
		{
			DataGridTableStyle dataGridTableStyle = new DataGridTableStyle();
			dataGridTableStyle.MappingName = "ArrayList";
			dataGridTableStyle.RowHeaderWidth = 45;

			ReadOnlyTextBoxColumn col;
			col = new ReadOnlyTextBoxColumn();
			col.MappingName = "Id";
			col.HeaderText = "Id";
			col.Width = 25;
			dataGridTableStyle.GridColumnStyles.Add(col);
			
			col = new ReadOnlyTextBoxColumn();
			col.MappingName = "Style";
			col.HeaderText = "Style";
			col.Width = 60;
			dataGridTableStyle.GridColumnStyles.Add(col);
			
			DataGridBoolColumn embroiderColumn = new DataGridBoolColumn();
			embroiderColumn.MappingName = "Print";
			embroiderColumn.HeaderText = "Embroider";
			embroiderColumn.Width = 60;
			embroiderColumn.AllowNull = false;
			dataGridTableStyle.GridColumnStyles.Add(embroiderColumn);
			
			CustomQtyTextBoxColumn qtyColumn = new CustomQtyTextBoxColumn(invoiceRow);
			qtyColumn.MappingName = "Qty";
			qtyColumn.HeaderText = "Qty";
			qtyColumn.Width = 50;
			dataGridTableStyle.GridColumnStyles.Add(qtyColumn);

			DataGridTextBoxColumn styleCommentsColumn = new DataGridTextBoxColumn();
			styleCommentsColumn.MappingName = "Comments";
			styleCommentsColumn.HeaderText = "Comments";
			styleCommentsColumn.Width = 350;
			dataGridTableStyle.GridColumnStyles.Add(styleCommentsColumn);
			dataGrid2.TableStyles.Add(dataGridTableStyle);

			chooserStyle = new DataGridTableStyle();
			chooserStyle.MappingName = "PrintChooser";
			chooserStyle.RowHeaderWidth = 45;
			
			chooser = new ExtendedDataGridLinkLabelColumn();
			chooser.MappingName = "Chooser";
			chooser.HeaderText = "Chooser";
			chooser.Width = 55;
			chooserStyle.GridColumnStyles.Add(chooser);
			chooser.LinkLabelColumnClick += new ExtendedDataGridLinkLabelColumn.LinkLabelColumnClickDelegate(ChooserClicked);
			
			// The Color column is built from the current customColors array; code that replaces
			// the array also rebuilds this column through ReConfigColorTable.
			color = new ColorTextBoxColumn(customColors);
			color.MappingName = "Color";
			color.HeaderText = "Color";
			color.Width = 35;
			chooserStyle.GridColumnStyles.Add(color);
			
			// The thread columns are read-only; ShowContextMenu fills columns 2 and 3 from the
			// menus built below.
			inkCombo = new ReadOnlyTextBoxColumn();
			inkCombo.MappingName = "Ink";
			inkCombo.HeaderText = "Thread Color";
			inkCombo.Width = 80;
			chooserStyle.GridColumnStyles.Add(inkCombo);
		
			inkTypeCombo = new ReadOnlyTextBoxColumn();
			inkTypeCombo.MappingName = "Ink Type";
			inkTypeCombo.HeaderText = "Thread Type";
			inkTypeCombo.Width = 82;
			chooserStyle.GridColumnStyles.Add(inkTypeCombo);

			DataGridColumnStyle stitchCountColumn = new DataGridTextBoxColumn();
			stitchCountColumn.MappingName = "Mesh Count";
			stitchCountColumn.HeaderText = "Stitch Count";
			stitchCountColumn.Width = 72;
			chooserStyle.GridColumnStyles.Add(stitchCountColumn);
			
			DataGridColumnStyle commentsColumn = new DataGridTextBoxColumn();
			commentsColumn.MappingName = "Comments";
			commentsColumn.HeaderText = "Comments";
			commentsColumn.Width = 240;
			chooserStyle.GridColumnStyles.Add(commentsColumn);
			
			dataGrid1.TableStyles.Add(chooserStyle);
			
			this.LoadThreadType();
			this.LoadThreadColor();

			// AllowNew is turned off so the grid cannot add rows of its own. The row count has to
			// match the customColors and colorDialogs arrays.
			CurrencyManager cm = (CurrencyManager) BindingContext[dataGrid1.DataSource,dataGrid1.DataMember];
			((DataView) cm.List).AllowNew = false;
		}
		
		/// <summary>
		/// Builds a fresh colour-grid style like the one in ConfigTables, with Stitch headers and a
		/// wider Comments column, so the Color column picks up the current customColors. Callers
		/// first unhook ChooserClicked and remove the old style, because two styles cannot share
		/// the PrintChooser mapping.
		/// </summary>
		private void ReConfigColorTable()
		{
			chooserStyle = new DataGridTableStyle();
			chooserStyle.MappingName = "PrintChooser";
			chooserStyle.RowHeaderWidth = 45;
			
			chooser = new ExtendedDataGridLinkLabelColumn();
			chooser.MappingName = "Chooser";
			chooser.HeaderText = "Chooser";
			chooser.Width = 55;
			chooserStyle.GridColumnStyles.Add(chooser);
			chooser.LinkLabelColumnClick += new ExtendedDataGridLinkLabelColumn.LinkLabelColumnClickDelegate(ChooserClicked);
			
			color = new ColorTextBoxColumn(customColors);
			color.MappingName = "Color";
			color.HeaderText = "Color";
			color.Width = 35;
			chooserStyle.GridColumnStyles.Add(color);
			
			inkCombo = new ReadOnlyTextBoxColumn();
			inkCombo.MappingName = "Ink";
			inkCombo.HeaderText = "Stitch Color";
			inkCombo.Width = 80;
			chooserStyle.GridColumnStyles.Add(inkCombo);
		
			inkTypeCombo = new ReadOnlyTextBoxColumn();
			inkTypeCombo.MappingName = "Ink Type";
			inkTypeCombo.HeaderText = "Stitch Type";
			inkTypeCombo.Width = 82;
			chooserStyle.GridColumnStyles.Add(inkTypeCombo);

			DataGridColumnStyle stitchCountColumn = new DataGridTextBoxColumn();
			stitchCountColumn.MappingName = "Mesh Count";
			stitchCountColumn.HeaderText = "Stitch Count";
			stitchCountColumn.Width = 72;
			chooserStyle.GridColumnStyles.Add(stitchCountColumn);
			
			DataGridColumnStyle commentsColumn = new DataGridTextBoxColumn();
			commentsColumn.MappingName = "Comments";
			commentsColumn.HeaderText = "Comments";
			commentsColumn.Width = 280;
			chooserStyle.GridColumnStyles.Add(commentsColumn);

			dataGrid1.TableStyles.Add(chooserStyle);
			this.LoadThreadType();
			this.LoadThreadColor();
		}
		
		/// <summary>
		/// Resizes the colour grid to numColors. It clears the model through RemoveAllThru, remakes
		/// both arrays with numColors white entries and dialogs, and adds numColors-1 blank rows.
		/// For "3 Color" that gives three colours and three dialogs, plus two added rows.
		/// </summary>
		private void LoadColorTable(int numColors)
		{
			colorChoosermodel.RemoveAllThru(numColors);

			colorDialogs = new ColorDialog[numColors];
			customColors = new CustomColor[numColors];
			
			for(int x=0; x < numColors; x++)
			{
				colorDialogs[x] = new ColorDialog();
				customColors[x] = new CustomColor(255, 255, 255, 255);
			}
			
			for(int x=0; x < (numColors-1) ; x++)
			{
				colorChoosermodel.AddBlankRow();
			}

			// The old style goes, and its click handler is unhooked, before ReConfigColorTable
			// adds a new style with the same mapping name.
			chooser.LinkLabelColumnClick -= new ExtendedDataGridLinkLabelColumn.LinkLabelColumnClickDelegate(ChooserClicked);
			dataGrid1.TableStyles.Remove(chooserStyle);

			this.ReConfigColorTable();
		}

		public void InkTypeComboValueChanged(int rowChanging, Object newValue)
		{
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
		/// <summary>
		/// Designer layout that also wires the list, combo, button, radio, link and grid events, so
		/// every loader that binds these controls runs after it.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.listBox2 = new System.Windows.Forms.ListBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.listBox3 = new System.Windows.Forms.ListBox();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.pictureBox1 = new UltraPictureBox();
			this.dataGrid1 = new MyDataGrid();
			this.dataGrid2 = new MyDataGrid();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.BackColor = System.Drawing.SystemColors.Window;
			this.textBox1.Location = new System.Drawing.Point(24, 40);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(144, 20);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Location";
			// 
			// listBox1
			// 
			this.listBox1.Location = new System.Drawing.Point(24, 64);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(144, 160);
			this.listBox1.TabIndex = 2;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// listBox2
			// 
			this.listBox2.Location = new System.Drawing.Point(184, 64);
			this.listBox2.Name = "listBox2";
			this.listBox2.Size = new System.Drawing.Size(144, 160);
			this.listBox2.TabIndex = 4;
			this.listBox2.SelectedIndexChanged += new System.EventHandler(this.listBox2_SelectedIndexChanged);
			// 
			// textBox2
			// 
			this.textBox2.BackColor = System.Drawing.SystemColors.Window;
			this.textBox2.Location = new System.Drawing.Point(184, 40);
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.textBox2.Size = new System.Drawing.Size(144, 20);
			this.textBox2.TabIndex = 3;
			this.textBox2.Text = "";
			// 
			// listBox3
			// 
			this.listBox3.Location = new System.Drawing.Point(344, 64);
			this.listBox3.Name = "listBox3";
			this.listBox3.Size = new System.Drawing.Size(144, 160);
			this.listBox3.TabIndex = 6;
			this.listBox3.SelectedIndexChanged += new System.EventHandler(this.listBox3_SelectedIndexChanged);
			// 
			// textBox3
			// 
			this.textBox3.Location = new System.Drawing.Point(344, 40);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(144, 20);
			this.textBox3.TabIndex = 5;
			this.textBox3.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(344, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "Stitch Count";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(184, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 8;
			this.label3.Text = "Code";
			// 
			// textBox4
			// 
			this.textBox4.Enabled = false;
			this.textBox4.Location = new System.Drawing.Point(24, 240);
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(464, 20);
			this.textBox4.TabIndex = 9;
			this.textBox4.Text = "";
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(512, 240);
			this.comboBox1.MaxDropDownItems = 20;
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(224, 21);
			this.comboBox1.TabIndex = 11;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderShadowColor = System.Drawing.Color.Empty;
			this.pictureBox1.BorderStyle = Infragistics.Win.UIElementBorderStyle.Default;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.ScaleImage = Infragistics.Win.ScaleImage.Always;
			this.pictureBox1.TabIndex = 0;
			// 
			// dataGrid1
			// 
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(16, 24);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(672, 112);
			this.dataGrid1.TabIndex = 15;
			this.dataGrid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ShowContextMenu);
			// 
			// dataGrid2
			// 
			this.dataGrid2.CaptionVisible = false;
			this.dataGrid2.DataMember = "";
			this.dataGrid2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid2.Location = new System.Drawing.Point(16, 24);
			this.dataGrid2.Name = "dataGrid2";
			this.dataGrid2.Size = new System.Drawing.Size(672, 120);
			this.dataGrid2.TabIndex = 16;
			// 
			// button1
			// 

			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.Location = new System.Drawing.Point(568, 608);
			this.button1.Name = "button1";
			this.button1.TabIndex = 17;
			this.button1.Text = "OK";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button2.Location = new System.Drawing.Point(648, 608);
			this.button2.Name = "button2";
			this.button2.TabIndex = 18;
			this.button2.Text = "Cancel";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button3
			// 
			this.button3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button3.Location = new System.Drawing.Point(16, 168);
			this.button3.Name = "button3";
			this.button3.TabIndex = 19;
			this.button3.Text = "Browse";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(32, 424);
			this.button4.Name = "button4";
			this.button4.TabIndex = 20;
			this.button4.Text = "Print All";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// radioButton1
			// 
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(416, 168);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(56, 24);
			this.radioButton1.TabIndex = 22;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "stretch";
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point(480, 168);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(56, 24);
			this.radioButton2.TabIndex = 23;
			this.radioButton2.Text = "center";
			// 
			// radioButton3
			// 
			this.radioButton3.Location = new System.Drawing.Point(544, 168);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(64, 24);
			this.radioButton3.TabIndex = 24;
			this.radioButton3.Text = "normal";
			// 
			// linkLabel1
			// 
			this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabel1.Location = new System.Drawing.Point(104, 168);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(72, 23);
			this.linkLabel1.TabIndex = 25;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Actual Size";
			this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox1.Controls.Add(this.pictureBox1);
			this.groupBox1.Controls.Add(this.linkLabel1);
			this.groupBox1.Controls.Add(this.button3);
			this.groupBox1.Location = new System.Drawing.Point(512, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(224, 208);
			this.groupBox1.TabIndex = 27;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Image";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.dataGrid1);
			this.groupBox2.Location = new System.Drawing.Point(24, 272);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(712, 152);
			this.groupBox2.TabIndex = 28;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Embroidery Configuration Details";
			
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.dataGrid2);
			this.groupBox3.Location = new System.Drawing.Point(24, 432);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(712, 168);
			this.groupBox3.TabIndex = 29;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Item Configuration Details";
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 648);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(760, 22);
			this.statusBar1.TabIndex = 30;
			// 
			// EmbroideryView
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(760, 670);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.textBox4);
			this.Controls.Add(this.textBox3);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.listBox3);
			this.Controls.Add(this.listBox2);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.label1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EmbroideryView";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Embroidery";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		

		
		/// <summary>
		/// Fetches the styles from the model, hands them to the row and binds the same list to
		/// dataGrid2.
		/// </summary>
		private void LoadPreSelectedStyles()
		{
			styles =this.model.GetSelectedStyles();
			invoiceRow.SelectedStyles = styles;
			dataGrid2.DataSource = styles;
		}
		
		/// <summary>
		/// Binds the row's own style list; Cancel restores the copy taken in PostLoad instead.
		/// </summary>
		private void LoadPostSelectedStyles()
		{
			styles = invoiceRow.SelectedStyles;
			dataGrid2.DataSource = styles;
		}
		
		/// <summary>
		/// Opens the colour dialog for the current colour grid row, seeded with that row's stored
		/// colour, and copies the result back. Because the dialog starts with the stored colour,
		/// cancelling it writes the same colour back.
		/// </summary>
		private void ChooserClicked(object sender, LinkLabelColumnEventArgs e)
		{
			pictureBox1.Focus();
			int row = dataGrid1.CurrentCell.RowNumber;

			// The row number of the current cell indexes straight into customColors and
			// colorDialogs. Both arrays must always hold one entry per grid row, or this line goes
			// out of range.
			Color color = Color.FromArgb(customColors[row].A, customColors[row].R, customColors[row].G, customColors[row].B);
			colorDialogs[row].Color = color;
			colorDialogs[row].FullOpen = true;
			colorDialogs[row].ShowDialog();
			
			customColors[row].A = colorDialogs[row].Color.A;
			customColors[row].R = colorDialogs[row].Color.R;
			customColors[row].G = colorDialogs[row].Color.G;
			customColors[row].B = colorDialogs[row].Color.B;

			// Repaints the grid so the Color column shows the new colour.
			dataGrid1.Refresh();
		}
		
		private void listBox3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A picked preset is copied into textBox3, which stays editable for counts outside the
			// list.
			textBox3.Text = listBox3.Text;
		}
		
		/// <summary>
		/// Marks every style for embroidery; the Embroider column is bound to Print, so Refresh
		/// shows the ticks.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			for(int x=0; x < styles.Count; x++)
			{
				PrintStyle ps = (PrintStyle)styles[x];
				ps.Print = true;
			}
			dataGrid2.Refresh();
		}
		
		/// <summary>
		/// Rebuilds the thread type menu from the cache on each call, and every item goes to
		/// CMOnClick2.
		/// </summary>
		private void LoadThreadType()
		{
			IList list = EmbDetailsCache.GetThreadTypes();
			this.threadTypeMenu = new ContextMenu();
			for(int x = 0; x < list.Count; x++)
			{
				threadTypeMenu.MenuItems.Add((string)list[x], new System.EventHandler(this.CMOnClick2));
			}
		}
		
		/// <summary>
		/// Rebuilds the thread colour menu from the cache on each call, and every item goes to
		/// CMOnClick.
		/// </summary>
		private void LoadThreadColor()
		{
			IList list = EmbDetailsCache.GetThreadColors();
			this.threadColorMenu = new ContextMenu();
			for(int x = 0; x < list.Count; x++)
			{
				threadColorMenu.MenuItems.Add((string)list[x], new System.EventHandler(this.CMOnClick));			
			}
		}
		
		/// <summary>
		/// Fills listBox3 with numbered entries; for num 3 these are "1 color", "2 color" and "3
		/// color".
		/// </summary>
		private void LoadColors(int num)
		{
			IList results = new ArrayList();
			for(int x = 1; x <= num; x++)
			{
				results.Add(String.Concat(x, " color"));
			}

			listBox3.DataSource = results;
		}
		
		private IList LoadPrintPositions()
		{
			return ObvoVan.IO.PrintDetailsCache.GetPrintPositions();
		}
		
		private IList LoadEmbroideryCodes()
		{
			return ObvoVan.IO.EmbMatrixCache.GetAllMatrixNames();
		}
		
		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			textBox1.Text = listBox1.Text;
		}
		
		/// <summary>
		/// Shows the selected code in textBox2 and its matrix description in textBox4, looked up by
		/// the trimmed list text.
		/// </summary>
		private void listBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string code = GetPrintCode();
			textBox2.Text = code;
			EmbMatrixDetailDto matrixDetail = EmbMatrixCache.GetMatrixDetail(code);
			textBox4.Text = matrixDetail.Description;
		}

		/// <summary>
		/// Writes the form back to the row. UpdateEmbroideryPrice runs after the code, stitch
		/// count, colours and styles are set, but before PrintSize. The description joins position
		/// and description text, so "Left Chest" and "Logo" give "Left Chest - Logo".
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			invoiceRow.Position = this.GetPosition();
			invoiceRow.Style = this.GetPrintCode();
			invoiceRow.Description = this.GetPosition() + " - " + this.GetDescription();
			invoiceRow.Color = this.GetStitchCount();
			invoiceRow.CustomColor = this.customColors;
			invoiceRow.ChooserModel = this.colorChoosermodel;
			invoiceRow.SelectedStyles = this.styles;
			invoiceRow.UpdateEmbroideryPrice();
			invoiceRow.PrintSize = this.GetPrintSize();

			invoiceRow.ImagePosition = this.GetImageSelection();
			// The clone exists only after PostLoad; once the row is saved it is no longer needed.
			if(null != colorChoosermodelClone)
			{
				colorChoosermodelClone.Dispose();
				stylesClone = null;
			}
			// Setting saved before Close stops EmbViewClosing from restoring the copies.
			saved = true;
			this.Close();
		}
		
		/// <summary>
		/// Each getter returns the visible text of its control, trimmed.
		/// </summary>
		private string GetPrintSize()
		{
			return comboBox1.Text.Trim();
		}
		
		private string GetPrintCode()
		{
			return listBox2.Text.Trim();
		}
		
		private string GetDescription()
		{
			return textBox4.Text.Trim();
		}
		
		private string GetStitchCount()
		{
			return textBox3.Text.Trim();
		}
		
		private string GetPosition()
		{
			return textBox1.Text.Trim();
		}
		
		/// <summary>
		/// Restores the copies and the old image path, then closes; EmbViewClosing restores the
		/// same copies again because saved is false.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			invoiceRow.ChooserModel = colorChoosermodelClone;
			invoiceRow.SelectedStyles = stylesClone;
			invoiceRow.ImagePath = imageFileBack;
			cancelled = true;
			this.Close();
		}
		
		/// <summary>
		/// Print sizes are "N Color" strings; comboBox1_SelectedIndexChanged reads N back as the
		/// number of colour rows.
		/// </summary>
		private void LoadPrintDetails()
		{
			IList results = new ArrayList();
			results.Add("1 Color");
			results.Add("2 Color");
			results.Add("3 Color");
			results.Add("4 Color");
			results.Add("5 Color");
			results.Add("6 Color");
			results.Add("7 Color");
			results.Add("8 Color");
			results.Add("9 Color");
			results.Add("10 Color");
			results.Add("11 Color");
			results.Add("12 Color");
			comboBox1.DataSource = results;
		}

		
		/// <summary>
		/// Picks an image from the customer's art folder and sets the row's ImagePath at once to
		/// the folder-relative path. A file with no art configuration is copied into the folder and
		/// shown. A file whose configuration has chooser rows also replaces the colour grid,
		/// colours, print size and stitch count with the saved ones.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();

			// Without a customer, customerName stays null and is passed as is to the path and
			// lookup helpers.
			string customerName = null;
			if(null != model.Customer)
			{
				customerName = model.Customer.Name;
			}
			
			dialog.InitialDirectory = DirInfo.GetExePath() + DirInfo.GetCustomerArtPath(customerName);
			dialog.Title = "Find Image";
			dialog.Filter = DirInfo.GetPSDFilter();

			if(dialog.ShowDialog() == DialogResult.OK)
			{
				string file = dialog.FileName;
				FileInfo fi = new FileInfo(file);
				ArtDto art = CustomerCache.LookupArtConfig(customerName, fi.Name);
				invoiceRow.ImagePath = DirInfo.GetCustomerArtPath(customerName) + "\\" + fi.Name;
				
				if(art == null)
				{
					this.CopyImage(file, DirInfo.GetExePath() + DirInfo.GetCustomerArtPath(customerName) + "\\" + fi.Name);
					art = new ArtDto();
					art.Path = DirInfo.GetCustomerArtPath(customerName) + "\\" + fi.Name;
					pictureBox1.Image = art.GetImage();
					// The file dialog can change the process's current directory, so both exits
					// reset it to the program folder.
					System.IO.Directory.SetCurrentDirectory(DirInfo.GetExePath());
					return;
				}
				
				if(art != null)
				{
					pictureBox1.Image = art.GetImage();
					if(null != art.ChooserModel2 && null != art.ChooserModel2.Chooser 
						&& art.ChooserModel2.Chooser.Rows.Count != 0)
					{
							// loading is set so selecting the art's print size does not rebuild
							// the grid with blank rows before the saved rows arrive.
							loading = true;
							comboBox1.SelectedItem = art.PrintColors2;
							// The old model is emptied; a new model then receives the saved rows
							// and is bound to the grid at the end.
							colorChoosermodel.RemoveAllThru(customColors.Length);
							customColors = new CustomColor[art.CustomColor2.Length];
							
							for(int x=0; x < art.CustomColor2.Length; x++)
							{
								customColors[x] = new CustomColor(art.CustomColor2[x].A, art.CustomColor2[x].R, art.CustomColor2[x].G, art.CustomColor2[x].B);
							}

							colorChoosermodel = new ColorChooserModel();
							colorChoosermodel.AddTables();

							for(int x=0; x < (art.ChooserModel2.Chooser.Rows.Count); x++)
							{
								ChooserRow cr = (ChooserRow)art.ChooserModel2.Chooser.Rows[x];
								colorChoosermodel.AddChooserRow(cr);
							}
							
							if(listBox3.Items.Contains(art.PrintSize2))
							{
								listBox3.SelectedItem = art.PrintSize2;
							}

							textBox3.Text = art.PrintSize2;

							// Dialogs are remade to match the new colour count.
							colorDialogs = new ColorDialog[customColors.Length];
							for(int x=0; x < customColors.Length; x++)
							{
								colorDialogs[x] = new ColorDialog();
							}

							// The style is rebuilt so the Color column uses the new customColors
							// array.
							chooser.LinkLabelColumnClick -= new ExtendedDataGridLinkLabelColumn.LinkLabelColumnClickDelegate(ChooserClicked);
							dataGrid1.TableStyles.Remove(chooserStyle);
							this.ReConfigColorTable();
							
							dataGrid1.DataSource = colorChoosermodel.Chooser;
							// The new table is a different data source, so AllowNew is turned off
							// again.
							CurrencyManager cm = (CurrencyManager) BindingContext[dataGrid1.DataSource,dataGrid1.DataMember];
							((DataView) cm.List).AllowNew = false;

							loading = false;
							// Clearing saved means closing without OK still restores the row's
							// copies.
							saved = false;
					}
				}			 
			}

			System.IO.Directory.SetCurrentDirectory(DirInfo.GetExePath());
		}

		/// <summary>
		/// Loads the row's image into the picture box. Any load error is swallowed and leaves the
		/// picture unchanged. The radio button is not read here, so PostLoad can call this too.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			string path = invoiceRow.ImagePath;
			if(path != null && !path.Equals(""))
			{
				try
				{
					ArtDto art = new ArtDto();
					art.Path = path;
					pictureBox1.Image =art.GetImage();
				}
				catch (Exception)
				{
				}
			}
		}
		
		/// <summary>
		/// Reads the leading number of an "N Color" entry, so "4 Color" gives 4, and rebuilds the
		/// colour grid to that many rows unless a load is running.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string text = comboBox1.Text;
			int numColors = int.Parse(text.Split(' ')[0]);
			if (!loading)
				this.LoadColorTable(numColors);
		}

		/// <summary>
		/// Radio buttons map to 0 for stretch, 1 for center and 2 otherwise.
		/// </summary>
		private int GetImageSelection()
		{
			if(radioButton1.Checked)
				return 0;
			else if(radioButton2.Checked)
				return 1;
			else 
				return 2;
		}

		/// <summary>
		/// Copies each style field by field so grid edits do not reach the copy; Comments and
		/// CustomQty are set after the constructor.
		/// </summary>
		private IList CloneStylesList()
		{
			IList results = new ArrayList();
			for(int x=0; x < invoiceRow.SelectedStyles.Count; x++)
			{
				PrintStyle ps = (PrintStyle)invoiceRow.SelectedStyles[x];
				PrintStyle ps2 = new  PrintStyle(ps.Id, ps.Style, ps.Print, ps.Qty, ps.CatalogColor);
				ps2.Comments = ps.Comments;
				ps2.CustomQty = ps.CustomQty;
				results.Add(ps2);
			}

			return results;
		}

		/// <summary>
		/// Runs on every close, including after OK and Cancel; the copies go back on the row only
		/// when OK was not used.
		/// </summary>
		public void EmbViewClosing(object sender, System.ComponentModel.CancelEventArgs cArgs)
		{
			if(!saved)
			{
				invoiceRow.ChooserModel = colorChoosermodelClone;
				invoiceRow.SelectedStyles = stylesClone;
			}

			if(parent != null && !parent.IsDisposed)	
			{
				parent.BringToFront();
			}
		}
		
		/// <summary>
		/// A left click in column 2 (thread colour) or column 3 (thread type) selects the row and
		/// opens the matching menu at the mouse point; the menu handler then fills the current
		/// cell.
		/// </summary>
		private void ShowContextMenu(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				int col = dataGrid1.CurrentCell.ColumnNumber;
				if(col == 2)
				{
					int row = dataGrid1.CurrentCell.RowNumber;
					dataGrid1.Select(row);
					DataGrid.HitTestInfo hti = dataGrid1.HitTest(e.X,e.Y);
					Point location = new Point(e.X, e.Y);
					threadColorMenu.Show(dataGrid1, location);
				}
				if(col == 3)
				{
					int row = dataGrid1.CurrentCell.RowNumber;
					dataGrid1.Select(row);
					DataGrid.HitTestInfo hti = dataGrid1.HitTest(e.X,e.Y);
					Point location = new Point(e.X, e.Y);
					threadTypeMenu.Show(dataGrid1, location);
				}
			}
		}
		
		/// <summary>
		/// Writes the picked menu text into the current cell and clears the row highlight set by
		/// ShowContextMenu.
		/// </summary>
		private void CMOnClick(object sender, System.EventArgs e)
		{
			string selection = ((MenuItem)sender).Text;
			int col = dataGrid1.CurrentCell.ColumnNumber;
			int row = dataGrid1.CurrentCell.RowNumber;
			dataGrid1[row,col] = selection;
			dataGrid1.UnSelect(row);
		}
		
		/// <summary>
		/// Same steps for the thread type menu.
		/// </summary>
		private void CMOnClick2(object sender, System.EventArgs e)
		{
			string selection = ((MenuItem)sender).Text;
			int col = dataGrid1.CurrentCell.ColumnNumber;
			int row = dataGrid1.CurrentCell.RowNumber;
			dataGrid1[row,col] = selection;
			dataGrid1.UnSelect(row);
		}

		
		
		/// <summary>
		/// Opens the row's image in a viewer owned by this form, offset 25 pixels right and down;
		/// any failure is logged and shown as a warning.
		/// </summary>
		private void ShowImage()
		{
			try
			{
				int x = this.Location.X;
				int y = this.Location.Y;

				int row = dataGrid2.CurrentCell.RowNumber;
				ArtDto art = new ArtDto();
				art.Path = invoiceRow.ImagePath;
				ImageViewer iv = new ImageViewer(art);
				iv.Location = new Point(x+25, y+25);
				this.AddOwnedForm(iv);
				iv.Show();
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.ToString());
				TBMessage.Warn(this, "Error opening image.");
			}
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowImage();
		}
		
		/// <summary>
		/// Copies the file only when no file of that name is already in the customer folder, and
		/// records it on the customer only after a copy.
		/// </summary>
		private void CopyImage(string from, string to) 
		{ 
			try
			{
				if(!File.Exists(to))
				{
					File.Copy(from, to);
					if(null != model.Customer)
					{
						this.AddArtDto(model.Customer.Name, from);
					}
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.ToString());
				TBMessage.Warn(this, "Error adding image to customer art.");
			}
		}
		
		/// <summary>
		/// Records the copied file on the customer and writes all customers back out. The first art
		/// entry is reused when its Path is empty; otherwise a new entry is added. The description
		/// is the file name up to its first dot, so "logo.v2.psd" gives "logo".
		/// </summary>
		private void AddArtDto(string customer, string file)
		{
			// When network clients exist, the customer cache is reloaded first, so the write below
			// starts from the reloaded data.
			if(NetworkCache.HasClients())
			{
				CustomerCache.Cache();
			}
			
			ArtDto art = null;
			FileInfo fi = new FileInfo(file);
			IList arts = CustomerCache.GetCustomer(customer).Art;
			art = (ArtDto)arts[0];
			if(art.Path != null && ! art.Path.Equals(""))
			{
				art = new ArtDto();
				art.Path = DirInfo.GetCustomerArtPath(customer) + "\\" + fi.Name;
				art.Date = DateUtil.GetNow();
				art.Description = fi.Name.Substring(0, fi.Name.IndexOf('.'));
				CustomerCache.GetCustomer(customer).Art.Add(art);
			}
			else
			{
				art.Path = DirInfo.GetCustomerArtPath(customer) + "\\" + fi.Name;
				art.Date = DateUtil.GetNow();
				art.Description = fi.Name.Substring(0, fi.Name.IndexOf('.'));
			}
			
			CustomerFileWriter.Write(CustomerCache.GetAllCustomers());
		}
	}
}
