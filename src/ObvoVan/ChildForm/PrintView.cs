/*
 * Edits the print settings of one invoice row: position, print code, colour count, print size, an
 * art image, per-colour ink details in one grid and per-style quantities in another. The
 * constructor takes one of two paths: a row with an empty Style gets fresh tables and company
 * defaults, while any other row is rebuilt from its saved values, and clones are kept so the edit
 * can be undone. Choosing a print code refills the colour-count list, and choosing a count
 * rebuilds the colour grid unless the loading flag is set. The customColors and colorDialogs
 * arrays are indexed by the same row number as the chooser grid. OK copies the form's state onto
 * the row, and every other way of closing puts the cloned chooser model and styles back.
 */
namespace ObvoVan.ChildForm
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ObvoVan;
    using ObvoVan.Controls;
    using ObvoVan.Dto;
    using ObvoVan.IO;
    using ObvoVan.Model;
    using ObvoVan.Utils;

    public class PrintView : Form
    {
        private TextBox textBox1;
        private Label label1;
        private ListBox listBox1;
        private ListBox listBox2;
        private TextBox textBox2;
        private ListBox listBox3;
        private TextBox textBox3;
        private Label label2;
        private Label label3;
        private TextBox textBox4;
        private ComboBox comboBox1;
        private UltraPictureBox pictureBox1;
        private MyDataGrid dataGrid1;
        private MyDataGrid dataGrid2;
        private Button button1;
        private Button button2;
        /// <summary>
        /// Set to true only by the Cancel button, so a caller can tell that button apart from OK or
        /// from closing the window.
        /// </summary>
        public bool cancelled;
        private InvoiceModel model;
        private Button button3;
        private ReadOnlyTextBoxColumn inkTypeCombo;
        private ReadOnlyTextBoxColumn inkCombo;
        private ColorDialog[] colorDialogs;
        private CustomColor[] customColors;
        /// <summary>
        /// The chooser model bound to dataGrid1; its rows line up by index with customColors and
        /// colorDialogs.
        /// </summary>
        private ColorChooserModel colorChoosermodel;
        /// <summary>
        /// Copy of the row's chooser model, taken only in PostLoad; it is put back on the row when
        /// the form closes without OK, and disposed on OK.
        /// </summary>
        private ColorChooserModel colorChoosermodelClone;
        private ColorTextBoxColumn color;
        private DataGridTableStyle chooserStyle;
        private Leadit.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn chooser;
        private InvoiceRow invoiceRow;
        /// <summary>
        /// While true, a change of colour count in listBox3 does not rebuild the colour table, so
        /// values that are being restored are not wiped.
        /// </summary>
        private bool loading;
        /// <summary>
        /// The style list bound to dataGrid2; it is the same list object as the row's
        /// SelectedStyles, so grid edits reach the row at once.
        /// </summary>
        private IList styles;
        /// <summary>
        /// Copies of the styles, made in PostLoad, that the row gets back on Cancel or on a close
        /// without OK.
        /// </summary>
        private IList stylesClone;
        /// <summary>
        /// The row's image path when the form opened; Cancel restores it, because Browse writes a
        /// new path to the row straight away.
        /// </summary>
        private string imageFileBack;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        /// <summary>
        /// Set only by OK; PrintViewClosing reads it to decide whether to restore the clones.
        /// </summary>
        private bool saved;
        private ContextMenu inkColorMenu;
        private ContextMenu inkTypeMenu;
        private LinkLabel linkLabel1;
        /// <summary>
        /// The form brought to the front when this one closes, if it still exists.
        /// </summary>
        private Form parent;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private StatusBar statusBar1;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Looks up the row by index, then picks the load path. The Closing handler is attached
        /// first, so every close goes through the restore check. PreLoad runs for a row whose Style
        /// is empty, and PostLoad for one that already has a print setup.
        /// </summary>
        public PrintView(InvoiceModel model, int row, Form parent)
        {
            this.parent = parent;
            base.Closing += new CancelEventHandler(this.PrintViewClosing);
            this.model = model;
            this.invoiceRow = model.GetInvoiceRow(row);
            this.InitializeComponent();
            if (this.invoiceRow.Style.Equals(""))
            {
                this.PreLoad();
            }
            else
            {
                this.PostLoad();
            }
            // Runs after loading and sets the picture box's position and size, replacing the
            // Location of 0,0 given in InitializeComponent.
            this.ConfigPictureBox();
        }

        private void ConfigPictureBox()
        {
            this.pictureBox1.BackColor = SystemColors.HighlightText;
            this.pictureBox1.BorderShadowColor = Color.Empty;
            this.pictureBox1.Location = new Point(16, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(192, 128);
            this.pictureBox1.TabIndex = 0;
        }

        /// <summary>
        /// Sets up a new print row. The colour table has to be built before ConfigTables, because
        /// ConfigTables hands customColors to the colour column and casts the list bound to
        /// dataGrid1 to a DataView. The default matrix, position and size from CompanyCache are
        /// selected only when the lists contain them; otherwise the list keeps its own selection.
        /// No clones are made on this path, so a close without OK sets the row's ChooserModel and
        /// SelectedStyles to null.
        /// </summary>
        private void PreLoad()
        {
            this.LoadPreSelectedStyles();
            this.LoadColorTable();
            this.ConfigTables();
            this.LoadListBoxes();
            this.LoadPrintDetails();
            string defaultPrintMatrix = CompanyCache.GetDefaultPrintMatrix();
            if (this.listBox2.Items.Contains(defaultPrintMatrix))
            {
                this.listBox2.SelectedItem = defaultPrintMatrix;
            }
            string defaultPrintPosition = CompanyCache.GetDefaultPrintPosition();
            if (this.listBox1.Items.Contains(defaultPrintPosition))
            {
                this.listBox1.SelectedItem = defaultPrintPosition;
            }
            string defaultPrintSize = CompanyCache.GetDefaultPrintSize();
            if (this.comboBox1.Items.Contains(defaultPrintSize))
            {
                this.comboBox1.SelectedItem = defaultPrintSize;
            }
        }

        /// <summary>
        /// Rebuilds the form from a row that already has a print setup. The loading flag stays set
        /// throughout, so the listBox3 selection made on the way does not reset the colour table.
        /// The styles, chooser model and image path are saved first, for restoring on cancel.
        /// </summary>
        private void PostLoad()
        {
            this.loading = true;
            this.styles = this.invoiceRow.SelectedStyles;
            this.stylesClone = this.CloneStylesList();
            this.LoadPostSelectedStyles();
            this.colorChoosermodel = this.invoiceRow.ChooserModel;
            this.colorChoosermodelClone = (ColorChooserModel) this.invoiceRow.ChooserModel.Clone();
            this.imageFileBack = this.invoiceRow.ImagePath;
            // The colours are copies, so a colour picked and then cancelled does not reach the row.
            this.customColors = new CustomColor[this.invoiceRow.CustomColor.Length];
            this.colorDialogs = new ColorDialog[this.customColors.Length];
            // Each saved colour gets its own dialog, so the arrays match the chooser rows one for
            // one.
            for (int i = 0; i < this.customColors.Length; i++)
            {
                this.customColors[i] = new CustomColor(this.invoiceRow.CustomColor[i].A, this.invoiceRow.CustomColor[i].R, this.invoiceRow.CustomColor[i].G, this.invoiceRow.CustomColor[i].B);
                this.colorDialogs[i] = new ColorDialog();
            }
            this.dataGrid1.DataSource = this.colorChoosermodel.Chooser;
            this.LoadListBoxes();
            this.LoadPrintDetails();
            this.listBox1.SelectedItem = this.invoiceRow.Position;
            // A style that is no longer among the matrix names only causes a warning; the
            // selection is still tried and the form still opens.
            if (!this.listBox2.Items.Contains(this.invoiceRow.Style))
            {
                TBMessage.Warn(this, "Catalog " + this.invoiceRow.Style + " not found");
            }
            this.listBox2.SelectedItem = this.invoiceRow.Style;
            this.listBox3.SelectedItem = this.invoiceRow.Color;
            // Runs after dataGrid1 is bound to the row's chooser table and customColors is filled,
            // because both are read here.
            this.ConfigTables();
            this.comboBox1.SelectedItem = this.invoiceRow.PrintSize;
            string imagePath = this.invoiceRow.ImagePath;
            // Called directly with null arguments just to show the saved image in the picture box.
            if ((imagePath != null) && !imagePath.Equals(""))
            {
                this.radioButton1_CheckedChanged(null, null);
            }
            this.loading = false;
        }

        /// <summary>
        /// Binding the lists can raise their SelectedIndexChanged handlers, which fill the text
        /// boxes; listBox2's handler then refills the colour-count list.
        /// </summary>
        private void LoadListBoxes()
        {
            this.listBox1.DataSource = this.LoadPrintPositions();
            this.listBox2.DataSource = this.LoadPrintCodes();
        }

        /// <summary>
        /// Starts a new row with one chooser row and one opaque white colour, given as A, R, G and
        /// B of 255. colorDialogs is not created here; a colour count chosen in listBox3 builds it
        /// through LoadColorTable(int).
        /// </summary>
        private void LoadColorTable()
        {
            this.colorChoosermodel = new ColorChooserModel();
            this.colorChoosermodel.AddTables();
            this.dataGrid1.DataSource = this.colorChoosermodel.Chooser;
            this.customColors = new CustomColor[1];
            this.customColors[0] = new CustomColor(255, 255, 255, 255);
            this.colorChoosermodel.AddBlankRow();
        }

        /// <summary>
        /// Adds the table styles to both grids. dataGrid2's style is mapped to "ArrayList", the
        /// name the DataGrid uses for an ArrayList source, so it only applies while styles is an
        /// ArrayList. dataGrid1's style is mapped to "PrintChooser", the table name the chooser
        /// grid has to match. The column order, Chooser, Color, Ink, Ink Type and so on, gives the
        /// column numbers that ShowContextMenu tests.
        /// </summary>
        private void ConfigTables()
        {
            DataGridTableStyle stylesTableStyle = new DataGridTableStyle {
                MappingName = "ArrayList",
                RowHeaderWidth = 45
            };
            ReadOnlyTextBoxColumn idColumn = new ReadOnlyTextBoxColumn {
                MappingName = "Id",
                HeaderText = "Id",
                Width = 25
            };
            stylesTableStyle.GridColumnStyles.Add(idColumn);
            ReadOnlyTextBoxColumn styleColumn = new ReadOnlyTextBoxColumn {
                MappingName = "Style",
                HeaderText = "Style",
                Width = 60
            };
            stylesTableStyle.GridColumnStyles.Add(styleColumn);
            DataGridBoolColumn printColumn = new DataGridBoolColumn {
                MappingName = "Print",
                HeaderText = "Print",
                Width = 60,
                AllowNull = false
            };
            stylesTableStyle.GridColumnStyles.Add(printColumn);
            CustomQtyTextBoxColumn qtyColumn = new CustomQtyTextBoxColumn(this.invoiceRow) {
                MappingName = "Qty",
                HeaderText = "Qty",
                Width = 50
            };
            stylesTableStyle.GridColumnStyles.Add(qtyColumn);
            DataGridTextBoxColumn styleCommentsColumn = new DataGridTextBoxColumn {
                MappingName = "Comments",
                HeaderText = "Comments",
                Width = 350
            };
            stylesTableStyle.GridColumnStyles.Add(styleCommentsColumn);
            this.dataGrid2.TableStyles.Add(stylesTableStyle);
            this.chooserStyle = new DataGridTableStyle {
                MappingName = "PrintChooser",
                RowHeaderWidth = 45
            };
            this.chooser = new Leadit.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn();
            this.chooser.MappingName = "Chooser";
            this.chooser.HeaderText = "Chooser";
            this.chooser.Width = 55;
            this.chooserStyle.GridColumnStyles.Add(this.chooser);
            // A click on a Chooser cell opens the colour dialog for that row.
            this.chooser.LinkLabelColumnClick += new Leadit.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn.LinkLabelColumnClickDelegate(this.ChooserClicked);
            this.color = new ColorTextBoxColumn(this.customColors) {
                MappingName = "Color",
                HeaderText = "Color",
                Width = 35
            };
            this.chooserStyle.GridColumnStyles.Add(this.color);
            this.inkCombo = new ReadOnlyTextBoxColumn {
                MappingName = "Ink",
                HeaderText = "Ink",
                Width = 80
            };
            this.chooserStyle.GridColumnStyles.Add(this.inkCombo);
            this.inkTypeCombo = new ReadOnlyTextBoxColumn {
                MappingName = "Ink Type",
                HeaderText = "Ink Type",
                Width = 82
            };
            this.chooserStyle.GridColumnStyles.Add(this.inkTypeCombo);
            DataGridColumnStyle screenNumberTextBoxColumn = new DataGridTextBoxColumn {
                MappingName = "Screen Number",
                HeaderText = "Screen Number",
                Width = 85
            };
            this.chooserStyle.GridColumnStyles.Add(screenNumberTextBoxColumn);
            DataGridColumnStyle meshCountTextBoxColumn = new DataGridTextBoxColumn {
                MappingName = "Mesh Count",
                HeaderText = "Mesh Count",
                Width = 72
            };
            this.chooserStyle.GridColumnStyles.Add(meshCountTextBoxColumn);
            DataGridBoolColumn flashCheckBox = new DataGridBoolColumn {
                MappingName = "Flash",
                HeaderText = "Flash",
                Width = 50,
                AllowNull = false
            };
            this.chooserStyle.GridColumnStyles.Add(flashCheckBox);
            DataGridColumnStyle commentsTextBoxColumn = new DataGridTextBoxColumn {
                MappingName = "Comments",
                HeaderText = "Comments",
                Width = 240
            };
            this.chooserStyle.GridColumnStyles.Add(commentsTextBoxColumn);
            this.dataGrid1.TableStyles.Add(this.chooserStyle);
            // The ink menus are built again each time the chooser style is built.
            this.LoadInkType();
            this.LoadInkColor();
            // New rows are blocked in the grid so the row count only changes through the model,
            // keeping rows, customColors and colorDialogs the same length.
            CurrencyManager manager = (CurrencyManager) this.BindingContext[this.dataGrid1.DataSource, this.dataGrid1.DataMember];
            ((System.Data.DataView) manager.List).AllowNew = false;
        }

        /// <summary>
        /// Builds the same chooser style as ConfigTables, with a wider Comments column. A caller
        /// must first remove the old style and unhook ChooserClicked: adding a second style with
        /// the mapping name "PrintChooser" throws, and a handler left on the old column would stay
        /// attached. AllowNew is not set here; button3_Click sets it after it binds the grid again.
        /// </summary>
        private void ReConfigColorTable()
        {
            this.chooserStyle = new DataGridTableStyle {
                MappingName = "PrintChooser",
                RowHeaderWidth = 45
            };
            this.chooser = new Leadit.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn();
            this.chooser.MappingName = "Chooser";
            this.chooser.HeaderText = "Chooser";
            this.chooser.Width = 55;
            this.chooserStyle.GridColumnStyles.Add(this.chooser);
            this.chooser.LinkLabelColumnClick += new Leadit.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn.LinkLabelColumnClickDelegate(this.ChooserClicked);
            // The new column is given the current customColors array, so that array must be
            // replaced before this call.
            this.color = new ColorTextBoxColumn(this.customColors) {
                MappingName = "Color",
                HeaderText = "Color",
                Width = 35
            };
            this.chooserStyle.GridColumnStyles.Add(this.color);
            this.inkCombo = new ReadOnlyTextBoxColumn {
                MappingName = "Ink",
                HeaderText = "Ink",
                Width = 80
            };
            this.chooserStyle.GridColumnStyles.Add(this.inkCombo);
            this.inkTypeCombo = new ReadOnlyTextBoxColumn {
                MappingName = "Ink Type",
                HeaderText = "Ink Type",
                Width = 82
            };
            this.chooserStyle.GridColumnStyles.Add(this.inkTypeCombo);
            DataGridColumnStyle screenNumberTextBoxColumn = new DataGridTextBoxColumn {
                MappingName = "Screen Number",
                HeaderText = "Screen Number",
                Width = 85
            };
            this.chooserStyle.GridColumnStyles.Add(screenNumberTextBoxColumn);
            DataGridColumnStyle meshCountTextBoxColumn = new DataGridTextBoxColumn {
                MappingName = "Mesh Count",
                HeaderText = "Mesh Count",
                Width = 72
            };
            this.chooserStyle.GridColumnStyles.Add(meshCountTextBoxColumn);
            DataGridBoolColumn flashCheckBox = new DataGridBoolColumn {
                MappingName = "Flash",
                HeaderText = "Flash",
                Width = 50,
                AllowNull = false
            };
            this.chooserStyle.GridColumnStyles.Add(flashCheckBox);
            DataGridColumnStyle commentsTextBoxColumn = new DataGridTextBoxColumn {
                MappingName = "Comments",
                HeaderText = "Comments",
                Width = 280
            };
            this.chooserStyle.GridColumnStyles.Add(commentsTextBoxColumn);
            this.dataGrid1.TableStyles.Add(this.chooserStyle);
            this.LoadInkType();
            this.LoadInkColor();
        }

        /// <summary>
        /// Resizes the colour table to numColors entries, with a fresh white colour and a dialog
        /// for each. The second loop adds one blank row fewer than numColors: for 3 colours it adds
        /// 2 rows to the table that RemoveAllThru leaves. The chooser style is then rebuilt, so the
        /// color column draws from the new array.
        /// </summary>
        private void LoadColorTable(int numColors)
        {
            this.colorChoosermodel.RemoveAllThru(numColors);
            this.colorDialogs = new ColorDialog[numColors];
            this.customColors = new CustomColor[numColors];
            for (int i = 0; i < numColors; i++)
            {
                this.colorDialogs[i] = new ColorDialog();
                this.customColors[i] = new CustomColor(255, 255, 255, 255);
            }
            for (int j = 0; j < (numColors - 1); j++)
            {
                this.colorChoosermodel.AddBlankRow();
            }
            // Unhooked before the old style is dropped, so ChooserClicked is attached only to the
            // rebuilt column.
            this.chooser.LinkLabelColumnClick -= new Leadit.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn.LinkLabelColumnClickDelegate(this.ChooserClicked);
            this.dataGrid1.TableStyles.Remove(this.chooserStyle);
            this.ReConfigColorTable();
        }

        public void InkTypeComboValueChanged(int rowChanging, object newValue)
        {
        }

        /// <summary>
        /// Frees the designer's components as well as the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The three sizing radio buttons are hidden, with radioButton1 checked,
        /// and only radioButton1 has a change handler. OK is the form's AcceptButton and Cancel is
        /// its CancelButton, which also returns DialogResult.Cancel. A mouse-up on dataGrid1 opens
        /// the ink menus.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox1 = new TextBox();
            this.label1 = new Label();
            this.listBox1 = new ListBox();
            this.listBox2 = new ListBox();
            this.textBox2 = new TextBox();
            this.listBox3 = new ListBox();
            this.textBox3 = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.textBox4 = new TextBox();
            this.comboBox1 = new ComboBox();
            this.pictureBox1 = new UltraPictureBox();
            this.dataGrid1 = new MyDataGrid();
            this.dataGrid2 = new MyDataGrid();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.radioButton3 = new RadioButton();
            this.linkLabel1 = new LinkLabel();
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.groupBox3 = new GroupBox();
            this.statusBar1 = new StatusBar();
            this.dataGrid1.BeginInit();
            this.dataGrid2.BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            base.SuspendLayout();
            this.textBox1.BackColor = SystemColors.Window;
            this.textBox1.Location = new Point(24, 40);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(144, 20);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "";
            this.label1.Location = new Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(100, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Location";
            this.listBox1.Location = new Point(24, 64);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(144, 160);
            this.listBox1.TabIndex = 2;
            this.listBox1.SelectedIndexChanged += new EventHandler(this.listBox1_SelectedIndexChanged);
            this.listBox2.Location = new Point(184, 64);
            this.listBox2.Name = "listBox2";
            this.listBox2.Size = new Size(144, 160);
            this.listBox2.TabIndex = 4;
            this.listBox2.SelectedIndexChanged += new EventHandler(this.listBox2_SelectedIndexChanged);
            this.textBox2.BackColor = SystemColors.Window;
            this.textBox2.Location = new Point(184, 40);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new Size(144, 20);
            this.textBox2.TabIndex = 3;
            this.textBox2.Text = "";
            this.listBox3.Location = new Point(344, 64);
            this.listBox3.Name = "listBox3";
            this.listBox3.Size = new Size(144, 160);
            this.listBox3.TabIndex = 6;
            this.listBox3.SelectedIndexChanged += new EventHandler(this.listBox3_SelectedIndexChanged);
            this.textBox3.BackColor = SystemColors.Window;
            this.textBox3.Location = new Point(344, 40);
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new Size(144, 20);
            this.textBox3.TabIndex = 5;
            this.textBox3.Text = "";
            this.label2.Location = new Point(344, 24);
            this.label2.Name = "label2";
            this.label2.Size = new Size(100, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "Colors";
            this.label3.Location = new Point(184, 24);
            this.label3.Name = "label3";
            this.label3.Size = new Size(100, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "Code";
            this.textBox4.Location = new Point(24, 240);
            this.textBox4.Name = "textBox4";
            this.textBox4.ReadOnly = true;
            this.textBox4.Size = new Size(464, 20);
            this.textBox4.TabIndex = 9;
            this.textBox4.Text = "";
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new Point(512, 240);
            this.comboBox1.MaxDropDownItems = 20;
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(224, 21);
            this.comboBox1.TabIndex = 11;
            this.pictureBox1.BorderShadowColor = Color.Empty;
            this.pictureBox1.BorderStyle = Infragistics.Win.UIElementBorderStyle.Default;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.ScaleImage = Infragistics.Win.ScaleImage.Always;
            this.pictureBox1.TabIndex = 0;
            this.dataGrid1.CaptionVisible = false;
            this.dataGrid1.DataMember = "";
            this.dataGrid1.HeaderForeColor = SystemColors.ControlText;
            this.dataGrid1.Location = new Point(16, 24);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new Size(680, 112);
            this.dataGrid1.TabIndex = 15;
            this.dataGrid1.MouseUp += new MouseEventHandler(this.ShowContextMenu);
            this.dataGrid2.CaptionVisible = false;
            this.dataGrid2.DataMember = "";
            this.dataGrid2.HeaderForeColor = SystemColors.ControlText;
            this.dataGrid2.Location = new Point(16, 24);
            this.dataGrid2.Name = "dataGrid2";
            this.dataGrid2.PreferredRowHeight = 75;
            this.dataGrid2.Size = new Size(672, 120);
            this.dataGrid2.TabIndex = 16;
            this.button1.FlatStyle = FlatStyle.System;
            this.button1.Location = new Point(568, 608);
            this.button1.Name = "button1";
            this.button1.TabIndex = 17;
            this.button1.Text = "OK";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.FlatStyle = FlatStyle.System;
            this.button2.Location = new Point(648, 608);
            this.button2.Name = "button2";
            this.button2.TabIndex = 18;
            this.button2.Text = "Cancel";
            this.button2.Click += new EventHandler(this.button2_Click);
            this.button3.FlatStyle = FlatStyle.System;
            this.button3.Location = new Point(16, 168);
            this.button3.Name = "button3";
            this.button3.TabIndex = 19;
            this.button3.Text = "Browse";
            this.button3.Click += new EventHandler(this.button3_Click);
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new Point(416, 168);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(56, 24);
            this.radioButton1.TabIndex = 22;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "stretch";
            this.radioButton1.Visible = false;
            this.radioButton1.CheckedChanged += new EventHandler(this.radioButton1_CheckedChanged);
            this.radioButton2.Location = new Point(480, 168);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(56, 24);
            this.radioButton2.TabIndex = 23;
            this.radioButton2.Text = "center";
            this.radioButton2.Visible = false;
            this.radioButton3.Location = new Point(544, 168);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new Size(64, 24);
            this.radioButton3.TabIndex = 24;
            this.radioButton3.Text = "normal";
            this.radioButton3.Visible = false;
            this.linkLabel1.LinkBehavior = LinkBehavior.HoverUnderline;
            this.linkLabel1.Location = new Point(104, 168);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(72, 23);
            this.linkLabel1.TabIndex = 25;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Actual Size";
            this.linkLabel1.TextAlign = ContentAlignment.MiddleLeft;
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.groupBox1.BackColor = SystemColors.Control;
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.linkLabel1);
            this.groupBox1.Location = new Point(512, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(224, 208);
            this.groupBox1.TabIndex = 27;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Image";
            this.groupBox2.Controls.Add(this.dataGrid1);
            this.groupBox2.Location = new Point(24, 272);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(712, 152);
            this.groupBox2.TabIndex = 28;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Print Configuration Details";
            this.groupBox3.Controls.Add(this.dataGrid2);
            this.groupBox3.Location = new Point(24, 432);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(712, 160);
            this.groupBox3.TabIndex = 29;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Item Configuration Details";
            this.statusBar1.Location = new Point(0, 648);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new Size(760, 22);
            this.statusBar1.TabIndex = 30;
            base.AcceptButton = this.button1;
            base.AutoScaleBaseSize = new Size(5, 13);
            base.CancelButton = this.button2;
            base.ClientSize = new Size(760, 670);
            base.Controls.Add(this.statusBar1);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.textBox4);
            base.Controls.Add(this.textBox3);
            base.Controls.Add(this.textBox2);
            base.Controls.Add(this.textBox1);
            base.Controls.Add(this.button2);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.comboBox1);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.listBox3);
            base.Controls.Add(this.listBox2);
            base.Controls.Add(this.listBox1);
            base.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            base.Name = "PrintView";
            base.ShowInTaskbar = false;
            base.SizeGripStyle = SizeGripStyle.Hide;
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "Print Configuration";
            base.TopMost = true;
            this.dataGrid1.EndInit();
            this.dataGrid2.EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The row takes the list object that the model returns, so edits in dataGrid2 change the
        /// row's SelectedStyles directly.
        /// </summary>
        private void LoadPreSelectedStyles()
        {
            this.styles = this.model.GetSelectedStyles();
            this.invoiceRow.SelectedStyles = this.styles;
            this.dataGrid2.DataSource = this.styles;
        }

        /// <summary>
        /// Binds the row's own style list; stylesClone, made beforehand, stays as the copy for
        /// undo.
        /// </summary>
        private void LoadPostSelectedStyles()
        {
            this.styles = this.invoiceRow.SelectedStyles;
            this.dataGrid2.DataSource = this.styles;
        }

        /// <summary>
        /// Opens the dialog for the current row, starting from that row's stored colour, and copies
        /// the result back into customColors. If the dialog is cancelled its Color keeps the
        /// starting value, so the stored colour stays the same. Focus is moved to the picture box
        /// before the modal dialog opens. The refresh repaints the Color column from the updated
        /// array.
        /// </summary>
        private void ChooserClicked(object sender, Leadit.ExtendedDataGrid.LinkLabelColumnEventArgs e)
        {
            this.pictureBox1.Focus();
            // The current row number indexes customColors and colorDialogs, and stays in range
            // because new rows cannot be added in the grid.
            int rowNumber = this.dataGrid1.CurrentCell.RowNumber;
            Color color = Color.FromArgb(this.customColors[rowNumber].A, this.customColors[rowNumber].R, this.customColors[rowNumber].G, this.customColors[rowNumber].B);
            this.colorDialogs[rowNumber].Color = color;
            this.colorDialogs[rowNumber].FullOpen = true;
            this.colorDialogs[rowNumber].ShowDialog();
            this.customColors[rowNumber].A = this.colorDialogs[rowNumber].Color.A;
            this.customColors[rowNumber].R = this.colorDialogs[rowNumber].Color.R;
            this.customColors[rowNumber].G = this.colorDialogs[rowNumber].Color.G;
            this.customColors[rowNumber].B = this.colorDialogs[rowNumber].Color.B;
            this.dataGrid1.Refresh();
        }

        /// <summary>
        /// Mirrors the chosen count into textBox3, the text that OK saves as the row's Color.
        /// </summary>
        private void listBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            string text = this.listBox3.Text;
            this.textBox3.Text = text;
            // The count is the number before the space of items like "4 Color" or "10 Color".
            int numColors = int.Parse(text.Split(' ')[0]);
            if (!this.loading)
            {
                this.LoadColorTable(numColors);
            }
        }

        /// <summary>
        /// Builds the menu shown over the Ink Type column; every item writes its text into the
        /// current cell through CMOnClick2.
        /// </summary>
        private void LoadInkType()
        {
            IList inkTypes = PrintDetailsCache.GetInkTypes();
            this.inkTypeMenu = new ContextMenu();
            for (int i = 0; i < inkTypes.Count; i++)
            {
                this.inkTypeMenu.MenuItems.Add((string) inkTypes[i], new EventHandler(this.CMOnClick2));
            }
        }

        /// <summary>
        /// Builds the menu shown over the Ink column; every item writes its text into the current
        /// cell through CMOnClick.
        /// </summary>
        private void LoadInkColor()
        {
            IList inkColors = PrintDetailsCache.GetInkColors();
            this.inkColorMenu = new ContextMenu();
            for (int i = 0; i < inkColors.Count; i++)
            {
                this.inkColorMenu.MenuItems.Add((string) inkColors[i], new EventHandler(this.CMOnClick));
            }
        }

        /// <summary>
        /// Refills the colour-count list only when its size differs from the matrix's maximum; for
        /// num = 3 the list is "1 Color", "2 Color", "3 Color". When the count is the same, the
        /// list and its selection are left as they are.
        /// </summary>
        private void LoadColors(int num)
        {
            int count = this.listBox3.Items.Count;
            if (num != count)
            {
                IList list = new ArrayList();
                for (int i = 1; i <= num; i++)
                {
                    list.Add(i + " Color");
                }
                this.listBox3.DataSource = list;
            }
        }

        /// <summary>
        /// Positions come from PrintDetailsCache and fill listBox1.
        /// </summary>
        private IList LoadPrintPositions()
        {
            return PrintDetailsCache.GetPrintPositions();
        }

        /// <summary>
        /// The codes in listBox2 are the matrix names in MatrixCache.
        /// </summary>
        private IList LoadPrintCodes()
        {
            return MatrixCache.GetAllMatrixNames();
        }

        /// <summary>
        /// textBox1 mirrors the selected position, and GetPosition reads it back on OK.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.textBox1.Text = this.listBox1.Text;
        }

        /// <summary>
        /// Looks up the chosen matrix, shows its description in textBox4 and limits the
        /// colour-count list to the matrix's MaxColors.
        /// </summary>
        private void listBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            string printCode = this.GetPrintCode();
            this.textBox2.Text = printCode;
            MatrixDetailDto matrixDetail = MatrixCache.GetMatrixDetail(printCode);
            this.textBox4.Text = matrixDetail.Description;
            this.LoadColors(matrixDetail.MaxColors);
        }

        /// <summary>
        /// Copies the form's state onto the row. customColors, the chooser model and the style list
        /// are handed over as the live objects rather than copies. saved is set before Close, so
        /// PrintViewClosing leaves the new values in place. The Description joins position and
        /// matrix description: "Front" and "Large crest" give "Front - Large crest".
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.invoiceRow.Position = this.GetPosition();
            this.invoiceRow.Style = this.GetPrintCode();
            this.invoiceRow.Description = this.GetPosition() + " - " + this.GetDescription();
            this.invoiceRow.Color = this.GetPrintColors();
            this.invoiceRow.CustomColor = this.customColors;
            this.invoiceRow.ChooserModel = this.colorChoosermodel;
            this.invoiceRow.SelectedStyles = this.styles;
            this.invoiceRow.UpdatePrintPrice();
            this.invoiceRow.PrintSize = this.GetPrintSize();
            this.invoiceRow.ImagePosition = this.GetImageSelection();
            // The clone exists only for rows loaded through PostLoad; once OK is accepted it is no
            // longer needed.
            if (this.colorChoosermodelClone != null)
            {
                this.colorChoosermodelClone.Dispose();
                this.stylesClone = null;
            }
            this.saved = true;
            base.Close();
        }

        /// <summary>
        /// Each getter trims the text of the control that mirrors a selection.
        /// </summary>
        private string GetPrintSize()
        {
            return this.comboBox1.Text.Trim();
        }

        private string GetPrintCode()
        {
            return this.listBox2.Text.Trim();
        }

        private string GetDescription()
        {
            return this.textBox4.Text.Trim();
        }

        private string GetPrintColors()
        {
            return this.textBox3.Text.Trim();
        }

        private string GetPosition()
        {
            return this.textBox1.Text.Trim();
        }

        /// <summary>
        /// Puts back the chooser model, styles and image path that the row had on opening.
        /// PrintViewClosing restores the model and styles again, because saved is still false.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.invoiceRow.ChooserModel = this.colorChoosermodelClone;
            this.invoiceRow.SelectedStyles = this.stylesClone;
            this.invoiceRow.ImagePath = this.imageFileBack;
            this.cancelled = true;
            base.Close();
        }

        /// <summary>
        /// Print sizes come from PrintDetailsCache; the default or saved size is selected
        /// afterwards.
        /// </summary>
        private void LoadPrintDetails()
        {
            this.comboBox1.DataSource = PrintDetailsCache.GetPrintSizes();
        }

        /// <summary>
        /// Lets the user pick an image, starting in the customer's art folder under the program's
        /// folder; with no customer the name passed is null. An image that has no art entry for the
        /// customer is copied into the art folder. An image that does have one also brings back its
        /// colours, chooser rows, colour count and print size when it holds chooser rows. The
        /// current directory is reset afterwards, because the file dialog can change it.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            string customerName = null;
            if (this.model.Customer != null)
            {
                customerName = this.model.Customer.Name;
            }
            dialog.InitialDirectory = ObvoVan.IO.DirInfo.GetExePath() + ObvoVan.IO.DirInfo.GetCustomerArtPath(customerName);
            dialog.Title = "Find Image";
            dialog.Filter = ObvoVan.IO.DirInfo.GetPSDFilter();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string file = dialog.FileName;
                System.IO.FileInfo info = new System.IO.FileInfo(file);
                ArtDto dto = CustomerCache.LookupArtConfig(customerName, info.Name);
                // The row takes the relative art path before the file is copied, so it is set even
                // if the copy fails.
                this.invoiceRow.ImagePath = ObvoVan.IO.DirInfo.GetCustomerArtPath(customerName) + @"\" + info.Name;
                if (dto == null)
                {
                    this.CopyImage(file, ObvoVan.IO.DirInfo.GetExePath() + ObvoVan.IO.DirInfo.GetCustomerArtPath(customerName) + @"\" + info.Name);
                    dto = new ArtDto {
                        Path = ObvoVan.IO.DirInfo.GetCustomerArtPath(customerName) + @"\" + info.Name
                    };
                    this.pictureBox1.Image = dto.GetImage();
                    System.IO.Directory.SetCurrentDirectory(ObvoVan.IO.DirInfo.GetExePath());
                }
                else if (dto != null)
                {
                    this.pictureBox1.Image = dto.GetImage();
                    // Art without chooser rows only changes the picture, and the current colour
                    // table is kept.
                    if (((dto.ChooserModel != null) && (dto.ChooserModel.Chooser != null)) && (dto.ChooserModel.Chooser.Rows.Count != 0))
                    {
                        // Guards the listBox3 change below from rebuilding the colour table over
                        // the rows just loaded.
                        this.loading = true;
                        this.colorChoosermodel.RemoveAllThru(this.customColors.Length);
                        this.customColors = new CustomColor[dto.CustomColor.Length];
                        for (int j = 0; j < dto.CustomColor.Length; j++)
                        {
                            this.customColors[j] = new CustomColor(dto.CustomColor[j].A, dto.CustomColor[j].R, dto.CustomColor[j].G, dto.CustomColor[j].B);
                        }
                        // A new model is built from the art's rows rather than reusing the art's
                        // own model object.
                        this.colorChoosermodel = new ColorChooserModel();
                        this.colorChoosermodel.AddTables();
                        for (int k = 0; k < dto.ChooserModel.Chooser.Rows.Count; k++)
                        {
                            ChooserRow chooserRow = (ChooserRow) dto.ChooserModel.Chooser.Rows[k];
                            this.colorChoosermodel.AddChooserRow(chooserRow);
                        }
                        // The selections are made before ReConfigColorTable runs, and loading is
                        // still true, so they do not call LoadColorTable.
                        this.listBox3.SelectedItem = dto.PrintColors;
                        this.comboBox1.SelectedItem = dto.PrintSize;
                        this.colorDialogs = new ColorDialog[this.customColors.Length];
                        for (int i = 0; i < this.customColors.Length; i++)
                        {
                            this.colorDialogs[i] = new ColorDialog();
                        }
                        this.chooser.LinkLabelColumnClick -= new Leadit.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn.LinkLabelColumnClickDelegate(this.ChooserClicked);
                        this.dataGrid1.TableStyles.Remove(this.chooserStyle);
                        // customColors was rebuilt above, so the new colour column gets the art's
                        // colours.
                        this.ReConfigColorTable();
                        this.dataGrid1.DataSource = this.colorChoosermodel.Chooser;
                        // The grid is bound to a new table, so AllowNew has to be turned off again
                        // on the new DataView to keep the row count tied to customColors.
                        CurrencyManager manager = (CurrencyManager) this.BindingContext[this.dataGrid1.DataSource, this.dataGrid1.DataMember];
                        ((System.Data.DataView) manager.List).AllowNew = false;
                        this.loading = false;
                        // The loaded art values count as unsaved edits until OK is pressed.
                        this.saved = false;
                    }
                }
            }
            System.IO.Directory.SetCurrentDirectory(ObvoVan.IO.DirInfo.GetExePath());
        }

        /// <summary>
        /// Loads the row's image into the picture box. A path that cannot be read is ignored, and
        /// the previous picture stays.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            string imagePath = this.invoiceRow.ImagePath;
            if ((imagePath != null) && !imagePath.Equals(""))
            {
                try
                {
                    ArtDto dto = new ArtDto {
                        Path = imagePath
                    };
                    this.pictureBox1.Image = dto.GetImage();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Turns the checked sizing button into a number: 0 for stretch, 1 for center, 2 for
        /// normal.
        /// </summary>
        private int GetImageSelection()
        {
            if (this.radioButton1.Checked)
            {
                return 0;
            }
            if (this.radioButton2.Checked)
            {
                return 1;
            }
            return 2;
        }

        /// <summary>
        /// Makes a new PrintStyle for each selected style, copying its fields, so later edits in
        /// dataGrid2 do not reach the copy used for undo.
        /// </summary>
        private IList CloneStylesList()
        {
            IList list = new ArrayList();
            for (int i = 0; i < this.invoiceRow.SelectedStyles.Count; i++)
            {
                PrintStyle style = (PrintStyle) this.invoiceRow.SelectedStyles[i];
                PrintStyle item = new PrintStyle(style.Id, style.Style, style.Print, style.Qty, style.CatalogColor) {
                    Comments = style.Comments,
                    CustomQty = style.CustomQty
                };
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Runs on every close: by OK, by Cancel, by Escape or by the window's close box. Unless OK
        /// set saved, the row gets back the cloned chooser model and styles.
        /// </summary>
        public void PrintViewClosing(object sender, CancelEventArgs cArgs)
        {
            if (!this.saved)
            {
                this.invoiceRow.ChooserModel = this.colorChoosermodelClone;
                this.invoiceRow.SelectedStyles = this.stylesClone;
            }
            if ((this.parent != null) && !this.parent.IsDisposed)
            {
                this.parent.BringToFront();
            }
        }

        /// <summary>
        /// Handles only left clicks. Column 2 is Ink and column 3 is Ink Type in the chooser style,
        /// and each opens its menu at the mouse point. The row is selected so the cell to be
        /// changed stands out; the menu handler then clears that selection.
        /// </summary>
        private void ShowContextMenu(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point point;
                int columnNumber = this.dataGrid1.CurrentCell.ColumnNumber;
                if (columnNumber == 2)
                {
                    int rowNumber = this.dataGrid1.CurrentCell.RowNumber;
                    this.dataGrid1.Select(rowNumber);
                    DataGrid.HitTestInfo info = this.dataGrid1.HitTest(e.X, e.Y);
                    point = new Point(e.X, e.Y);
                    this.inkColorMenu.Show(this.dataGrid1, point);
                }
                if (columnNumber == 3)
                {
                    int rowNumber = this.dataGrid1.CurrentCell.RowNumber;
                    this.dataGrid1.Select(rowNumber);
                    DataGrid.HitTestInfo info = this.dataGrid1.HitTest(e.X, e.Y);
                    point = new Point(e.X, e.Y);
                    this.inkTypeMenu.Show(this.dataGrid1, point);
                }
            }
        }

        /// <summary>
        /// Writes the chosen ink colour into the grid's current cell, which is the cell clicked in
        /// ShowContextMenu, then clears the row selection made there.
        /// </summary>
        private void CMOnClick(object sender, EventArgs e)
        {
            string text = ((MenuItem) sender).Text;
            int columnNumber = this.dataGrid1.CurrentCell.ColumnNumber;
            int rowNumber = this.dataGrid1.CurrentCell.RowNumber;
            this.dataGrid1[rowNumber, columnNumber] = text;
            this.dataGrid1.UnSelect(rowNumber);
        }

        /// <summary>
        /// Same as CMOnClick but for ink type items; both write into whatever cell is current.
        /// </summary>
        private void CMOnClick2(object sender, EventArgs e)
        {
            string text = ((MenuItem) sender).Text;
            int columnNumber = this.dataGrid1.CurrentCell.ColumnNumber;
            int rowNumber = this.dataGrid1.CurrentCell.RowNumber;
            this.dataGrid1[rowNumber, columnNumber] = text;
            this.dataGrid1.UnSelect(rowNumber);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ShowImage();
        }

        /// <summary>
        /// Opens the row's image in a separate viewer, placed 25 pixels right and below this form's
        /// top-left corner and owned by this form. Any error is logged to the console and shown as
        /// a warning.
        /// </summary>
        private void ShowImage()
        {
            try
            {
                Point location = base.Location;
                int x = location.X;
                int y = location.Y;
                int rowNumber = this.dataGrid2.CurrentCell.RowNumber;
                ArtDto toShow = new ArtDto {
                    Path = this.invoiceRow.ImagePath
                };
                ImageViewer viewer = new ImageViewer(toShow) {
                    Location = new Point(x + 25, y + 25)
                };
                base.AddOwnedForm(viewer);
                viewer.Show();
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.ToString());
                TBMessage.Warn(this, "Error opening image.");
            }
        }

        /// <summary>
        /// Copies the image only if the target does not exist, and registers art only when the copy
        /// happens and the model has a customer. A failure is shown to the user.
        /// </summary>
        private void CopyImage(string from, string to)
        {
            try
            {
                if (!System.IO.File.Exists(to))
                {
                    System.IO.File.Copy(from, to);
                    if (this.model.Customer != null)
                    {
                        this.AddArtDto(this.model.Customer.Name, from);
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.ToString());
                TBMessage.Warn(this, "Error adding image to customer art.");
            }
        }

        /// <summary>
        /// Records the copied file as art for the customer and writes all customers to disk. When
        /// NetworkCache has clients, the customer cache is reloaded first so the list being changed
        /// is current. If the first art entry already has a path, a new entry is added; otherwise
        /// that first entry is filled in. The description is the file name up to its first dot, so
        /// "crest.front.psd" gives "crest".
        /// </summary>
        private void AddArtDto(string customer, string file)
        {
            if (NetworkCache.HasClients())
            {
                ObvoVan.IO.CustomerCache.Cache();
            }
            ArtDto dto = null;
            System.IO.FileInfo info = new System.IO.FileInfo(file);
            IList art = CustomerCache.GetCustomer(customer).Art;
            // Assumes the customer already has at least one art entry; an empty list throws here,
            // and CopyImage reports it.
            dto = (ArtDto) art[0];
            if ((dto.Path != null) && !dto.Path.Equals(""))
            {
                dto = new ArtDto {
                    Path = ObvoVan.IO.DirInfo.GetCustomerArtPath(customer) + @"\" + info.Name,
                    Date = DateUtil.GetNow(),
                    Description = info.Name.Substring(0, info.Name.IndexOf('.'))
                };
                ObvoVan.IO.CustomerCache.GetCustomer(customer).Art.Add(dto);
            }
            else
            {
                dto.Path = ObvoVan.IO.DirInfo.GetCustomerArtPath(customer) + @"\" + info.Name;
                dto.Date = DateUtil.GetNow();
                dto.Description = info.Name.Substring(0, info.Name.IndexOf('.'));
            }
            CustomerFileWriter.Write(CustomerCache.GetAllCustomers());
        }
    }
}
