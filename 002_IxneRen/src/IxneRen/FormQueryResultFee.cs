/*
 * Shows fee query results in a statistics grid above a detail grid, filling and formatting both
 * through overrides that the base query form calls. The query button opens an input dialog and, if
 * the user confirms, stores the new date range and items, then refreshes the query text and data.
 * The radio buttons decide which fee table fills the statistics grid, or collapse it and show
 * detail rows directly. Selecting statistics rows builds a filter that reloads the detail grid
 * from the fee book.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using DataHelper;
using DataHelper.DataGridViewSummary;
using DatabaseUpdater;


namespace IxneRen {
    public class FormQueryResultFee : FormQueryResultBase
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The fee tables have three leading columns and one amount per period.
        /// </summary>
        public FormQueryResultFee()
        {
            idcols = 3;
            colsPerRange = 1;
            statKeyColumn = Resources.StringTable.GetString(41302);
            InitializeComponent();
        }

        /// <summary>
        /// The dialog is pre-filled with the current start, end and items, and nothing changes
        /// unless it reports Acted.
        /// </summary>
        private void buttonQuery_Click(object sender, EventArgs e)
        {
            FormQueryInputFee form = new FormQueryInputFee();
            form.SetOptionRange(start, end, items);
            form.ShowDialog();
            if (form.Acted)
            {
                SetOptionRange(form.GetStartDate(), form.GetEndDate(), form.GetSelectedItems());
                RefreshQueryText();
                RefreshQueryData();
            }
        }

        /// <summary>
        /// Refresh the data
        /// </summary>
        public override void RefreshQueryData()
        {
            // In expand-all mode the statistics panel is collapsed to zero height and the detail
            // grid is bound to a lookup with an empty filter, so the statistics table is not built
            // at all.
            if (radioButtonExpandAll.Checked)
            {
                splitContainerBG.SplitterDistance = 0;
                dataGridViewSummaryDetail.DataSource = DatabaseMigrator.FeeBook.Lookup("");
                return;
            }

            // Restores the panel height that expand-all may have set to zero.
            splitContainerBG.SplitterDistance = splitDistance;

            DataTable tblDataSource;
            // Monthly builds the table, quarterly loads the detail table, and any other choice
            // loads the summary; each gets the progress bar to report on.
            if (radioButtonMonthly.Checked)
            {
                tblDataSource = (DataTable)DatabaseMigrator.FeeBook.Build(progressBar1);
            }
            else if (radioButtonQuartly.Checked)
            {
                tblDataSource = (DataTable)DatabaseMigrator.FeeBook.LoadDetail(progressBar1);
            }
            else
            {
                tblDataSource = (DataTable)DatabaseMigrator.FeeBook.LoadSummary(progressBar1);
            }

            // Rebinding the same table object is skipped, so the grid keeps its current state.
            if ((object)tblDataSource == rowMergeViewStat.DataSource) return;

            // Clearing the source first makes the grid drop its old binding before it takes the
            // new table.
            rowMergeViewStat.DataSource = null;
            rowMergeViewStat.DataSource = tblDataSource;
        }

        /// <summary>
        /// 对统计 DataGridView 格式化
        /// </summary>
        public override void FormatStatGDV()
        {
            // This is the same string-table column the constructor set as statKeyColumn; it stays
            // in the data but is hidden.
            rowMergeViewStat.Columns[Resources.StringTable.GetString(41302)].Visible = false;
            // The book-file column is shown and row-merged only when book files are enabled,
            // otherwise hidden.
            if (DatabaseMigrator.BookFile.IsEnabled())
            {
                rowMergeViewStat.Columns[Resources.StringTable.GetString(49648)].Visible = true;
                rowMergeViewStat.MergeColumnNames.Add(Resources.StringTable.GetString(49648)); // 合并行头部
            }
            else
            {
                rowMergeViewStat.Columns[Resources.StringTable.GetString(49648)].Visible = false;
            }
            SetStatGdvColHeaders(idcols, colsPerRange);
        }

        /// <summary>
        /// 对明细 DataGridView 格式化
        /// </summary>
        public override void FormatDetailGDV()
        {
            // Every column is hidden first, so only the names listed below end up visible,
            // whatever the lookup returns.
            foreach (DataGridViewColumn column in dataGridViewSummaryDetail.Columns)
            {
                column.Visible = false;
            }

            if (DatabaseMigrator.BookFile.IsEnabled())
            {
                dataGridViewSummaryDetail.Columns[Resources.StringTable.GetString(49648)].Visible = true;
            }
            dataGridViewSummaryDetail.Columns[Resources.StringTable.GetString(14154)].Visible = true;
            dataGridViewSummaryDetail.Columns[Resources.StringTable.GetString(16532)].Visible = true;
            dataGridViewSummaryDetail.Columns[Resources.StringTable.GetString(16660)].Visible = true;
            dataGridViewSummaryDetail.Columns[Resources.StringTable.GetString(41370)].Visible = true;
            dataGridViewSummaryDetail.Columns[Resources.StringTable.GetString(41330)].Visible = true;
            dataGridViewSummaryDetail.Columns[Resources.StringTable.GetString(20656)].Visible = true;

            // The amount column gets money formatting and is also the only summary column set
            // below.
            FormBase.SetColumnMoneyFmt(dataGridViewSummaryDetail.Columns[Resources.StringTable.GetString(16660)]);

            // These four columns get auto-filter header cells, and their sorting is switched to
            // programmatic.
            foreach (string s in new string[] { Resources.StringTable.GetString(49648), Resources.StringTable.GetString(16532), Resources.StringTable.GetString(41370), Resources.StringTable.GetString(41330) })
            {
                DataGridViewColumn dataGridViewColumn = dataGridViewSummaryDetail.Columns[s];
                dataGridViewColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                dataGridViewColumn.HeaderCell = new DataGridViewAutoFilter.DataGridViewAutoFilterColumnHeaderCell(dataGridViewColumn.HeaderCell);
            }

            dataGridViewSummaryDetail.SummaryColumns = new string[] { Resources.StringTable.GetString(16660) };
        }

        /// <summary>
        /// 对统计 DataGridView 选择变更后事件
        /// </summary>
        public override void StatGDVSelectionChanged()
        {
            String sFilter = GenFilter(Resources.StringTable.GetString(41290)); // 组筛选

            // A null filter leaves the detail grid bound to its previous rows.
            if (sFilter == null) return;

            dataGridViewSummaryDetail.DataSource = DatabaseMigrator.FeeBook.Lookup(sFilter);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The query button's click handler is attached here, so it responds only after the
        /// constructor has run this method.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            buttonQuery.Click += new System.EventHandler(this.buttonQuery_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1019, 544);
            Name = Resources.StringTable.GetString(100662);
            Text = Resources.StringTable.GetString(68750);
            ResumeLayout(false);
        }
    }
}
