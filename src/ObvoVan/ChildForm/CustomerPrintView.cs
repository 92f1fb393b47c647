/*
 * Dialog that edits the print setup of one ArtDto: how many colors it prints with, the print size,
 * and a grid with one row per color holding a display color, ink, ink type, screen number, mesh
 * count, flash flag and comments. The constructor either builds a fresh one-row table or rebinds
 * the table and colors already stored on the model. Choosing a count in listBox3 rebuilds the
 * rows, color arrays and table style for that many colors, and the loading flag stops this while
 * saved state is being restored. customColors and colorDialogs are indexed by grid row, and the
 * Color column reads customColors, so a row's Chooser link edits that row's color in place. OK
 * copies the arrays, table, size and color count back onto the model.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Leadit.ExtendedDataGrid;
using ObvoVan.Dto;
using ObvoVan.Utils;
using ObvoVan.Model;
using ObvoVan.IO;

namespace ObvoVan.ChildForm
{
	/// <summary>
	/// Dialog for configuring the print details of a piece of customer art.
	/// </summary>
	public class CustomerPrintView : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox listBox3;
		private System.Windows.Forms.ComboBox comboBox1;
		private UltraPictureBox pictureBox1;
		private ObvoVan.Controls.MyDataGrid dataGrid1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
		/// <summary>
		/// The art being configured; listBox3's handler writes PrintColors to it at once, the rest
		/// is written only by button1_Click.
		/// </summary>
		private ObvoVan.Dto.ArtDto model;
        private ReadOnlyTextBoxColumn inkTypeCombo;
        private ReadOnlyTextBoxColumn inkCombo;
        /// <summary>
        /// One dialog per grid row, same index as customColors; ChooserClicked looks both up by the
        /// current row number.
        /// </summary>
        private System.Windows.Forms.ColorDialog[] colorDialogs;
        /// <summary>
        /// Same array instance that ColorTextBoxColumn was given, so changing an element here
        /// changes what the Color column paints after a Refresh.
        /// </summary>
        private ObvoVan.Model.CustomColor[] customColors;
        private ObvoVan.Model.ColorChooserModel colorChoosermodel;
        private ColorTextBoxColumn color;
        /// <summary>
        /// Kept in a field so LoadColorTable(int) can remove this style from the grid before
        /// building a replacement.
        /// </summary>
        private System.Windows.Forms.DataGridTableStyle chooserStyle;
		/// <summary>
		/// Kept so its click handler can be detached before the style it belongs to is discarded.
		/// </summary>
		private Leadit.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn chooser;
        /// <summary>
        /// True only inside PostLoad, so restoring listBox3's selection does not rebuild the table
        /// and reset the saved colors to white.
        /// </summary>
        private bool loading;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.ContextMenu inkColorMenu;
        private System.Windows.Forms.ContextMenu inkTypeMenu;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public CustomerPrintView(ObvoVan.Dto.ArtDto model)
		{
			this.model = model;
			// A missing model, missing table or table with zero rows means nothing was saved yet,
			// so a new table is built; otherwise the saved one is reused.
			if(model.ChooserModel ==null || model.ChooserModel.Chooser ==null || model.ChooserModel.Chooser.Rows.Count ==0)
			{
				PreLoad();
			}
			else
			{
				PostLoad();
			}
            // Runs after either load path because both create pictureBox1 in InitializeComponent;
            // the designer leaves it at 0,0 with no size.
            ConfigPictureBox();
		}

        private void ConfigPictureBox()
        {
            pictureBox1.BackColor = System.Drawing.SystemColors.HighlightText;
            pictureBox1.BorderShadowColor = System.Drawing.Color.Empty;
            // Places the preview inside groupBox1, left of listBox3 (which starts at x = 232), in
            // a 192 by 128 area.
            pictureBox1.Location = new System.Drawing.Point(16, 24);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(192, 128);
            pictureBox1.TabIndex = 0;
        }

        private void PreLoad()
        {
            InitializeComponent();
            // Builds and binds the table before ConfigTables, which needs the grid's DataSource to
            // get the CurrencyManager.
            LoadColorTable();
            // The table style must exist before the SelectedIndex assignment below, because its
            // handler removes chooserStyle and detaches chooser.
            ConfigTables();
            LoadListBoxes();

            LoadPrintDetails();

            String defaultPrintMatrix = CompanyCache.GetDefaultPrintMatrix();
            String defaultPrintPosition = CompanyCache.GetDefaultPrintPosition();
            String defaultSize = CompanyCache.GetDefaultPrintSize();
            // The company default is applied only when it is one of the sizes loaded from
            // PrintDetailsCache; otherwise the combo keeps its first item.
            if ( comboBox1.Items.Contains(defaultSize) ){
                comboBox1.SelectedItem = defaultSize;
            }

		    // Raises listBox3_SelectedIndexChanged with loading false, so LoadColorTable(1) runs;
		    // on this path that is where colorDialogs is first created.
		    listBox3.SelectedIndex = 0;
            
            pictureBox1.Image = model.GetImage();
        }

        private void PostLoad()
        {
            // Set before InitializeComponent wires listBox3's handler, and cleared only after the
            // saved selection is restored.
            loading = true;
            InitializeComponent();
            colorChoosermodel = model.ChooserModel;
            customColors = model.CustomColor;
            
            // New dialogs are made, one per saved color, but the saved colors themselves come from
            // the model.
            colorDialogs = new ColorDialog[customColors.Length];
            for (int i = 0; i < customColors.Length; i++)
            {
                colorDialogs[i] = new ColorDialog();
            }
            dataGrid1.DataSource = colorChoosermodel.Chooser;
            LoadListBoxes();
            LoadPrintDetails();

            // Restores e.g. "3 Color"; the handler fires, rewrites the same value to the model and
            // parses it, but skips the rebuild because loading is true.
            listBox3.SelectedItem = model.PrintColors;
            comboBox1.SelectedItem = model.PrintSize;
            // Called after the data source is set so the Color column is built over the saved
            // customColors array.
            ConfigTables();
            pictureBox1.Image = model.GetImage();
            loading = false;

        }

		private void LoadListBoxes()
		{
			
		    // Items run from "1 Color" to "16 Color"; the handler parses the number before the
		    // first space.
		    for(int i = 1; i < 17;i++){
                listBox3.Items.Add(i+" Color");			
            }

            
		}

		private void LoadColorTable()
		{
            colorChoosermodel = new ColorChooserModel();
            // The style below maps to "PrintChooser", so the table created here is expected to
            // carry that name.
            colorChoosermodel.AddTables();
            dataGrid1.DataSource = colorChoosermodel.Chooser;
            customColors = new CustomColor[1];
            // All four channels are 255, so the starting color is opaque white whatever the
            // argument order.
            customColors[0] = new CustomColor(255, 255, 255, 255);

            // One blank row to match the single entry in customColors.
            colorChoosermodel.AddBlankRow();

		}

		private void ConfigTables()
		{
			chooserStyle = new DataGridTableStyle();
			chooserStyle.MappingName = "PrintChooser";
            chooserStyle.RowHeaderWidth = 45;
			chooser = new ExtendedDataGridLinkLabelColumn();
			chooser.MappingName = "Chooser";
			chooser.HeaderText = "Chooser";
			chooser.Width = 55;
			chooserStyle.GridColumnStyles.Add(chooser);
            chooser.LinkLabelColumnClick += new Leadit.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn.LinkLabelColumnClickDelegate(this.ChooserClicked);

            // Gets the current customColors reference; when that array is replaced, this column
            // must be rebuilt to see it.
            color = new ColorTextBoxColumn(customColors);
            color.MappingName = "Color";
            color.HeaderText = "Color";
            color.Width = 35;
            chooserStyle.GridColumnStyles.Add(color);

            inkCombo = new ReadOnlyTextBoxColumn();
            inkCombo.MappingName = "Ink";
            inkCombo.HeaderText = "Ink";
            inkCombo.Width = 80;
            chooserStyle.GridColumnStyles.Add(inkCombo);

            // Column order fixes the indices ShowContextMenu switches on: Chooser 0, Color 1, Ink
            // 2, Ink Type 3.
            inkTypeCombo = new ReadOnlyTextBoxColumn();
            inkTypeCombo.MappingName = "Ink Type";
            inkTypeCombo.HeaderText = "Ink Type";
            inkTypeCombo.Width = 82;
            chooserStyle.GridColumnStyles.Add(inkTypeCombo);

            DataGridColumnStyle screenNumberTextBoxColumn = new System.Windows.Forms.DataGridTextBoxColumn();
            screenNumberTextBoxColumn.MappingName = "Screen Number";
            screenNumberTextBoxColumn.HeaderText = "Screen Number";
            screenNumberTextBoxColumn.Width = 85;
            chooserStyle.GridColumnStyles.Add(screenNumberTextBoxColumn);

            DataGridColumnStyle meshCountTextBoxColumn = new System.Windows.Forms.DataGridTextBoxColumn();
            meshCountTextBoxColumn.MappingName = "Mesh Count";
            meshCountTextBoxColumn.HeaderText = "Mesh Count";
            meshCountTextBoxColumn.Width = 72;
            chooserStyle.GridColumnStyles.Add(meshCountTextBoxColumn);

			DataGridBoolColumn flashCheckBox = new System.Windows.Forms.DataGridBoolColumn();
			flashCheckBox.MappingName = "Flash";
			flashCheckBox.HeaderText = "Flash";
			flashCheckBox.Width = 50;
            flashCheckBox.AllowNull = false;
            chooserStyle.GridColumnStyles.Add(flashCheckBox);

			DataGridColumnStyle commentsTextBoxColumn = new System.Windows.Forms.DataGridTextBoxColumn();
			commentsTextBoxColumn.MappingName = "Comments";
			commentsTextBoxColumn.HeaderText = "Comments";
			commentsTextBoxColumn.Width = 240;
            chooserStyle.GridColumnStyles.Add(commentsTextBoxColumn);
            

            dataGrid1.TableStyles.Add(chooserStyle);

            // Both menus are rebuilt from the caches every time a table style is built.
            LoadInkType();
            LoadInkColor();

            // The grid's source is a DataTable, so its CurrencyManager list is a DataView; turning
            // AllowNew off hides the grid's add-row line, and rows then come only from the model.
            CurrencyManager cm = (CurrencyManager) BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			(( DataView )cm.List).AllowNew = false;
		}

        /// <summary>
        /// Same columns as ConfigTables, except that Comments is 280 wide rather than 240 and
        /// AllowNew is not touched; used after a color-count change.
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
            chooser.LinkLabelColumnClick += new Leadit.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn.LinkLabelColumnClickDelegate(this.ChooserClicked);

            color = new ColorTextBoxColumn(customColors);
            color.MappingName = "Color";
            color.HeaderText = "Color";
            color.Width = 35;
            chooserStyle.GridColumnStyles.Add(color);

            inkCombo = new ReadOnlyTextBoxColumn();
            inkCombo.MappingName = "Ink";
            inkCombo.HeaderText = "Ink";
            inkCombo.Width = 80;
            chooserStyle.GridColumnStyles.Add(inkCombo);

            inkTypeCombo = new ReadOnlyTextBoxColumn();
            inkTypeCombo.MappingName = "Ink Type";
            inkTypeCombo.HeaderText = "Ink Type";
            inkTypeCombo.Width = 82;
            chooserStyle.GridColumnStyles.Add(inkTypeCombo);

            DataGridColumnStyle screenNumberTextBoxColumn = new System.Windows.Forms.DataGridTextBoxColumn();
            screenNumberTextBoxColumn.MappingName = "Screen Number";
            screenNumberTextBoxColumn.HeaderText = "Screen Number";
            screenNumberTextBoxColumn.Width = 85;
            chooserStyle.GridColumnStyles.Add(screenNumberTextBoxColumn);

            DataGridColumnStyle meshCountTextBoxColumn = new System.Windows.Forms.DataGridTextBoxColumn();
            meshCountTextBoxColumn.MappingName = "Mesh Count";
            meshCountTextBoxColumn.HeaderText = "Mesh Count";
            meshCountTextBoxColumn.Width = 72;
            chooserStyle.GridColumnStyles.Add(meshCountTextBoxColumn);

            DataGridBoolColumn flashCheckBox = new System.Windows.Forms.DataGridBoolColumn();
            flashCheckBox.MappingName = "Flash";
            flashCheckBox.HeaderText = "Flash";
            flashCheckBox.Width = 50;
            flashCheckBox.AllowNull = false;
            chooserStyle.GridColumnStyles.Add(flashCheckBox);

            DataGridColumnStyle commentsTextBoxColumn = new System.Windows.Forms.DataGridTextBoxColumn();
            commentsTextBoxColumn.MappingName = "Comments";
            commentsTextBoxColumn.HeaderText = "Comments";
            commentsTextBoxColumn.Width = 280;
            chooserStyle.GridColumnStyles.Add(commentsTextBoxColumn);


            dataGrid1.TableStyles.Add(chooserStyle);

            LoadInkType();
            LoadInkColor();

            
        }

        private void LoadColorTable(int numColors)
        {
            // Trims the table through the given count before new rows are appended.
            colorChoosermodel.RemoveAllThru(numColors);

            colorDialogs = new ColorDialog[numColors];
            // New arrays replace the old ones, so every color picked earlier is reset to opaque
            // white whenever the count changes.
            customColors = new CustomColor[numColors];
            for (int i = 0; i < numColors; i++)
            {
                colorDialogs[i] = new ColorDialog();
                customColors[i] = new CustomColor(255, 255, 255, 255);
            }
            // Appends numColors - 1 rows; for "1 Color" none are added, for "4 Color" three are.
            for (int i = 0; i < numColors-1; i++)
            { 
                colorChoosermodel.AddBlankRow();
            }
            // A new delegate with the same target and method compares equal, so this removes the
            // handler added when chooser was built.
            chooser.LinkLabelColumnClick -= new Leadit.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn.LinkLabelColumnClickDelegate(this.ChooserClicked);
            dataGrid1.TableStyles.Remove(chooserStyle);
            // Rebuilds the style so the Color column holds the new customColors array and a new
            // chooser gets the click handler.
            ReConfigColorTable();            
        }

        public void InkTypeComboValueChanged(int rowChanging, object newValue)
        {
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.listBox3 = new System.Windows.Forms.ListBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new UltraPictureBox();
            this.dataGrid1 = new ObvoVan.Controls.MyDataGrid();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBox3
            // 
            this.listBox3.Location = new System.Drawing.Point(232, 32);
            this.listBox3.Name = "listBox3";
            this.listBox3.Size = new System.Drawing.Size(168, 108);
            this.listBox3.TabIndex = 6;
            this.listBox3.SelectedIndexChanged += new System.EventHandler(this.listBox3_SelectedIndexChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new System.Drawing.Point(416, 64);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(152, 21);
            this.comboBox1.TabIndex = 11;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderShadowColor = System.Drawing.Color.Empty;
            this.pictureBox1.BorderStyle = Infragistics.Win.UIElementBorderStyle.Default;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.ScaleImage = Infragistics.Win.ScaleImage.Always;
            this.pictureBox1.TabIndex = 21;
            // 
            // dataGrid1
            // 
            this.dataGrid1.CaptionVisible = false;
            this.dataGrid1.DataMember = "";
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(16, 24);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(632, 168);
            this.dataGrid1.TabIndex = 15;
            this.dataGrid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ShowContextMenu);
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.Location = new System.Drawing.Point(520, 416);
            this.button1.Name = "button1";
            this.button1.TabIndex = 17;
            this.button1.Text = "OK";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button2.Location = new System.Drawing.Point(600, 416);
            this.button2.Name = "button2";
            this.button2.TabIndex = 18;
            this.button2.Text = "Cancel";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // radioButton1
            // 
            this.radioButton1.Location = new System.Drawing.Point(0, 0);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabIndex = 0;
            // 
            // radioButton2
            // 
            this.radioButton2.Location = new System.Drawing.Point(0, 0);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.TabIndex = 0;
            // 
            // radioButton3
            // 
            this.radioButton3.Location = new System.Drawing.Point(0, 0);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.listBox3);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Location = new System.Drawing.Point(24, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(664, 168);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Print Configuration Details";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(416, 32);
            this.label1.Name = "label1";
            this.label1.TabIndex = 20;
            this.label1.Text = "Print Size";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dataGrid1);
            this.groupBox2.Location = new System.Drawing.Point(24, 200);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(664, 208);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Configuration Details";
            // 
            // CustomerPrintView
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(720, 462);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerPrintView";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Print";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		private void ChooserClicked(Object sender, Leadit.ExtendedDataGrid.LinkLabelColumnEventArgs e)
		{
            // Moves focus off the grid before the modal color dialog opens.
            pictureBox1.Focus();
            // The current row picks both the dialog and the color entry; the row count must not
            // exceed the array length.
            int index = dataGrid1.CurrentCell.RowNumber;

            // Starts the dialog at the row's stored color, so reopening a row shows the last color
            // picked for it.
            Color currentColor = System.Drawing.Color.FromArgb(customColors[index].A, customColors[index].R, customColors[index].G, customColors[index].B);
            colorDialogs[index].Color = currentColor;
            colorDialogs[index].FullOpen = true;
            colorDialogs[index].ShowDialog();

            // The dialog result is not checked; after Cancel, ColorDialog.Color stays at the value
            // set above, so the entry is written back unchanged.
            customColors[index].A = colorDialogs[index].Color.A;
            customColors[index].R = colorDialogs[index].Color.R;
            customColors[index].G = colorDialogs[index].Color.G;
            customColors[index].B = colorDialogs[index].Color.B;
            // Repaints so the Color column, which reads the shared array, shows the new value.
            dataGrid1.Refresh();
            
        }

        private void listBox3_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Text is the selected item, e.g. "12 Color"; Substring up to the first space gives
            // "12", parsed to 12.
            String selectedNum = listBox3.Text;
            model.PrintColors = selectedNum;
            int numColors = int.Parse(selectedNum.Substring(0, selectedNum.IndexOf(' ')));
            // The model's PrintColors is updated even while loading; only the table rebuild is
            // skipped.
            if (!loading) LoadColorTable(numColors);
        }

        private void LoadInkType()
        {
            IList inkTypes = PrintDetailsCache.GetInkTypes();
            inkTypeMenu = new System.Windows.Forms.ContextMenu();
            for (int i = 0; i < inkTypes.Count; i++)
            {
                // Each ink type becomes a menu item whose click writes its text into the current
                // cell through CMOnClick2.
                inkTypeMenu.MenuItems.Add((String)inkTypes[i], new System.EventHandler(CMOnClick2));
            }
        }

        private void LoadInkColor()
        {
            IList inkColors = PrintDetailsCache.GetInkColors();
            inkColorMenu = new System.Windows.Forms.ContextMenu();
            for (int i = 0; i < inkColors.Count; i++)
            {
                // Same for ink colors, handled by CMOnClick.
                inkColorMenu.MenuItems.Add((String)inkColors[i], new System.EventHandler(CMOnClick));

            }
        }


        private void LoadColors(int num)
        {
            IList colorList = new ArrayList();
            for (int i = 1; i <= num; i++)
            {
                colorList.Add(i.ToString() + " Color");
            }
            listBox3.DataSource = colorList;
        }


        private IList LoadPrintPositions()
        {
            return PrintDetailsCache.GetPrintPositions();
        }

		private IList LoadPrintCodes()
		{
			return MatrixCache.GetAllMatrixNames();
		}

        private void listBox2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            LoadColors(16);
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            // Saving hands over the live arrays and table; Cancel just closes, and the invoice view
            // then reads the customers again, dropping the changes made to the shared objects.
            model.CustomColor = customColors;
            model.ChooserModel = colorChoosermodel;
            model.PrintSize = comboBox1.Text;
            model.PrintColors = listBox3.Text;
            this.Close();
        }

        private String GetPrintSize()
        {
            return comboBox1.Text.Trim();
        }


        private void LoadPrintDetails()
        {
            comboBox1.DataSource = PrintDetailsCache.GetPrintSizes(); 

        }


        private void ShowContextMenu(Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Left mouse up is used because by then the click has already moved the grid's current
            // cell.
            if ( e.Button == MouseButtons.Left )
            {
                int column = dataGrid1.CurrentCell.ColumnNumber;
                int row;
                DataGrid.HitTestInfo hitTest;
                System.Drawing.Point location;
                // The column comes from CurrentCell, not from the mouse position; 2 is Ink and 3
                // is Ink Type in the style's column order.
                switch (column)
                {
                    case 2:
                        row = dataGrid1.CurrentCell.RowNumber;
                        dataGrid1.Select(row); // just to show the user which row they are working with.
                        hitTest = dataGrid1.HitTest(e.X, e.Y);
                        location = new System.Drawing.Point(e.X, e.Y);
                        // The menu is placed at the mouse point in the grid's own coordinates.
                        inkColorMenu.Show(dataGrid1, location);
                        break;
                    case 3:
                        row = dataGrid1.CurrentCell.RowNumber;
                        dataGrid1.Select(row); // just to show the user which row they are working with.
                        hitTest = dataGrid1.HitTest(e.X, e.Y);
                        location = new System.Drawing.Point(e.X, e.Y);
                        inkTypeMenu.Show(dataGrid1, location);
                        break;
                }
            }
        }


        private void CMOnClick(Object sender, System.EventArgs e)
        {
            // The clicked item's text is the ink name stored in the cell.
            String selectedInk = ((MenuItem)sender).Text;
            int row = this.dataGrid1.CurrentCell.RowNumber;
            int column = this.dataGrid1.CurrentCell.ColumnNumber;

            // Writes to whatever cell is current when the item is clicked, which is the Ink cell
            // the menu was opened for.
            this.dataGrid1[row, column] = selectedInk;
            // Clears the row highlight that ShowContextMenu set.
            this.dataGrid1.UnSelect(row);

        }

        private void CMOnClick2(Object sender, System.EventArgs e)
        {
            String selectedInkType = ((MenuItem)sender).Text;
            int row = this.dataGrid1.CurrentCell.RowNumber;
            int column = this.dataGrid1.CurrentCell.ColumnNumber; 

            // Same as CMOnClick, for the Ink Type cell.
            this.dataGrid1[row, column] = selectedInkType;
            this.dataGrid1.UnSelect(row);

        }

        private void AddArtDto(String customer, String file)
        {
            if (NetworkCache.HasClients())
            {
                CustomerCache.Cache();
            }
            ObvoVan.Dto.ArtDto artModel = null;
            FileInfo fi = new FileInfo(file);
            IList artFiles = CustomerCache.GetCustomer(customer).Art;
            artModel = (ObvoVan.Dto.ArtDto)artFiles[0];
            
            if (artModel.Path != null && !artModel.Path.Equals(""))
            {
                artModel = new ObvoVan.Dto.ArtDto();
                artModel.Path = DirInfo.GetCustomerArtPath(customer) + @"\" + fi.Name;
                artModel.Date = DateUtil.GetNow();
                artModel.Description = fi.Name.Substring(0, fi.Name.IndexOf('.'));
                CustomerCache.GetCustomer(customer).Art.Add(artModel);
            }
            else
            {
                artModel.Path = DirInfo.GetCustomerArtPath(customer) + @"\" + fi.Name;
                artModel.Date = DateUtil.GetNow();
                artModel.Description = fi.Name.Substring(0, fi.Name.IndexOf('.'));
            }

            CustomerFileWriter.Write(CustomerCache.GetAllCustomers());
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

	}
}
