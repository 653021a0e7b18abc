using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DatabaseUpdater;
using DataHelper.DataGridViewSummary;
using StringTable = Resources.StringTable;

namespace IxneRen
{
    /// <summary>
    /// The result window of the stock, cash and fee queries: the query's range and items, a period
    /// grid (by month, quarter or year, one group of colsPerRange columns per period after idcols
    /// leading columns) and the detail list, which shows the rows of the period cells selected
    /// above, or every row in expand-all mode. The subclasses load the tables and format the grids;
    /// FormQueryFlow does the same for the flow query.
    /// </summary>
    public class FormQueryResultBase : FormQueryBase
    {
        protected DateTime start;
        protected DateTime end;
        protected Dictionary<string, string> items = new Dictionary<string, string>();
        protected int idcols;
        protected int colsPerRange;
        protected int splitDistance;
        protected string statKeyColumn;
        object formattedDetailSource;

        protected Panel panelQuery;
        protected Label labelQuery;
        protected Button buttonQuery;
        protected RadioButton radioButtonExpandAll;
        protected RadioButton radioButtonMonthly;
        protected RadioButton radioButtonQuartly;
        protected RadioButton radioButtonYearly;
        protected SplitContainer splitContainerBG;
        protected ProgressBar progressBar1;
        protected RowMergeView rowMergeViewStat;
        protected DataGridViewSummary dataGridViewSummaryDetail;

        public FormQueryResultBase()
        {
            InitializeComponent();
        }

        public void SetOptionRange(DateTime start, DateTime end, Dictionary<string, string> items)
        {
            this.start = start;
            this.end = end;
            this.items = items;
        }

        public virtual void RefreshQueryData()
        {
        }

        public virtual void FormatStatGDV()
        {
        }

        public virtual void FormatDetailGDV()
        {
        }

        public virtual void StatGDVSelectionChanged()
        {
        }

        /// <summary>
        /// The range and the names of the items, above the grids.
        /// </summary>
        protected void RefreshQueryText()
        {
            string text = "查询条件：" + start.ToString("yyyy年M月d日") + " 至 " + end.ToString("yyyy年M月d日") + StringTable.umiMnrVVBZ(98342);
            text += StringTable.umiMnrVVBZ(98356);
            foreach (KeyValuePair<string, string> item in items)
            {
                text += item.Value + StringTable.umiMnrVVBZ(41124);
            }
            labelQuery.Text = text;
        }

        /// <summary>
        /// Money format on the period columns and a header above each period group, titled with the
        /// part of the group's first column name before the first underscore.
        /// </summary>
        protected void SetStatGdvColHeaders(int idcols, int colsPerRange)
        {
            rowMergeViewStat.ColumnHeadersHeight = 40;
            rowMergeViewStat.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            rowMergeViewStat.ClearSpanInfo();
            for (int i = idcols; i + colsPerRange <= rowMergeViewStat.Columns.Count; i += colsPerRange)
            {
                for (int j = i; j < i + colsPerRange; j++)
                {
                    FormBase.SetColumnMoneyFmt(rowMergeViewStat.Columns[j]);
                }
                rowMergeViewStat.AddSpanHeader(i, colsPerRange, rowMergeViewStat.Columns[i].Name.Split(new char[] { '_' })[0]);
            }
        }

        /// <summary>
        /// The detail filter for the selected period cells: each selected row's key (its cell in
        /// the period table's statKeyColumn) in the detail list's keyColumn, with the periods
        /// selected in it. Null when no period cell is selected.
        /// </summary>
        protected string GenFilter(string keyColumn)
        {
            Dictionary<string, List<int>> selection = new Dictionary<string, List<int>>();
            foreach (DataGridViewCell cell in rowMergeViewStat.SelectedCells)
            {
                if (cell.ColumnIndex < idcols || !rowMergeViewStat.Columns[cell.ColumnIndex].Visible)
                {
                    continue;
                }
                string key = rowMergeViewStat.Rows[cell.RowIndex].Cells[statKeyColumn].Value.ToString();
                if (!selection.ContainsKey(key))
                {
                    selection[key] = new List<int>();
                }
                int period = (cell.ColumnIndex - idcols) / colsPerRange;
                if (!selection[key].Contains(period))
                {
                    selection[key].Add(period);
                }
            }
            if (selection.Count == 0)
            {
                return null;
            }
            return BuildSelectionFilter(selection, keyColumn);
        }

