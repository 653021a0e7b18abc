/*
 * Shows stock records in two linked grids: an upper row-merging grid bound to one of three tables
 * from DatabaseMigrator.StockBook, picked by the radio buttons, and a lower detail grid bound to a
 * binding source filtered by row. The constructor sets the layout numbers that FormatStatGDV later
 * passes to SetStatGdvColHeaders. The query button opens an input dialog; if the dialog reports
 * Acted, the new date range and items are stored, the query text is refreshed and the data is
 * reloaded. Selecting rows in the upper grid builds a filter from the Id field and rebinds the
 * detail grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using DataHelper;
using DatabaseUpdater;
using Resources;
using System.Text;
using System.Windows.Forms;

namespace IxneRen
{
    public class FormQueryResultStock : FormQueryResultBase
    {
        /// <summary>
        /// Released in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The stock tables have three leading columns and one quantity per period.
        /// </summary>
        public FormQueryResultStock()
        {
            // These values are set before InitializeComponent and are later passed to
            // SetStatGdvColHeaders from FormatStatGDV.
            idcols = 3;
            colsPerRange = 1;
            // FormatStatGDV hides the column that this same string names.
            statKeyColumn = StringTable.GetString(15508);
            InitializeComponent();
        }

        public override void RefreshQueryData()
        {
            DataTable dt, dt1, dt2;

            //--------下面展开 or 合并
            if (radioButtonExpandAll.Checked)
            {
                // In expand-all mode the upper pane is collapsed and the detail grid gets the
                // unfiltered source (an empty filter). The method returns before the stat grid is
                // touched, so its old binding stays.
                splitContainerBG.SplitterDistance = 0;
                dataGridViewSummaryDetail.DataSource = DatabaseMigrator.StockBook.GetBindingSource("");
                return;
            }
            // In the other modes, the stored splitDistance brings the upper pane back.
            splitContainerBG.SplitterDistance = splitDistance;

            if (radioButtonMonthly.Checked)
            {
                dt1 = (DataTable)DatabaseMigrator.StockBook.GetSalesTable(progressBar1);
                // This is a reference check: if the same table object is already bound, the grid
                // is left alone and not rebound.
                if (dt1 == rowMergeViewStat.DataSource)
                    return;
                // The old binding is cleared before the new table is attached.
                rowMergeViewStat.DataSource = null;
                rowMergeViewStat.DataSource = dt1;
            }
            else if (radioButtonQuartly.Checked)
            {
                dt = (DataTable)DatabaseMigrator.StockBook.GetStockTable(progressBar1);
                if (dt == rowMergeViewStat.DataSource)
                    return;
                rowMergeViewStat.DataSource = null;
                rowMergeViewStat.DataSource = dt;
            }
            else
            {
                // Reached when neither the monthly nor the quarterly button is checked.
                dt2 = (DataTable)DatabaseMigrator.StockBook.GetSummaryTable(progressBar1);
                if (dt2 == rowMergeViewStat.DataSource)
                    return;
                rowMergeViewStat.DataSource = null;
                rowMergeViewStat.DataSource = dt2;
            }
        }

        public override void FormatStatGDV()
        {
            rowMergeViewStat.Columns[StringTable.GetString(15508)].Visible = false;
            // GdvSummary is shown and merged only while BookFile is enabled; otherwise it is
            // hidden and not merged.
            if (DatabaseMigrator.BookFile.IsEnabled())
            {
                rowMergeViewStat.Columns[Fields.Name.GdvSummary].Visible = true;
                rowMergeViewStat.MergeColumnNames.Add(Fields.Name.GdvSummary);
            }
            else
            {
                rowMergeViewStat.Columns[Fields.Name.GdvSummary].Visible = false;
            }
            // The date columns are merged in both cases, after the optional GdvSummary column.
            rowMergeViewStat.MergeColumnNames.Add(Fields.Name.BegDate);
            rowMergeViewStat.MergeColumnNames.Add(Fields.Name.EndDate);
            SetStatGdvColHeaders(idcols, colsPerRange);
        }

        public override void FormatDetailGDV()
        {
            string[] cols = {   Fields.Name.GdvSummary,
                                Fields.Name.BegDate,
                                Fields.Name.EndDate,
                                Fields.Name.Quote,
                                Fields.Name.Name };

            // Every column is hidden first, so only the columns named below end up visible.
            foreach (var r in dataGridViewSummaryDetail.Columns)
            {
                ((DataGridViewColumn)r).Visible = false;
            }

            // GdvSummary is in cols and gets a filter header below even when it stays hidden here.
            if (DatabaseMigrator.BookFile.IsEnabled())
                dataGridViewSummaryDetail.Columns[Fields.Name.GdvSummary].Visible = true;
            dataGridViewSummaryDetail.Columns[StringTable.GetString(14154)].Visible = true;
            dataGridViewSummaryDetail.Columns[Fields.Name.BegDate].Visible = true;
            dataGridViewSummaryDetail.Columns[Fields.Name.EndDate].Visible = true;
            dataGridViewSummaryDetail.Columns[StringTable.GetString(16600)].Visible = true;
            dataGridViewSummaryDetail.Columns[Fields.Name.Quote].Visible = true;
            dataGridViewSummaryDetail.Columns[Fields.Name.Name].Visible = true;
            dataGridViewSummaryDetail.Columns[StringTable.GetString(41806)].Visible = true;
            dataGridViewSummaryDetail.Columns[StringTable.GetString(41818)].Visible = true;
            dataGridViewSummaryDetail.Columns[StringTable.GetString(16660)].Visible = true;
            dataGridViewSummaryDetail.Columns[StringTable.GetString(20656)].Visible = true;
            dataGridViewSummaryDetail.Columns[StringTable.GetString(16548)].Visible = true;

            //--------符合标准格式的那些列
            FormBase.SetColumnMoneyFmt(dataGridViewSummaryDetail.Columns[StringTable.GetString(16660)]);

            // Each listed column gets programmatic sorting and an auto-filter header cell that
            // wraps its existing header.
            foreach (string j in cols)
            {
                DataGridViewColumn c = dataGridViewSummaryDetail.Columns[j];
                c.SortMode = DataGridViewColumnSortMode.Programmatic;
                c.HeaderCell = new DataGridViewAutoFilter.DataGridViewAutoFilterColumnHeaderCell(c.HeaderCell);
            }

            // Three of the visible columns are set as the grid's SummaryColumns.
            dataGridViewSummaryDetail.SummaryColumns = new string[] { StringTable.GetString(41806), StringTable.GetString(41818), StringTable.GetString(16660) };
        }

        private void buttonQuery_Click(object sender, EventArgs e)
        {
            FormQueryInputStock f = new FormQueryInputStock();
            // The dialog is seeded with the current range and items.
            f.SetOptionRange(start, end, items);
            f.ShowDialog();

            // A dialog closed without Acted leaves the range, text and data unchanged.
            if (f.Acted)
            {
                //前面是日期，后面是项目名
                SetOptionRange(f.GetStartDate(), f.GetEndDate(), f.GetSelectedItems());
                RefreshQueryText();
                RefreshQueryData();
            }
        }

        public override void StatGDVSelectionChanged()
        {
            string filter;

            // If GenFilter returns null, the detail grid keeps its previous source.
            filter = GenFilter(Fields.Name.Id);
            if (filter != null)
                dataGridViewSummaryDetail.DataSource = DatabaseMigrator.StockBook.GetBindingSource(filter);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the query button's click handler and sets size and captions while layout is
        /// suspended.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.buttonQuery.Click += new System.EventHandler(this.buttonQuery_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1019, 544);
            this.Name = StringTable.GetString(100714);
            this.Text = StringTable.GetString(68620);
            this.ResumeLayout(false);
        }
    }
}
