/*
 * A Windows Forms child form that shows goods in a left grid, a summary grid under it, and on the
 * right the transaction detail of whichever goods row is selected. The Load handler binds the
 * goods and summary grids to DatabaseUpdater.DatabaseMigrator.Stores, shows a chosen set of
 * columns and sets their number formats. Selecting a goods row rebinds the detail grid to the
 * StockBook binding for that row's ID. Context menus on both grids open modal dialogs, and the add
 * and update handlers reselect detail through DoDetailSelectWithGivenFunda afterwards. The loaded
 * flag, set last in Load, makes several handlers ignore events until setup finishes, and
 * BookFile.CheckFlag decides whether the summary grid shows all rows or only the last and whether
 * category features appear.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DataGridViewAutoFilter;
using StringTable = Resources.StringTable;
using CategoryItem = Categories.CategoryItem;

namespace IxneRen
{
    public class FormBookStockAll: FormChildCat
    {
        /// <summary>
        /// Set true only while the detail grid's DataSource is being reassigned, so
        /// DataGridViewDetailSelectionChangedCallback ignores the selection events raised by that
        /// rebinding instead of recording a row from a half-bound grid.
        /// </summary>
        bool initializing = false;
        /// <summary>
        /// Owns the two context menus created with it in InitializeComponent; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Only builds the controls; all data binding waits for the Load event.
        /// </summary>
        public FormBookStockAll()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Left panel holds tableLayoutPanel1 with the goods grid in row 0 (100 percent) and the
        /// summary grid in row 1 (25 px, resized later by DataGridViewSumInit); the right panel
        /// holds the detail grid. contextMenuStrip1 is attached to the goods grid here, while
        /// contextMenuStrip2 is attached to the detail grid only once a goods row is selected. The
        /// move-to-category item gets no click handler here because its dropdown items are built in
        /// RefreshMenuCallback.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dataGridViewSum = new System.Windows.Forms.DataGridView();
            this.dataGridViewCat = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemGoodsAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemGoodsModify = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCatDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemMoveToCat = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemMainCatInfoModify = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemMainCatInfoExport = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewDetail = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemStockIOAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemExchangeAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.DoUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.DoRevert = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemBookKeep = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCheckMatch = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCheckExists = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemExport = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCat)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDetail)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();

            //
            // splitContainer1
            //
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            //
            // splitContainer1.Panel1
            //
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            //
            // splitContainer1.Panel2
            //
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewDetail);
            this.splitContainer1.Size = new System.Drawing.Size(656, 279);
            this.splitContainer1.SplitterDistance = 218;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.SplitContainer1SplitterMovedCallback);

            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.dataGridViewSum, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.dataGridViewCat, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(216, 277);
            this.tableLayoutPanel1.TabIndex = 0;

            //
            // dataGridViewSum
            //
            this.dataGridViewSum.AllowUserToAddRows = false;
            this.dataGridViewSum.AllowUserToDeleteRows = false;
            this.dataGridViewSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSum.Location = new System.Drawing.Point(0, 252);
            this.dataGridViewSum.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridViewSum.Name = StringTable.Get(55614);
            this.dataGridViewSum.ReadOnly = true;
            this.dataGridViewSum.Size = new System.Drawing.Size(216, 25);
            this.dataGridViewSum.TabIndex = 5;
            this.dataGridViewSum.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.DataGridViewSumDataBindingCompleteCallback);

            //
            // dataGridViewCat
            //
            this.dataGridViewCat.AllowUserToAddRows = false;
            this.dataGridViewCat.AllowUserToDeleteRows = false;
            this.dataGridViewCat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCat.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridViewCat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewCat.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewCat.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridViewCat.Name = "dataGridViewCat";
            this.dataGridViewCat.ReadOnly = true;
            this.dataGridViewCat.Size = new System.Drawing.Size(216, 252);
            this.dataGridViewCat.TabIndex = 0;
            this.dataGridViewCat.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridViewCatCellMouseDoubleClick);
            this.dataGridViewCat.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.DataGridViewCatDataBindingCompleteCallback);
            this.dataGridViewCat.SelectionChanged += new System.EventHandler(this.DataGridViewCatSelectionChangedCallback);
            this.dataGridViewCat.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.DataGridViewCatMouseDoubleClick);

            //
            // contextMenuStrip1
            //
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemGoodsAdd,
            this.ToolStripMenuItemGoodsModify,
            this.ToolStripMenuItemCatDelete,
            this.toolStripSeparator1,
            this.ToolStripMenuItemMoveToCat,
            this.ToolStripMenuItemMainCatInfoModify,
            this.toolStripSeparator2,
            this.ToolStripMenuItemMainCatInfoExport});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(166, 148);
            //
            // ToolStripMenuItemGoodsAdd
            //
            this.ToolStripMenuItemGoodsAdd.Name = StringTable.Get(55130);
            this.ToolStripMenuItemGoodsAdd.Size = new System.Drawing.Size(165, 22);
            this.ToolStripMenuItemGoodsAdd.Text = StringTable.Get(63754);
            this.ToolStripMenuItemGoodsAdd.Click += new System.EventHandler(this.DoGoodsAddCallback);
            //
            // ToolStripMenuItemGoodsModify
            //
            this.ToolStripMenuItemGoodsModify.Name = StringTable.Get(55190);
            this.ToolStripMenuItemGoodsModify.Size = new System.Drawing.Size(165, 22);
            this.ToolStripMenuItemGoodsModify.Text = StringTable.Get(63766);
            this.ToolStripMenuItemGoodsModify.Click += new System.EventHandler(this.DoGoodsModifyCallback);
            //
            // ToolStripMenuItemCatDelete
            //
            this.ToolStripMenuItemCatDelete.Name = StringTable.Get(63778);
            this.ToolStripMenuItemCatDelete.Size = new System.Drawing.Size(165, 22);
            this.ToolStripMenuItemCatDelete.Text = StringTable.Get(63830);
            this.ToolStripMenuItemCatDelete.Click += new System.EventHandler(this.DoCatDeleteCallback);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = StringTable.Get(55314);
            this.toolStripSeparator1.Size = new System.Drawing.Size(162, 6);
            //
            // ToolStripMenuItemMoveToCat
            //
            this.ToolStripMenuItemMoveToCat.Name = StringTable.Get(55354);
            this.ToolStripMenuItemMoveToCat.Size = new System.Drawing.Size(165, 22);
            this.ToolStripMenuItemMoveToCat.Text = StringTable.Get(63842);
            //
            // ToolStripMenuItemMainCatInfoModify
            //
            this.ToolStripMenuItemMainCatInfoModify.Name = "ToolStripMenuItemMainCatInfoModify";
            this.ToolStripMenuItemMainCatInfoModify.Size = new System.Drawing.Size(165, 22);
            this.ToolStripMenuItemMainCatInfoModify.Text = "修改所选分类信息";
            this.ToolStripMenuItemMainCatInfoModify.Click += new System.EventHandler(this.DoCatRenameCallback);
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = StringTable.Get(55506);
            this.toolStripSeparator2.Size = new System.Drawing.Size(162, 6);
            //
            // ToolStripMenuItemMainCatInfoExport
            //
            this.ToolStripMenuItemMainCatInfoExport.Name = "ToolStripMenuItemMainCatInfoExport";
            this.ToolStripMenuItemMainCatInfoExport.Size = new System.Drawing.Size(165, 22);
            this.ToolStripMenuItemMainCatInfoExport.Text = "导出";
            this.ToolStripMenuItemMainCatInfoExport.Click += new System.EventHandler(this.DoExportCatCallback);

            //
            // dataGridViewDetail
            //
            this.dataGridViewDetail.AllowUserToAddRows = false;
            this.dataGridViewDetail.AllowUserToDeleteRows = false;
            this.dataGridViewDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewDetail.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewDetail.Name = "dataGridViewDetail";
            this.dataGridViewDetail.ReadOnly = true;
            this.dataGridViewDetail.Size = new System.Drawing.Size(435, 277);
            this.dataGridViewDetail.TabIndex = 0;
            this.dataGridViewDetail.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridViewDetailCellMouseDoubleClick);
            this.dataGridViewDetail.SelectionChanged += new System.EventHandler(this.DataGridViewDetailSelectionChangedCallback);

            //
            // contextMenuStrip2
            //
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemStockIOAdd,
            this.ToolStripMenuItemExchangeAdd,
            this.toolStripSeparator3,
            this.DoUpdate,
            this.DoRevert,
            this.toolStripSeparator5,
            this.ToolStripMenuItemBookKeep,
            this.toolStripSeparator6,
            this.ToolStripMenuItemExport});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(153, 176);
            //
            // ToolStripMenuItemStockIOAdd
            //
            this.ToolStripMenuItemStockIOAdd.Name = StringTable.Get(63920);
            this.ToolStripMenuItemStockIOAdd.Size = new System.Drawing.Size(152, 22);
            this.ToolStripMenuItemStockIOAdd.Text = StringTable.Get(63972);
            this.ToolStripMenuItemStockIOAdd.Click += new System.EventHandler(this.DoStockIOAddCallback);
            //
            // ToolStripMenuItemExchangeAdd
            //
            this.ToolStripMenuItemExchangeAdd.Name = StringTable.Get(63984);
            this.ToolStripMenuItemExchangeAdd.Size = new System.Drawing.Size(152, 22);
            this.ToolStripMenuItemExchangeAdd.Text = StringTable.Get(64048);
            this.ToolStripMenuItemExchangeAdd.Click += new System.EventHandler(this.DoExchangeAddCallback);
            // 
            // toolStripSeparator3
            //
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
            // 
            // DoUpdate
            //
            this.DoUpdate.Name = "DoUpdate";
            this.DoUpdate.Size = new System.Drawing.Size(152, 22);
            this.DoUpdate.Text = StringTable.Get(55884);
            this.DoUpdate.Click += new System.EventHandler(this.DoUpdateCallback);
            //
            // DoRevert
            //
            this.DoRevert.Name = "DoRevert";
            this.DoRevert.Size = new System.Drawing.Size(152, 22);
            this.DoRevert.Text = "删除所选交易";
            this.DoRevert.Click += new System.EventHandler(this.DoRevertCallback);
            //
            // toolStripSeparator5
            //
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(149, 6);
            //
            // ToolStripMenuItemBookKeep
            //
            this.ToolStripMenuItemBookKeep.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemCheckMatch,
            this.ToolStripMenuItemCheckExists});
            this.ToolStripMenuItemBookKeep.Name = "ToolStripMenuItemBookKeep";
            this.ToolStripMenuItemBookKeep.Size = new System.Drawing.Size(152, 22);
            this.ToolStripMenuItemBookKeep.Text = "核定所选入库记帐";
            //
            // ToolStripMenuItemCheckMatch
            //
            this.ToolStripMenuItemCheckMatch.Name = StringTable.Get(56046);
            this.ToolStripMenuItemCheckMatch.Size = new System.Drawing.Size(100, 22);
            this.ToolStripMenuItemCheckMatch.Text = StringTable.Get(56096);
            this.ToolStripMenuItemCheckMatch.Click += new System.EventHandler(this.DoCheckMatchCallback);
            //
            // ToolStripMenuItemCheckExists
            //
            this.ToolStripMenuItemCheckExists.Name = StringTable.Get(56104);
            this.ToolStripMenuItemCheckExists.Size = new System.Drawing.Size(100, 22);
            this.ToolStripMenuItemCheckExists.Text = StringTable.Get(56158);
            this.ToolStripMenuItemCheckExists.Click += new System.EventHandler(this.DoCheckExistsCallback);
            //
            // toolStripSeparator6
            //
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(149, 6);
            //
            // ToolStripMenuItemExport
            //
            this.ToolStripMenuItemExport.Name = "ToolStripMenuItemExport";
            this.ToolStripMenuItemExport.Size = new System.Drawing.Size(152, 22);
            this.ToolStripMenuItemExport.Text = "导出";
            this.ToolStripMenuItemExport.Click += new System.EventHandler(this.ToolStripMenuItemExportCallback);
            //
            // FormBookStockAll
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(656, 279);
            this.Controls.Add(this.splitContainer1);
            this.Name = "FormBookStockAll";
            this.Text = "FormBookStockAll";
            this.Load += new System.EventHandler(this.FormBookStockAllLoadCallback);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCat)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDetail)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Control fields assigned in InitializeComponent; they stay null until the constructor has
        /// run it.
        /// </summary>
        SplitContainer splitContainer1;
        DataGridView dataGridViewCat;
        ContextMenuStrip contextMenuStrip1;
        ToolStripMenuItem ToolStripMenuItemGoodsAdd;
        ToolStripMenuItem ToolStripMenuItemGoodsModify;
        DataGridView dataGridViewDetail;
        ToolStripMenuItem ToolStripMenuItemCatDelete;
        ContextMenuStrip contextMenuStrip2;
        ToolStripMenuItem ToolStripMenuItemStockIOAdd;
        ToolStripMenuItem ToolStripMenuItemExchangeAdd;
        ToolStripSeparator toolStripSeparator3;
        ToolStripMenuItem DoUpdate;
        ToolStripMenuItem DoRevert;
        ToolStripSeparator toolStripSeparator5;
        ToolStripMenuItem ToolStripMenuItemBookKeep;
        ToolStripMenuItem ToolStripMenuItemCheckMatch;
        ToolStripMenuItem ToolStripMenuItemCheckExists;
        ToolStripSeparator toolStripSeparator1;
        ToolStripMenuItem ToolStripMenuItemMoveToCat;
        ToolStripMenuItem ToolStripMenuItemMainCatInfoModify;
        ToolStripSeparator toolStripSeparator2;
        ToolStripMenuItem ToolStripMenuItemMainCatInfoExport;
        TableLayoutPanel tableLayoutPanel1;
        DataGridView dataGridViewSum;
        ToolStripSeparator toolStripSeparator6;
        ToolStripMenuItem ToolStripMenuItemExport;

        /// <summary>
        /// Left empty, so this form does nothing when the base class calls this hook.
        /// </summary>
        public override void ReadToShown()
        {
        }

        /// <summary>
        /// 窗体加载时初始化货品表格和汇总表格
        /// </summary>
        private void FormBookStockAllLoadCallback(object sender, EventArgs e)
        {
            // The window title is the source path followed by a suffix from the string table.
            this.Text = DatabaseUpdater.DatabaseMigrator.GetSourcePath() + StringTable.Get(63562);
            // The container is sized to the client area before the saved splitter distance is
            // applied, so that distance has room within the container's width.
            this.splitContainer1.Width = this.ClientRectangle.Width;
            this.splitContainer1.Height = this.ClientRectangle.Height;
            // The designer value of 218 is passed in as the argument, and the returned value
            // becomes the splitter position.
            this.splitContainer1.SplitterDistance = ((DatabaseAccess.SettingsStore)StartupMaintenance.AppMaintenance.Worker).GetRetryDelay(this.splitContainer1.SplitterDistance);
            this.Controls.Add(this.splitContainer1);
            FormBase.SetFullDataGridView(dataGridViewCat);
            dataGridViewCat.DataSource = DatabaseUpdater.DatabaseMigrator.Stores.GetPageSummaryBindings();

            // Every bound column is hidden first and only the listed ones are shown, so any extra
            // column the binding carries stays out of view.
            foreach (DataGridViewColumn col in dataGridViewCat.Columns)
            {
                col.Visible = false;
            }
            dataGridViewCat.Columns[StringTable.Get(16532)].Visible = true;
            dataGridViewCat.Columns[StringTable.Get(16540)].Visible = true;
            dataGridViewCat.Columns[StringTable.Get(16600)].Visible = true;
            dataGridViewCat.Columns[StringTable.Get(48862)].Visible = true;
            dataGridViewCat.Columns[StringTable.Get(61412)].Visible = true;
            dataGridViewCat.Columns[StringTable.Get(41762)].Visible = true;
            // The column for 63580 is shown and quantity-formatted only when HasRight is true;
            // otherwise it stays hidden by the loop above.
            if (DatabaseUpdater.DatabaseMigrator.BookFile.HasRight())
            {
                dataGridViewCat.Columns[StringTable.Get(63580)].Visible = true;
                FormBase.SetColumnQuanFmt(dataGridViewCat.Columns[StringTable.Get(63580)]);
            }
            dataGridViewCat.Columns[StringTable.Get(63592)].Visible = true;
            FormBase.SetColumnMoneyFmt(dataGridViewCat.Columns[StringTable.Get(63592)]);

            // Two columns get auto-filter header cells. Their SortMode is set to Programmatic
            // before the header cell is swapped in, so the filter header drives sorting rather
            // than the grid's automatic sort. The column for 49648 gets a filter here, but its
            // visibility is set in RefreshMenuCallback.
            DataGridViewColumn filterColumn = dataGridViewCat.Columns[StringTable.Get(16532)];
            filterColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
            filterColumn.HeaderCell = new DataGridViewAutoFilterColumnHeaderCell(filterColumn.HeaderCell);
            filterColumn = dataGridViewCat.Columns[StringTable.Get(49648)];
            filterColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
            filterColumn.HeaderCell = new DataGridViewAutoFilterColumnHeaderCell(filterColumn.HeaderCell);

            FormBase.SetColumnQuanFmt(dataGridViewCat.Columns[StringTable.Get(41762)]);
            FormBase.SetColumnPriceFmt(dataGridViewCat.Columns[StringTable.Get(48862)]);
            FormBase.SetColumnPriceFmt(dataGridViewCat.Columns[StringTable.Get(61412)]);

            // The summary grid shares the money column key 63592 with the goods grid. The detail
            // grid is only styled here and stays unbound until a goods row is selected.
            FormBase.SetSumDataGridView(dataGridViewSum);
            dataGridViewSum.DataSource = DatabaseUpdater.DatabaseMigrator.Stores.GetPageBindings();
            FormBase.SetColumnMoneyFmt(dataGridViewSum.Columns[StringTable.Get(63592)]);
            FormBase.SetDataGridView(dataGridViewDetail);
            // Set last, so handlers that check it ignore anything raised by the bindings above,
            // such as a DataBindingComplete from the DataSource assignments.
            loaded = true;
        }

        /// <summary>
        /// 刷新汇总表格的行显示和高度
        /// </summary>
        private void DataGridViewSumInit()
        {
            // Skips work until Load has finished configuring the grids.
            if (!loaded)
            {
                return;
            }

            int rowCount = dataGridViewSum.RowCount;
            // When CheckFlag is true, every summary row is shown and the current cell goes to row
            // 0. Otherwise only the last row is shown, and rowCount becomes 1 for the height
            // calculation.
            if (DatabaseUpdater.DatabaseMigrator.BookFile.CheckFlag())
            {
                // Binding is suspended while rows are toggled, because a bound grid refuses to
                // hide the row at the currency manager's position.
                dataGridViewSum.BindingContext[dataGridViewSum.DataSource].SuspendBinding();
                for (int i = 0; i < rowCount; i++)
                {
                    dataGridViewSum.Rows[i].Visible = true;
                }
                dataGridViewSum.BindingContext[dataGridViewSum.DataSource].ResumeBinding();
                dataGridViewSum.CurrentCell = dataGridViewSum.Rows[0].Cells[0];
            }
            else
            {
                dataGridViewSum.BindingContext[dataGridViewSum.DataSource].SuspendBinding();
                for (int i = 0; i < rowCount - 1; i++)
                {
                    dataGridViewSum.Rows[i].Visible = false;
                }
                // The current cell is moved onto the one visible row so the grid's position is not
                // left on a hidden row.
                dataGridViewSum.Rows[rowCount - 1].Visible = true;
                dataGridViewSum.BindingContext[dataGridViewSum.DataSource].ResumeBinding();
                dataGridViewSum.CurrentCell = dataGridViewSum.Rows[rowCount - 1].Cells[0];
                rowCount = 1;
            }
            // Height is the first row's height times the number of shown rows plus 3. For example,
            // 22 px rows with 3 rows shown gives 69; in the last-row-only case it gives 25.
            tableLayoutPanel1.RowStyles[1].Height = dataGridViewSum.Rows[0].Height * rowCount + 3;
        }

        /// <summary>
        /// 标记库存预警的货品
        /// </summary>
        private void MarkStockWarningRows()
        {
            // One red style object is shared by every matching row. This method only marks rows
            // and never resets them, so rows already red stay red until RefreshStockWarningFlags
            // runs.
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.ForeColor = Color.Red;
            // Each row's ID cell text is looked up in this list with List.Contains, a linear
            // search, so the cost grows with rows times list length.
            List<String> stockWarningList = DatabaseUpdater.DatabaseMigrator.StockBook.GetItemNames();
            for (int i = 0; i < this.dataGridViewCat.Rows.Count; i++)
            {
                if (stockWarningList.Contains(this.dataGridViewCat.Rows[i].Cells["ID"].Value.ToString()))
                {
                    this.dataGridViewCat.Rows[i].DefaultCellStyle = style;
                }
            }
        }

        /// <summary>
        /// 对货品的 stockwarning重新标记
        /// </summary>
        public void RefreshStockWarningFlags()
        {
            // Unlike MarkStockWarningRows, this sets every row. Rows in the warning list turn red
            // and all others black, which undoes marks for goods no longer listed.
            var style = new DataGridViewCellStyle();
            style.ForeColor = Color.Red;
            var normalStyle = new DataGridViewCellStyle();
            normalStyle.ForeColor = Color.Black;
            List<String> stockWarningList = DatabaseUpdater.DatabaseMigrator.StockBook.GetItemNames();
            for (int i = 0; i < this.dataGridViewCat.Rows.Count; i++)
            {
                if (stockWarningList.Contains(this.dataGridViewCat.Rows[i].Cells["ID"].Value.ToString()))
                {
                    this.dataGridViewCat.Rows[i].DefaultCellStyle = style;
                }
                else
                {
                    this.dataGridViewCat.Rows[i].DefaultCellStyle = normalStyle;
                }
            }
        }

        /// <summary>
        /// 单个物品标记货品表格中的货品
        /// </summary>
        /// <param name="goodsID">商品ID</param>
        public void SetStockWarningFlag(string goodsID)
        {
            // Stops at the first row whose ID cell text equals goodsID by ordinal string
            // comparison, so only one row is marked even if IDs repeat.
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.ForeColor = Color.Red;
            for (int i = 0; i < this.dataGridViewCat.Rows.Count; i++)
            {
                if (this.dataGridViewCat.Rows[i].Cells["ID"].Value.ToString() == goodsID)
                {
                    this.dataGridViewCat.Rows[i].DefaultCellStyle = style;
                    return;
                }
            }
        }

        /// <summary>
        /// 单个物品标记清空货品表格中的货品
        /// </summary>
        /// <param name="goodsID">商品ID</param>
        public void ClearStockWarningFlag(string goodsID)
        {
            // Mirrors SetStockWarningFlag but restores black text on the first matching row only.
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.ForeColor = Color.Black;
            for (int i = 0; i < this.dataGridViewCat.Rows.Count; i++)
            {
                if (this.dataGridViewCat.Rows[i].Cells["ID"].Value.ToString() == goodsID)
                {
                    this.dataGridViewCat.Rows[i].DefaultCellStyle = style;
                    return;
                }
            }
        }

        /// <summary>
        /// 刷新菜单
        /// </summary>
        private void RefreshMenuCallback()
        {
            // Skips work until Load has finished, since the category column lookup depends on the
            // configured grid.
            if (!loaded)
            {
                return;
            }

            // CheckFlag switches category features together: the category column, the
            // move-to-category menu and the modify-category item are shown or hidden as a set.
            if (DatabaseUpdater.DatabaseMigrator.BookFile.CheckFlag())
            {
                dataGridViewCat.Columns[StringTable.Get(49648)].Visible = true;
                this.ToolStripMenuItemMoveToCat.Visible = true;
                this.ToolStripMenuItemMainCatInfoModify.Visible = true;
                List<string> cats = DatabaseUpdater.DatabaseMigrator.Stores.GetPageTitles();
                // The dropdown is cleared before rebuilding from GetPageTitles, so repeated calls
                // do not pile up duplicate items. Each item's text is the category name, which
                // MoveToCatMenuItemCallback reads back through sender.ToString().
                this.ToolStripMenuItemMoveToCat.DropDownItems.Clear();
                foreach (string cat in cats)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(cat);
                    item.Click += new EventHandler(this.MoveToCatMenuItemCallback);
                    this.ToolStripMenuItemMoveToCat.DropDownItems.Add(item);
                }
            }
            else
            {
                dataGridViewCat.Columns[StringTable.Get(49648)].Visible = false;
                this.ToolStripMenuItemMoveToCat.Visible = false;
                this.ToolStripMenuItemMainCatInfoModify.Visible = false;
            }
        }

        /// <summary>
        /// 新增货品的回调
        /// </summary>
        private void DoGoodsAddCallback(object sender, EventArgs e)
        {
            // Each pass creates a new ID and a new dialog. When the dialog reports Acted, the
            // goods grid is asked to select the new ID. The loop repeats while the last dialog
            // reports Again, and the final dialog is disposed after the loop.
            FormGoodsInfo dlg = null;
            do
            {
                // A fresh Guid per pass gives each added goods its own key before the dialog
                // opens.
                string goodsID = Guid.NewGuid().ToString();
                dlg = new FormGoodsInfo(OpType.OT_ADD, goodsID);
                dlg.ShowDialog();
                if (dlg.Acted)
                {
                    FormChild.DoFundaSelectWithID(dataGridViewCat, goodsID);
                }
            }
            while (dlg.Again);
            dlg.Dispose();
        }

        /// <summary>
        /// 修改所选货品的回调
        /// </summary>
        private void DoGoodsModifyCallback(object sender, EventArgs e)
        {
            // An empty grid returns early. Otherwise the first selected row's ID is handed to the
            // dialog in update mode.
            if (dataGridViewCat.Rows.Count == 0)
            {
                return;
            }

            string gID = dataGridViewCat.SelectedRows[0].Cells["ID"].Value.ToString();
            FormGoodsInfo dlg = new FormGoodsInfo(OpType.OT_UP, gID);
            dlg.ShowDialog();
            dlg.Dispose();
        }

        /// <summary>
        /// 双击货品表格项的回调
        /// </summary>
        private void DataGridViewCatCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex is -1 for a header double-click, so only double-clicks on data rows open
            // the modify dialog.
            if (e.RowIndex >= 0 && dataGridViewCat.Rows.Count != 0)
            {
                DoGoodsModifyCallback(null, null);
            }
        }

        /// <summary>
        /// 移动分割线后保存位置并调整详细列表的列宽
        /// </summary>
        private void SplitContainer1SplitterMovedCallback(object sender, SplitterEventArgs e)
        {
            // Until loaded is set, splitter moves are not saved, including the one caused by
            // assigning SplitterDistance in Load.
            if (!loaded)
            {
                return;
            }

            // The new distance is written into the settings dictionary under the key from 63604,
            // then Save persists it.
            Dictionary<string, string> settings = ((Configuration.ConfigDictionaryProvider)StartupMaintenance.AppMaintenance.Worker).GetValues();
            settings[StringTable.Get(63604)] = splitContainer1.SplitterDistance.ToString();
            ((Configuration.ConfigDictionaryProvider)StartupMaintenance.AppMaintenance.Worker).Save();

            // Counts the detail grid's currently visible columns so the widths fit the right
            // panel's new width.
            int visibleColumns = 0;
            foreach (DataGridViewColumn col in dataGridViewDetail.Columns)
            {
                if (col.Visible)
                {
                    visibleColumns++;
                }
            }
            SetDetailGridColumnWidth(splitContainer1.Panel2.Width, visibleColumns);
        }

        /// <summary>
        /// 单击侧栏物品的回调，在右侧列表加载选择
        /// </summary>
        private void DataGridViewCatSelectionChangedCallback(object sender, EventArgs e)
        {
            // With no selected goods row, the detail grid keeps whatever it last showed.
            if (dataGridViewCat.SelectedRows.Count == 0)
            {
                return;
            }

            string gID = dataGridViewCat.SelectedRows[0].Cells["ID"].Value.ToString();
            // If the binding for this ID has no DataSource, the method returns and the detail grid
            // stays on the previously shown goods.
            if (((BindingSource)((Calculation.AppDataService)DatabaseUpdater.DatabaseMigrator.StockBook).GetBindingFor(gID)).DataSource == null)
            {
                return;
            }

            // These flags bracket the rebinding so the detail selection handler ignores the events
            // it raises.
            initializing = true;
            dataGridViewDetail.DataSource = DatabaseUpdater.DatabaseMigrator.StockBook.GetBindingFor(gID);
            initializing = false;
            // The detail context menu is attached only here, so it is unavailable until some goods
            // row has been selected.
            dataGridViewDetail.ContextMenuStrip = contextMenuStrip2;

            foreach (DataGridViewColumn col in dataGridViewDetail.Columns)
            {
                col.Visible = false;
            }
            dataGridViewDetail.Columns[StringTable.Get(14154)].Visible = true;
            dataGridViewDetail.Columns[StringTable.Get(41682)].Visible = true;
            dataGridViewDetail.Columns[StringTable.Get(20656)].Visible = true;
            dataGridViewDetail.Columns[StringTable.Get(41318)].Visible = true;
            dataGridViewDetail.Columns[StringTable.Get(41806)].Visible = true;
            dataGridViewDetail.Columns[StringTable.Get(41818)].Visible = true;
            dataGridViewDetail.Columns[StringTable.Get(16660)].Visible = true;
            dataGridViewDetail.Columns[StringTable.Get(41886)].Visible = true;
            dataGridViewDetail.Columns[StringTable.Get(41762)].Visible = true;
            dataGridViewDetail.Columns[StringTable.Get(16548)].Visible = true;
            // This must equal the number of columns made visible just above, and 2 more when
            // HasRight adds its columns (10 or 12). If the list is edited, keep the count in step
            // or the column widths will be off.
            int visibleColumns = 10;
            if (DatabaseUpdater.DatabaseMigrator.BookFile.HasRight())
            {
                dataGridViewDetail.Columns[StringTable.Get(41794)].Visible = true;
                dataGridViewDetail.Columns[StringTable.Get(63580)].Visible = true;
                visibleColumns += 2;
                FormBase.SetColumnQuanFmt(dataGridViewDetail.Columns[StringTable.Get(63580)]);
            }
            FormBase.SetColumnPriceFmt(dataGridViewDetail.Columns[StringTable.Get(41886)]);
            FormBase.SetColumnMoneyFmt(dataGridViewDetail.Columns[StringTable.Get(16660)]);
            FormBase.SetColumnQuanFmt(dataGridViewDetail.Columns[StringTable.Get(41806)]);
            FormBase.SetColumnQuanFmt(dataGridViewDetail.Columns[StringTable.Get(41818)]);
            FormBase.SetColumnQuanFmt(dataGridViewDetail.Columns[StringTable.Get(41762)]);
            SetDetailGridColumnWidth(splitContainer1.Panel2.Width, visibleColumns);
            // The add and update handlers also call DoDetailSelectWithGivenFunda with the goods ID
            // after their dialogs act.
            DoDetailSelectWithGivenFunda(gID);
        }

        /// <summary>
        /// 详细列表选择变化的回调
        /// </summary>
        private void DataGridViewDetailSelectionChangedCallback(object sender, EventArgs e)
        {
            // Ignores selection changes before Load finishes and while the grid is being rebound.
            if (!loaded || initializing)
            {
                return;
            }

            if (dataGridViewDetail.Rows.Count == 0 || dataGridViewDetail.SelectedRows.Count == 0)
            {
                return;
            }

            // The selected detail row index is passed to SetDetailSelection together with the
            // selected goods ID.
            string gID = dataGridViewCat.SelectedRows[0].Cells["ID"].Value.ToString();
            int row = dataGridViewDetail.SelectedRows[0].Index;
            SetDetailSelection(gID, row);
        }

        /// <summary>
        /// 删除所选货品的回调
        /// </summary>
        private void DoCatDeleteCallback(object sender, EventArgs e)
        {
            if (dataGridViewCat.Rows.Count == 0)
            {
                return;
            }

            // Builds a description from title, spec and unit placed between string-table pieces,
            // for the confirmation box. Cancel aborts; OK deletes the page by ID and rebuilds the
            // category menu.
            string title = dataGridViewCat.SelectedRows[0].Cells[StringTable.Get(16532)].Value.ToString();
            string spec = dataGridViewCat.SelectedRows[0].Cells[StringTable.Get(16540)].Value.ToString();
            string unit = dataGridViewCat.SelectedRows[0].Cells[StringTable.Get(16600)].Value.ToString();
            string goodsInfo = string.Concat(new string[] { StringTable.Get(63630), title, StringTable.Get(63644), spec, StringTable.Get(63656), unit, StringTable.Get(22332) });
            if (MessageBox.Show(StringTable.Get(53794) + goodsInfo + StringTable.Get(53820), StringTable.Get(52256), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }

            string gID = dataGridViewCat.SelectedRows[0].Cells["ID"].Value.ToString();
            DatabaseUpdater.DatabaseMigrator.Stores.DeletePage(gID);
            RefreshMenuCallback();
        }

        /// <summary>
        /// 单击新增出入库单菜单项发生
        /// </summary>
        private void DoStockIOAddCallback(object sender, EventArgs e)
        {
            // The new record name is a string-table prefix plus a Guid. DoUpdateCallback and
            // DoRevertCallback later pick their branch by which prefix the name starts with, so
            // this prefix decides how the record is edited or removed.
            string stockFunda = StringTable.Get(41774) + Guid.NewGuid().ToString();
            string gID = dataGridViewCat.SelectedRows[0].Cells["ID"].Value.ToString();
            FormStockIO fio4new = new FormStockIO(OpType.OT_ADD, stockFunda, gID);
            fio4new.ShowDialog();
            if (fio4new.Acted)
            {
                DoDetailSelectWithGivenFunda(gID);
            }
        }

        /// <summary>
        /// 单击新增调换菜单项发生
        /// </summary>
        private void DoExchangeAddCallback(object sender, EventArgs e)
        {
            string title = dataGridViewCat.SelectedRows[0].Cells[StringTable.Get(16532)].Value.ToString();
            string spec = dataGridViewCat.SelectedRows[0].Cells[StringTable.Get(16540)].Value.ToString();
            // An exchange needs at least two pages sharing this title and spec. With fewer, a
            // message is shown and no dialog opens.
            if (DatabaseUpdater.DatabaseMigrator.Stores.GetPagesByRange(title, spec).Count < 2)
            {
                MessageBox.Show(StringTable.Get(63672), StringTable.Get(41568));
                return;
            }

            // Uses the same prefix that DoUpdateCallback and DoRevertCallback test for exchange
            // records.
            string exchangeFunda = StringTable.Get(63722) + Guid.NewGuid().ToString();
            string gID = dataGridViewCat.SelectedRows[0].Cells["ID"].Value.ToString();
            FormStockExchange fse = new FormStockExchange(OpType.OT_ADD, exchangeFunda, gID);
            fse.ShowDialog();
            if (fse.Acted)
            {
                DoDetailSelectWithGivenFunda(gID);
            }
            fse.Dispose();
        }

        /// <summary>
        /// 修改所选交易的回调
        /// </summary>
        private void DoUpdateCallback(object sender, EventArgs e)
        {
            if (dataGridViewDetail.Rows.Count == 0)
            {
                return;
            }

            string gID = dataGridViewCat.SelectedRows[0].Cells["ID"].Value.ToString();
            // The record name is read from the detail row's column for 41220.
            string funda = dataGridViewDetail.SelectedRows[0].Cells[StringTable.Get(41220)].Value.ToString();
            // IndexOf(...) == 0 means the name starts with that prefix. Prefixes are tested in
            // order and the first match wins. A name matching none opens no dialog but still falls
            // through to the reselect at the end.
            if (funda.IndexOf(StringTable.Get(41774)) == 0)
            {
                FormStockIO fio = new FormStockIO(OpType.OT_UP, funda, gID);
                fio.ShowDialog();
                if (!fio.Acted)
                {
                    return;
                }
            }
            else if (funda.IndexOf(StringTable.Get(54088)) == 0)
            {
                // The ledger record's column for 22346 picks between the revert dialog and the
                // credit dialog. bool.Parse needs the stored text to read True or False, ignoring
                // case.
                DataRow record = (DataRow)((CreditLedger.LedgerService)DatabaseUpdater.DatabaseMigrator.FlowLedger).ReadRecordByName(funda);
                if (bool.Parse(record[StringTable.Get(22346)].ToString()))
                {
                    FormFlowCreditRevert revert = new FormFlowCreditRevert(OpType.OT_UP, funda);
                    revert.ShowDialog();
                    if (!revert.Acted)
                    {
                        return;
                    }
                    // Once the dialog has acted, GenerateBill decides whether a bill is shown,
                    // using the dialog's print and email choices.
                    if (revert.GenerateBill())
                    {
                        FormChild.ShowBill(funda, revert.PrintBill(), revert.EmailBill(), true);
                    }
                }
                else
                {
                    // The credit dialog is opened in update mode with an empty string and
                    // CreditType.CREDIT_UNKNOWN.
                    FormFlowCredit credit = new FormFlowCredit(OpType.OT_UP, funda, "", CreditType.CREDIT_UNKNOWN);
                    credit.ShowDialog();
                    if (!credit.Acted)
                    {
                        return;
                    }
                    if (credit.GenerateBill())
                    {
                        FormChild.ShowBill(funda, credit.PrintBill(), credit.EmailBill(), true);
                    }
                }
            }
            else if (funda.IndexOf(StringTable.Get(21024)) == 0)
            {
                FormFlowCreditRevert revert = new FormFlowCreditRevert(OpType.OT_UP, funda);
                revert.ShowDialog();
                if (!revert.Acted)
                {
                    return;
                }
                if (revert.GenerateBill())
                {
                    FormChild.ShowBill(funda, revert.PrintBill(), revert.EmailBill(), true);
                }
            }
            else if (funda.IndexOf(StringTable.Get(63722)) == 0)
            {
                FormStockExchange fse = new FormStockExchange(OpType.OT_UP, funda, gID);
                fse.ShowDialog();
                if (!fse.Acted)
                {
                    return;
                }
            }
            // Reached only when the chosen dialog acted or no prefix matched; every cancelled
            // dialog returns before this.
            DoDetailSelectWithGivenFunda(gID);
        }

        /// <summary>
        /// 删除所选交易的回调
        /// </summary>
        private void DoRevertCallback(object sender, EventArgs e)
        {
            if (dataGridViewDetail.Rows.Count == 0)
            {
                return;
            }

            // The confirmation text lists "header, separator, formatted value, separator" for each
            // visible cell whose value is neither DBNull nor empty text.
            DataGridViewRow row = dataGridViewDetail.SelectedRows[0];
            string info = "";
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (!cell.Visible || cell.Value == DBNull.Value || cell.Value.ToString().Length <= 0)
                {
                    continue;
                }
                info = info + cell.DataGridView.Columns[cell.ColumnIndex].HeaderText + StringTable.Get(54126);
                info = info + cell.FormattedValue.ToString() + StringTable.Get(54136);
            }
            if (MessageBox.Show(StringTable.Get(54144) + info, StringTable.Get(52256), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }

            string funda = row.Cells[StringTable.Get(41220)].Value.ToString();
            string gID = dataGridViewCat.SelectedRows[0].Cells["ID"].Value.ToString();
            Calculation.AppDataService dataService = (Calculation.AppDataService)DatabaseUpdater.DatabaseMigrator.StockBook;
            // Stock in/out records need a second confirmation. Then LoadCountsRange runs for the
            // record and goods, and the goods ID is passed to ImportNames.
            if (funda.IndexOf(StringTable.Get(41774)) == 0)
            {
                if (MessageBox.Show(StringTable.Get(54232), StringTable.Get(54356), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
                dataService.LoadCountsRange(funda, gID);
                dataService.ImportNames(new List<string> { gID });
            }
            else if (funda.IndexOf(StringTable.Get(54088)) == 0 || funda.IndexOf(StringTable.Get(21024)) == 0)
            {
                MessageBox.Show(StringTable.Get(54368), StringTable.Get(54482));
            }
            else if (funda.IndexOf(StringTable.Get(63722)) == 0)
            {
                // For an exchange, the other goods ID is read from the column for 41354. After
                // confirmation, RemoveEntry drops the record and both IDs are passed to
                // ImportNames.
                string otherID = row.Cells[StringTable.Get(41354)].Value.ToString();
                if (MessageBox.Show(StringTable.Get(54506), StringTable.Get(54356), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
                dataService.RemoveEntry(funda);
                dataService.ImportNames(new List<string> { gID, otherID });
            }
        }

        /// <summary>
        /// 核对所选交易的回调
        /// </summary>
        private void DoCheckMatchCallback(object sender, EventArgs e)
        {
            // Fewer than two detail rows returns silently without checking.
            if (dataGridViewDetail.Rows.Count < 2)
            {
                return;
            }

            string funda = dataGridViewDetail.SelectedRows[0].Cells[StringTable.Get(41220)].Value.ToString();
            string gID = dataGridViewCat.SelectedRows[0].Cells["ID"].Value.ToString();
            DatabaseUpdater.DatabaseMigrator.StockBook.CheckMatch(funda, gID);
        }

        /// <summary>
        /// 核定所选交易是否存在的回调
        /// </summary>
        private void DoCheckExistsCallback(object sender, EventArgs e)
        {
            // Same two-row minimum as the match check; fewer returns silently.
            if (dataGridViewDetail.Rows.Count < 2)
            {
                return;
            }

            string funda = dataGridViewDetail.SelectedRows[0].Cells[StringTable.Get(41220)].Value.ToString();
            string gID = dataGridViewCat.SelectedRows[0].Cells["ID"].Value.ToString();
            DatabaseUpdater.DatabaseMigrator.StockBook.CheckExists(funda, gID);
        }

        /// <summary>
        /// 双击详细列表表格项的回调
        /// </summary>
        private void DataGridViewDetailCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Excludes header double-clicks (RowIndex -1) before opening the edit path in
            // DoUpdateCallback.
            if (e.RowIndex >= 0 && dataGridViewDetail.Rows.Count != 0)
            {
                DoUpdateCallback(null, null);
            }
        }

        /// <summary>
        /// 双击货品表格空白处新增货品
        /// </summary>
        private void DataGridViewCatMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Adds the header height and every row's height to find where the last row ends. A
            // double-click below that point adds goods. For example, a 23 px header plus three 22
            // px rows gives 89, so a click at Y 120 adds goods.
            int rowsBottom = dataGridViewCat.ColumnHeadersHeight;
            for (int i = 0; i < dataGridViewCat.RowCount; i++)
            {
                rowsBottom += dataGridViewCat.Rows[i].Height;
            }
            if (e.Y > rowsBottom)
            {
                DoGoodsAddCallback(null, null);
            }
        }

        /// <summary>
        /// Reruns the goods selection handler to rebind and reformat the detail grid. That handler
        /// never reads its arguments, so null is passed.
        /// </summary>
        public void RefreshDetailGridColumns()
        {
            DataGridViewCatSelectionChangedCallback(null, null);
        }

        /// <summary>
        /// 将所选货品移入菜单项对应的分类
        /// </summary>
        private void MoveToCatMenuItemCallback(object sender, EventArgs e)
        {
            if (dataGridViewCat.Rows.Count == 0)
            {
                return;
            }

            DataGridViewRow row = dataGridViewCat.SelectedRows[0];
            // The row's current category is compared with the clicked item's text, and moving to
            // the same category does nothing.
            string currentCat = row.Cells[StringTable.Get(49648)].Value.ToString();
            string newCat = sender.ToString();
            if (currentCat == newCat)
            {
                return;
            }

            // The update dictionary carries the ID, the new category, and title, spec and unit
            // copied unchanged from the row, then goes to UpdatePage before the category menu is
            // rebuilt.
            Dictionary<string, string> goods = new Dictionary<string, string>();
            goods["ID"] = row.Cells["ID"].Value.ToString();
            goods[StringTable.Get(49648)] = newCat;
            goods[StringTable.Get(16532)] = row.Cells[StringTable.Get(16532)].Value.ToString();
            goods[StringTable.Get(16540)] = row.Cells[StringTable.Get(16540)].Value.ToString();
            goods[StringTable.Get(16600)] = row.Cells[StringTable.Get(16600)].Value.ToString();
            DatabaseUpdater.DatabaseMigrator.Stores.UpdatePage(goods);
            RefreshMenuCallback();
        }

        /// <summary>
        /// 修改分类的回调
        /// </summary>
        private void DoCatRenameCallback(object sender, EventArgs e)
        {
            if (dataGridViewCat.Rows.Count == 0)
            {
                return;
            }

            // The dialog receives the selected row's category. The menu is rebuilt after it
            // closes, whatever the dialog's outcome.
            FormCatRename dlgrename = new FormCatRename(dataGridViewCat.SelectedRows[0].Cells[StringTable.Get(49648)].Value.ToString());
            dlgrename.ShowDialog();
            RefreshMenuCallback();
        }

        /// <summary>
        /// 导出分类的回调
        /// </summary>
        private void DoExportCatCallback(object sender, EventArgs e)
        {
            // The goods grid itself is handed to the export dialog.
            new FormExportFundaGoods(dataGridViewCat).ShowDialog();
        }

        /// <summary>
        /// 绑定数据完成后的回调
        /// </summary>
        private void DataGridViewCatDataBindingCompleteCallback(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // On each completed binding of the goods grid, warning rows are re-marked and then the
            // category menu is rebuilt.
            MarkStockWarningRows();
            RefreshMenuCallback();
        }

        /// <summary>
        /// 汇总表格绑定数据完成后的回调
        /// </summary>
        private void DataGridViewSumDataBindingCompleteCallback(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Reapplies the CheckFlag-dependent row visibility and height whenever the summary
            // grid's binding completes.
            DataGridViewSumInit();
        }

        /// <summary>
        /// 刷新货品范围的UI
        /// </summary>
        public void RefreshCatUI()
        {
            // Lets other code reapply the summary row layout and the category menu; both steps
            // return early until Load has finished.
            DataGridViewSumInit();
            RefreshMenuCallback();
        }

        /// <summary>
        /// 导出当前窗口数据
        /// </summary>
        private void ToolStripMenuItemExportCallback(object sender, EventArgs e)
        {
            // With no detail rows there is nothing to export. Otherwise the export dialog gets the
            // detail grid and the same title, spec and unit description built for the delete
            // confirmation.
            if (dataGridViewDetail.Rows.Count == 0)
            {
                return;
            }

            string title = dataGridViewCat.SelectedRows[0].Cells[StringTable.Get(16532)].Value.ToString();
            string spec = dataGridViewCat.SelectedRows[0].Cells[StringTable.Get(16540)].Value.ToString();
            string unit = dataGridViewCat.SelectedRows[0].Cells[StringTable.Get(16600)].Value.ToString();
            string stockfunda = string.Concat(new string[] { StringTable.Get(63630), title, StringTable.Get(63644), spec, StringTable.Get(63656), unit, StringTable.Get(22332) });
            new FormExportStock(dataGridViewDetail, stockfunda).ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container holding the context menus, then lets the base form dispose
            // its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
