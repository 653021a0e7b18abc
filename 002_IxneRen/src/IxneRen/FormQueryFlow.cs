/*
 * Shows a query's results in two linked grids: a period table on top, with rows by key and a group
 * of four value columns for each month, quarter or year, and a detail list below that follows the
 * cells selected in the period table. SetOptionRange must run before the form loads, because
 * loading reads the stored dates and units, and the detail grid sets up its columns only after
 * SetOptionRange has raised firstBinding. LoadData binds both grids through
 * DatabaseMigrator.FlowLedger. Each selection change in the period table turns the selected cells
 * into a filter string that rebinds the detail list. The document-mode radio button hides the
 * period table by pinning the splitter at zero, and the column check boxes pick which of the four
 * value columns each period group shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DataGridViewAutoFilter;
using DatabaseUpdater;
using IxneRen.Extension;
using StartupMaintenance;
using StringTable = Resources.StringTable;

namespace IxneRen
{
    /// <summary>
    /// Uses the inherited loaded flag, set at the end of the Load handler, so splitter moves made
    /// while the form is still being set up are not saved.
    /// </summary>
    public class FormQueryFlow : FormQueryBase
    {
        /// <summary>
        /// Query range and unit map, set only through SetOptionRange. The unit values go into the
        /// status text, and all four values are handed back to the input dialog on the next query.
        /// </summary>
        DateTime startDate;
        DateTime endDate;
        Dictionary<string, string> selectedUnits;
        /// <summary>
        /// When false, the margin check box is hidden and unchecked, and the detail list keeps its
        /// margin column hidden on every binding.
        /// </summary>
        bool calcMargin;

        /// <summary>
        /// Form height recorded when leaving document mode. Splitter moves are saved only while the
        /// height still matches, so moves caused by resizing the form are not stored.
        /// </summary>
        int selfCtrlHeight = 0;
        /// <summary>
        /// Starts false and is raised only by SetOptionRange, so the detail grid's column setup
        /// runs once per query, on its first binding after that call.
        /// </summary>
        bool firstBinding;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button queryButton;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Document mode: when checked, only the detail list is shown and the period table is not
        /// reloaded.
        /// </summary>
        private System.Windows.Forms.RadioButton sellNote;
        private System.Windows.Forms.RadioButton yearRadioButton;
        private System.Windows.Forms.RadioButton quarterRadioButton;
        private System.Windows.Forms.RadioButton monthRadioButton;
        /// <summary>
        /// checkBox1, checkBox2, checkBox3 and primaryViceCheckBox control, in that order, the
        /// first to fourth column of each four-column period group. Their texts are the same
        /// strings used as those columns' header texts.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DataHelper.DataGridViewSummary.DataGridViewSummary summaryGridView;
        private RowMergeView rowMergeView1;
        /// <summary>
        /// Passed to the FlowLedger table loaders; the designer hides it.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.CheckBox primaryViceCheckBox;
        private System.Windows.Forms.ContextMenuStrip mergeViewMenu;
        private System.Windows.Forms.ToolStripMenuItem exportMergeViewMenuItem;
        private System.Windows.Forms.ContextMenuStrip summaryMenu;
        private System.Windows.Forms.ToolStripMenuItem exportSummaryMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

        public FormQueryFlow()
        {
            InitializeComponent();
        }

        public override void ReadToShown()
        {
        }

        /// <summary>
        /// Stores a new query and shows the margin check box only when margins are requested. It
        /// does not reload anything; callers refresh the status text and call LoadData themselves,
        /// as queryButton_Click does.
        /// </summary>
        public void SetOptionRange(DateTime start, DateTime end, Dictionary<string, string> units, bool calcMargin)
        {
            this.startDate = start;
            this.endDate = end;
            this.selectedUnits = units;
            this.calcMargin = calcMargin;
            // A new query brings a new detail list, whose columns are set up once.
            this.firstBinding = true;

            // Unchecking here fires primaryViceCheckBox_CheckedChanged. That handler rebuilds the
            // period headers, or checks the box again if it was the only column box still checked.
            if (!calcMargin)
            {
                this.primaryViceCheckBox.Visible = false;
                this.primaryViceCheckBox.Checked = false;
            }
            else
            {
                this.primaryViceCheckBox.Checked = true;
                this.primaryViceCheckBox.Visible = true;

                if (!sellNote.Checked)//不是单据模式bin时，才能启用毛利计算的复选框。
                {
                    this.primaryViceCheckBox.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Order matters: the status text needs the values from SetOptionRange, the splitter starts
        /// at zero for document mode, and loaded is set last so splitter moves during loading are
        /// not saved.
        /// </summary>
        private void FormQueryFlow_Load(object sender, EventArgs e)
        {
            FormBase.SetFullDataGridView(summaryGridView);
            RefreshStatusBarMessage();
            splitContainer1.SplitterDistance = 0;
            LoadData();
            loaded = true;
        }

        /// <summary>
        /// Builds label2 from the date range and each selected unit's value, each followed by the
        /// same separator. label2 also becomes part of the default export file names.
        /// </summary>
        private void RefreshStatusBarMessage()
        {
            string text = "查询条件：" + startDate.ToString("yyyy年M月d日") + " 至 " + endDate.ToString("yyyy年M月d日") + StringTable.umiMnrVVBZ(98342);
            text += StringTable.umiMnrVVBZ(98356);

            foreach (KeyValuePair<string, string> unit in selectedUnits)
            {
                text += unit.Value + StringTable.umiMnrVVBZ(41124);
            }
            label2.Text = text;
        }

        /// <summary>
        /// The detail list is always rebound with an empty filter, so a reload drops any selection
        /// filter. In document mode the period table stays as it was; otherwise the checked period
        /// radio button picks which FlowLedger table fills it.
        /// </summary>
        private void LoadData()
        {
            summaryGridView.DataSource = DatabaseMigrator.FlowLedger.GetCashBindingSource("");

            if (sellNote.Checked)
            {
                return;
            }

            DataTable table;
            if (monthRadioButton.Checked)
            {
                table = (DataTable)DatabaseMigrator.FlowLedger.GetBankTable(progressBar1);
            }
            else if (quarterRadioButton.Checked)
            {
                table = (DataTable)DatabaseMigrator.FlowLedger.GetSalesTable(progressBar1);
            }
            else
            {
                table = (DataTable)DatabaseMigrator.FlowLedger.GetCostTable(progressBar1);
            }

            // Only a different table object is rebound. Setting null first unbinds the old table
            // fully before the new one is bound.
            if (table != rowMergeView1.DataSource)
            {
                rowMergeView1.DataSource = null;
                rowMergeView1.DataSource = table;
            }

            // Headers and column widths are refreshed even when the same table is kept.
            SetMergeHeaders();
            rowMergeView1_SizeChanged(null, null);
        }

        /// <summary>
        /// Each period group is four columns starting at index 2. A group's merged header starts at
        /// its first visible column and runs to its last visible one, counting any hidden columns
        /// between them. Example: with checkBox1 and checkBox3 on and the others off, first is 0
        /// and count is 3, so the span covers columns i to i+2 with i+1 hidden. With only
        /// primaryViceCheckBox on, first is 3 and count is 1.
        /// </summary>
        private void SetMergeHeaders()
        {
            rowMergeView1.ClearSpanInfo();

            int first = 3;
            int count = 1;

            if (checkBox1.Checked)
            {
                first = 0;
                if (primaryViceCheckBox.Checked)
                {
                    count = 4;
                }
                else if (checkBox3.Checked)
                {
                    count = 3;
                }
                else if (checkBox2.Checked)
                {
                    count = 2;
                }
            }
            else if (checkBox2.Checked)
            {
                first = 1;
                if (primaryViceCheckBox.Checked)
                {
                    count = 3;
                }
                else if (checkBox3.Checked)
                {
                    count = 2;
                }
            }
            else if (checkBox3.Checked)
            {
                first = 2;
                if (primaryViceCheckBox.Checked)
                {
                    count = 2;
                }
            }

            // Expects the columns after the first two to come in full groups of four. The header
            // text is the part of the group's first column name before any underscore, so a name
            // A_B gives A.
            for (int i = 2; i < rowMergeView1.Columns.Count; i += 4)
            {
                string columnName = rowMergeView1.Columns[i].Name;
                rowMergeView1.Columns[i].Visible = checkBox1.Checked;
                rowMergeView1.Columns[i + 1].Visible = checkBox2.Checked;
                rowMergeView1.Columns[i + 2].Visible = checkBox3.Checked;
                rowMergeView1.Columns[i + 3].Visible = primaryViceCheckBox.Checked;
                rowMergeView1.AddSpanHeader(i + first, count, columnName.Split(new char[] { '_' })[0]);
            }
        }

        /// <summary>
        /// The input dialog starts from the current settings. If it reports Acted, the new settings
        /// replace the old ones (which also resets firstBinding) before the status text and data
        /// are refreshed.
        /// </summary>
        private void queryButton_Click(object sender, EventArgs e)
        {
            FormQueryFlowInput fl = new FormQueryFlowInput();
            fl.SetOptionRange(startDate, endDate, selectedUnits, calcMargin);
            fl.ShowDialog();

            if (fl.Acted)
            {
                this.SetOptionRange(fl.GetStartDate(), fl.GetEndDate(), fl.GetSelectedUnits(), fl.QueryMargin());
                RefreshStatusBarMessage();

                LoadData();
            }
        }

        /// <summary>
        /// Entering document mode disables the column boxes and pins the splitter at zero to hide
        /// the period table. Leaving it does not reload here, because the period radio button that
        /// becomes checked runs its own handler, which calls LoadData.
        /// </summary>
        private void sellNote_CheckedChanged(object sender, EventArgs e)
        {
            if (sellNote.Checked)
            {
                checkBox3.Enabled = false;
                checkBox2.Enabled = false;
                checkBox1.Enabled = false;
                // The margin box is only touched when margins were requested; otherwise it stays
                // hidden.
                if (calcMargin)
                {
                    primaryViceCheckBox.Enabled = false;
                }
                splitContainer1.IsSplitterFixed = true;
                splitContainer1.SplitterDistance = 0;
                LoadData();
            }
            else
            {
                checkBox3.Enabled = true;
                checkBox2.Enabled = true;
                checkBox1.Enabled = true;
                if (calcMargin)
                {
                    primaryViceCheckBox.Enabled = true;
                }
                // Recording the height before moving the splitter lets
                // splitContainer1_SplitterMoved accept moves for as long as the form keeps this
                // height.
                selfCtrlHeight = this.Height;
                // The restored distance comes from AppMaintenance.Worker.GetStartIndex, given half
                // the container height. IsSplitterFixed is cleared afterwards so the user can drag
                // the splitter again.
                splitContainer1.SplitterDistance = AppMaintenance.Worker.GetStartIndex(splitContainer1.Height / 2);
                splitContainer1.IsSplitterFixed = false;
            }
        }

        /// <summary>
        /// Each period handler loads only for the button that becomes checked, so one switch loads
        /// once and not again for the button being unchecked.
        /// </summary>
        private void monthRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (monthRadioButton.Checked)
            {
                LoadData();
            }
        }

        private void quarterRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (quarterRadioButton.Checked)
            {
                LoadData();
            }
        }

        private void yearRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (yearRadioButton.Checked)
            {
                LoadData();
            }
        }

        /// <summary>
        /// Returns true, after showing a message, when all four column boxes are unchecked; the
        /// caller then checks its own box again.
        /// </summary>
        private bool NoColumnChecked()
        {
            bool noneChecked = !checkBox3.Checked && !checkBox2.Checked && !checkBox1.Checked && !primaryViceCheckBox.Checked;

            if (noneChecked)
            {
                MessageBox.Show(StringTable.umiMnrVVBZ(98374), StringTable.umiMnrVVBZ(41568));
            }
            return noneChecked;
        }

        /// <summary>
        /// Checking the box again fires this handler a second time. On that pass one box is
        /// checked, so SetMergeHeaders runs with the box back on.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (NoColumnChecked())
            {
                checkBox1.Checked = true;
            }
            else
            {
                SetMergeHeaders();
            }
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (NoColumnChecked())
            {
                checkBox2.Checked = true;
            }
            else
            {
                SetMergeHeaders();
            }
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            if (NoColumnChecked())
            {
                checkBox3.Checked = true;
            }
            else
            {
                SetMergeHeaders();
            }
        }

        private void primaryViceCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (NoColumnChecked())
            {
                primaryViceCheckBox.Checked = true;
            }
            else
            {
                SetMergeHeaders();
            }
        }

        /// <summary>
        /// Runs on every binding of the detail list, including each selection-driven rebind. The
        /// column setup (hide all, show a fixed set, money format, auto-filter headers, summary
        /// columns) runs only on the first binding after SetOptionRange. The margin column's
        /// visibility is set every time from calcMargin.
        /// </summary>
        private void summaryGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (firstBinding)
            {
                firstBinding = false;

                foreach (DataGridViewColumn column in summaryGridView.Columns)
                {
                    column.Visible = false;
                }

                // The site column shows only when the book enables site categories.
                if (DatabaseMigrator.BookFile.SiteCategoryEnabled)
                {
                    summaryGridView.Columns[StringTable.umiMnrVVBZ(49648)].Visible = true;
                }
                summaryGridView.Columns[StringTable.umiMnrVVBZ(14154)].Visible = true;
                summaryGridView.Columns[StringTable.umiMnrVVBZ(98402)].Visible = true;
                summaryGridView.Columns[StringTable.umiMnrVVBZ(41682)].Visible = true;
                summaryGridView.Columns[StringTable.umiMnrVVBZ(20656)].Visible = true;
                summaryGridView.Columns[StringTable.umiMnrVVBZ(14770)].Visible = true;
                summaryGridView.Columns[StringTable.umiMnrVVBZ(14098)].Visible = true;
                summaryGridView.Columns[StringTable.umiMnrVVBZ(56840)].Visible = true;

                FormBase.SetColumnMoneyFmt(summaryGridView.Columns[StringTable.umiMnrVVBZ(14770)]);
                FormBase.SetColumnMoneyFmt(summaryGridView.Columns[StringTable.umiMnrVVBZ(14098)]);
                FormBase.SetColumnMoneyFmt(summaryGridView.Columns[StringTable.umiMnrVVBZ(56840)]);
                FormBase.SetColumnMoneyFmt(summaryGridView.Columns[StringTable.umiMnrVVBZ(87946)]);

                // These three columns get auto-filter header cells. Their sort mode is
                // Programmatic, so the grid does not sort them automatically and sorting goes
                // through code.
                string[] filterColumns = new string[] { StringTable.umiMnrVVBZ(49648), StringTable.umiMnrVVBZ(98402), StringTable.umiMnrVVBZ(41682) };
                for (int i = 0; i < filterColumns.Length; i++)
                {
                    DataGridViewColumn column = summaryGridView.Columns[filterColumns[i]];
                    column.SortMode = DataGridViewColumnSortMode.Programmatic;
                    column.HeaderCell = new DataGridViewAutoFilterColumnHeaderCell(column.HeaderCell);
                }

                // The sum row totals the same four money columns that were given money format
                // above.
                summaryGridView.SummaryColumns = new string[] { StringTable.umiMnrVVBZ(14770), StringTable.umiMnrVVBZ(14098), StringTable.umiMnrVVBZ(56840), StringTable.umiMnrVVBZ(87946) };
            }

            if (calcMargin)
            {
                summaryGridView.Columns[StringTable.umiMnrVVBZ(87946)].Visible = true;
            }
            else
            {
                summaryGridView.Columns[StringTable.umiMnrVVBZ(87946)].Visible = false;
            }
        }

        /// <summary>
        /// Passes the splitter position to AppMaintenance.Worker.SetStartIndex only after loading,
        /// outside document mode, and while the form height equals the height recorded on leaving
        /// document mode.
        /// </summary>
        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (loaded && !sellNote.Checked && selfCtrlHeight == this.Height)
            {
                AppMaintenance.Worker.SetStartIndex(splitContainer1.SplitterDistance);
            }
        }

        /// <summary>
        /// Runs on each binding of the period table. It labels and money-formats every four-column
        /// group the same way as the column check boxes, then re-runs the width check.
        /// </summary>
        private void rowMergeView1_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            rowMergeView1.ColumnHeadersHeight = 40;
            rowMergeView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            rowMergeView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            // With site categories on, that column is shown and added to MergeColumnNames, next to
            // the names the designer loads from resources.
            if (DatabaseMigrator.BookFile.SiteCategoryEnabled)
            {
                rowMergeView1.Columns[StringTable.umiMnrVVBZ(49648)].Visible = true;
                rowMergeView1.MergeColumnNames.Add(StringTable.umiMnrVVBZ(49648));
            }
            else
            {
                rowMergeView1.Columns[StringTable.umiMnrVVBZ(49648)].Visible = false;
            }

            for (int i = 2; i < rowMergeView1.Columns.Count; i += 4)
            {
                rowMergeView1.Columns[i].HeaderText = StringTable.umiMnrVVBZ(14770);
                rowMergeView1.Columns[i + 1].HeaderText = StringTable.umiMnrVVBZ(14098);
                rowMergeView1.Columns[i + 2].HeaderText = StringTable.umiMnrVVBZ(56840);
                rowMergeView1.Columns[i + 3].HeaderText = StringTable.umiMnrVVBZ(87946);

                FormBase.SetColumnMoneyFmt(rowMergeView1.Columns[i]);
                FormBase.SetColumnMoneyFmt(rowMergeView1.Columns[i + 1]);
                FormBase.SetColumnMoneyFmt(rowMergeView1.Columns[i + 2]);
                FormBase.SetColumnMoneyFmt(rowMergeView1.Columns[i + 3]);
            }

            rowMergeView1_SizeChanged(null, null);
        }

        /// <summary>
        /// Collects, for each row key, the period groups of the selected cells. Cells in the first
        /// two columns or in hidden columns are skipped, and a period is recorded once per key.
        /// Example: a cell in column 9 falls in period (9-2)/4 = 1, the second group. With no
        /// counted cells, the detail list keeps its current data.
        /// </summary>
        private void rowMergeView1_SelectionChanged(object sender, EventArgs e)
        {
            Dictionary<string, List<int>> selection = new Dictionary<string, List<int>>();
            int count = rowMergeView1.SelectedCells.Count;

            for (int i = 0; i < count; i++)
            {
                int columnIndex = rowMergeView1.SelectedCells[i].ColumnIndex;
                if (columnIndex < 2 || !rowMergeView1.Columns[columnIndex].Visible)
                {
                    continue;
                }

                int rowIndex = rowMergeView1.SelectedCells[i].RowIndex;
                string key = rowMergeView1.Rows[rowIndex].Cells[StringTable.umiMnrVVBZ(98402)].Value.ToString();

                List<int> periods;
                if (selection.ContainsKey(key))
                {
                    periods = selection[key];
                }
                else
                {
                    periods = new List<int>();
                    selection[key] = periods;
                }

                // The last group of four gets the highest period number, which
                // BuildSelectionFilter reads as the whole-range group.
                int period = (columnIndex - 2) / 4;
                if (!periods.Contains(period))
                {
                    periods.Add(period);
                }
            }

            if (selection.Count != 0)
            {
                string filter = BuildSelectionFilter(selection);
                summaryGridView.DataSource = DatabaseMigrator.FlowLedger.GetCashBindingSource(filter);
            }
        }

        /// <summary>
        /// Returns a condition for one period. It runs from the start of the period that contains
        /// startDate, moved forward by period units, to the start of the following period. Example
        /// in quarter mode with startDate in May: from is 1 April, period 2 moves it to 1 October,
        /// and to is 1 January of the next year.
        /// </summary>
        private string GetPeriodFilter(int period)
        {
            DateTime from;
            DateTime to;

            if (monthRadioButton.Checked)
            {
                from = new DateTime(startDate.Year, startDate.Month, 1);
                from = from.AddMonths(period);
                to = from.AddMonths(1);
            }
            else if (quarterRadioButton.Checked)
            {
                from = new DateTime(startDate.Year, (startDate.Month - 1) / 3 * 3 + 1, 1);
                from = from.AddMonths(period * 3);
                to = from.AddMonths(3);
            }
            else
            {
                // Year mode starts at 1 January and steps twelve months per period.
                from = new DateTime(startDate.Year, 1, 1);
                from = from.AddMonths(period * 12);
                to = from.AddMonths(12);
            }

            return StringTable.umiMnrVVBZ(98414) + from.ToString(DatabaseMigrator.DateFormat)
                + StringTable.umiMnrVVBZ(98438) + to.ToString(DatabaseMigrator.DateFormat)
                + StringTable.umiMnrVVBZ(98466);
        }

        /// <summary>
        /// totalPeriod is the index of the last group of four; with 18 columns it is (18-3)/4 = 3,
        /// the fourth group. One key from the string table is handled first. If its last group is
        /// selected, the result is an empty string, the same unfiltered list LoadData binds.
        /// Otherwise its periods become date-only parts with no key, and the key is removed from
        /// the caller's dictionary so the main loop skips it.
        /// </summary>
        private string BuildSelectionFilter(Dictionary<string, List<int>> selection)
        {
            string filter = "";
            int totalPeriod = (rowMergeView1.Columns.Count - 1 - 2) / 4;

            if (selection.ContainsKey(StringTable.umiMnrVVBZ(98476)))
            {
                List<int> periods = selection[StringTable.umiMnrVVBZ(98476)];
                if (periods.Contains(totalPeriod))
                {
                    return "";
                }

                foreach (int period in periods)
                {
                    string part = GetPeriodFilter(period);
                    if (filter.Length == 0)
                    {
                        filter = part;
                    }
                    else
                    {
                        filter = filter + StringTable.umiMnrVVBZ(98488) + part;
                    }
                }
                selection.Remove(StringTable.umiMnrVVBZ(98476));
            }

            foreach (KeyValuePair<string, List<int>> entry in selection)
            {
                string key = entry.Key;
                List<int> periods = entry.Value;

                // A selected last group stands for the key over the whole range, so the key part
                // has no date condition.
                if (periods.Contains(totalPeriod))
                {
                    string part = StringTable.umiMnrVVBZ(98500) + key + StringTable.umiMnrVVBZ(98466);
                    if (filter.Length == 0)
                    {
                        filter = part;
                    }
                    else
                    {
                        filter = filter + StringTable.umiMnrVVBZ(98488) + part;
                    }
                }
                else
                {
                    // Otherwise each selected period gets its own part, combining the key with
                    // that period's dates. All parts are joined with the same separator.
                    foreach (int period in periods)
                    {
                        string periodFilter = GetPeriodFilter(period);
                        string part = StringTable.umiMnrVVBZ(98500) + key + StringTable.umiMnrVVBZ(98518) + periodFilter + StringTable.umiMnrVVBZ(98534);
                        if (filter.Length == 0)
                        {
                            filter = part;
                        }
                        else
                        {
                            filter = filter + StringTable.umiMnrVVBZ(98488) + part;
                        }
                    }
                }
            }

            return StringTable.umiMnrVVBZ(22326) + filter + StringTable.umiMnrVVBZ(22332);
        }

        /// <summary>
        /// Sums the widths of the visible columns. If they already reach within 30 pixels of the
        /// grid width, AllCells keeps each column at its content width; narrower content is
        /// stretched with Fill. It is also called directly, with null arguments, after each load
        /// and binding.
        /// </summary>
        private void rowMergeView1_SizeChanged(object sender, EventArgs e)
        {
            int width = 0;

            for (int i = 0; i < rowMergeView1.Columns.Count; i++)
            {
                if (rowMergeView1.Columns[i].Visible)
                {
                    width += rowMergeView1.Columns[i].Width;
                }
            }

            if (width >= rowMergeView1.Width - 30)
            {
                rowMergeView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            }
            else
            {
                rowMergeView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            }
        }

        /// <summary>
        /// Exports the period table. The default name joins fixed text, the period mode's text and
        /// label2. The extension is added again if the chosen name lacks it, and the saved path is
        /// then passed to Process.Start.
        /// </summary>
        private void exportMergeViewMenuItem_Click(object sender, EventArgs e)
        {
            if (rowMergeView1.Rows.Count == 0)
            {
                return;
            }

            string filePath = StringTable.umiMnrVVBZ(98542);
            if (monthRadioButton.Checked)
            {
                filePath += StringTable.umiMnrVVBZ(59026);
            }
            else if (quarterRadioButton.Checked)
            {
                filePath += StringTable.umiMnrVVBZ(98556);
            }
            else
            {
                filePath += StringTable.umiMnrVVBZ(98570);
            }
            filePath = filePath + StringTable.umiMnrVVBZ(42060) + label2.Text;
            filePath += StringTable.umiMnrVVBZ(75098);

            saveFileDialog1.Filter = StringTable.umiMnrVVBZ(75110);
            saveFileDialog1.FileName = filePath;
            saveFileDialog1.InitialDirectory = AppMaintenance.StartupPath + StringTable.umiMnrVVBZ(75242);
            saveFileDialog1.RestoreDirectory = true;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                filePath = saveFileDialog1.FileName;

                if (!filePath.EndsWith(StringTable.umiMnrVVBZ(75098)))
                {
                    filePath += StringTable.umiMnrVVBZ(75098);
                }

                rowMergeView1.Export2Csv(filePath);
                Process.Start(filePath);
            }
        }

        /// <summary>
        /// Same flow for the detail list. In document mode the default name uses its own text in
        /// place of the period text and the piece that follows it.
        /// </summary>
        private void exportSummaryMenuItem_Click(object sender, EventArgs e)
        {
            if (summaryGridView.Rows.Count == 0)
            {
                return;
            }

            string filePath = StringTable.umiMnrVVBZ(98542);
            if (sellNote.Checked)
            {
                filePath += StringTable.umiMnrVVBZ(98582);
            }
            else
            {
                if (monthRadioButton.Checked)
                {
                    filePath += StringTable.umiMnrVVBZ(98596);
                }
                else if (quarterRadioButton.Checked)
                {
                    filePath += StringTable.umiMnrVVBZ(98604);
                }
                else
                {
                    filePath += StringTable.umiMnrVVBZ(98614);
                }
                filePath += StringTable.umiMnrVVBZ(98622);
            }
            filePath += label2.Text;
            filePath += StringTable.umiMnrVVBZ(75098);

            saveFileDialog1.Filter = StringTable.umiMnrVVBZ(75110);
            saveFileDialog1.FileName = filePath;
            saveFileDialog1.InitialDirectory = AppMaintenance.StartupPath + StringTable.umiMnrVVBZ(75242);
            saveFileDialog1.RestoreDirectory = true;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                filePath = saveFileDialog1.FileName;

                if (!filePath.EndsWith(StringTable.umiMnrVVBZ(75098)))
                {
                    filePath += StringTable.umiMnrVVBZ(75098);
                }

                summaryGridView.Export2Csv(filePath);
                Process.Start(filePath);
            }
        }

        /// <summary>
        /// The designer components own the two context menus, so they are disposed before the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a fixed 89-pixel top row holds the query panel, and the split container
        /// fills the rest. All four column boxes start checked and disabled, and sellNote starts
        /// checked, so the form opens in document mode with the margin box disabled until a mode
        /// change enables it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormQueryFlow));
            this.mergeViewMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exportMergeViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.summaryMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exportSummaryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.primaryViceCheckBox = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.yearRadioButton = new System.Windows.Forms.RadioButton();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.quarterRadioButton = new System.Windows.Forms.RadioButton();
            this.monthRadioButton = new System.Windows.Forms.RadioButton();
            this.sellNote = new System.Windows.Forms.RadioButton();
            this.queryButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.rowMergeView1 = new RowMergeView();
            this.summaryGridView = new DataHelper.DataGridViewSummary.DataGridViewSummary();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.mergeViewMenu.SuspendLayout();
            this.summaryMenu.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rowMergeView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // mergeViewMenu
            // 
            this.mergeViewMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportMergeViewMenuItem});
            this.mergeViewMenu.Name = StringTable.umiMnrVVBZ(88132);
            this.mergeViewMenu.Size = new System.Drawing.Size(101, 26);
            // 
            // exportMergeViewMenuItem
            // 
            this.exportMergeViewMenuItem.Name = StringTable.umiMnrVVBZ(98642);
            this.exportMergeViewMenuItem.Size = new System.Drawing.Size(100, 22);
            this.exportMergeViewMenuItem.Text = StringTable.umiMnrVVBZ(55606);
            this.exportMergeViewMenuItem.Click += new System.EventHandler(this.exportMergeViewMenuItem_Click);
            // 
            // summaryMenu
            // 
            this.summaryMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportSummaryMenuItem});
            this.summaryMenu.Name = StringTable.umiMnrVVBZ(53112);
            this.summaryMenu.Size = new System.Drawing.Size(153, 48);
            // 
            // exportSummaryMenuItem
            // 
            this.exportSummaryMenuItem.Name = StringTable.umiMnrVVBZ(98700);
            this.exportSummaryMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exportSummaryMenuItem.Text = StringTable.umiMnrVVBZ(55606);
            this.exportSummaryMenuItem.Click += new System.EventHandler(this.exportSummaryMenuItem_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = StringTable.umiMnrVVBZ(52362);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 89F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1019, 544);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.primaryViceCheckBox);
            this.panel1.Controls.Add(this.checkBox3);
            this.panel1.Controls.Add(this.yearRadioButton);
            this.panel1.Controls.Add(this.checkBox2);
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.quarterRadioButton);
            this.panel1.Controls.Add(this.monthRadioButton);
            this.panel1.Controls.Add(this.sellNote);
            this.panel1.Controls.Add(this.queryButton);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Name = StringTable.umiMnrVVBZ(98762);
            this.panel1.Size = new System.Drawing.Size(1011, 83);
            this.panel1.TabIndex = 0;
            // 
            // primaryViceCheckBox
            // 
            this.primaryViceCheckBox.AutoSize = true;
            this.primaryViceCheckBox.Checked = true;
            this.primaryViceCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.primaryViceCheckBox.Enabled = false;
            this.primaryViceCheckBox.Location = new System.Drawing.Point(827, 60);
            this.primaryViceCheckBox.Name = StringTable.umiMnrVVBZ(98782);
            this.primaryViceCheckBox.Size = new System.Drawing.Size(74, 17);
            this.primaryViceCheckBox.TabIndex = 6;
            this.primaryViceCheckBox.Text = StringTable.umiMnrVVBZ(87946);
            this.primaryViceCheckBox.UseVisualStyleBackColor = true;
            this.primaryViceCheckBox.CheckedChanged += new System.EventHandler(this.primaryViceCheckBox_CheckedChanged);
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Checked = true;
            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox3.Enabled = false;
            this.checkBox3.Location = new System.Drawing.Point(749, 61);
            this.checkBox3.Name = StringTable.umiMnrVVBZ(98814);
            this.checkBox3.Size = new System.Drawing.Size(74, 17);
            this.checkBox3.TabIndex = 0;
            this.checkBox3.Text = StringTable.umiMnrVVBZ(56840);
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // yearRadioButton
            // 
            this.yearRadioButton.AutoSize = true;
            this.yearRadioButton.Location = new System.Drawing.Point(363, 60);
            this.yearRadioButton.Name = StringTable.umiMnrVVBZ(98848);
            this.yearRadioButton.Size = new System.Drawing.Size(73, 17);
            this.yearRadioButton.TabIndex = 0;
            this.yearRadioButton.Text = StringTable.umiMnrVVBZ(98570);
            this.yearRadioButton.UseVisualStyleBackColor = true;
            this.yearRadioButton.CheckedChanged += new System.EventHandler(this.yearRadioButton_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Enabled = false;
            this.checkBox2.Location = new System.Drawing.Point(673, 60);
            this.checkBox2.Name = StringTable.umiMnrVVBZ(98886);
            this.checkBox2.Size = new System.Drawing.Size(74, 17);
            this.checkBox2.TabIndex = 0;
            this.checkBox2.Text = StringTable.umiMnrVVBZ(14098);
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Enabled = false;
            this.checkBox1.Location = new System.Drawing.Point(593, 61);
            this.checkBox1.Name = StringTable.umiMnrVVBZ(98914);
            this.checkBox1.Size = new System.Drawing.Size(74, 17);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = StringTable.umiMnrVVBZ(14770);
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(486, 62);
            this.label4.Name = StringTable.umiMnrVVBZ(8458);
            this.label4.Size = new System.Drawing.Size(103, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = StringTable.umiMnrVVBZ(98946);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 62);
            this.label3.Name = StringTable.umiMnrVVBZ(8344);
            this.label3.Size = new System.Drawing.Size(103, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = StringTable.umiMnrVVBZ(98966);
            // 
            // quarterRadioButton
            // 
            this.quarterRadioButton.AutoSize = true;
            this.quarterRadioButton.Location = new System.Drawing.Point(281, 60);
            this.quarterRadioButton.Name = StringTable.umiMnrVVBZ(98986);
            this.quarterRadioButton.Size = new System.Drawing.Size(73, 17);
            this.quarterRadioButton.TabIndex = 0;
            this.quarterRadioButton.Text = StringTable.umiMnrVVBZ(99026);
            this.quarterRadioButton.UseVisualStyleBackColor = true;
            this.quarterRadioButton.CheckedChanged += new System.EventHandler(this.quarterRadioButton_CheckedChanged);
            // 
            // monthRadioButton
            // 
            this.monthRadioButton.AutoSize = true;
            this.monthRadioButton.Location = new System.Drawing.Point(198, 60);
            this.monthRadioButton.Name = StringTable.umiMnrVVBZ(99038);
            this.monthRadioButton.Size = new System.Drawing.Size(73, 17);
            this.monthRadioButton.TabIndex = 0;
            this.monthRadioButton.Text = StringTable.umiMnrVVBZ(59026);
            this.monthRadioButton.UseVisualStyleBackColor = true;
            this.monthRadioButton.CheckedChanged += new System.EventHandler(this.monthRadioButton_CheckedChanged);
            // 
            // sellNote
            // 
            this.sellNote.AutoSize = true;
            this.sellNote.Checked = true;
            this.sellNote.Location = new System.Drawing.Point(117, 60);
            this.sellNote.Name = StringTable.umiMnrVVBZ(99078);
            this.sellNote.Size = new System.Drawing.Size(73, 17);
            this.sellNote.TabIndex = 0;
            this.sellNote.TabStop = true;
            this.sellNote.Text = StringTable.umiMnrVVBZ(99122);
            this.sellNote.UseVisualStyleBackColor = true;
            this.sellNote.CheckedChanged += new System.EventHandler(this.sellNote_CheckedChanged);
            // 
            // queryButton
            // 
            this.queryButton.Location = new System.Drawing.Point(400, 24);
            this.queryButton.Name = StringTable.umiMnrVVBZ(99134);
            this.queryButton.Size = new System.Drawing.Size(75, 23);
            this.queryButton.TabIndex = 2;
            this.queryButton.Text = StringTable.umiMnrVVBZ(99160);
            this.queryButton.UseVisualStyleBackColor = true;
            this.queryButton.Click += new System.EventHandler(this.queryButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font(StringTable.umiMnrVVBZ(8244), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 25);
            this.label1.Name = StringTable.umiMnrVVBZ(8288);
            this.label1.Size = new System.Drawing.Size(393, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = StringTable.umiMnrVVBZ(99172);
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = StringTable.umiMnrVVBZ(99224);
            this.label2.Size = new System.Drawing.Size(1011, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = StringTable.umiMnrVVBZ(8288);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(4, 94);
            this.splitContainer1.Name = StringTable.umiMnrVVBZ(54966);
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.progressBar1);
            this.splitContainer1.Panel1.Controls.Add(this.rowMergeView1);
            this.splitContainer1.Panel1MinSize = 0;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.summaryGridView);
            this.splitContainer1.Size = new System.Drawing.Size(1011, 446);
            this.splitContainer1.SplitterDistance = 276;
            this.splitContainer1.TabIndex = 1;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar1.Location = new System.Drawing.Point(0, 0);
            this.progressBar1.Name = StringTable.umiMnrVVBZ(75466);
            this.progressBar1.Size = new System.Drawing.Size(1011, 23);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 1;
            this.progressBar1.Visible = false;
            // 
            // rowMergeView1
            // 
            this.rowMergeView1.AllowUserToAddRows = false;
            this.rowMergeView1.AllowUserToDeleteRows = false;
            this.rowMergeView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.rowMergeView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.rowMergeView1.ContextMenuStrip = this.mergeViewMenu;
            this.rowMergeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rowMergeView1.Location = new System.Drawing.Point(0, 0);
            this.rowMergeView1.MergeColumnHeaderBackColor = System.Drawing.SystemColors.Control;
            this.rowMergeView1.MergeColumnNames = ((System.Collections.Generic.List<string>)(resources.GetObject(StringTable.umiMnrVVBZ(99258))));
            this.rowMergeView1.Name = StringTable.umiMnrVVBZ(99328);
            this.rowMergeView1.ReadOnly = true;
            this.rowMergeView1.RowTemplate.Height = 23;
            this.rowMergeView1.Size = new System.Drawing.Size(1011, 276);
            this.rowMergeView1.TabIndex = 0;
            this.rowMergeView1.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.rowMergeView1_DataBindingComplete);
            this.rowMergeView1.SelectionChanged += new System.EventHandler(this.rowMergeView1_SelectionChanged);
            this.rowMergeView1.SizeChanged += new System.EventHandler(this.rowMergeView1_SizeChanged);
            // 
            // summaryGridView
            // 
            this.summaryGridView.AllowUserToAddRows = false;
            this.summaryGridView.AllowUserToDeleteRows = false;
            this.summaryGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.summaryGridView.ContextMenuStrip = this.summaryMenu;
            this.summaryGridView.DisplaySumRowHeader = false;
            this.summaryGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.summaryGridView.Location = new System.Drawing.Point(0, 0);
            this.summaryGridView.Name = StringTable.umiMnrVVBZ(99364);
            this.summaryGridView.ReadOnly = true;
            this.summaryGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.summaryGridView.Size = new System.Drawing.Size(1011, 166);
            this.summaryGridView.SummaryColumns = null;
            this.summaryGridView.SummaryRowBackColor = System.Drawing.Color.FromArgb(255, 192, 255);
            this.summaryGridView.SummaryRowSpace = 0;
            this.summaryGridView.SummaryRowVisible = true;
            this.summaryGridView.SumRowHeaderText = "";
            this.summaryGridView.SumRowHeaderTextBold = true;
            this.summaryGridView.TabIndex = 0;
            this.summaryGridView.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.summaryGridView_DataBindingComplete);
            // 
            // FormQueryFlow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1019, 544);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = StringTable.umiMnrVVBZ(99418);
            this.Text = StringTable.umiMnrVVBZ(68550);
            this.Load += new System.EventHandler(this.FormQueryFlow_Load);
            this.mergeViewMenu.ResumeLayout(false);
            this.summaryMenu.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rowMergeView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
