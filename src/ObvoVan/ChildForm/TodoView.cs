#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Leadit.ExtendedDataGrid;
using ObvoVan.Dto;
using ObvoVan.IO;
using ObvoVan.Model;

#endregion

namespace ObvoVan.ChildForm
{
    public class TodoView : Form
    {
        /// <summary>
        /// The MDI parent whose existing children CleanScreens closes; OpenInvoice also makes it
        /// the MdiParent of each InvoiceView it creates.
        /// </summary>
        private Form parent;

        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.DataGrid dataGrid2;
        private System.Windows.Forms.DataGrid dataGrid3;
        private System.Windows.Forms.DataGrid dataGrid4;
        private System.Windows.Forms.DataGrid dataGrid5;
        private System.Windows.Forms.DataGrid dataGrid6;
        private System.Windows.Forms.DataGrid dataGrid7;
        /// <summary>
        /// Passed to each InvoiceView as its offset, then raised by 10 for each invoice opened;
        /// ViewClosing lowers it by the same step.
        /// </summary>
        private int windowOffset;
        private System.Windows.Forms.StatusBar statusBar1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage7;
        /// <summary>
        /// Nothing in this class assigns it, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The order of calls matters: the grids must exist (InitializeComponent) before
        /// ConfigColumns attaches styles to them. They must also exist before LoadTodo binds data
        /// and SizeDataGrid resizes them. Resize is hooked last, so SizeDataGrid only runs from
        /// resizing once everything is built.
        /// </summary>
        public TodoView(Form parent, int windowOffset)
        {
            this.windowOffset = windowOffset;
            this.parent = parent;
            // Runs before this form's own controls are built and closes whatever windows the
            // parent was showing, so this view replaces them.
            CleanScreens();
            InitializeComponent();
            ConfigColumns();
            LoadTodo();
            SizeDataGrid();
            Resize += new EventHandler(Form1_Resize);
        }

        private void Form1_Resize(object sender, System.EventArgs e)
        {
            SizeDataGrid();
        }

        /// <summary>
        /// Derives every size from the form's outer Width and Height. For example, with Width 1000
        /// and Height 800, the tab control becomes 930 by 592 and each grid 840 by 522. This
        /// replaces the fixed designer sizes set in InitializeComponent.
        /// </summary>
        private void SizeDataGrid()
        {
            int w = Width;
            int h = Height;
            tabControl1.Width = w - 70;
            tabControl1.Height = h - 208;
            // All seven grids get the same size, although only the grid on the selected tab is
            // visible.
            dataGrid1.Size = new Size(w - 160, h - 278);
            dataGrid2.Size = new Size(w - 160, h - 278);
            dataGrid3.Size = new Size(w - 160, h - 278);
            dataGrid4.Size = new Size(w - 160, h - 278);
            dataGrid5.Size = new Size(w - 160, h - 278);
            dataGrid6.Size = new Size(w - 160, h - 278);
            dataGrid7.Size = new Size(w - 160, h - 278);
        }

        private void CleanScreens()
        {
            // MdiChildren returns an array copy, so closing a child inside the loop does not
            // change what the loop walks over.
            Form[] children = parent.MdiChildren;
            for (int i = 0; i < children.Length; i++)
            {
                Form child = children[i];
                if (child != null)
                {
                    child.Close();
                }
            }
        }

        /// <summary>
        /// Rebinds all seven grids; each call wraps a fresh list in a new CollectionView.
        /// button1_Click also calls it.
        /// </summary>
        public void LoadTodo()
        {
            if (NetworkCache.HasClients())
            {
                TodoCache.Cache();
            }
            // GetOne through GetSeven map in order to dataGrid1 through dataGrid7, so swapping a
            // line here moves a list to a different tab.
            SetDataGrid1DataSource(TodoCache.GetOne());
            SetDataGrid2DataSource(TodoCache.GetTwo());
            SetDataGrid3DataSource(TodoCache.GetThree());
            SetDataGrid4DataSource(TodoCache.GetFour());
            SetDataGrid5DataSource(TodoCache.GetFive());
            SetDataGrid6DataSource(TodoCache.GetSix());
            SetDataGrid7DataSource(TodoCache.GetSeven());
        }

