/*
 * Shows three grids in one WinForms window: dgvFunda lists items bound from
 * DatabaseMigrator.Stores, dgvSum shows that store's category bindings beneath it, and dgvDetail
 * shows the running records that DatabaseMigrator.FeeBook binds for the selected dgvFunda row.
 * Selecting a dgvFunda row rebinds dgvDetail. After each rebind, add or edit, the funda id goes to
 * DoDetailSelectWithGivenFunda, while user selections in dgvDetail go to SetDetailSelection.
 * Context menus open FormFeeClass or FormFeeRunning dialogs, delete, reorder, change category and
 * export. The loaded and isRebinding flags gate the handlers, and the static helpers at the end
 * each cast object arguments and forward one call.
 */
using System;
using System.Collections.Generic;
using StringTable = Resources.StringTable;
using DatabaseMigrator = DatabaseUpdater.DatabaseMigrator;

namespace IxneRen
{
    // 帐户资金记录相关的集体操作
    public class FormBookFeeAll : FormChildCat
    {
        /// <summary>
        /// Set only around the dgvDetail rebind in DgvFunda_SelectionChanged. While it is set,
        /// DgvDetail_SelectionChanged ignores the selection changes the grid raises as its data
        /// source is replaced, so they never reach SetDetailSelection.
        /// </summary>
        private bool isRebinding;

        /// <summary>
        /// Owns the two context menus, which are created with it in InitializeComponent, and is
        /// disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Right-hand grid of running records. Its data source is replaced each time the dgvFunda
        /// selection changes, and its columns are hidden and re-shown on every DataBindingComplete.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvDetail;
        private System.Windows.Forms.ToolStripMenuItem menuEditRunning;
        private System.Windows.Forms.ToolStripMenuItem menuAddRunning;
        private System.Windows.Forms.ToolStripMenuItem menuDeleteRunning;
        /// <summary>
        /// Together with menuMoveDown this sits in the menuOrder submenu rather than directly on
        /// contextMenuDetail.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuMoveUp;
        private System.Windows.Forms.ToolStripSeparator separatorDetail1;
        private System.Windows.Forms.ToolStripMenuItem menuOrder;
        private System.Windows.Forms.ToolStripMenuItem menuMoveDown;
        /// <summary>
        /// Not attached to dgvDetail in InitializeComponent. DgvDetail_DataBindingComplete assigns
        /// it, so the detail grid has no context menu until it has been bound once.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuDetail;
        /// <summary>
        /// Holds dgvFunda in row 0, sized at 100 percent, and dgvSum in row 1, whose absolute
        /// height RefreshSumGrid recalculates from the visible summary rows.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutLeft;
        /// <summary>
        /// Left-hand list. The cells of its first selected row supply the ids and codes used by
        /// every dialog, delete, export and category change in this form.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvFunda;
        private System.Windows.Forms.ContextMenuStrip contextMenuFunda;
        private System.Windows.Forms.ToolStripMenuItem menuAddFunda;
        private System.Windows.Forms.ToolStripMenuItem menuEditFunda;
        private System.Windows.Forms.ToolStripMenuItem menuDeleteFunda;
        /// <summary>
        /// Summary grid beneath dgvFunda. RefreshSumGrid shows all its rows or only the last one,
        /// depending on permission.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvSum;
        /// <summary>
        /// Panel1 holds tableLayoutLeft and Panel2 holds dgvDetail. Its splitter position is
        /// restored in Load and saved after each move.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.ToolStripSeparator separatorFunda1;
        /// <summary>
        /// Its drop-down items are rebuilt from the store's category names by RefreshCatMenu. It
        /// has no Click handler of its own.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuChangeCat;
        /// <summary>
        /// Shown or hidden together with menuChangeCat and the category column by RefreshCatMenu.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuRenameCat;
        private System.Windows.Forms.ToolStripSeparator separatorFunda2;
        private System.Windows.Forms.ToolStripMenuItem menuExportFunda;
        private System.Windows.Forms.ToolStripSeparator separatorDetail2;
        private System.Windows.Forms.ToolStripMenuItem menuExportDetail;

        /// <summary>
        /// Only builds and wires the controls. No data is bound until FormBookFeeAll_Load runs.
        /// </summary>
        public FormBookFeeAll()
        {
            InitializeComponent();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ReadToShown()
        {
        }

        /// <summary>
        /// Runs on the Load event. It sets the title, sizes splitContainer to the client area,
        /// restores the splitter, binds dgvFunda and dgvSum, and only then sets loaded, so handlers
        /// guarded by loaded ignore the events raised while the grids are first bound.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FormBookFeeAll_Load(object sender, EventArgs e)
        {
            // The title is the string returned by GetSession (DatabaseMigrator.GetSourcePath)
            // followed by StringTable entry 56354.
            SetControlText(this, ConcatStrings(GetSession(), StringTable.GetString(56354)));
            SetControlWidth(splitContainer, GetClientRectangle(this).Width);
            SetControlHeight(splitContainer, GetClientRectangle(this).Height);
            // GetPanelOffset reads GetCacheLimit from the Worker settings.
            // SplitContainer_SplitterMoved writes that value through SetPanelWidth, so the
            // splitter reopens where it was last left.
            SetSplitterDistance(splitContainer, GetPanelOffset(StartupMaintenance.AppMaintenance.Worker));
            AddControl(GetControls(this), splitContainer);

            SetFullGrid(dgvFunda);
            // dgvFunda is bound to the store's GetNewsItemBindings. The columns hidden below must
            // exist in that source, because a missing name makes the lookup return null and the
            // Visible setter then fails.
            SetDataSource(dgvFunda, GetCatDataSource(DatabaseMigrator.Stores));
            SetColumnVisible(GetColumnByName(GetColumns(dgvFunda), StringTable.GetString(12384)), false);
            SetColumnVisible(GetColumnByName(GetColumns(dgvFunda), StringTable.GetString(56370)), false);
            // Column 50128 gets the money format in both dgvFunda and dgvSum.
            SetColumnMoneyFormat(GetColumnByName(GetColumns(dgvFunda), StringTable.GetString(50128)));

            SetSumGrid(dgvSum);
            // dgvSum is bound to the store's GetNewsCategoryBindings. Its DataBindingComplete
            // handler calls RefreshSumGrid, which returns early until loaded is set.
            SetDataSource(dgvSum, GetCatList(DatabaseMigrator.Stores));
            SetColumnMoneyFormat(GetColumnByName(GetColumns(dgvSum), StringTable.GetString(50128)));

            // dgvDetail only gets default styling here. It has no data source until a dgvFunda row
            // is selected.
            SetGridDefaults(dgvDetail);
            // Set last, because RefreshSumGrid, RefreshCatMenu, SplitContainer_SplitterMoved and
            // DgvDetail_SelectionChanged all return early while this is false.
            loaded = true;
        }

        /// <summary>
        /// Saves the splitter distance to the Worker settings, then resizes the detail columns to
        /// Panel2's new width.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SplitContainer_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            // Moves reported before Load finishes are ignored, so the saved value is only
            // overwritten by positions set after setup.
            if (!loaded)
            {
                return;
            }
            SetPanelWidth(StartupMaintenance.AppMaintenance.Worker, GetSplitterDistance(splitContainer));
            // Passes Panel2's width and 7 to SetDetailGridColumnWidth.
            // DgvDetail_DataBindingComplete calls it with 5.
            SetDetailGridColumnWidth(GetSplitterPanelWidth(GetPanel2(splitContainer)), 7);
        }

        // [27]在弹出框中添加新帐号
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddFunda_Click(object sender, EventArgs e)
        {
            // Repeats the add dialog for as long as the dialog reports Again. Each pass makes a
            // fresh GUID string as the id, so each item added in one sequence gets its own id.
            FormFeeClass form = null;
            do
            {
                Guid guid = NewGuid();
                string id = guid.ToString();
                form = new FormFeeClass(OpType.OT_ADD, id);
                ShowDialog2(form);
                // The new row is selected in dgvFunda by that id only when the dialog reports
                // Acted. A pass without Acted selects nothing, but it still loops if Again is set.
                if (IsDialogActed(form))
                {
                    SelectFundaById(dgvFunda, id);
                }
            }
            while (IsDialogAgain(form));
            // Disposes the form from the last pass once the loop ends.
            DisposeComponent(form);
        }