        /// <summary>
        /// The last column group is the total over all periods. The totals row's key selects by
        /// period alone, and its total cell selects everything.
        /// </summary>
        string BuildSelectionFilter(Dictionary<string, List<int>> selection, string keyColumn)
        {
            List<string> parts = new List<string>();
            int totalPeriod = (rowMergeViewStat.Columns.Count - 1 - idcols) / colsPerRange;
            string totalKey = StringTable.umiMnrVVBZ(98476);
            if (selection.ContainsKey(totalKey))
            {
                if (selection[totalKey].Contains(totalPeriod))
                {
                    return "";
                }
                foreach (int period in selection[totalKey])
                {
                    parts.Add(GetPeriodFilter(period));
                }
                selection.Remove(totalKey);
            }
            foreach (KeyValuePair<string, List<int>> entry in selection)
            {
                if (entry.Value.Contains(totalPeriod))
                {
                    parts.Add(keyColumn + " = '" + entry.Key + "'");
                    continue;
                }
                foreach (int period in entry.Value)
                {
                    parts.Add("(" + keyColumn + " = '" + entry.Key + "' and " + GetPeriodFilter(period) + ")");
                }
            }
            return StringTable.umiMnrVVBZ(22326) + string.Join(StringTable.umiMnrVVBZ(98488), parts.ToArray()) + StringTable.umiMnrVVBZ(22332);
        }

        /// <summary>
        /// The dates of one period, counted from the month, quarter or year that holds the start.
        /// </summary>
        string GetPeriodFilter(int period)
        {
            DateTime from;
            int months;
            if (radioButtonMonthly.Checked)
            {
                from = new DateTime(start.Year, start.Month, 1);
                months = 1;
            }
            else if (radioButtonQuartly.Checked)
            {
                from = new DateTime(start.Year, (start.Month - 1) / 3 * 3 + 1, 1);
                months = 3;
            }
            else
            {
                from = new DateTime(start.Year, 1, 1);
                months = 12;
            }
            from = from.AddMonths(period * months);
            DateTime to = from.AddMonths(months);
            return StringTable.umiMnrVVBZ(98414) + from.ToString(DatabaseMigrator.DateFormat)
                + StringTable.umiMnrVVBZ(98438) + to.ToString(DatabaseMigrator.DateFormat)
                + StringTable.umiMnrVVBZ(98466);
        }

        void FormQueryResultBase_Load(object sender, EventArgs e)
        {
            FormBase.SetFullDataGridView(dataGridViewSummaryDetail);
            RefreshQueryText();
            splitDistance = splitContainerBG.Height / 2;
            RefreshQueryData();
            loaded = true;
        }

        /// <summary>
        /// The main window gives the window a new range while it is hidden and then shows it.
        /// </summary>
        void FormQueryResultBase_VisibleChanged(object sender, EventArgs e)
        {
            if (loaded && Visible)
            {
                RefreshQueryText();
                RefreshQueryData();
            }
        }

        void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (loaded && ((RadioButton)sender).Checked)
            {
                RefreshQueryData();
            }
        }