        /// <summary>
        /// Builds seven table styles with the same three columns: a link column for Id, then
        /// Customer and DueDate. Each grid gets its own style and column objects. Each Id column is
        /// wired to the click handler for its own grid, because every handler reads the current
        /// cell of one fixed grid.
        /// </summary>
        private void ConfigColumns()
        {
            DataGridTableStyle ts1 = new DataGridTableStyle();
            // The grid uses a style only when its MappingName matches the list name of the bound
            // source, here the CollectionView set in the SetDataGridNDataSource methods; without a
            // match it falls back to default columns.
            ts1.MappingName = "CollectionView";
            ts1.RowHeaderWidth = 45;
            ts1.AlternatingBackColor = System.Drawing.Color.Ivory;
            ts1.SelectionBackColor = System.Drawing.Color.Yellow;
            ts1.SelectionForeColor = System.Drawing.Color.Black;

            // Clicking a value in this column raises LinkLabelColumnClick, which runs
            // InvoiceClicked1. The column widths add up to 60 + 410 + 85 = 555 pixels, plus the
            // 45-pixel row header.
            ExtendedDataGridLinkLabelColumn eg1 = new ExtendedDataGridLinkLabelColumn();
            eg1.MappingName = "Id";
            eg1.HeaderText = "Order #";
            eg1.Width = 60;
            ts1.GridColumnStyles.Add(eg1);
            eg1.LinkLabelColumnClick += new Leadit.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn.LinkLabelColumnClickDelegate(InvoiceClicked1);

            ReadOnlyTextBoxColumn ta1 = new ReadOnlyTextBoxColumn();
            ta1.MappingName = "Customer";
            ta1.HeaderText = "Customer";
            ta1.Width = 410;
            ts1.GridColumnStyles.Add(ta1);

            ReadOnlyTextBoxColumn ta2 = new ReadOnlyTextBoxColumn();
            ta2.MappingName = "DueDate";
            ta2.HeaderText = "Due Date";
            ta2.Width = 85;
            ts1.GridColumnStyles.Add(ta2);

            // Same layout as ts1, for dataGrid2; its link column calls InvoiceClicked2.
            DataGridTableStyle ts2 = new DataGridTableStyle();
            ts2.MappingName = "CollectionView";
            ts2.RowHeaderWidth = 45;
            ts2.AlternatingBackColor = System.Drawing.Color.Ivory;
            ts2.SelectionBackColor = System.Drawing.Color.Yellow;
            ts2.SelectionForeColor = System.Drawing.Color.Black;

            ExtendedDataGridLinkLabelColumn eg2 = new ExtendedDataGridLinkLabelColumn();
            eg2.MappingName = "Id";
            eg2.HeaderText = "Order #";
            eg2.Width = 60;
            ts2.GridColumnStyles.Add(eg2);
            eg2.LinkLabelColumnClick += new Leadit.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn.LinkLabelColumnClickDelegate(InvoiceClicked2);

            ReadOnlyTextBoxColumn tb1 = new ReadOnlyTextBoxColumn();
            tb1.MappingName = "Customer";
            tb1.HeaderText = "Customer";
            tb1.Width = 410;
            ts2.GridColumnStyles.Add(tb1);

            ReadOnlyTextBoxColumn tb2 = new ReadOnlyTextBoxColumn();
            tb2.MappingName = "DueDate";
            tb2.HeaderText = "Due Date";
            tb2.Width = 85;
            ts2.GridColumnStyles.Add(tb2);

            // Same layout again, for dataGrid3, with InvoiceClicked3 on the Id link.
            DataGridTableStyle ts3 = new DataGridTableStyle();
            ts3.MappingName = "CollectionView";
            ts3.RowHeaderWidth = 45;
            ts3.AlternatingBackColor = System.Drawing.Color.Ivory;
            ts3.SelectionBackColor = System.Drawing.Color.Yellow;
            ts3.SelectionForeColor = System.Drawing.Color.Black;

            ExtendedDataGridLinkLabelColumn eg3 = new ExtendedDataGridLinkLabelColumn();
            eg3.MappingName = "Id";
            eg3.HeaderText = "Order #";
            eg3.Width = 60;
            ts3.GridColumnStyles.Add(eg3);
            eg3.LinkLabelColumnClick += new Leadit.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn.LinkLabelColumnClickDelegate(InvoiceClicked3);

            ReadOnlyTextBoxColumn tc1 = new ReadOnlyTextBoxColumn();
            tc1.MappingName = "Customer";
            tc1.HeaderText = "Customer";
            tc1.Width = 410;
            ts3.GridColumnStyles.Add(tc1);

            ReadOnlyTextBoxColumn tc2 = new ReadOnlyTextBoxColumn();
            tc2.MappingName = "DueDate";
            tc2.HeaderText = "Due Date";
            tc2.Width = 85;
            ts3.GridColumnStyles.Add(tc2);


            // Style for dataGrid4; clicks go to InvoiceClicked4.
            DataGridTableStyle ts4 = new DataGridTableStyle();
            ts4.MappingName = "CollectionView";
            ts4.RowHeaderWidth = 45;
            ts4.AlternatingBackColor = System.Drawing.Color.Ivory;
            ts4.SelectionBackColor = System.Drawing.Color.Yellow;
            ts4.SelectionForeColor = System.Drawing.Color.Black;

            ExtendedDataGridLinkLabelColumn eg4 = new ExtendedDataGridLinkLabelColumn();
            eg4.MappingName = "Id";
            eg4.HeaderText = "Order #";
            eg4.Width = 60;
            ts4.GridColumnStyles.Add(eg4);
            eg4.LinkLabelColumnClick += new Leadit.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn.LinkLabelColumnClickDelegate(InvoiceClicked4);

            ReadOnlyTextBoxColumn td1 = new ReadOnlyTextBoxColumn();
            td1.MappingName = "Customer";
            td1.HeaderText = "Customer";
            td1.Width = 410;
            ts4.GridColumnStyles.Add(td1);

            ReadOnlyTextBoxColumn td2 = new ReadOnlyTextBoxColumn();
            td2.MappingName = "DueDate";
            td2.HeaderText = "Due Date";
            td2.Width = 85;
            ts4.GridColumnStyles.Add(td2);



            // Style for dataGrid5; clicks go to InvoiceClicked5.
            DataGridTableStyle ts5 = new DataGridTableStyle();
            ts5.MappingName = "CollectionView";
            ts5.RowHeaderWidth = 45;
            ts5.AlternatingBackColor = System.Drawing.Color.Ivory;
            ts5.SelectionBackColor = System.Drawing.Color.Yellow;
            ts5.SelectionForeColor = System.Drawing.Color.Black;

            ExtendedDataGridLinkLabelColumn eg5 = new ExtendedDataGridLinkLabelColumn();
            eg5.MappingName = "Id";
            eg5.HeaderText = "Order #";
            eg5.Width = 60;
            ts5.GridColumnStyles.Add(eg5);
            eg5.LinkLabelColumnClick += new Leadit.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn.LinkLabelColumnClickDelegate(InvoiceClicked5);

            ReadOnlyTextBoxColumn te1 = new ReadOnlyTextBoxColumn();
            te1.MappingName = "Customer";
            te1.HeaderText = "Customer";
            te1.Width = 410;
            ts5.GridColumnStyles.Add(te1);

            ReadOnlyTextBoxColumn te2 = new ReadOnlyTextBoxColumn();
            te2.MappingName = "DueDate";
            te2.HeaderText = "Due Date";
            te2.Width = 85;
            ts5.GridColumnStyles.Add(te2);



            // Style for dataGrid6; clicks go to InvoiceClicked6.
            DataGridTableStyle ts6 = new DataGridTableStyle();
            ts6.MappingName = "CollectionView";
            ts6.RowHeaderWidth = 45;
            ts6.AlternatingBackColor = System.Drawing.Color.Ivory;
            ts6.SelectionBackColor = System.Drawing.Color.Yellow;
            ts6.SelectionForeColor = System.Drawing.Color.Black;

            ExtendedDataGridLinkLabelColumn eg6 = new ExtendedDataGridLinkLabelColumn();
            eg6.MappingName = "Id";
            eg6.HeaderText = "Order #";
            eg6.Width = 60;
            ts6.GridColumnStyles.Add(eg6);
            eg6.LinkLabelColumnClick += new Leadit.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn.LinkLabelColumnClickDelegate(InvoiceClicked6);

            ReadOnlyTextBoxColumn tf1 = new ReadOnlyTextBoxColumn();
            tf1.MappingName = "Customer";
            tf1.HeaderText = "Customer";
            tf1.Width = 410;
            ts6.GridColumnStyles.Add(tf1);

            ReadOnlyTextBoxColumn tf2 = new ReadOnlyTextBoxColumn();
            tf2.MappingName = "DueDate";
            tf2.HeaderText = "Due Date";
            tf2.Width = 85;
            ts6.GridColumnStyles.Add(tf2);


            // Style for dataGrid7; clicks go to InvoiceClicked7.
            DataGridTableStyle ts7 = new DataGridTableStyle();
            ts7.MappingName = "CollectionView";
            ts7.RowHeaderWidth = 45;
            ts7.AlternatingBackColor = System.Drawing.Color.Ivory;
            ts7.SelectionBackColor = System.Drawing.Color.Yellow;
            ts7.SelectionForeColor = System.Drawing.Color.Black;

            ExtendedDataGridLinkLabelColumn eg7 = new ExtendedDataGridLinkLabelColumn();
            eg7.MappingName = "Id";
            eg7.HeaderText = "Order #";
            eg7.Width = 60;
            ts7.GridColumnStyles.Add(eg7);
            eg7.LinkLabelColumnClick += new Leadit.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn.LinkLabelColumnClickDelegate(InvoiceClicked7);

            ReadOnlyTextBoxColumn th1 = new ReadOnlyTextBoxColumn();
            th1.MappingName = "Customer";
            th1.HeaderText = "Customer";
            th1.Width = 410;
            ts7.GridColumnStyles.Add(th1);

            ReadOnlyTextBoxColumn th2 = new ReadOnlyTextBoxColumn();
            th2.MappingName = "DueDate";
            th2.HeaderText = "Due Date";
            th2.Width = 85;
            ts7.GridColumnStyles.Add(th2);

            // The styles are attached before LoadTodo binds any data, so each grid picks up its
            // columns when its source is set.
            dataGrid1.TableStyles.Add(ts1);
            dataGrid2.TableStyles.Add(ts2);
            dataGrid3.TableStyles.Add(ts3);
            dataGrid4.TableStyles.Add(ts4);
            dataGrid5.TableStyles.Add(ts5);
            dataGrid6.TableStyles.Add(ts6);
            dataGrid7.TableStyles.Add(ts7);
        }