        // [40]编辑选中事项
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EditFunda_Click(object sender, EventArgs e)
        {
            // An empty grid has nothing to edit. Otherwise the first selected row supplies the id.
            if (GetRowCollectionCount(GetRows(dgvFunda)) == 0)
            {
                return;
            }
            // The id comes from the column keyed by StringTable entry 12384. Load hides that
            // column, and the other handlers read it as the funda id.
            string id = GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(dgvFunda), 0)), StringTable.GetString(12384))).ToString();

            // Opens FormFeeClass in update mode with that id. The dialog's result is not
            // inspected.
            FormFeeClass form = new FormFeeClass(OpType.OT_UP, id);
            ShowDialog2(form);
            DisposeComponent(form);
        }

        /// <summary>
        /// Asks for confirmation, showing the code column (16532) between two message strings, then
        /// removes the item from the store by id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DeleteFunda_Click(object sender, EventArgs e)
        {
            if (GetRowCollectionCount(GetRows(dgvFunda)) == 0)
            {
                return;
            }
            string code = GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(dgvFunda), 0)), StringTable.GetString(16532))).ToString();
            // Cancel aborts. Any other result continues to the removal.
            if (ShowMessage(ConcatThree(StringTable.GetString(53794), code, StringTable.GetString(53820)), StringTable.GetString(52256), System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            string id = GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(dgvFunda), 0)), StringTable.GetString(12384))).ToString();
            // TryRenameCat forwards to StoreHub.RemoveItem with the id. Its bool result is not
            // used here.
            TryRenameCat(DatabaseMigrator.Stores, id);
        }

        /// <summary>
        /// Opens the edit dialog for double-clicks on data rows. A row index below 0 means the
        /// column header, which is skipped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DgvFunda_CellMouseDoubleClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            if (GetMouseRowIndex(e) < 0)
            {
                return;
            }
            if (GetRowCollectionCount(GetRows(dgvFunda)) == 0)
            {
                return;
            }
            // Calls EditFunda_Click with a null sender and null args. That handler does not read
            // either of them.
            EditFunda_Click(null, null);
        }

        /// <summary>
        /// Opens the add dialog when a double-click lands below the last row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DgvFunda_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Sums the header height and every row's height to find where the rows end. For
            // example, a 23-pixel header and three 22-pixel rows give 89, so a double-click at Y =
            // 120 adds an item while one at Y = 60 returns.
            int height = GetColumnHeadersHeight(dgvFunda);
            for (int i = 0; i < GetRowCount(dgvFunda); i++)
            {
                height += GetRowHeight(GetRowAt(GetRows(dgvFunda), i));
            }
            // Clicks on the header or on any row fall inside the sum and are left to
            // DgvFunda_CellMouseDoubleClick, so a double-click on a row does not open both
            // dialogs.
            if (GetMouseY(e) <= height)
            {
                return;
            }
            // 点击在行空白处
            AddFunda_Click(null, null);
        }

        /// <summary>
        /// Rebinds dgvDetail to the FeeBook binding for the newly selected funda id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DgvFunda_SelectionChanged(object sender, EventArgs e)
        {
            // With no selected row there is no id to look up, so dgvDetail keeps its current
            // binding.
            if (GetBaseCollectionCount(GetSelectedRows(dgvFunda)) == 0)
            {
                return;
            }
            string id = GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(dgvFunda), 0)), StringTable.GetString(12384))).ToString();
            // GetBinding is called twice: first to check that the returned BindingSource has a
            // DataSource, then again to bind. A binding whose DataSource is null leaves dgvDetail
            // unchanged.
            if (GetBindingDataSource(LookupCat(DatabaseMigrator.FeeBook, id)) == null)
            {
                return;
            }
            // isRebinding brackets the assignment, so selection changes raised by the rebind reach
            // DgvDetail_SelectionChanged with the flag set and are dropped.
            isRebinding = true;
            SetDataSource(dgvDetail, LookupCat(DatabaseMigrator.FeeBook, id));
            isRebinding = false;
        }

        /// <summary>
        /// Reports user selections in dgvDetail to SetDetailSelection, as a pair of funda id and
        /// row index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DgvDetail_SelectionChanged(object sender, EventArgs e)
        {
            // The four guards drop events raised before Load, during a rebind, on an empty grid
            // and when no row is selected.
            if (!loaded)
            {
                return;
            }
            if (isRebinding)
            {
                return;
            }
            if (GetRowCollectionCount(GetRows(dgvDetail)) == 0)
            {
                return;
            }
            if (GetBaseCollectionCount(GetSelectedRows(dgvDetail)) == 0)
            {
                return;
            }
            // The funda id is read from dgvFunda's selection, because the detail rows shown are
            // the ones bound for that selected item.
            string fundaId = GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(dgvFunda), 0)), StringTable.GetString(12384))).ToString();
            // The index is the row's position in dgvDetail's Rows, counted from 0.
            int rowIndex = GetBandIndex(GetSelectedRowAt(GetSelectedRows(dgvDetail), 0));
            SetDetailSelection(fundaId, rowIndex);
        }

        /// <summary>
        /// Runs after each rebind of dgvDetail. It attaches the context menu, leaves only five
        /// named columns visible, sizes them, then hands the funda id to
        /// DoDetailSelectWithGivenFunda.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DgvDetail_DataBindingComplete(object sender, System.Windows.Forms.DataGridViewBindingCompleteEventArgs e)
        {
            SetContextMenu(dgvDetail, contextMenuDetail);

            // Hides every column first, so any column the binding brings in stays hidden unless it
            // is named below. The loop follows the foreach pattern and disposes the enumerator if
            // it implements IDisposable.
            var enumerator = (System.Collections.IEnumerator)GetEnumerator4(GetColumns(dgvDetail));
            try
            {
                while (MoveNextItem(enumerator))
                {
                    SetColumnVisible((System.Windows.Forms.DataGridViewColumn)GetEnumeratorCurrent(enumerator), false);
                }
            }
            finally
            {
                var disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeObject(disposable);
                }
            }
            // Only these five columns stay visible. Column 14154 must stay visible because
            // MoveUp_Click and MoveDown_Click put the current cell in it, and a cell in a hidden
            // column cannot become the current cell.
            SetColumnVisible(GetColumnByName(GetColumns(dgvDetail), StringTable.GetString(14154)), true);
            SetColumnVisible(GetColumnByName(GetColumns(dgvDetail), StringTable.GetString(20656)), true);
            SetColumnVisible(GetColumnByName(GetColumns(dgvDetail), StringTable.GetString(16660)), true);
            SetColumnVisible(GetColumnByName(GetColumns(dgvDetail), StringTable.GetString(41370)), true);
            SetColumnVisible(GetColumnByName(GetColumns(dgvDetail), StringTable.GetString(41330)), true);
            // Of the visible columns, only 16660 gets the money format.
            SetColumnMoneyFormat(GetColumnByName(GetColumns(dgvDetail), StringTable.GetString(16660)));

            // Sizes the visible columns to Panel2's width, passing 5.
            SetDetailGridColumnWidth(GetSplitterPanelWidth(GetPanel2(splitContainer)), 5);

            // Precondition: dgvFunda has a selected row. That holds when the rebind came from
            // DgvFunda_SelectionChanged.
            string fundaId = GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(dgvFunda), 0)), StringTable.GetString(12384))).ToString();
            DoDetailSelectWithGivenFunda(fundaId);
        }

        // [43]add new Fee running item
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddRunning_Click(object sender, EventArgs e)
        {
            // New running ids are StringTable entry 54114 followed by a fresh GUID string.
            // DeleteRunning_Click only deletes ids that start with that same prefix.
            string runningId = (string)ConcatStrings(StringTable.GetString(54114), NewGuid().ToString());
            // The new record belongs to dgvFunda's selected item. DgvDetail_MouseDoubleClick
            // checks that dgvFunda has rows before calling here.
            string fundaId = GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(dgvFunda), 0)), StringTable.GetString(12384))).ToString();

            FormFeeRunning form = new FormFeeRunning(OpType.OT_ADD, runningId, fundaId);
            ShowDialog2(form);
            // Without Acted the method returns and the selection is left alone. An accepted dialog
            // passes the funda id to DoDetailSelectWithGivenFunda.
            if (!IsDialogActed(form))
            {
                return;
            }
            DoDetailSelectWithGivenFunda(fundaId);
        }

        // [46]编辑明细”资金流水“FundaFeeRuning,通过meiju类变量OpType区分编辑类型
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EditRunning_Click(object sender, EventArgs e)
        {
            // An empty dgvDetail has nothing to edit.
            if (GetRowCollectionCount(GetRows(dgvDetail)) == 0)
            {
                return;
            }
            string fundaId = GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(dgvFunda), 0)), StringTable.GetString(12384))).ToString();
            // The running id comes from column 41220 of dgvDetail's selected row. The funda id
            // still comes from dgvFunda.
            string runningId = GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(dgvDetail), 0)), StringTable.GetString(41220))).ToString();

            // FormFeeRunning gets update mode, the record id and its owning funda id. After an
            // accepted edit, the selection step is the same as after an add.
            FormFeeRunning form = new FormFeeRunning(OpType.OT_UP, runningId, fundaId);
            ShowDialog2(form);
            if (!IsDialogActed(form))
            {
                return;
            }
            DoDetailSelectWithGivenFunda(fundaId);
        }

        /// <summary>
        /// Deletes the selected running record after two confirmations. The first confirmation
        /// lists the record's visible, non-empty cells.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DeleteRunning_Click(object sender, EventArgs e)
        {
            if (GetRowCollectionCount(GetRows(dgvDetail)) == 0)
            {
                return;
            }
            // Takes the first selected row. The same row object supplies both the summary and the
            // id below.
            var row = (System.Windows.Forms.DataGridViewRow)GetSelectedRowAt(GetSelectedRows(dgvDetail), 0);

            // For each qualifying cell, the summary appends the column header, separator 54126,
            // the formatted value and separator 54136. With visible cells A=1 and B=2, the result
            // is A, sep1, 1, sep2, B, sep1, 2, sep2 joined together.
            string summary = "";
            var enumerator = (System.Collections.IEnumerator)GetEnumerator4(GetRowCells(row));
            try
            {
                while (MoveNextItem(enumerator))
                {
                    var cell = (System.Windows.Forms.DataGridViewCell)GetEnumeratorCurrent(enumerator);
                    // Cells that are hidden, hold DBNull or have empty text are left out, so the
                    // prompt lists only values the user can see.
                    if (!IsCellVisible(cell))
                    {
                        continue;
                    }
                    if (GetCellValue(cell) == (object)DBNull.Value)
                    {
                        continue;
                    }
                    if (GetStringLength(GetCellValue(cell).ToString()) <= 0)
                    {
                        continue;
                    }
                    // The header text is taken from the cell's own grid, looked up by the cell's
                    // column index.
                    summary = (string)ConcatThree(summary, GetHeaderText(GetColumnAt(GetColumns(GetGridView(cell)), GetColumnIndex(cell))), StringTable.GetString(54126));
                    // FormattedValue is used, so money-formatted cells appear in the prompt as
                    // they do in the grid.
                    summary = (string)ConcatThree(summary, GetFormattedValue(cell).ToString(), StringTable.GetString(54136));
                }
            }
            finally
            {
                var disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeObject(disposable);
                }
            }

            // First confirmation: message 54144 followed by the summary.
            if (ShowMessage(ConcatStrings(StringTable.GetString(54144), summary), StringTable.GetString(52256), System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            string runningId = GetCellValue(GetCellByName(GetRowCells(row), StringTable.GetString(41220))).ToString();
            // Only ids that start with the 54114 prefix go on. IndexOf returns 0 when the prefix
            // is at the start; any other id ends the method quietly after the first confirmation.
            if (IndexOfText(runningId, StringTable.GetString(54114)) != 0)
            {
                return;
            }
            // Second confirmation, with its own message and caption.
            if (ShowMessage(StringTable.GetString(54506), StringTable.GetString(54356), System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            // AddCat forwards to DataImporter.DeleteRecord with the running id. The result is not
            // used, and the grid is not rebound here.
            AddCat(DatabaseMigrator.FeeBook, runningId);
        }

        /// <summary>
        /// Asks FeeBook to move the selected record up, then puts the current cell on the row
        /// above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MoveUp_Click(object sender, EventArgs e)
        {
            // At least two rows are needed to reorder anything.
            if (GetRowCollectionCount(GetRows(dgvDetail)) < 2)
            {
                return;
            }
            var row = GetSelectedRowAt(GetSelectedRows(dgvDetail), 0);
            string runningId = GetCellValue(GetCellByName(GetRowCells(row), StringTable.GetString(41220))).ToString();
            int rowIndex = GetBandIndex(row);

            // ContainsCat forwards to DataImporter.MoveUp. A false result leaves the selection
            // where it was.
            if (!ContainsCat(DatabaseMigrator.FeeBook, runningId))
            {
                return;
            }
            // With the selected row at index 3, the current cell goes to row 2 in column 14154,
            // one of the columns DgvDetail_DataBindingComplete keeps visible.
            SetCurrentCell(dgvDetail, GetCellByName(GetRowCells(GetRowAt(GetRows(dgvDetail), rowIndex - 1)), StringTable.GetString(14154)));
        }

        /// <summary>
        /// Mirror of MoveUp_Click: RemoveCat forwards to DataImporter.MoveDown, and on success the
        /// current cell moves to rowIndex + 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MoveDown_Click(object sender, EventArgs e)
        {
            if (GetRowCollectionCount(GetRows(dgvDetail)) < 2)
            {
                return;
            }
            var row = GetSelectedRowAt(GetSelectedRows(dgvDetail), 0);
            string runningId = GetCellValue(GetCellByName(GetRowCells(row), StringTable.GetString(41220))).ToString();
            int rowIndex = GetBandIndex(row);

            if (!RemoveCat(DatabaseMigrator.FeeBook, runningId))
            {
                return;
            }
            // From index 3 the current cell goes to row 4, again in column 14154.
            SetCurrentCell(dgvDetail, GetCellByName(GetRowCells(GetRowAt(GetRows(dgvDetail), rowIndex + 1)), StringTable.GetString(14154)));
        }

        /// <summary>
        /// Double-clicking a data row edits that record. A row index of -1 means the header row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DgvDetail_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (GetCellRowIndex(e) < 0)
            {
                return;
            }
            if (GetRowCollectionCount(GetRows(dgvDetail)) == 0)
            {
                return;
            }
            EditRunning_Click(null, null);
        }

        /// <summary>
        /// Adds a running record when the double-click falls below the last dgvDetail row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DgvDetail_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Requires dgvFunda to have rows, because AddRunning_Click reads the selected dgvFunda
            // row as the owner of the new record.
            if (GetRowCollectionCount(GetRows(dgvFunda)) == 0)
            {
                return;
            }
            // Same height sum as in DgvFunda_MouseDoubleClick, here over dgvDetail's header and
            // rows.
            int height = GetColumnHeadersHeight(dgvDetail);
            for (int i = 0; i < GetRowCount(dgvDetail); i++)
            {
                height += GetRowHeight(GetRowAt(GetRows(dgvDetail), i));
            }
            if (GetMouseY(e) <= height)
            {
                return;
            }
            AddRunning_Click(null, null);
        }

        /// <summary>
        /// Public entry point for refreshing the category parts of the form. Both steps return
        /// early until loaded is set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RefreshCatUI()
        {
            // 先初始化分类列表
            RefreshSumGrid();
            // 后初始化下拉菜单
            RefreshCatMenu();
        }

        /// <summary>
        /// Chooses which dgvSum rows are visible from the BookFile permission, then resizes the
        /// table row that holds dgvSum to fit them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshSumGrid()
        {
            if (!loaded)
            {
                return;
            }
            // The row count is captured before the branch. The else branch later replaces it with
            // 1 for the height calculation.
            int rowCount = GetRowCount(dgvSum);
            if (HasCatPermission(DatabaseMigrator.BookFile))
            {
                // Binding is suspended around the visibility changes, because WinForms will not
                // hide a bound row that is the current row while binding is active.
                SuspendBindingManager(GetBindingManager(GetBindingContext(dgvSum), GetGridDataSource(dgvSum)));
                for (int i = 0; i < rowCount; i++)
                {
                    SetColumnVisible(GetRowAt(GetRows(dgvSum), i), true);
                }
                ResumeBindingManager(GetBindingManager(GetBindingContext(dgvSum), GetGridDataSource(dgvSum)));
                // With permission, every row is shown and the current cell returns to row 0,
                // column 0.
                SetCurrentCell(dgvSum, GetCellAt(GetRowCells(GetRowAt(GetRows(dgvSum), 0)), 0));
            }
            else
            {
                SuspendBindingManager(GetBindingManager(GetBindingContext(dgvSum), GetGridDataSource(dgvSum)));
                // Without permission, every row but the last is hidden, and the last row is shown
                // and made current.
                for (int i = 0; i < rowCount - 1; i++)
                {
                    SetColumnVisible(GetRowAt(GetRows(dgvSum), i), false);
                }
                SetColumnVisible(GetRowAt(GetRows(dgvSum), rowCount - 1), true);
                ResumeBindingManager(GetBindingManager(GetBindingContext(dgvSum), GetGridDataSource(dgvSum)));
                SetCurrentCell(dgvSum, GetCellAt(GetRowCells(GetRowAt(GetRows(dgvSum), rowCount - 1)), 0));
                // Only one row is visible now, so the height is based on one row.
                rowCount = 1;
            }
            // The height of table row 1 is the first row's height times the visible count, plus 3.
            // Four 22-pixel rows give 91 pixels; a single row gives 25.
            SetRowStyleHeight(GetRowStyleAt(GetRowStyles(tableLayoutLeft), 1), GetRowHeight(GetRowAt(GetRows(dgvSum), 0)) * rowCount + 3);
        }

        /// <summary>
        /// Shows or hides category editing according to permission. When allowed, it also rebuilds
        /// the change-category submenu from the store's category names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshCatMenu()
        {
            if (!loaded)
            {
                return;
            }
            // Without permission, the category column (49648) and both category menu items are
            // hidden, and the submenu is left as it was.
            if (!HasCatPermission(DatabaseMigrator.BookFile))
            {
                SetColumnVisible(GetColumnByName(GetColumns(dgvFunda), StringTable.GetString(49648)), false);
                SetItemVisible(menuChangeCat, false);
                SetItemVisible(menuRenameCat, false);
                return;
            }
            SetColumnVisible(GetColumnByName(GetColumns(dgvFunda), StringTable.GetString(49648)), true);
            SetItemVisible(menuChangeCat, true);
            SetItemVisible(menuRenameCat, true);

            List<string> catNames = DatabaseMigrator.Stores.GetNewsCategoryNames();
            // The drop-down is cleared first, so repeated calls, such as the one after each
            // dgvFunda rebind, do not stack duplicate items.
            ClearItems(GetDropDownItems(menuChangeCat));
            foreach (var s in catNames)
            {
                var popSubItem = new System.Windows.Forms.ToolStripMenuItem(s);
                // Every generated item shares ChangeCatItem_Click, which reads the chosen name
                // back from the item's text.
                AddClickHandler(popSubItem, new System.EventHandler(ChangeCatItem_Click));
                AddItem(GetDropDownItems(menuChangeCat), popSubItem);
            }
        }

        /// <summary>
        /// Moves the selected dgvFunda item to the category named by the clicked submenu item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ChangeCatItem_Click(object sender, EventArgs e)
        {
            if (GetRowCollectionCount(GetRows(dgvFunda)) == 0)
            {
                return;
            }
            string currentCat = GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(dgvFunda), 0)), StringTable.GetString(49648))).ToString();
            // ToolStripItem.ToString returns the item's Text, which RefreshCatMenu set to the
            // category name.
            string newCat = sender.ToString();
            // Choosing the current category writes nothing. The comparison is ordinal and
            // case-sensitive.
            if (!IsDifferent(currentCat, newCat))
            {
                return;
            }
            // The update dictionary carries three keys: the item's id column, the new category
            // under 49648, and the code column 16532 copied unchanged from the row.
            var dic = new Dictionary<string, string>();
            dic[StringTable.GetString(12384)] = GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(dgvFunda), 0)), StringTable.GetString(12384))).ToString();
            dic[StringTable.GetString(49648)] = newCat;
            dic[StringTable.GetString(16532)] = GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(dgvFunda), 0)), StringTable.GetString(16532))).ToString();
            // UpdateNewsItem receives the dictionary. The grids are not refreshed here.
            DatabaseMigrator.Stores.UpdateNewsItem(dic);
        }

        /// <summary>
        /// Every rebind of dgvFunda rebuilds the category submenu, so the submenu matches the
        /// store's category names at the time of binding.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DgvFunda_DataBindingComplete(object sender, System.Windows.Forms.DataGridViewBindingCompleteEventArgs e)
        {
            RefreshCatMenu();
        }

        /// <summary>
        /// Rows produced by a rebind start out visible, so RefreshSumGrid is rerun after each
        /// rebind to reapply visibility and height.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DgvSum_DataBindingComplete(object sender, System.Windows.Forms.DataGridViewBindingCompleteEventArgs e)
        {
            RefreshSumGrid();
        }

        /// <summary>
        /// Opens FormCatRename with the store's category info and the selected item's category
        /// name, then rebuilds the submenu whatever the dialog returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RenameCat_Click(object sender, EventArgs e)
        {
            if (GetRowCollectionCount(GetRows(dgvFunda)) == 0)
            {
                return;
            }
            string catName = GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(dgvFunda), 0)), StringTable.GetString(49648))).ToString();
            // GetCatInfo returns StoreHub.GetNewsCategories, which is cast here to CatInfo.
            ShowDialog2(new FormCatRename((CatInfo)GetCatInfo(DatabaseMigrator.Stores), catName));
            RefreshCatMenu();
        }

        /// <summary>
        /// Hands both left-hand grids to FormExportFundaFee. There is no row check, so the dialog
        /// opens even when dgvFunda is empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportFunda_Click(object sender, EventArgs e)
        {
            ShowDialog2(new FormExportFundaFee(dgvFunda, dgvSum));
        }

        /// <summary>
        /// Requires rows in dgvDetail. The export dialog gets the detail grid and the selected
        /// dgvFunda item's code from column 16532.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportDetail_Click(object sender, EventArgs e)
        {
            if (GetRowCollectionCount(GetRows(dgvDetail)) == 0)
            {
                return;
            }
            string code = GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(dgvFunda), 0)), StringTable.GetString(16532))).ToString();
            ShowDialog2(new FormExportFee(dgvDetail, code));
        }

        /// <summary>
        /// Disposes the components container, and with it the context menus it owns, before the
        /// base form disposes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                DisposeObject(components);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates all controls, applies BeginInit and SuspendLayout, sets properties and handlers,
        /// then runs EndInit and ResumeLayout(false) in matching order. All three grids are
        /// read-only with user add and delete turned off, so rows change only through the dialogs
        /// and store calls. It sets the form's Name and Text to entry 56796; Load later replaces
        /// the Text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            dgvDetail = new System.Windows.Forms.DataGridView();
            menuEditRunning = new System.Windows.Forms.ToolStripMenuItem();
            menuAddRunning = new System.Windows.Forms.ToolStripMenuItem();
            menuDeleteRunning = new System.Windows.Forms.ToolStripMenuItem();
            menuMoveUp = new System.Windows.Forms.ToolStripMenuItem();
            separatorDetail1 = new System.Windows.Forms.ToolStripSeparator();
            menuOrder = new System.Windows.Forms.ToolStripMenuItem();
            menuMoveDown = new System.Windows.Forms.ToolStripMenuItem();
            contextMenuDetail = new System.Windows.Forms.ContextMenuStrip(components);
            separatorDetail2 = new System.Windows.Forms.ToolStripSeparator();
            menuExportDetail = new System.Windows.Forms.ToolStripMenuItem();
            tableLayoutLeft = new System.Windows.Forms.TableLayoutPanel();
            dgvFunda = new System.Windows.Forms.DataGridView();
            contextMenuFunda = new System.Windows.Forms.ContextMenuStrip(components);
            menuAddFunda = new System.Windows.Forms.ToolStripMenuItem();
            menuEditFunda = new System.Windows.Forms.ToolStripMenuItem();
            menuDeleteFunda = new System.Windows.Forms.ToolStripMenuItem();
            separatorFunda1 = new System.Windows.Forms.ToolStripSeparator();
            menuChangeCat = new System.Windows.Forms.ToolStripMenuItem();
            menuRenameCat = new System.Windows.Forms.ToolStripMenuItem();
            separatorFunda2 = new System.Windows.Forms.ToolStripSeparator();
            menuExportFunda = new System.Windows.Forms.ToolStripMenuItem();
            dgvSum = new System.Windows.Forms.DataGridView();
            splitContainer = new System.Windows.Forms.SplitContainer();
            BeginInit3(dgvDetail);
            SuspendControlLayout(contextMenuDetail);
            SuspendControlLayout(tableLayoutLeft);
            BeginInit3(dgvFunda);
            SuspendControlLayout(contextMenuFunda);
            BeginInit3(dgvSum);
            BeginInit3(splitContainer);
            SuspendControlLayout(GetPanel1(splitContainer));
            SuspendControlLayout(GetPanel2(splitContainer));
            SuspendControlLayout(splitContainer);
            SuspendFormLayout(this);
            // 
            // dgvDetail
            // 
            SetAllowUserToAddRows(dgvDetail, false);
            SetAllowUserToDeleteRows(dgvDetail, false);
            SetColumnHeadersHeightSizeMode(dgvDetail, System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize);
            SetDock(dgvDetail, System.Windows.Forms.DockStyle.Fill);
            SetLocation(dgvDetail, new System.Drawing.Point(0, 0));
            SetMargin(dgvDetail, new System.Windows.Forms.Padding(0));
            SetControlKey(dgvDetail, StringTable.GetString(53072));
            SetReadOnly(dgvDetail, true);
            SetSize(dgvDetail, new System.Drawing.Size(355, 331));
            SetTabIndex(dgvDetail, 2);
            AddCellDoubleClick(dgvDetail, new System.Windows.Forms.DataGridViewCellEventHandler(DgvDetail_CellDoubleClick));
            AddDataBindingComplete(dgvDetail, new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(DgvDetail_DataBindingComplete));
            AddSelectionChanged(dgvDetail, new System.EventHandler(DgvDetail_SelectionChanged));
            AddMouseDoubleClick(dgvDetail, new System.Windows.Forms.MouseEventHandler(DgvDetail_MouseDoubleClick));
            // 
            // menuEditRunning
            // 
            SetItemKey(menuEditRunning, StringTable.GetString(56378));
            SetItemSize(menuEditRunning, new System.Drawing.Size(152, 22));
            SetItemText(menuEditRunning, StringTable.GetString(55884));
            AddClickHandler(menuEditRunning, new System.EventHandler(EditRunning_Click));
            // 
            // menuAddRunning
            // 
            SetItemKey(menuAddRunning, StringTable.GetString(56434));
            SetItemSize(menuAddRunning, new System.Drawing.Size(152, 22));
            SetItemText(menuAddRunning, StringTable.GetString(56484));
            AddClickHandler(menuAddRunning, new System.EventHandler(AddRunning_Click));
            // 
            // menuDeleteRunning
            // 
            SetItemKey(menuDeleteRunning, StringTable.GetString(56492));
            SetItemSize(menuDeleteRunning, new System.Drawing.Size(152, 22));
            SetItemText(menuDeleteRunning, StringTable.GetString(55936));
            AddClickHandler(menuDeleteRunning, new System.EventHandler(DeleteRunning_Click));
            // 
            // menuMoveUp
            // 
            SetItemKey(menuMoveUp, StringTable.GetString(56046));
            SetItemSize(menuMoveUp, new System.Drawing.Size(100, 22));
            SetItemText(menuMoveUp, StringTable.GetString(56096));
            AddClickHandler(menuMoveUp, new System.EventHandler(MoveUp_Click));
            // 
            // separatorDetail1
            // 
            SetItemKey(separatorDetail1, StringTable.GetString(55944));
            SetItemSize(separatorDetail1, new System.Drawing.Size(149, 6));
            // 
            // menuOrder
            // 
            AddItems(GetDropDownItems(menuOrder), new System.Windows.Forms.ToolStripItem[] {
                    menuMoveUp,
                    menuMoveDown});
            SetItemKey(menuOrder, StringTable.GetString(55984));
            SetItemSize(menuOrder, new System.Drawing.Size(152, 22));
            SetItemText(menuOrder, StringTable.GetString(56032));
            // 
            // menuMoveDown
            // 
            SetItemKey(menuMoveDown, StringTable.GetString(56104));
            SetItemSize(menuMoveDown, new System.Drawing.Size(100, 22));
            SetItemText(menuMoveDown, StringTable.GetString(56158));
            AddClickHandler(menuMoveDown, new System.EventHandler(MoveDown_Click));
            // 
            // contextMenuDetail
            // 
            AddItems(GetToolStripItems(contextMenuDetail), new System.Windows.Forms.ToolStripItem[] {
                    menuAddRunning,
                    menuEditRunning,
                    menuDeleteRunning,
                    separatorDetail1,
                    menuOrder,
                    separatorDetail2,
                    menuExportDetail});
            SetControlKey(contextMenuDetail, StringTable.GetString(53112));
            SetSize(contextMenuDetail, new System.Drawing.Size(153, 148));
            // 
            // separatorDetail2
            // 
            SetItemKey(separatorDetail2, StringTable.GetString(55506));
            SetItemSize(separatorDetail2, new System.Drawing.Size(149, 6));
            // 
            // menuExportDetail
            // 
            SetItemKey(menuExportDetail, StringTable.GetString(56206));
            SetItemSize(menuExportDetail, new System.Drawing.Size(152, 22));
            SetItemText(menuExportDetail, StringTable.GetString(55606));
            AddClickHandler(menuExportDetail, new System.EventHandler(ExportDetail_Click));
            // 
            // tableLayoutLeft
            // 
            SetColumnCount(tableLayoutLeft, 1);
            AddColumnStyle(GetColumnStyles(tableLayoutLeft), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            AddControlAt(GetControlsCollection(tableLayoutLeft), dgvFunda, 0, 0);
            AddControlAt(GetControlsCollection(tableLayoutLeft), dgvSum, 0, 1);
            SetDock(tableLayoutLeft, System.Windows.Forms.DockStyle.Fill);
            SetLocation(tableLayoutLeft, new System.Drawing.Point(0, 0));
            SetMargin(tableLayoutLeft, new System.Windows.Forms.Padding(0));
            SetControlKey(tableLayoutLeft, StringTable.GetString(55002));
            SetRowCount(tableLayoutLeft, 2);
            AddRowStyle(GetRowStyles(tableLayoutLeft), new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            AddRowStyle(GetRowStyles(tableLayoutLeft), new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            SetSize(tableLayoutLeft, new System.Drawing.Size(202, 331));
            SetTabIndex(tableLayoutLeft, 3);
            // 
            // dgvFunda
            // 
            SetAllowUserToAddRows(dgvFunda, false);
            SetAllowUserToDeleteRows(dgvFunda, false);
            SetColumnHeadersHeightSizeMode(dgvFunda, System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize);
            SetContextMenu(dgvFunda, contextMenuFunda);
            SetDock(dgvFunda, System.Windows.Forms.DockStyle.Fill);
            SetLocation(dgvFunda, new System.Drawing.Point(0, 0));
            SetMargin(dgvFunda, new System.Windows.Forms.Padding(0));
            SetControlKey(dgvFunda, StringTable.GetString(55046));
            SetReadOnly(dgvFunda, true);
            SetSize(dgvFunda, new System.Drawing.Size(202, 306));
            SetTabIndex(dgvFunda, 3);
            AddCellMouseDoubleClick(dgvFunda, new System.Windows.Forms.DataGridViewCellMouseEventHandler(DgvFunda_CellMouseDoubleClick));
            AddDataBindingComplete(dgvFunda, new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(DgvFunda_DataBindingComplete));
            AddSelectionChanged(dgvFunda, new System.EventHandler(DgvFunda_SelectionChanged));
            AddMouseDoubleClick(dgvFunda, new System.Windows.Forms.MouseEventHandler(DgvFunda_MouseDoubleClick));
            // 
            // contextMenuFunda
            // 
            AddItems(GetToolStripItems(contextMenuFunda), new System.Windows.Forms.ToolStripItem[] {
                    menuAddFunda,
                    menuEditFunda,
                    menuDeleteFunda,
                    separatorFunda1,
                    menuChangeCat,
                    menuRenameCat,
                    separatorFunda2,
                    menuExportFunda});
            SetControlKey(contextMenuFunda, StringTable.GetString(55084));
            SetSize(contextMenuFunda, new System.Drawing.Size(192, 148));
            // 
            // menuAddFunda
            // 
            SetItemKey(menuAddFunda, StringTable.GetString(56542));
            SetItemSize(menuAddFunda, new System.Drawing.Size(191, 22));
            SetItemText(menuAddFunda, StringTable.GetString(56602));
            AddClickHandler(menuAddFunda, new System.EventHandler(AddFunda_Click));
            // 
            // menuEditFunda
            // 
            SetItemKey(menuEditFunda, StringTable.GetString(56618));
            SetItemSize(menuEditFunda, new System.Drawing.Size(191, 22));
            SetItemText(menuEditFunda, StringTable.GetString(56676));
            AddClickHandler(menuEditFunda, new System.EventHandler(EditFunda_Click));
            // 
            // menuDeleteFunda
            // 
            SetItemKey(menuDeleteFunda, StringTable.GetString(56692));
            SetItemSize(menuDeleteFunda, new System.Drawing.Size(191, 22));
            SetItemText(menuDeleteFunda, StringTable.GetString(56758));
            AddClickHandler(menuDeleteFunda, new System.EventHandler(DeleteFunda_Click));
            // 
            // separatorFunda1
            // 
            SetItemKey(separatorFunda1, StringTable.GetString(55794));
            SetItemSize(separatorFunda1, new System.Drawing.Size(188, 6));
            // 
            // menuChangeCat
            // 
            SetItemKey(menuChangeCat, StringTable.GetString(55354));
            SetItemSize(menuChangeCat, new System.Drawing.Size(191, 22));
            SetItemText(menuChangeCat, StringTable.GetString(56774));
            // 
            // menuRenameCat
            // 
            SetItemKey(menuRenameCat, StringTable.GetString(55432));
            SetItemSize(menuRenameCat, new System.Drawing.Size(191, 22));
            SetItemText(menuRenameCat, StringTable.GetString(55488));
            AddClickHandler(menuRenameCat, new System.EventHandler(RenameCat_Click));
            // 
            // separatorFunda2
            // 
            SetItemKey(separatorFunda2, StringTable.GetString(55314));
            SetItemSize(separatorFunda2, new System.Drawing.Size(188, 6));
            // 
            // menuExportFunda
            // 
            SetItemKey(menuExportFunda, StringTable.GetString(55546));
            SetItemSize(menuExportFunda, new System.Drawing.Size(191, 22));
            SetItemText(menuExportFunda, StringTable.GetString(55606));
            AddClickHandler(menuExportFunda, new System.EventHandler(ExportFunda_Click));
            // 
            // dgvSum
            // 
            SetAllowUserToAddRows(dgvSum, false);
            SetAllowUserToDeleteRows(dgvSum, false);
            SetColumnHeadersHeightSizeMode(dgvSum, System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize);
            SetDock(dgvSum, System.Windows.Forms.DockStyle.Fill);
            SetLocation(dgvSum, new System.Drawing.Point(0, 306));
            SetMargin(dgvSum, new System.Windows.Forms.Padding(0));
            SetControlKey(dgvSum, StringTable.GetString(55614));
            SetReadOnly(dgvSum, true);
            SetSize(dgvSum, new System.Drawing.Size(202, 25));
            SetTabIndex(dgvSum, 4);
            AddDataBindingComplete(dgvSum, new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(DgvSum_DataBindingComplete));
            // 
            // splitContainer
            // 
            SetBorderStyle(splitContainer, System.Windows.Forms.BorderStyle.FixedSingle);
            SetLocation(splitContainer, new System.Drawing.Point(0, 0));
            SetControlKey(splitContainer, StringTable.GetString(54966));
            AddControl(GetControlsOf(GetPanel1(splitContainer)), tableLayoutLeft);
            AddControl(GetControlsOf(GetPanel2(splitContainer)), dgvDetail);
            SetSize(splitContainer, new System.Drawing.Size(562, 333));
            SetSplitterDistance(splitContainer, 204);
            SetSplitterWidth(splitContainer, 1);
            SetTabIndex(splitContainer, 2);
            AddSplitterMoved(splitContainer, new System.Windows.Forms.SplitterEventHandler(SplitContainer_SplitterMoved));
            // 
            // FormBookFeeAll
            // 
            SetAutoScaleMode(this, System.Windows.Forms.AutoScaleMode.None);
            SetClientSize(this, new System.Drawing.Size(615, 456));
            AddControl(GetControls(this), splitContainer);
            SetControlName(this, StringTable.GetString(56796));
            SetControlText(this, StringTable.GetString(56796));
            AddLoad(this, new System.EventHandler(FormBookFeeAll_Load));
            EndInit3(dgvDetail);
            ResumeControlLayout(contextMenuDetail, false);
            ResumeControlLayout(tableLayoutLeft, false);
            EndInit3(dgvFunda);
            ResumeControlLayout(contextMenuFunda, false);
            EndInit3(dgvSum);
            ResumeControlLayout(GetPanel1(splitContainer), false);
            ResumeControlLayout(GetPanel2(splitContainer), false);
            EndInit3(splitContainer);
            ResumeControlLayout(splitContainer, false);
            ResumeFormLayout(this, false);
        }

        /// <summary>
        /// Returns the Controls collection of a control. Like every helper below, it casts its
        /// object argument: a wrong type throws InvalidCastException, while a null passes the cast
        /// and fails at the member access.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControls(object control)
        {
            return ((System.Windows.Forms.Control)control).Controls;
        }

        /// <summary>
        /// Returns DatabaseMigrator.GetSourcePath(), which forms the start of the window title.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSession()
        {
            return DatabaseMigrator.GetSourcePath();
        }

        /// <summary>
        /// string.Concat treats a null argument as empty, so a null part shortens the result rather
        /// than throwing. A non-string argument fails the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlText(object control, object text)
        {
            ((System.Windows.Forms.Control)control).Text = (string)text;
        }

        /// <summary>
        /// The client area excludes borders and the title bar. Load copies its width and height to
        /// splitContainer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Rectangle GetClientRectangle(object control)
        {
            return ((System.Windows.Forms.Control)control).ClientRectangle;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlWidth(object control, int width)
        {
            ((System.Windows.Forms.Control)control).Width = width;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlHeight(object control, int height)
        {
            ((System.Windows.Forms.Control)control).Height = height;
        }

        /// <summary>
        /// Reads GetCacheLimit from a SettingsStore. Its only use here is the initial splitter
        /// distance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetPanelOffset(object settings)
        {
            return ((DatabaseAccess.SettingsStore)settings).GetCacheLimit();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterDistance(object splitContainer, int distance)
        {
            ((System.Windows.Forms.SplitContainer)splitContainer).SplitterDistance = distance;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControl(object controls, object control)
        {
            ((System.Windows.Forms.Control.ControlCollection)controls).Add((System.Windows.Forms.Control)control);
        }

        /// <summary>
        /// Forwards to FormBase.SetFullDataGridView. Load applies it to dgvFunda only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFullGrid(object grid)
        {
            FormBase.SetFullDataGridView((System.Windows.Forms.DataGridView)grid);
        }

        /// <summary>
        /// Returns StoreHub.GetNewsItemBindings, which is dgvFunda's data source.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCatDataSource(object store)
        {
            return ((Data2.StoreHub)store).GetNewsItemBindings();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDataSource(object grid, object dataSource)
        {
            ((System.Windows.Forms.DataGridView)grid).DataSource = dataSource;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetColumns(object grid)
        {
            return ((System.Windows.Forms.DataGridView)grid).Columns;
        }

        /// <summary>
        /// The string indexer of DataGridViewColumnCollection returns null when no column has that
        /// name, so callers fail only at the later member access.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetColumnByName(object columns, object name)
        {
            return ((System.Windows.Forms.DataGridViewColumnCollection)columns)[(string)name];
        }

        /// <summary>
        /// Accepts any DataGridViewBand, which is why RefreshSumGrid also uses it on rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColumnVisible(object band, bool visible)
        {
            ((System.Windows.Forms.DataGridViewBand)band).Visible = visible;
        }

        /// <summary>
        /// Forwards to FormBase.SetColumnMoneyFmt. It is applied to column 50128 of dgvFunda and
        /// dgvSum and to column 16660 of dgvDetail.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColumnMoneyFormat(object column)
        {
            FormBase.SetColumnMoneyFmt((System.Windows.Forms.DataGridViewColumn)column);
        }

        /// <summary>
        /// Forwards to FormBase.SetSumDataGridView for dgvSum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSumGrid(object grid)
        {
            FormBase.SetSumDataGridView((System.Windows.Forms.DataGridView)grid);
        }

        /// <summary>
        /// Returns StoreHub.GetNewsCategoryBindings, which is dgvSum's data source.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCatList(object store)
        {
            return ((Data2.StoreHub)store).GetNewsCategoryBindings();
        }

        /// <summary>
        /// Forwards to FormBase.SetDataGridView for dgvDetail.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGridDefaults(object grid)
        {
            FormBase.SetDataGridView((System.Windows.Forms.DataGridView)grid);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetSplitterDistance(object splitContainer)
        {
            return ((System.Windows.Forms.SplitContainer)splitContainer).SplitterDistance;
        }

        /// <summary>
        /// Writes the splitter distance through SettingsStore.SetCacheLimit. GetPanelOffset reads
        /// the same value back on the next Load.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPanelWidth(object settings, int width)
        {
            ((DatabaseAccess.SettingsStore)settings).SetCacheLimit(width);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPanel2(object splitContainer)
        {
            return ((System.Windows.Forms.SplitContainer)splitContainer).Panel2;
        }

        /// <summary>
        /// Panel2's width is the width the detail columns are sized against.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetSplitterPanelWidth(object panel)
        {
            return ((System.Windows.Forms.SplitterPanel)panel).Width;
        }

        /// <summary>
        /// Each call gives a new random GUID. Its string form supplies new funda ids and the suffix
        /// of new running ids.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Guid NewGuid()
        {
            return System.Guid.NewGuid();
        }

        /// <summary>
        /// Shows the form modally and blocks until it closes. Every dialog in this class is opened
        /// through it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowDialog2(object form)
        {
            return ((System.Windows.Forms.Form)form).ShowDialog();
        }

        /// <summary>
        /// Reads the Acted flag of a FormDialog. Callers use it to decide whether to select or
        /// reselect rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsDialogActed(object dialog)
        {
            return ((FormDialog)dialog).Acted;
        }

        /// <summary>
        /// Forwards to FormChild.DoFundaSelectWithID with dgvFunda and the new id after an accepted
        /// add.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SelectFundaById(object grid, object id)
        {
            FormChild.DoFundaSelectWithID((System.Windows.Forms.DataGridView)grid, (string)id);
        }

        /// <summary>
        /// Reads the Again flag of a FormDialog, which keeps AddFunda_Click's loop running.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsDialogAgain(object dialog)
        {
            return ((FormDialog)dialog).Again;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeComponent(object component)
        {
            ((System.ComponentModel.Component)component).Dispose();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRows(object grid)
        {
            return ((System.Windows.Forms.DataGridView)grid).Rows;
        }

        /// <summary>
        /// Counts all rows, hidden ones included. With AllowUserToAddRows off, there is no extra
        /// new-row placeholder in this count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetRowCollectionCount(object rows)
        {
            return ((System.Windows.Forms.DataGridViewRowCollection)rows).Count;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSelectedRows(object grid)
        {
            return ((System.Windows.Forms.DataGridView)grid).SelectedRows;
        }

        /// <summary>
        /// Index 0 is the first entry of SelectedRows. On an empty selection this indexer throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSelectedRowAt(object selectedRows, int index)
        {
            return ((System.Windows.Forms.DataGridViewSelectedRowCollection)selectedRows)[index];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowCells(object row)
        {
            return ((System.Windows.Forms.DataGridViewRow)row).Cells;
        }

        /// <summary>
        /// Looks up a cell by column name. An unknown name makes the DataGridViewCellCollection
        /// indexer throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCellByName(object cells, object name)
        {
            return ((System.Windows.Forms.DataGridViewCellCollection)cells)[(string)name];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCellValue(object cell)
        {
            return ((System.Windows.Forms.DataGridViewCell)cell).Value;
        }

        /// <summary>
        /// Used both for message texts and for growing the delete summary one piece at a time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        /// <summary>
        /// Shows a modal MessageBox. Callers test only for DialogResult.Cancel and treat every
        /// other result as consent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowMessage(object text, object caption, System.Windows.Forms.MessageBoxButtons buttons)
        {
            return System.Windows.Forms.MessageBox.Show((string)text, (string)caption, buttons);
        }

        /// <summary>
        /// Calls StoreHub.RemoveItem with the id and returns its result. DeleteFunda_Click is its
        /// caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool TryRenameCat(object store, object id)
        {
            return ((Data2.StoreHub)store).RemoveItem((string)id);
        }

        /// <summary>
        /// Returns -1 when the double-click was on the column header.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetMouseRowIndex(object args)
        {
            return ((System.Windows.Forms.DataGridViewCellMouseEventArgs)args).RowIndex;
        }

        /// <summary>
        /// Gives the starting value of the double-click height sums.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetColumnHeadersHeight(object grid)
        {
            return ((System.Windows.Forms.DataGridView)grid).ColumnHeadersHeight;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowAt(object rows, int index)
        {
            return ((System.Windows.Forms.DataGridViewRowCollection)rows)[index];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetRowHeight(object row)
        {
            return ((System.Windows.Forms.DataGridViewRow)row).Height;
        }

        /// <summary>
        /// DataGridView.RowCount, which bounds the height-sum and row-visibility loops.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetRowCount(object grid)
        {
            return ((System.Windows.Forms.DataGridView)grid).RowCount;
        }

        /// <summary>
        /// Y is in the grid's client coordinates, matching the header-plus-rows height it is
        /// compared with.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetMouseY(object args)
        {
            return ((System.Windows.Forms.MouseEventArgs)args).Y;
        }

        /// <summary>
        /// SelectedRows is a BaseCollection, so its Count is read through that type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetBaseCollectionCount(object collection)
        {
            return ((System.Windows.Forms.BaseCollection)collection).Count;
        }

        /// <summary>
        /// Calls DataImporter.GetBinding for an id. GetBindingDataSource casts the result to
        /// BindingSource.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LookupCat(object importer, object id)
        {
            return ((DataAccess.DataImporter)importer).GetBinding((string)id);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBindingDataSource(object bindingSource)
        {
            return ((System.Windows.Forms.BindingSource)bindingSource).DataSource;
        }

        /// <summary>
        /// Returns a row's position within the grid's Rows, counted from 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetBandIndex(object band)
        {
            return ((System.Windows.Forms.DataGridViewBand)band).Index;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetContextMenu(object control, object menu)
        {
            ((System.Windows.Forms.Control)control).ContextMenuStrip = (System.Windows.Forms.ContextMenuStrip)menu;
        }

        /// <summary>
        /// Enumerates any BaseCollection. Both enumerator loops in this class get their enumerator
        /// here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEnumerator4(object collection)
        {
            return ((System.Windows.Forms.BaseCollection)collection).GetEnumerator();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).Current;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool MoveNextItem(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }

        /// <summary>
        /// Used for the components container and for enumerators that implement IDisposable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((System.IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// A cell counts as visible only when both its row and its column are, so cells in hidden
        /// columns are left out of the delete summary.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsCellVisible(object cell)
        {
            return ((System.Windows.Forms.DataGridViewCell)cell).Visible;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object text)
        {
            return ((string)text).Length;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGridView(object element)
        {
            return ((System.Windows.Forms.DataGridViewElement)element).DataGridView;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetColumnIndex(object cell)
        {
            return ((System.Windows.Forms.DataGridViewCell)cell).ColumnIndex;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetColumnAt(object columns, int index)
        {
            return ((System.Windows.Forms.DataGridViewColumnCollection)columns)[index];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHeaderText(object column)
        {
            return ((System.Windows.Forms.DataGridViewColumn)column).HeaderText;
        }

        /// <summary>
        /// Returns the value after the column's format has been applied.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFormattedValue(object cell)
        {
            return ((System.Windows.Forms.DataGridViewCell)cell).FormattedValue;
        }

        /// <summary>
        /// String.IndexOf(string) compares using the current culture. It returns 0 when the value
        /// is found at the start and -1 when it is absent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int IndexOfText(object text, object value)
        {
            return ((string)text).IndexOf((string)value);
        }

        /// <summary>
        /// Calls DataImporter.DeleteRecord with the running id. DeleteRunning_Click is its caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AddCat(object importer, object id)
        {
            return ((DataAccess.DataImporter)importer).DeleteRecord((string)id);
        }

        /// <summary>
        /// Calls DataImporter.MoveUp. Its bool result decides whether MoveUp_Click moves the
        /// current cell.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ContainsCat(object importer, object id)
        {
            return ((DataAccess.DataImporter)importer).MoveUp((string)id);
        }

        /// <summary>
        /// Setting CurrentCell selects that cell and scrolls it into view. A cell in a hidden
        /// column cannot be made current.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCurrentCell(object grid, object cell)
        {
            ((System.Windows.Forms.DataGridView)grid).CurrentCell = (System.Windows.Forms.DataGridViewCell)cell;
        }

        /// <summary>
        /// Calls DataImporter.MoveDown. Apart from the row count, this is MoveDown_Click's only
        /// guard.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool RemoveCat(object importer, object id)
        {
            return ((DataAccess.DataImporter)importer).MoveDown((string)id);
        }

        /// <summary>
        /// Returns -1 for the header row, as GetMouseRowIndex does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCellRowIndex(object args)
        {
            return ((System.Windows.Forms.DataGridViewCellEventArgs)args).RowIndex;
        }

        /// <summary>
        /// Calls CategoryItem.HasPermission. RefreshSumGrid and RefreshCatMenu both test it on
        /// DatabaseMigrator.BookFile.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasCatPermission(object category)
        {
            return ((Categories.CategoryItem)category).HasPermission();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBindingContext(object control)
        {
            return ((System.Windows.Forms.Control)control).BindingContext;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGridDataSource(object grid)
        {
            return ((System.Windows.Forms.DataGridView)grid).DataSource;
        }

        /// <summary>
        /// The BindingContext indexer returns the manager for a data source, creating one if none
        /// exists. RefreshSumGrid looks it up separately for suspend and resume, and both lookups
        /// return the same manager.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBindingManager(object bindingContext, object dataSource)
        {
            return ((System.Windows.Forms.BindingContext)bindingContext)[dataSource];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendBindingManager(object manager)
        {
            ((System.Windows.Forms.BindingManagerBase)manager).SuspendBinding();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeBindingManager(object manager)
        {
            ((System.Windows.Forms.BindingManagerBase)manager).ResumeBinding();
        }

        /// <summary>
        /// Returns a cell by column index; index 0 is the first column in collection order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCellAt(object cells, int index)
        {
            return ((System.Windows.Forms.DataGridViewCellCollection)cells)[index];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowStyles(object table)
        {
            return ((System.Windows.Forms.TableLayoutPanel)table).RowStyles;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowStyleAt(object rowStyles, int index)
        {
            return ((System.Windows.Forms.TableLayoutRowStyleCollection)rowStyles)[index];
        }

        /// <summary>
        /// RowStyle.Height counts as pixels only for Absolute rows. Row 1 of tableLayoutLeft is
        /// Absolute, so this value sets dgvSum's height directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRowStyleHeight(object rowStyle, float height)
        {
            ((System.Windows.Forms.RowStyle)rowStyle).Height = height;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemVisible(object item, bool visible)
        {
            ((System.Windows.Forms.ToolStripItem)item).Visible = visible;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDropDownItems(object item)
        {
            return ((System.Windows.Forms.ToolStripDropDownItem)item).DropDownItems;
        }

        /// <summary>
        /// Removes all existing items from the drop-down collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearItems(object items)
        {
            ((System.Windows.Forms.ToolStripItemCollection)items).Clear();
        }

        /// <summary>
        /// Adds the handler without removing earlier ones. It is used once per menu item in
        /// InitializeComponent and once per generated category item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddClickHandler(object item, object handler)
        {
            ((System.Windows.Forms.ToolStripItem)item).Click += (System.EventHandler)handler;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int AddItem(object items, object item)
        {
            return ((System.Windows.Forms.ToolStripItemCollection)items).Add((System.Windows.Forms.ToolStripItem)item);
        }

        /// <summary>
        /// C# string inequality is ordinal and handles nulls, so two nulls compare as equal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsDifferent(object first, object second)
        {
            return (string)first != (string)second;
        }

        /// <summary>
        /// Returns StoreHub.GetNewsCategories for FormCatRename.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCatInfo(object store)
        {
            return ((Data2.StoreHub)store).GetNewsCategories();
        }

        /// <summary>
        /// ISupportInitialize.BeginInit defers a control's initialization work until the matching
        /// EndInit3 call at the end of InitializeComponent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BeginInit3(object component)
        {
            ((System.ComponentModel.ISupportInitialize)component).BeginInit();
        }

        /// <summary>
        /// Paired with ResumeControlLayout; the control's layout is deferred until then.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object control)
        {
            ((System.Windows.Forms.Control)control).SuspendLayout();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPanel1(object splitContainer)
        {
            return ((System.Windows.Forms.SplitContainer)splitContainer).Panel1;
        }

        /// <summary>
        /// Same call as SuspendControlLayout, used for the form itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendFormLayout(object control)
        {
            ((System.Windows.Forms.Control)control).SuspendLayout();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAllowUserToAddRows(object grid, bool allow)
        {
            ((System.Windows.Forms.DataGridView)grid).AllowUserToAddRows = allow;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAllowUserToDeleteRows(object grid, bool allow)
        {
            ((System.Windows.Forms.DataGridView)grid).AllowUserToDeleteRows = allow;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColumnHeadersHeightSizeMode(object grid, System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode mode)
        {
            ((System.Windows.Forms.DataGridView)grid).ColumnHeadersHeightSizeMode = mode;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDock(object control, System.Windows.Forms.DockStyle dock)
        {
            ((System.Windows.Forms.Control)control).Dock = dock;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLocation(object control, System.Drawing.Point location)
        {
            ((System.Windows.Forms.Control)control).Location = location;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMargin(object control, System.Windows.Forms.Padding margin)
        {
            ((System.Windows.Forms.Control)control).Margin = margin;
        }

        /// <summary>
        /// Sets Control.Name, not the displayed text; SetControlText sets the displayed text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlKey(object control, object name)
        {
            ((System.Windows.Forms.Control)control).Name = (string)name;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetReadOnly(object grid, bool readOnly)
        {
            ((System.Windows.Forms.DataGridView)grid).ReadOnly = readOnly;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSize(object control, System.Drawing.Size size)
        {
            ((System.Windows.Forms.Control)control).Size = size;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTabIndex(object control, int tabIndex)
        {
            ((System.Windows.Forms.Control)control).TabIndex = tabIndex;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCellDoubleClick(object grid, object handler)
        {
            ((System.Windows.Forms.DataGridView)grid).CellDoubleClick += (System.Windows.Forms.DataGridViewCellEventHandler)handler;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddDataBindingComplete(object grid, object handler)
        {
            ((System.Windows.Forms.DataGridView)grid).DataBindingComplete += (System.Windows.Forms.DataGridViewBindingCompleteEventHandler)handler;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddSelectionChanged(object grid, object handler)
        {
            ((System.Windows.Forms.DataGridView)grid).SelectionChanged += (System.EventHandler)handler;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddMouseDoubleClick(object control, object handler)
        {
            ((System.Windows.Forms.Control)control).MouseDoubleClick += (System.Windows.Forms.MouseEventHandler)handler;
        }

        /// <summary>
        /// Sets ToolStripItem.Name. The visible caption comes from SetItemText.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemKey(object item, object name)
        {
            ((System.Windows.Forms.ToolStripItem)item).Name = (string)name;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemSize(object item, System.Drawing.Size size)
        {
            ((System.Windows.Forms.ToolStripItem)item).Size = size;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemText(object item, object text)
        {
            ((System.Windows.Forms.ToolStripItem)item).Text = (string)text;
        }

        /// <summary>
        /// AddRange keeps array order, which is the order the items appear in the menu.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddItems(object items, object newItems)
        {
            ((System.Windows.Forms.ToolStripItemCollection)items).AddRange((System.Windows.Forms.ToolStripItem[])newItems);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object toolStrip)
        {
            return ((System.Windows.Forms.ToolStrip)toolStrip).Items;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColumnCount(object table, int count)
        {
            ((System.Windows.Forms.TableLayoutPanel)table).ColumnCount = count;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetColumnStyles(object table)
        {
            return ((System.Windows.Forms.TableLayoutPanel)table).ColumnStyles;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int AddColumnStyle(object columnStyles, object columnStyle)
        {
            return ((System.Windows.Forms.TableLayoutColumnStyleCollection)columnStyles).Add((System.Windows.Forms.ColumnStyle)columnStyle);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlsCollection(object table)
        {
            return ((System.Windows.Forms.TableLayoutPanel)table).Controls;
        }

        /// <summary>
        /// Places a control at the given column and row of the TableLayoutPanel; dgvFunda goes to
        /// (0,0) and dgvSum to (0,1).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControlAt(object controls, object control, int column, int row)
        {
            ((System.Windows.Forms.TableLayoutControlCollection)controls).Add((System.Windows.Forms.Control)control, column, row);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRowCount(object table, int count)
        {
            ((System.Windows.Forms.TableLayoutPanel)table).RowCount = count;
        }

        /// <summary>
        /// Row styles apply by position: the first style added governs row 0 and the second governs
        /// row 1, which is the row RefreshSumGrid resizes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int AddRowStyle(object rowStyles, object rowStyle)
        {
            return ((System.Windows.Forms.TableLayoutRowStyleCollection)rowStyles).Add((System.Windows.Forms.RowStyle)rowStyle);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCellMouseDoubleClick(object grid, object handler)
        {
            ((System.Windows.Forms.DataGridView)grid).CellMouseDoubleClick += (System.Windows.Forms.DataGridViewCellMouseEventHandler)handler;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBorderStyle(object splitContainer, System.Windows.Forms.BorderStyle borderStyle)
        {
            ((System.Windows.Forms.SplitContainer)splitContainer).BorderStyle = borderStyle;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlsOf(object control)
        {
            return ((System.Windows.Forms.Control)control).Controls;
        }

        /// <summary>
        /// InitializeComponent sets a 1-pixel splitter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterWidth(object splitContainer, int width)
        {
            ((System.Windows.Forms.SplitContainer)splitContainer).SplitterWidth = width;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddSplitterMoved(object splitContainer, object handler)
        {
            ((System.Windows.Forms.SplitContainer)splitContainer).SplitterMoved += (System.Windows.Forms.SplitterEventHandler)handler;
        }

        /// <summary>
        /// AutoScaleMode.None is passed, so the form is not rescaled for font or DPI.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object container, System.Windows.Forms.AutoScaleMode mode)
        {
            ((System.Windows.Forms.ContainerControl)container).AutoScaleMode = mode;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetClientSize(object form, System.Drawing.Size size)
        {
            ((System.Windows.Forms.Form)form).ClientSize = size;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlName(object control, object name)
        {
            ((System.Windows.Forms.Control)control).Name = (string)name;
        }

        /// <summary>
        /// Subscribes FormBookFeeAll_Load to the form's Load event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddLoad(object form, object handler)
        {
            ((System.Windows.Forms.Form)form).Load += (System.EventHandler)handler;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndInit3(object component)
        {
            ((System.ComponentModel.ISupportInitialize)component).EndInit();
        }

        /// <summary>
        /// performLayout is false throughout InitializeComponent, so pending layout runs on the
        /// next layout pass rather than immediately.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Same as ResumeControlLayout, called last for the form itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object control, bool performLayout)
        {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }
    }
}
