using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using Ionic.Zip;
using System.Threading;
using Newtonsoft.Json;

namespace IxneRen
{
    public partial class FormBookFlowAll : FormChildCat
    {
        public FormBookFlowAll()
        {
            InitializeComponent();
        }

        // Set while the flow grid is rebound, and while the monthly grid holds queried rows.
        private bool isInitializing;
        private bool isDataLoaded;

        private IContainer components;
        private SplitContainer outerSplitter;
        private TableLayoutPanel detailPanel;
        private DataGridView DetailGrid;
        private ContextMenuStrip detailContextMenu;
        private ToolStripMenuItem detailFirstMenuItem;
        private ToolStripMenuItem detailSecondMenuItem;
        private ToolStripMenuItem detailDeleteMenuItem;
        private ToolStripSeparator detailSeparator1;
        private ToolStripMenuItem detailThirdMenuItem;
        private ToolStripMenuItem detailFourthMenuItem;
        private ToolStripSeparator detailSeparator2;
        private ToolStripMenuItem detailFifthMenuItem;
        private DataGridView detailGrid2;
        private Panel searchPanel;
        private Brarafen.ComboBoxPY searchCombo;
        private Label searchLabel;
        private SplitContainer mainSplitter;
        private TableLayoutPanel summaryPanel;
        private Label titleLabel;
        private DataGridView SummaryGrid;
        private Panel optionsPanel;
        private CheckBox optionCheck;
        private CheckBox showBillCheck;
        private CheckBox showDetailCheck;
        private RadioButton radioCashIn;
        private RadioButton radioAll;
        private Label filterLabel;
        private DataGridView detailGrid;
        private ContextMenuStrip gridContextMenu;
        private ToolStripMenuItem creditInMenuItem;
        private ToolStripMenuItem otherEntryMenuItem;
        private ToolStripMenuItem cashInMenuItem;
        private ToolStripSeparator entrySeparator;
        private ToolStripMenuItem creditOutMenuItem;
        private ToolStripMenuItem cashOutMenuItem;
        private ToolStripSeparator billSeparator;
        private ToolStripMenuItem billActionMenuItem;
        private ToolStripMenuItem addRecordMenuItem;
        private ToolStripSeparator groupSeparator;
        private ToolStripMenuItem groupMenuItem;
        private ToolStripMenuItem groupFirstMenuItem;
        private ToolStripMenuItem groupSecondMenuItem;
        private ToolStripSeparator actionSeparator;
        private ToolStripMenuItem billingMenuItem;
        private ToolStripMenuItem exportMenuItem;
        private ToolStripSeparator querySeparator;
        private ToolStripMenuItem queryMenuItem;
        private ToolStripMenuItem openBillMenuItem;
        private ToolStripMenuItem editDetailMenuItem;
        private ToolStripSeparator selectSeparator;
        private ToolStripMenuItem selectMenuItem;
        private ToolStripMenuItem clearFilterMenuItem;
        private ToolStripMenuItem firstMenuItem;
        private ToolStripMenuItem secondMenuItem;
        private ToolStripMenuItem thirdMenuItem;
        private ToolStripMenuItem fourthMenuItem;
        private ToolStripSeparator lastSeparator;
        private ToolStripMenuItem lastActionMenuItem;
        private ToolStripSeparator viewSeparator;
        private ToolStripMenuItem viewBillGroupMenuItem;
        private ToolStripMenuItem viewBillMenuItem;
        private ToolStripMenuItem viewBillExpandedMenuItem;
        private ToolStripMenuItem viewBillWithDetailsMenuItem;
        private System.Windows.Forms.Timer refreshTimer;
        private ToolStripMenuItem viewBillOtherMenuItem;