        /// <summary>
        /// Disposes the components container when one exists, then lets Form release the controls
        /// it owns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the grids, the tabs and the status bar. BeginInit/EndInit and
        /// SuspendLayout/ResumeLayout batch the setup, so layout runs once at the end. The grid and
        /// tab-control sizes set here are replaced by SizeDataGrid right after the constructor
        /// calls this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.dataGrid2 = new System.Windows.Forms.DataGrid();
            this.dataGrid3 = new System.Windows.Forms.DataGrid();
            this.dataGrid4 = new System.Windows.Forms.DataGrid();
            this.dataGrid5 = new System.Windows.Forms.DataGrid();
            this.dataGrid6 = new System.Windows.Forms.DataGrid();
            this.dataGrid7 = new System.Windows.Forms.DataGrid();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid7)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGrid1
            // 
            this.dataGrid1.CaptionVisible = false;
            this.dataGrid1.DataMember = "";
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(24, 16);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(744, 456);
            this.dataGrid1.TabIndex = 0;
            // 
            // dataGrid2
            // 
            this.dataGrid2.CaptionVisible = false;
            this.dataGrid2.DataMember = "";
            this.dataGrid2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid2.Location = new System.Drawing.Point(16, 16);
            this.dataGrid2.Name = "dataGrid2";
            this.dataGrid2.Size = new System.Drawing.Size(736, 456);
            this.dataGrid2.TabIndex = 0;
            // 
            // dataGrid3
            // 
            this.dataGrid3.CaptionVisible = false;
            this.dataGrid3.DataMember = "";
            this.dataGrid3.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid3.Location = new System.Drawing.Point(16, 16);
            this.dataGrid3.Name = "dataGrid3";
            this.dataGrid3.Size = new System.Drawing.Size(736, 456);
            this.dataGrid3.TabIndex = 0;
            // 
            // dataGrid4
            // 
            this.dataGrid4.CaptionVisible = false;
            this.dataGrid4.DataMember = "";
            this.dataGrid4.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid4.Location = new System.Drawing.Point(16, 16);
            this.dataGrid4.Name = "dataGrid4";
            this.dataGrid4.Size = new System.Drawing.Size(736, 456);
            this.dataGrid4.TabIndex = 0;
            // 
            // dataGrid5
            // 
            this.dataGrid5.CaptionVisible = false;
            this.dataGrid5.DataMember = "";
            this.dataGrid5.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid5.Location = new System.Drawing.Point(16, 16);
            this.dataGrid5.Name = "dataGrid5";
            this.dataGrid5.Size = new System.Drawing.Size(736, 456);
            this.dataGrid5.TabIndex = 0;
            // 
            // dataGrid6
            // 
            this.dataGrid6.CaptionVisible = false;
            this.dataGrid6.DataMember = "";
            this.dataGrid6.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid6.Location = new System.Drawing.Point(16, 16);
            this.dataGrid6.Name = "dataGrid6";
            this.dataGrid6.Size = new System.Drawing.Size(736, 456);
            this.dataGrid6.TabIndex = 0;
            // 
            // dataGrid7
            // 
            this.dataGrid7.CaptionVisible = false;
            this.dataGrid7.DataMember = "";
            this.dataGrid7.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid7.Location = new System.Drawing.Point(16, 16);
            this.dataGrid7.Name = "dataGrid7";
            this.dataGrid7.Size = new System.Drawing.Size(736, 456);
            this.dataGrid7.TabIndex = 0;
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 632);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new System.Drawing.Size(920, 22);
            this.statusBar1.TabIndex = 6;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Location = new System.Drawing.Point(16, 24);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(800, 552);
            this.tabControl1.TabIndex = 15;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataGrid1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(792, 526);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Management Approval";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dataGrid2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(792, 494);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Items To Order";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.dataGrid4);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(792, 494);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Customer Artwork Approval";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.dataGrid6);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(792, 494);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "Orders Not Completed";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dataGrid3);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(792, 494);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Artwork To Do";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.dataGrid5);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(792, 494);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Waiting For Stock";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.dataGrid7);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(792, 494);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "Finished, Contact Customer";
            // 
            // TodoView
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(920, 654);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusBar1);
            this.Name = "TodoView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Workflow";
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid7)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Reads the order number from dataGrid1's current cell rather than from the event
        /// arguments. For a cell holding "1042", invoiceNumber becomes 1042. The cast and the parse
        /// run outside the try block, so only failures in the cache lookup produce the message box.
        /// </summary>
        private void InvoiceClicked1(object sender, LinkLabelColumnEventArgs e)
        {
            int currentColumn = dataGrid1.CurrentCell.ColumnNumber;
            int currentRow = dataGrid1.CurrentCell.RowNumber;

            Object cell = dataGrid1[currentRow, currentColumn];

            int invoiceNumber = int.Parse((string) cell);
            InvoiceDetailDto detail = null;
            try
            {
                // A thrown exception and a null result both lead to the same message; the catch
                // returns at once, and the null case falls through to the end of the method.
                detail = InvoiceDetailCache.GetInvoiceDetail(invoiceNumber);
            }
            catch (Exception)
            {
                ObvoVan.TBMessage.Info(this, "Failed to open #" + invoiceNumber +
                                           "\nPlease verify that the invoice has not been archived.");
                return;
            }
            if (null == detail)
            {
                ObvoVan.TBMessage.Info(this, "Failed to open #" + invoiceNumber +
                                           "\nPlease verify that the invoice has not been archived.");
            }
            else
            {
                // The file path is the executable's path joined to detail.Path by plain string
                // concatenation.
                string file = DirInfo.GetExePath() + detail.Path;
                this.OpenInvoice(file);
            }
        }

        /// <summary>
        /// Same steps as InvoiceClicked1, reading the current cell of dataGrid2.
        /// </summary>
        private void InvoiceClicked2(object sender, LinkLabelColumnEventArgs e)
        {
            int currentColumn = dataGrid2.CurrentCell.ColumnNumber;
            int currentRow = dataGrid2.CurrentCell.RowNumber;

            Object cell = dataGrid2[currentRow, currentColumn];

            int invoiceNumber = int.Parse((string) cell);
            InvoiceDetailDto detail = null;
            try
            {
                detail = InvoiceDetailCache.GetInvoiceDetail(invoiceNumber);
            }
            catch (Exception)
            {
                ObvoVan.TBMessage.Info(this, "Failed to open #" + invoiceNumber +
                                           "\nPlease verify that the invoice has not been archived.");
                return;
            }
            if (null == detail)
            {
                ObvoVan.TBMessage.Info(this, "Failed to open #" + invoiceNumber +
                                           "\nPlease verify that the invoice has not been archived.");
            }
            else
            {
                string file = DirInfo.GetExePath() + detail.Path;
                this.OpenInvoice(file);
            }
        }

        /// <summary>
        /// Same steps as InvoiceClicked1, reading the current cell of dataGrid3.
        /// </summary>
        private void InvoiceClicked3(object sender, LinkLabelColumnEventArgs e)
        {
            int currentColumn = dataGrid3.CurrentCell.ColumnNumber;
            int currentRow = dataGrid3.CurrentCell.RowNumber;

            Object cell = dataGrid3[currentRow, currentColumn];

            int invoiceNumber = int.Parse((string) cell);
            InvoiceDetailDto detail = null;
            try
            {
                detail = InvoiceDetailCache.GetInvoiceDetail(invoiceNumber);
            }
            catch (Exception)
            {
                ObvoVan.TBMessage.Info(this, "Failed to open #" + invoiceNumber +
                                           "\nPlease verify that the invoice has not been archived.");
                return;
            }
            if (null == detail)
            {
                ObvoVan.TBMessage.Info(this, "Failed to open #" + invoiceNumber +
                                           "\nPlease verify that the invoice has not been archived.");
            }
            else
            {
                string file = DirInfo.GetExePath() + detail.Path;
                this.OpenInvoice(file);
            }
        }

        /// <summary>
        /// Same steps as InvoiceClicked1, reading the current cell of dataGrid4.
        /// </summary>
        private void InvoiceClicked4(object sender, LinkLabelColumnEventArgs e)
        {
            int currentColumn = dataGrid4.CurrentCell.ColumnNumber;
            int currentRow = dataGrid4.CurrentCell.RowNumber;

            Object cell = dataGrid4[currentRow, currentColumn];

            int invoiceNumber = int.Parse((string) cell);
            InvoiceDetailDto detail = null;
            try
            {
                detail = InvoiceDetailCache.GetInvoiceDetail(invoiceNumber);
            }
            catch (Exception)
            {
                ObvoVan.TBMessage.Info(this, "Failed to open #" + invoiceNumber +
                                           "\nPlease verify that the invoice has not been archived.");
                return;
            }
            if (null == detail)
            {
                ObvoVan.TBMessage.Info(this, "Failed to open #" + invoiceNumber +
                                           "\nPlease verify that the invoice has not been archived.");
            }
            else
            {
                string file = DirInfo.GetExePath() + detail.Path;
                this.OpenInvoice(file);
            }
        }

        /// <summary>
        /// Same steps as InvoiceClicked1, reading the current cell of dataGrid5.
        /// </summary>
        private void InvoiceClicked5(object sender, LinkLabelColumnEventArgs e)
        {
            int currentColumn = dataGrid5.CurrentCell.ColumnNumber;
            int currentRow = dataGrid5.CurrentCell.RowNumber;

            Object cell = dataGrid5[currentRow, currentColumn];

            int invoiceNumber = int.Parse((string) cell);
            InvoiceDetailDto detail = null;
            try
            {
                detail = InvoiceDetailCache.GetInvoiceDetail(invoiceNumber);
            }
            catch (Exception)
            {
                ObvoVan.TBMessage.Info(this, "Failed to open #" + invoiceNumber +
                                           "\nPlease verify that the invoice has not been archived.");
                return;
            }
            if (null == detail)
            {
                ObvoVan.TBMessage.Info(this, "Failed to open #" + invoiceNumber +
                                           "\nPlease verify that the invoice has not been archived.");
            }
            else
            {
                string file = DirInfo.GetExePath() + detail.Path;
                this.OpenInvoice(file);
            }
        }

        /// <summary>
        /// Same steps as InvoiceClicked1, reading the current cell of dataGrid6.
        /// </summary>
        private void InvoiceClicked6(object sender, LinkLabelColumnEventArgs e)
        {
            int currentColumn = dataGrid6.CurrentCell.ColumnNumber;
            int currentRow = dataGrid6.CurrentCell.RowNumber;

            Object cell = dataGrid6[currentRow, currentColumn];

            int invoiceNumber = int.Parse((string) cell);
            InvoiceDetailDto detail = null;
            try
            {
                detail = InvoiceDetailCache.GetInvoiceDetail(invoiceNumber);
            }
            catch (Exception)
            {
                ObvoVan.TBMessage.Info(this, "Failed to open #" + invoiceNumber +
                                           "\nPlease verify that the invoice has not been archived.");
                return;
            }
            if (null == detail)
            {
                ObvoVan.TBMessage.Info(this, "Failed to open #" + invoiceNumber +
                                           "\nPlease verify that the invoice has not been archived.");
            }
            else
            {
                string file = DirInfo.GetExePath() + detail.Path;
                this.OpenInvoice(file);
            }
        }

        /// <summary>
        /// Same steps as InvoiceClicked1, reading the current cell of dataGrid7; this is the tab
        /// labelled "Finished, Contact Customer".
        /// </summary>
        private void InvoiceClicked7(object sender, LinkLabelColumnEventArgs e)
        {
            int currentColumn = dataGrid7.CurrentCell.ColumnNumber;
            int currentRow = dataGrid7.CurrentCell.RowNumber;

            Object cell = dataGrid7[currentRow, currentColumn];

            int invoiceNumber = int.Parse((string) cell);
            InvoiceDetailDto detail = null;
            try
            {
                detail = InvoiceDetailCache.GetInvoiceDetail(invoiceNumber);
            }
            catch (Exception)
            {
                ObvoVan.TBMessage.Info(this, "Failed to open #" + invoiceNumber +
                                           "\nPlease verify that the invoice has not been archived.");
                return;
            }
            if (null == detail)
            {
                ObvoVan.TBMessage.Info(this, "Failed to open #" + invoiceNumber +
                                           "\nPlease verify that the invoice has not been archived.");
            }
            else
            {
                string file = DirInfo.GetExePath() + detail.Path;
                this.OpenInvoice(file);
            }
        }

        #region Invoice Handling

        /// <summary>
        /// The workflow window is closed before the invoice is parsed. If parsing or showing fails,
        /// only the catalog message appears and the workflow window stays closed. The parent and windowOffset
        /// fields remain readable after Close because this object still exists.
        /// </summary>
        public void OpenInvoice(string file)
        {
            try
            {

                // Close this window, and open new invoice

                this.Close();
                // Parse runs after Close, so an exception from here on leaves neither this window
                // nor the invoice on screen.
                InvoiceModel invoiceModel = InvoiceModelParser.Parse(file);
                // InvoiceView receives the value of windowOffset before the increment. For example, starting
                // from 0, the first invoice gets 0 and windowOffset becomes 10.
                InvoiceView invoiceView = new InvoiceView(this.parent, invoiceModel, this.windowOffset);
                this.windowOffset += 10;
                // GetTotals is called on the parser right after Parse, and its result is handed to
                // the new view.
                invoiceView.ResetTotals(InvoiceModelParser.GetTotals());
                invoiceView.SetDates();
                // MdiParent is set before Show, so the invoice opens inside the parent window; it
                // is then maximized.
                invoiceView.MdiParent = this.parent;
                invoiceView.WindowState = FormWindowState.Maximized;
                invoiceView.Show();
            }
            catch (Exception)
            {
                // The message covers any exception from parsing, from building the InvoiceView or
                // from showing it.
                MessageBox.Show("Failed to open. Please verify catalogs are still available.");
            }
        }

        /// <summary>
        /// Steps windowOffset back by the same 10 that OpenInvoice adds. It takes effect only if it is
        /// attached as a Closing handler.
        /// </summary>
        public void ViewClosing(object sender, CancelEventArgs cArgs)
        {
            this.windowOffset -= 10;
        }

        #endregion

        #region Button Event Handling

        private void button1_Click(object sender, System.EventArgs e)
        {
            LoadTodo();
        }

        /// <summary>
        /// Closes only this workflow window; invoice windows already opened under the parent stay
        /// open.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        #endregion

        #region Set DataGrid DataSources

        /// <summary>
        /// Wraps the list in a new CollectionView on each call, replacing the grid's previous
        /// source; its name must match the "CollectionView" MappingName for the custom columns to
        /// appear.
        /// </summary>
        private void SetDataGrid1DataSource(IList tableData)
        {
            dataGrid1.DataSource = new CollectionView(tableData);
        }

        /// <summary>
        /// Binds dataGrid2 the same way as dataGrid1.
        /// </summary>
        private void SetDataGrid2DataSource(IList tableData)
        {
            dataGrid2.DataSource = new CollectionView(tableData);
        }

        /// <summary>
        /// Binds dataGrid3 the same way as dataGrid1.
        /// </summary>
        private void SetDataGrid3DataSource(IList tableData)
        {
            dataGrid3.DataSource = new CollectionView(tableData);
        }

        /// <summary>
        /// Binds dataGrid4 the same way as dataGrid1.
        /// </summary>
        private void SetDataGrid4DataSource(IList tableData)
        {
            dataGrid4.DataSource = new CollectionView(tableData);
        }

        /// <summary>
        /// Binds dataGrid5 the same way as dataGrid1.
        /// </summary>
        private void SetDataGrid5DataSource(IList tableData)
        {
            dataGrid5.DataSource = new CollectionView(tableData);
        }

        /// <summary>
        /// Binds dataGrid6 the same way as dataGrid1.
        /// </summary>
        private void SetDataGrid6DataSource(IList tableData)
        {
            dataGrid6.DataSource = new CollectionView(tableData);
        }

        /// <summary>
        /// Binds dataGrid7 the same way as dataGrid1.
        /// </summary>
        private void SetDataGrid7DataSource(IList tableData)
        {
            dataGrid7.DataSource = new CollectionView(tableData);
        }

        #endregion
    }
}