        void splitContainerBG_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (loaded && !radioButtonExpandAll.Checked)
            {
                splitDistance = splitContainerBG.SplitterDistance;
            }
        }

        void rowMergeViewStat_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            FormatStatGDV();
        }

        /// <summary>
        /// A new list gets its columns set up once; a new filter on the same list keeps them.
        /// </summary>
        void dataGridViewSummaryDetail_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (dataGridViewSummaryDetail.DataSource != formattedDetailSource)
            {
                formattedDetailSource = dataGridViewSummaryDetail.DataSource;
                FormatDetailGDV();
            }
        }

        void rowMergeViewStat_SelectionChanged(object sender, EventArgs e)
        {
            StatGDVSelectionChanged();
        }

        void InitializeComponent()
        {
            panelQuery = new Panel();
            labelQuery = new Label();
            buttonQuery = new Button();
            radioButtonExpandAll = new RadioButton();
            radioButtonMonthly = new RadioButton();
            radioButtonQuartly = new RadioButton();
            radioButtonYearly = new RadioButton();
            splitContainerBG = new SplitContainer();
            progressBar1 = new ProgressBar();
            rowMergeViewStat = new RowMergeView();
            dataGridViewSummaryDetail = new DataGridViewSummary();
            panelQuery.SuspendLayout();
            splitContainerBG.Panel1.SuspendLayout();
            splitContainerBG.Panel2.SuspendLayout();
            splitContainerBG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rowMergeViewStat).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataGridViewSummaryDetail).BeginInit();
            SuspendLayout();
            panelQuery.Controls.Add(radioButtonYearly);
            panelQuery.Controls.Add(radioButtonQuartly);
            panelQuery.Controls.Add(radioButtonMonthly);
            panelQuery.Controls.Add(radioButtonExpandAll);
            panelQuery.Controls.Add(buttonQuery);
            panelQuery.Controls.Add(labelQuery);
            panelQuery.Dock = DockStyle.Top;
            panelQuery.Size = new Size(1019, 60);
            labelQuery.AutoEllipsis = true;
            labelQuery.Dock = DockStyle.Top;
            labelQuery.Size = new Size(1019, 13);
            buttonQuery.Location = new Point(3, 28);
            buttonQuery.Size = new Size(75, 23);
            buttonQuery.Text = StringTable.umiMnrVVBZ(99160);
            buttonQuery.UseVisualStyleBackColor = true;
            RadioButton[] modes = { radioButtonExpandAll, radioButtonMonthly, radioButtonQuartly, radioButtonYearly };
            int[] texts = { 99122, 59026, 99026, 98570 };
            for (int i = 0; i < modes.Length; i++)
            {
                modes[i].AutoSize = true;
                modes[i].Location = new Point(117 + 83 * i, 31);
                modes[i].Text = StringTable.umiMnrVVBZ(texts[i]);
                modes[i].UseVisualStyleBackColor = true;
                modes[i].CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            }
            radioButtonExpandAll.Checked = true;
            splitContainerBG.Dock = DockStyle.Fill;
            splitContainerBG.Orientation = Orientation.Horizontal;
            splitContainerBG.Panel1.Controls.Add(rowMergeViewStat);
            splitContainerBG.Panel1.Controls.Add(progressBar1);
            splitContainerBG.Panel1MinSize = 0;
            splitContainerBG.Panel2.Controls.Add(dataGridViewSummaryDetail);
            splitContainerBG.Size = new Size(1019, 484);
            splitContainerBG.SplitterMoved += new SplitterEventHandler(splitContainerBG_SplitterMoved);
            progressBar1.Dock = DockStyle.Top;
            progressBar1.Step = 1;
            progressBar1.Visible = false;
            rowMergeViewStat.AllowUserToAddRows = false;
            rowMergeViewStat.AllowUserToDeleteRows = false;
            rowMergeViewStat.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            rowMergeViewStat.Dock = DockStyle.Fill;
            rowMergeViewStat.ReadOnly = true;
            rowMergeViewStat.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(rowMergeViewStat_DataBindingComplete);
            rowMergeViewStat.SelectionChanged += new EventHandler(rowMergeViewStat_SelectionChanged);
            dataGridViewSummaryDetail.AllowUserToAddRows = false;
            dataGridViewSummaryDetail.AllowUserToDeleteRows = false;
            dataGridViewSummaryDetail.Dock = DockStyle.Fill;
            dataGridViewSummaryDetail.ReadOnly = true;
            dataGridViewSummaryDetail.SummaryRowBackColor = Color.FromArgb(255, 192, 255);
            dataGridViewSummaryDetail.SummaryRowVisible = true;
            dataGridViewSummaryDetail.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(dataGridViewSummaryDetail_DataBindingComplete);
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(1019, 544);
            Controls.Add(splitContainerBG);
            Controls.Add(panelQuery);
            Load += new EventHandler(FormQueryResultBase_Load);
            VisibleChanged += new EventHandler(FormQueryResultBase_VisibleChanged);
            panelQuery.ResumeLayout(false);
            splitContainerBG.Panel1.ResumeLayout(false);
            splitContainerBG.Panel2.ResumeLayout(false);
            splitContainerBG.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)rowMergeViewStat).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataGridViewSummaryDetail).EndInit();
            ResumeLayout(false);
        }
    }
}