        /// <summary>
        /// Designer layout; BeginInit/SuspendLayout calls must stay paired with
        /// EndInit/ResumeLayout below, in order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.outerSplitter = new SplitContainer();
            this.detailPanel = new TableLayoutPanel();
            this.DetailGrid = new DataGridView();
            this.detailContextMenu = new ContextMenuStrip(this.components);
            this.detailFirstMenuItem = new ToolStripMenuItem();
            this.detailSecondMenuItem = new ToolStripMenuItem();
            this.detailDeleteMenuItem = new ToolStripMenuItem();
            this.detailSeparator1 = new ToolStripSeparator();
            this.detailThirdMenuItem = new ToolStripMenuItem();
            this.detailFourthMenuItem = new ToolStripMenuItem();
            this.detailSeparator2 = new ToolStripSeparator();
            this.detailFifthMenuItem = new ToolStripMenuItem();
            this.detailGrid2 = new DataGridView();
            this.searchPanel = new Panel();
            this.searchCombo = new Brarafen.ComboBoxPY();
            this.searchLabel = new Label();
            this.mainSplitter = new SplitContainer();
            this.summaryPanel = new TableLayoutPanel();
            this.titleLabel = new Label();
            this.SummaryGrid = new DataGridView();
            this.optionsPanel = new Panel();
            this.optionCheck = new CheckBox();
            this.showBillCheck = new CheckBox();
            this.showDetailCheck = new CheckBox();
            this.radioCashIn = new RadioButton();
            this.radioAll = new RadioButton();
            this.filterLabel = new Label();
            this.detailGrid = new DataGridView();
            this.gridContextMenu = new ContextMenuStrip(this.components);
            this.creditInMenuItem = new ToolStripMenuItem();
            this.otherEntryMenuItem = new ToolStripMenuItem();
            this.cashInMenuItem = new ToolStripMenuItem();
            this.entrySeparator = new ToolStripSeparator();
            this.creditOutMenuItem = new ToolStripMenuItem();
            this.cashOutMenuItem = new ToolStripMenuItem();
            this.billSeparator = new ToolStripSeparator();
            this.billActionMenuItem = new ToolStripMenuItem();
            this.addRecordMenuItem = new ToolStripMenuItem();
            this.groupSeparator = new ToolStripSeparator();
            this.groupMenuItem = new ToolStripMenuItem();
            this.groupFirstMenuItem = new ToolStripMenuItem();
            this.groupSecondMenuItem = new ToolStripMenuItem();
            this.actionSeparator = new ToolStripSeparator();
            this.billingMenuItem = new ToolStripMenuItem();
            this.exportMenuItem = new ToolStripMenuItem();
            this.querySeparator = new ToolStripSeparator();
            this.queryMenuItem = new ToolStripMenuItem();
            this.openBillMenuItem = new ToolStripMenuItem();
            this.editDetailMenuItem = new ToolStripMenuItem();
            this.selectSeparator = new ToolStripSeparator();
            this.selectMenuItem = new ToolStripMenuItem();
            this.clearFilterMenuItem = new ToolStripMenuItem();
            this.firstMenuItem = new ToolStripMenuItem();
            this.secondMenuItem = new ToolStripMenuItem();
            this.thirdMenuItem = new ToolStripMenuItem();
            this.fourthMenuItem = new ToolStripMenuItem();
            this.lastSeparator = new ToolStripSeparator();
            this.lastActionMenuItem = new ToolStripMenuItem();
            this.viewSeparator = new ToolStripSeparator();
            this.viewBillGroupMenuItem = new ToolStripMenuItem();
            this.viewBillMenuItem = new ToolStripMenuItem();
            this.viewBillExpandedMenuItem = new ToolStripMenuItem();
            this.viewBillWithDetailsMenuItem = new ToolStripMenuItem();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.viewBillOtherMenuItem = new ToolStripMenuItem();
            ((ISupportInitialize)this.outerSplitter).BeginInit();
            this.outerSplitter.Panel1.SuspendLayout();
            this.outerSplitter.Panel2.SuspendLayout();
            this.outerSplitter.SuspendLayout();
            this.detailPanel.SuspendLayout();
            ((ISupportInitialize)this.DetailGrid).BeginInit();
            this.detailContextMenu.SuspendLayout();
            ((ISupportInitialize)this.detailGrid2).BeginInit();
            this.searchPanel.SuspendLayout();
            ((ISupportInitialize)this.mainSplitter).BeginInit();
            this.mainSplitter.Panel1.SuspendLayout();
            this.mainSplitter.Panel2.SuspendLayout();
            this.mainSplitter.SuspendLayout();
            this.summaryPanel.SuspendLayout();
            ((ISupportInitialize)this.SummaryGrid).BeginInit();
            this.optionsPanel.SuspendLayout();
            ((ISupportInitialize)this.detailGrid).BeginInit();
            this.gridContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // outerSplitter
            // 
            this.outerSplitter.BorderStyle = BorderStyle.FixedSingle;
            this.outerSplitter.Location = new Point(0, 0);
            this.outerSplitter.Name = Resources.StringTable.GetString(54966);
            this.outerSplitter.Panel1.Controls.Add(this.detailPanel);
            this.outerSplitter.Panel2.Controls.Add(this.mainSplitter);
            this.outerSplitter.Size = new Size(861, 467);
            this.outerSplitter.SplitterDistance = 286;
            this.outerSplitter.SplitterWidth = 1;
            this.outerSplitter.TabIndex = 0;
            this.outerSplitter.SplitterMoved += new SplitterEventHandler(this.OnOuterSplitterMoved);
            // 
            // detailPanel
            // 
            this.detailPanel.ColumnCount = 1;
            this.detailPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.detailPanel.Controls.Add(this.DetailGrid, 0, 1);
            this.detailPanel.Controls.Add(this.detailGrid2, 0, 2);
            this.detailPanel.Controls.Add(this.searchPanel, 0, 0);
            this.detailPanel.Dock = DockStyle.Fill;
            this.detailPanel.Location = new Point(0, 0);
            this.detailPanel.Margin = new Padding(0);
            this.detailPanel.Name = Resources.StringTable.GetString(55002);
            this.detailPanel.RowCount = 3;
            this.detailPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.detailPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.detailPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.detailPanel.Size = new Size(284, 465);
            this.detailPanel.TabIndex = 1;
            // 
            // DetailGrid
            // 
            this.DetailGrid.AllowUserToAddRows = false;
            this.DetailGrid.AllowUserToDeleteRows = false;
            this.DetailGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DetailGrid.ContextMenuStrip = this.detailContextMenu;
            this.DetailGrid.Dock = DockStyle.Fill;
            this.DetailGrid.Location = new Point(0, 25);
            this.DetailGrid.Margin = new Padding(0);
            this.DetailGrid.Name = Resources.StringTable.GetString(55046);
            this.DetailGrid.ReadOnly = true;
            this.DetailGrid.Size = new Size(284, 415);
            this.DetailGrid.TabIndex = 0;
            this.DetailGrid.CellMouseDown += new DataGridViewCellMouseEventHandler(this.OnDetailGridCellMouseDown);
            this.DetailGrid.SelectionChanged += new EventHandler(this.OnDetailGridSelectionChanged);
            this.DetailGrid.MouseDown += new MouseEventHandler(this.HandleGridMouseDown);
            // 
            // detailContextMenu
            // 
            this.detailContextMenu.Items.AddRange(new ToolStripItem[] {
                this.detailFirstMenuItem, this.detailSecondMenuItem, this.detailDeleteMenuItem, this.detailSeparator1,
                this.detailThirdMenuItem, this.detailFourthMenuItem, this.detailSeparator2, this.detailFifthMenuItem});
            this.detailContextMenu.Name = Resources.StringTable.GetString(55084);
            this.detailContextMenu.Size = new Size(166, 148);
            // 
            // detailFirstMenuItem
            // 
            this.detailFirstMenuItem.Name = Resources.StringTable.GetString(55130);
            this.detailFirstMenuItem.Size = new Size(165, 22);
            this.detailFirstMenuItem.Text = Resources.StringTable.GetString(58346);
            this.detailFirstMenuItem.Click += new EventHandler(this.OnDetailFirstMenuItemClick);
            // 
            // detailSecondMenuItem
            // 
            this.detailSecondMenuItem.Name = Resources.StringTable.GetString(55190);
            this.detailSecondMenuItem.Size = new Size(165, 22);
            this.detailSecondMenuItem.Text = Resources.StringTable.GetString(58362);
            this.detailSecondMenuItem.Click += new EventHandler(this.OnDetailSecondMenuItemClick);
            // 
            // detailDeleteMenuItem
            // 
            this.detailDeleteMenuItem.Name = Resources.StringTable.GetString(55248);
            this.detailDeleteMenuItem.Size = new Size(165, 22);
            this.detailDeleteMenuItem.Text = Resources.StringTable.GetString(58378);
            this.detailDeleteMenuItem.Click += new EventHandler(this.DeleteSelectedRecord);
            // 
            // detailSeparator1
            // 
            this.detailSeparator1.Name = Resources.StringTable.GetString(58394);
            this.detailSeparator1.Size = new Size(162, 6);
            // 
            // detailThirdMenuItem
            // 
            this.detailThirdMenuItem.Name = Resources.StringTable.GetString(55354);
            this.detailThirdMenuItem.Size = new Size(165, 22);
            this.detailThirdMenuItem.Text = Resources.StringTable.GetString(58434);
            // 
            // detailFourthMenuItem
            // 
            this.detailFourthMenuItem.Name = Resources.StringTable.GetString(55432);
            this.detailFourthMenuItem.Size = new Size(165, 22);
            this.detailFourthMenuItem.Text = Resources.StringTable.GetString(55488);
            this.detailFourthMenuItem.Click += new EventHandler(this.renameCatTypeToolStripMenuItem_Click);
            // 
            // detailSeparator2
            // 
            this.detailSeparator2.Name = Resources.StringTable.GetString(58452);
            this.detailSeparator2.Size = new Size(162, 6);
            // 
            // detailFifthMenuItem
            // 
            this.detailFifthMenuItem.Name = Resources.StringTable.GetString(58492);
            this.detailFifthMenuItem.Size = new Size(165, 22);
            this.detailFifthMenuItem.Text = Resources.StringTable.GetString(55606);
            this.detailFifthMenuItem.Click += new EventHandler(this.exportUnitBtn_Click);
            // 
            // detailGrid2
            // 
            this.detailGrid2.AllowUserToAddRows = false;
            this.detailGrid2.AllowUserToDeleteRows = false;
            this.detailGrid2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.detailGrid2.Dock = DockStyle.Fill;
            this.detailGrid2.Location = new Point(0, 440);
            this.detailGrid2.Margin = new Padding(0);
            this.detailGrid2.Name = Resources.StringTable.GetString(55614);
            this.detailGrid2.ReadOnly = true;
            this.detailGrid2.Size = new Size(284, 25);
            this.detailGrid2.TabIndex = 1;
            this.detailGrid2.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.OnDetailBindingComplete);
            // 
            // searchPanel
            // 
            this.searchPanel.Controls.Add(this.searchCombo);
            this.searchPanel.Controls.Add(this.searchLabel);
            this.searchPanel.Dock = DockStyle.Fill;
            this.searchPanel.Location = new Point(0, 0);
            this.searchPanel.Margin = new Padding(0);
            this.searchPanel.Name = Resources.StringTable.GetString(52828);
            this.searchPanel.Size = new Size(284, 25);
            this.searchPanel.TabIndex = 2;
            // 
            // searchCombo
            // 
            this.searchCombo.FormattingEnabled = true;
            this.searchCombo.Location = new Point(260, 2);
            this.searchCombo.Name = Resources.StringTable.GetString(58550);
            this.searchCombo.Size = new Size(121, 21);
            this.searchCombo.TabIndex = 0;
            this.searchCombo.SelectedIndexChanged += new EventHandler(this.ApplyFilter);
            // 
            // searchLabel
            // 
            this.searchLabel.AutoSize = true;
            this.searchLabel.Location = new Point(5, 5);
            this.searchLabel.Name = Resources.StringTable.GetString(8344);
            this.searchLabel.Size = new Size(253, 13);
            this.searchLabel.TabIndex = 0;
            this.searchLabel.Text = Resources.StringTable.GetString(58596);
            // 
            // mainSplitter
            // 
            this.mainSplitter.Dock = DockStyle.Fill;
            this.mainSplitter.Location = new Point(0, 0);
            this.mainSplitter.Name = Resources.StringTable.GetString(58644);
            this.mainSplitter.Orientation = Orientation.Horizontal;
            this.mainSplitter.Panel1.Controls.Add(this.summaryPanel);
            this.mainSplitter.Panel2.Controls.Add(this.detailGrid);
            this.mainSplitter.Panel2MinSize = 0;
            this.mainSplitter.Size = new Size(572, 465);
            this.mainSplitter.SplitterDistance = 333;
            this.mainSplitter.SplitterWidth = 1;
            this.mainSplitter.TabIndex = 2;
            this.mainSplitter.SplitterMoved += new SplitterEventHandler(this.OnSplitterMoved);
            // 
            // summaryPanel
            // 
            this.summaryPanel.ColumnCount = 1;
            this.summaryPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.summaryPanel.Controls.Add(this.titleLabel, 0, 0);
            this.summaryPanel.Controls.Add(this.SummaryGrid, 0, 2);
            this.summaryPanel.Controls.Add(this.optionsPanel, 0, 1);
            this.summaryPanel.Dock = DockStyle.Fill;
            this.summaryPanel.Location = new Point(0, 0);
            this.summaryPanel.Name = Resources.StringTable.GetString(52362);
            this.summaryPanel.RowCount = 3;
            this.summaryPanel.RowStyles.Add(new RowStyle());
            this.summaryPanel.RowStyles.Add(new RowStyle());
            this.summaryPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.summaryPanel.Size = new Size(572, 333);
            this.summaryPanel.TabIndex = 0;
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Location = new Point(3, 0);
            this.titleLabel.Name = Resources.StringTable.GetString(8288);
            this.titleLabel.Size = new Size(559, 26);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = Resources.StringTable.GetString(58686);
            // 
            // SummaryGrid
            // 
            this.SummaryGrid.AllowUserToAddRows = false;
            this.SummaryGrid.AllowUserToDeleteRows = false;
            this.SummaryGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SummaryGrid.Dock = DockStyle.Fill;
            this.SummaryGrid.Location = new Point(0, 50);
            this.SummaryGrid.Margin = new Padding(0);
            this.SummaryGrid.Name = Resources.StringTable.GetString(53072);
            this.SummaryGrid.ReadOnly = true;
            this.SummaryGrid.Size = new Size(572, 283);
            this.SummaryGrid.TabIndex = 1;
            this.SummaryGrid.CellMouseDown += new DataGridViewCellMouseEventHandler(this.OnGridCellMouseDown);
            this.SummaryGrid.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.OnDataBindingComplete);
            this.SummaryGrid.SelectionChanged += new EventHandler(this.RefreshDetailGrid);
            // 
            // optionsPanel
            // 
            this.optionsPanel.BorderStyle = BorderStyle.FixedSingle;
            this.optionsPanel.Controls.Add(this.optionCheck);
            this.optionsPanel.Controls.Add(this.showBillCheck);
            this.optionsPanel.Controls.Add(this.showDetailCheck);
            this.optionsPanel.Controls.Add(this.radioCashIn);
            this.optionsPanel.Controls.Add(this.radioAll);
            this.optionsPanel.Controls.Add(this.filterLabel);
            this.optionsPanel.Dock = DockStyle.Fill;
            this.optionsPanel.Location = new Point(3, 29);
            this.optionsPanel.Name = Resources.StringTable.GetString(52400);
            this.optionsPanel.Size = new Size(566, 18);
            this.optionsPanel.TabIndex = 2;
            // 
            // optionCheck
            // 
            this.optionCheck.Anchor = AnchorStyles.Right;
            this.optionCheck.AutoSize = true;
            this.optionCheck.Location = new Point(325, 0);
            this.optionCheck.Name = Resources.StringTable.GetString(58806);
            this.optionCheck.Size = new Size(110, 17);
            this.optionCheck.TabIndex = 3;
            this.optionCheck.Text = Resources.StringTable.GetString(44020);
            this.optionCheck.UseVisualStyleBackColor = true;
            this.optionCheck.CheckedChanged += new EventHandler(this.showClosedFlowsCheckBox_CheckedChanged);
            // 
            // showBillCheck
            // 
            this.showBillCheck.Anchor = AnchorStyles.Right;
            this.showBillCheck.AutoSize = true;
            this.showBillCheck.Checked = true;
            this.showBillCheck.CheckState = CheckState.Checked;
            this.showBillCheck.Location = new Point(447, 0);
            this.showBillCheck.Name = Resources.StringTable.GetString(58850);
            this.showBillCheck.Size = new Size(98, 17);
            this.showBillCheck.TabIndex = 2;
            this.showBillCheck.Text = Resources.StringTable.GetString(58888);
            this.showBillCheck.UseVisualStyleBackColor = true;
            this.showBillCheck.CheckedChanged += new EventHandler(this.OnSaveShowBillClick);
            // 
            // showDetailCheck
            // 
            this.showDetailCheck.AutoSize = true;
            this.showDetailCheck.Checked = true;
            this.showDetailCheck.CheckState = CheckState.Checked;
            this.showDetailCheck.Enabled = false;
            this.showDetailCheck.Location = new Point(202, 0);
            this.showDetailCheck.Name = Resources.StringTable.GetString(58904);
            this.showDetailCheck.Size = new Size(134, 17);
            this.showDetailCheck.TabIndex = 2;
            this.showDetailCheck.Text = Resources.StringTable.GetString(58956);
            this.showDetailCheck.UseVisualStyleBackColor = true;
            this.showDetailCheck.Visible = false;
            this.showDetailCheck.CheckedChanged += new EventHandler(this.ApplyShowDetailState);
            // 
            // radioCashIn
            // 
            this.radioCashIn.AutoSize = true;
            this.radioCashIn.Location = new Point(114, -1);
            this.radioCashIn.Name = Resources.StringTable.GetString(58978);
            this.radioCashIn.Size = new Size(73, 17);
            this.radioCashIn.TabIndex = 1;
            this.radioCashIn.Text = Resources.StringTable.GetString(59026);
            this.radioCashIn.UseVisualStyleBackColor = true;
            this.radioCashIn.Visible = false;
            this.radioCashIn.CheckedChanged += new EventHandler(this.UpdateFilterOptions);
            // 
            // radioAll
            // 
            this.radioAll.AutoSize = true;
            this.radioAll.Checked = true;
            this.radioAll.Location = new Point(17, -1);
            this.radioAll.Name = Resources.StringTable.GetString(59038);
            this.radioAll.Size = new Size(73, 17);
            this.radioAll.TabIndex = 0;
            this.radioAll.TabStop = true;
            this.radioAll.Text = Resources.StringTable.GetString(59078);
            this.radioAll.UseVisualStyleBackColor = true;
            this.radioAll.Visible = false;
            this.radioAll.CheckedChanged += new EventHandler(this.ResetFilterOptions);
            // 
            // filterLabel
            // 
            this.filterLabel.AutoSize = true;
            this.filterLabel.Font = new Font(Resources.StringTable.GetString(8244), 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.filterLabel.Location = new Point(361, 1);
            this.filterLabel.Name = Resources.StringTable.GetString(59090);
            this.filterLabel.Size = new Size(315, 13);
            this.filterLabel.TabIndex = 4;
            this.filterLabel.Text = Resources.StringTable.GetString(59120);
            this.filterLabel.Visible = false;
            // 
            // detailGrid
            // 
            this.detailGrid.AllowUserToAddRows = false;
            this.detailGrid.AllowUserToDeleteRows = false;
            this.detailGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.detailGrid.Dock = DockStyle.Fill;
            this.detailGrid.Location = new Point(0, 0);
            this.detailGrid.Name = Resources.StringTable.GetString(59186);
            this.detailGrid.ReadOnly = true;
            this.detailGrid.Size = new Size(572, 131);
            this.detailGrid.TabIndex = 0;
            this.detailGrid.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.OnBookGridBindingComplete);
            this.detailGrid.SelectionChanged += new EventHandler(this.RefreshDetailSelection);
            // 
            // gridContextMenu
            // 
            this.gridContextMenu.Items.AddRange(new ToolStripItem[] {
                this.creditInMenuItem, this.otherEntryMenuItem, this.cashInMenuItem, this.entrySeparator,
                this.creditOutMenuItem, this.cashOutMenuItem, this.billSeparator, this.billActionMenuItem,
                this.addRecordMenuItem, this.groupSeparator, this.groupMenuItem, this.actionSeparator,
                this.billingMenuItem, this.exportMenuItem, this.querySeparator, this.queryMenuItem,
                this.openBillMenuItem, this.editDetailMenuItem, this.selectSeparator, this.selectMenuItem,
                this.lastSeparator, this.lastActionMenuItem, this.viewSeparator, this.viewBillGroupMenuItem});
            this.gridContextMenu.Name = Resources.StringTable.GetString(53112);
            this.gridContextMenu.Size = new Size(241, 404);
            // 
            // creditInMenuItem
            // 
            this.creditInMenuItem.Name = Resources.StringTable.GetString(59226);
            this.creditInMenuItem.ShortcutKeys = Keys.Control | Keys.S;
            this.creditInMenuItem.Size = new Size(240, 22);
            this.creditInMenuItem.Text = Resources.StringTable.GetString(59272);
            this.creditInMenuItem.Click += new EventHandler(this.OnCreditInClick);
            // 
            // otherEntryMenuItem
            // 
            this.otherEntryMenuItem.Name = Resources.StringTable.GetString(59294);
            this.otherEntryMenuItem.ShortcutKeys = Keys.Control | Keys.D;
            this.otherEntryMenuItem.Size = new Size(240, 22);
            this.otherEntryMenuItem.Text = Resources.StringTable.GetString(59356);
            this.otherEntryMenuItem.Click += new EventHandler(this.AddFlow_Click);
            // 
            // cashInMenuItem
            // 
            this.cashInMenuItem.Name = Resources.StringTable.GetString(59398);
            this.cashInMenuItem.ShortcutKeyDisplayString = "";
            this.cashInMenuItem.ShortcutKeys = Keys.Control | Keys.E;
            this.cashInMenuItem.Size = new Size(240, 22);
            this.cashInMenuItem.Text = Resources.StringTable.GetString(59448);
            this.cashInMenuItem.Click += new EventHandler(this.OnCashInClick);
            // 
            // entrySeparator
            // 
            this.entrySeparator.Name = Resources.StringTable.GetString(55794);
            this.entrySeparator.Size = new Size(237, 6);
            // 
            // creditOutMenuItem
            // 
            this.creditOutMenuItem.Name = Resources.StringTable.GetString(59470);
            this.creditOutMenuItem.ShortcutKeys = Keys.Control | Keys.B;
            this.creditOutMenuItem.Size = new Size(240, 22);
            this.creditOutMenuItem.Text = Resources.StringTable.GetString(59514);
            this.creditOutMenuItem.Click += new EventHandler(this.OnCreditOutClick);
            // 
            // cashOutMenuItem
            // 
            this.cashOutMenuItem.Name = Resources.StringTable.GetString(59534);
            this.cashOutMenuItem.ShortcutKeys = Keys.Control | Keys.P;
            this.cashOutMenuItem.Size = new Size(240, 22);
            this.cashOutMenuItem.Text = Resources.StringTable.GetString(59586);
            this.cashOutMenuItem.Click += new EventHandler(this.OnCashOutClick);
            // 
            // billSeparator
            // 
            this.billSeparator.Name = Resources.StringTable.GetString(55314);
            this.billSeparator.Size = new Size(237, 6);
            // 
            // billActionMenuItem
            // 
            this.billActionMenuItem.Name = Resources.StringTable.GetString(59606);
            this.billActionMenuItem.Size = new Size(240, 22);
            this.billActionMenuItem.Text = Resources.StringTable.GetString(59668);
            this.billActionMenuItem.Click += new EventHandler(this.OnBillActionClick);
            // 
            // addRecordMenuItem
            // 
            this.addRecordMenuItem.Name = Resources.StringTable.GetString(59676);
            this.addRecordMenuItem.Size = new Size(240, 22);
            this.addRecordMenuItem.Text = Resources.StringTable.GetString(59726);
            this.addRecordMenuItem.Click += new EventHandler(this.AddFlowRecord);
            // 
            // groupSeparator
            // 
            this.groupSeparator.Name = Resources.StringTable.GetString(59742);
            this.groupSeparator.Size = new Size(237, 6);
            // 
            // groupMenuItem
            // 
            this.groupMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.groupFirstMenuItem, this.groupSecondMenuItem});
            this.groupMenuItem.Name = Resources.StringTable.GetString(55984);
            this.groupMenuItem.Size = new Size(240, 22);
            this.groupMenuItem.Text = Resources.StringTable.GetString(56032);
            // 
            // groupFirstMenuItem
            // 
            this.groupFirstMenuItem.Name = Resources.StringTable.GetString(59790);
            this.groupFirstMenuItem.Size = new Size(100, 22);
            this.groupFirstMenuItem.Text = Resources.StringTable.GetString(56096);
            this.groupFirstMenuItem.Click += new EventHandler(this.deleteFlowRecord_Click);
            // 
            // groupSecondMenuItem
            // 
            this.groupSecondMenuItem.Name = Resources.StringTable.GetString(59840);
            this.groupSecondMenuItem.Size = new Size(100, 22);
            this.groupSecondMenuItem.Text = Resources.StringTable.GetString(56158);
            this.groupSecondMenuItem.Click += new EventHandler(this.NumberRows);
            // 
            // actionSeparator
            // 
            this.actionSeparator.Name = Resources.StringTable.GetString(55506);
            this.actionSeparator.Size = new Size(237, 6);
            // 
            // billingMenuItem
            // 
            this.billingMenuItem.Name = Resources.StringTable.GetString(55834);
            this.billingMenuItem.Size = new Size(240, 22);
            this.billingMenuItem.Text = Resources.StringTable.GetString(55884);
            this.billingMenuItem.Click += new EventHandler(this.HandleBillingAction);
            // 
            // exportMenuItem
            // 
            this.exportMenuItem.Name = Resources.StringTable.GetString(59894);
            this.exportMenuItem.Size = new Size(240, 22);
            this.exportMenuItem.Text = Resources.StringTable.GetString(55936);
            this.exportMenuItem.Click += new EventHandler(this.ExportSelectedRows);
            // 
            // querySeparator
            // 
            this.querySeparator.Name = Resources.StringTable.GetString(56166);
            this.querySeparator.Size = new Size(237, 6);
            // 
            // queryMenuItem
            // 
            this.queryMenuItem.Name = Resources.StringTable.GetString(59944);
            this.queryMenuItem.Size = new Size(240, 22);
            this.queryMenuItem.Text = Resources.StringTable.GetString(60000);
            this.queryMenuItem.Click += new EventHandler(this.OpenStatement);
            // 
            // openBillMenuItem
            // 
            this.openBillMenuItem.Name = Resources.StringTable.GetString(60014);
            this.openBillMenuItem.Size = new Size(240, 22);
            this.openBillMenuItem.Text = Resources.StringTable.GetString(60066);
            this.openBillMenuItem.Click += new EventHandler(this.OpenBillDetail);
            // 
            // editDetailMenuItem
            // 
            this.editDetailMenuItem.Name = Resources.StringTable.GetString(60074);
            this.editDetailMenuItem.Size = new Size(240, 22);
            this.editDetailMenuItem.Text = Resources.StringTable.GetString(60130);
            this.editDetailMenuItem.Click += new EventHandler(this.EditSelectedDetail);
            // 
            // selectSeparator
            // 
            this.selectSeparator.Name = Resources.StringTable.GetString(60142);
            this.selectSeparator.Size = new Size(237, 6);
            // 
            // selectMenuItem
            // 
            this.selectMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.clearFilterMenuItem, this.firstMenuItem, this.secondMenuItem, this.thirdMenuItem, this.fourthMenuItem});
            this.selectMenuItem.Name = Resources.StringTable.GetString(60182);
            this.selectMenuItem.Size = new Size(240, 22);
            this.selectMenuItem.Text = Resources.StringTable.GetString(60242);
            // 
            // clearFilterMenuItem
            // 
            this.clearFilterMenuItem.Name = Resources.StringTable.GetString(60258);
            this.clearFilterMenuItem.Size = new Size(152, 22);
            this.clearFilterMenuItem.Text = Resources.StringTable.GetString(60312);
            this.clearFilterMenuItem.Click += new EventHandler(this.OnClearFilterClick);
            // 
            // firstMenuItem
            // 
            this.firstMenuItem.Name = Resources.StringTable.GetString(60318);
            this.firstMenuItem.Size = new Size(152, 22);
            this.firstMenuItem.Text = Resources.StringTable.GetString(41894);
            this.firstMenuItem.Click += new EventHandler(this.OnFirstMenuItemClick);
            // 
            // secondMenuItem
            // 
            this.secondMenuItem.Name = Resources.StringTable.GetString(60378);
            this.secondMenuItem.Size = new Size(152, 22);
            this.secondMenuItem.Text = Resources.StringTable.GetString(41904);
            this.secondMenuItem.Click += new EventHandler(this.OnSecondMenuItemClick);
            // 
            // thirdMenuItem
            // 
            this.thirdMenuItem.Name = Resources.StringTable.GetString(60434);
            this.thirdMenuItem.Size = new Size(152, 22);
            this.thirdMenuItem.Text = Resources.StringTable.GetString(60498);
            this.thirdMenuItem.Click += new EventHandler(this.OnThirdMenuItemClick);
            // 
            // fourthMenuItem
            // 
            this.fourthMenuItem.Name = Resources.StringTable.GetString(60508);
            this.fourthMenuItem.Size = new Size(152, 22);
            this.fourthMenuItem.Text = Resources.StringTable.GetString(60566);
            this.fourthMenuItem.Click += new EventHandler(this.OnFourthMenuItemClick);
            // 
            // lastSeparator
            // 
            this.lastSeparator.Name = Resources.StringTable.GetString(60574);
            this.lastSeparator.Size = new Size(237, 6);
            // 
            // lastActionMenuItem
            // 
            this.lastActionMenuItem.Name = Resources.StringTable.GetString(56206);
            this.lastActionMenuItem.Size = new Size(240, 22);
            this.lastActionMenuItem.Text = Resources.StringTable.GetString(55606);
            this.lastActionMenuItem.Click += new EventHandler(this.ExportExcel_Click);
            // 
            // viewSeparator
            // 
            this.viewSeparator.Name = Resources.StringTable.GetString(55944);
            this.viewSeparator.Size = new Size(237, 6);
            // 
            // viewBillGroupMenuItem
            // 
            this.viewBillGroupMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.viewBillMenuItem, this.viewBillExpandedMenuItem, this.viewBillWithDetailsMenuItem, this.viewBillOtherMenuItem});
            this.viewBillGroupMenuItem.Name = Resources.StringTable.GetString(60614);
            this.viewBillGroupMenuItem.Size = new Size(240, 22);
            this.viewBillGroupMenuItem.Text = Resources.StringTable.GetString(60660);
            // 
            // viewBillMenuItem
            // 
            this.viewBillMenuItem.Name = Resources.StringTable.GetString(60672);
            this.viewBillMenuItem.Size = new Size(216, 22);
            this.viewBillMenuItem.Text = Resources.StringTable.GetString(56312);
            this.viewBillMenuItem.Click += new EventHandler(this.OnViewBillClick);
            // 
            // viewBillExpandedMenuItem
            // 
            this.viewBillExpandedMenuItem.Name = Resources.StringTable.GetString(60732);
            this.viewBillExpandedMenuItem.Size = new Size(216, 22);
            this.viewBillExpandedMenuItem.Text = Resources.StringTable.GetString(60794);
            this.viewBillExpandedMenuItem.Click += new EventHandler(this.OnViewBillExpandedClick);
            // 
            // viewBillWithDetailsMenuItem
            // 
            this.viewBillWithDetailsMenuItem.Name = Resources.StringTable.GetString(60802);
            this.viewBillWithDetailsMenuItem.Size = new Size(216, 22);
            this.viewBillWithDetailsMenuItem.Text = Resources.StringTable.GetString(60850);
            this.viewBillWithDetailsMenuItem.Click += new EventHandler(this.OnViewBillWithDetailsClick);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Enabled = true;
            this.refreshTimer.Tick += new EventHandler(this.UpdataTimer_Tick);
            // 
            // viewBillOtherMenuItem
            // 
            this.viewBillOtherMenuItem.Name = Resources.StringTable.GetString(60886);
            this.viewBillOtherMenuItem.Size = new Size(216, 22);
            this.viewBillOtherMenuItem.Text = Resources.StringTable.GetString(60936);
            this.viewBillOtherMenuItem.Click += new EventHandler(this.ValidateAndSave);
            // 
            // FormBookFlowAll
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(903, 467);
            this.Controls.Add(this.outerSplitter);
            this.Name = Resources.StringTable.GetString(60948);
            this.Text = Resources.StringTable.GetString(60948);
            this.Load += new EventHandler(this.OnFormLoad);
            this.outerSplitter.Panel1.ResumeLayout(false);
            this.outerSplitter.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.outerSplitter).EndInit();
            this.outerSplitter.ResumeLayout(false);
            this.detailPanel.ResumeLayout(false);
            ((ISupportInitialize)this.DetailGrid).EndInit();
            this.detailContextMenu.ResumeLayout(false);
            ((ISupportInitialize)this.detailGrid2).EndInit();
            this.searchPanel.ResumeLayout(false);
            this.searchPanel.PerformLayout();
            this.mainSplitter.Panel1.ResumeLayout(false);
            this.mainSplitter.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.mainSplitter).EndInit();
            this.mainSplitter.ResumeLayout(false);
            this.summaryPanel.ResumeLayout(false);
            this.summaryPanel.PerformLayout();
            ((ISupportInitialize)this.SummaryGrid).EndInit();
            this.optionsPanel.ResumeLayout(false);
            this.optionsPanel.PerformLayout();
            ((ISupportInitialize)this.detailGrid).EndInit();
            this.gridContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
