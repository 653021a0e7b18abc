/*
 * Loads ledger rows for a date range and a set of branches from a SQLite connection, then pivots
 * them into monthly, quarterly or yearly report tables. LoadData fills sourceTable, negates one
 * amount column where another is non-empty, records StartDate, EndDate and the branch list, and
 * clears every cached period table. Each Build*Table call then lays out one row per branch plus a
 * closing totals row and sums each source row into per-period and overall cells. Results are
 * cached until the next LoadData or ResetResults, so LoadData must run before any builder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BudgetReports
{
    /// <summary>
    /// Keeps one loaded result set and lazily builds period views of it; the period tables stay
    /// null until first requested.
    /// </summary>
    internal class BudgetDataLoader : ReportBase
    {
        /// <summary>
        /// Branch keys in selection order, taken from the last LoadData call; BuildLayout makes one
        /// report row per entry.
        /// </summary>
        private List<string> selectedBranches;
        /// <summary>
        /// Column offset where period cells begin; the offset arithmetic assumes it equals the five
        /// leading columns BuildLayout adds.
        /// </summary>
        private int leadingColumnCount;
        /// <summary>
        /// Width of one period group; AccumulateCells writes to column, column+1 and column+2, so
        /// the arithmetic assumes three.
        /// </summary>
        private int columnsPerPeriod;
        /// <summary>
        /// Held as object and cast to SQLiteConnection when the query runs; ResetResults sets it to
        /// null.
        /// </summary>
        private object connection;
        private object monthlyTable;
        private object quarterlyTable;
        private object yearlyTable;
        /// <summary>
        /// Raw query result that every builder reads; null until LoadData runs and again after
        /// ResetResults.
        /// </summary>
        private object sourceTable;

        /// <summary>
        /// Builds and runs the query, post-processes the rows, then swaps in the new state; caches
        /// are cleared only after the fill succeeds, so a failing query leaves earlier tables in
        /// place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadData(DateTime startDate, DateTime endDate, List<string> branches, ProgressBar progressBar)
        {
            string sql = StringPool.StringLookup.DYoi8VSuZg(107796);
            sql += StringPool.StringLookup.DYoi8VSuZg(108070);
            // Dates are written with the shared DateFormat and branch names have each single quote
            // doubled so they stay inside SQL string literals; a null branch becomes an empty
            // literal. branches[0] is read directly, so an empty list throws
            // ArgumentOutOfRangeException.
            sql = sql + StringPool.StringLookup.DYoi8VSuZg(101260) + startDate.ToString((string)DateFormats.NumericFormats.DateFormat) + StringPool.StringLookup.DYoi8VSuZg(101288) + endDate.ToString((string)DateFormats.NumericFormats.DateFormat) + StringPool.StringLookup.DYoi8VSuZg(108146) + (branches[0] ?? string.Empty).Replace("'", "''") + StringPool.StringLookup.DYoi8VSuZg(100116);
            // Every further branch is appended with its own separator piece, giving one clause per
            // branch in list order.
            for (int i = 1; i < branches.Count; i++)
            {
                sql = sql + StringPool.StringLookup.DYoi8VSuZg(108180) + (branches[i] ?? string.Empty).Replace("'", "''") + StringPool.StringLookup.DYoi8VSuZg(100116);
            }
            sql += StringPool.StringLookup.DYoi8VSuZg(101376);
            // The assembled filter is wrapped between a prefix and a suffix, and two more pieces
            // follow, so the order of these concatenations shapes the final statement.
            sql = StringPool.StringLookup.DYoi8VSuZg(108208) + sql + StringPool.StringLookup.DYoi8VSuZg(89740);
            sql += StringPool.StringLookup.DYoi8VSuZg(101616);
            sql += StringPool.StringLookup.DYoi8VSuZg(108450);
            sourceTable = new DataTable();
            // The adapter runs against whatever connection is stored; Fill adds the columns and
            // rows the query returns.
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, (SQLiteConnection)connection);
            adapter.Fill((DataTable)sourceTable);
            adapter.Dispose();
            // Query time counts as the first half of the bar; the row pass below moves it from 50
            // toward 100.
            progressBar.Value = 50;
            progressBar.Visible = true;
            for (int i = 0; i < ((DataTable)sourceTable).Rows.Count; i++)
            {
                // Example: with 200 rows, at i = 100 the bar shows 50 + 50 * 100 / 200 = 75; with
                // no rows the loop never runs.
                progressBar.Value = 50 + (int)(50d * i / ((DataTable)sourceTable).Rows.Count);
                // Only rows with a non-empty value in the first column have the second column
                // replaced by its negation, stored back as text; decimal.Parse throws if that
                // second cell is empty or not numeric.
                if (((DataTable)sourceTable).Rows[i][StringPool.StringLookup.DYoi8VSuZg(28112)].ToString().Length > 0)
                {
                    decimal negated = -1.0m * decimal.Parse(((DataTable)sourceTable).Rows[i][StringPool.StringLookup.DYoi8VSuZg(4492)].ToString());
                    ((DataTable)sourceTable).Rows[i][StringPool.StringLookup.DYoi8VSuZg(4492)] = negated.ToString();
                }
            }
            progressBar.Value = 100;
            // Dropping the cached tables forces each builder to rebuild from the new sourceTable
            // instead of returning stale results.
            monthlyTable = null;
            quarterlyTable = null;
            yearlyTable = null;
            // StartDate is the base of every column offset computed in AddToMonth, AddToQuarter
            // and AddToYear.
            StartDate = startDate;
            EndDate = endDate;
            selectedBranches = branches;
            // A fresh BindingSource exposes the raw rows, replacing any earlier one.
            BindingSource = new BindingSource();
            ((BindingSource)BindingSource).DataSource = sourceTable;
        }

        /// <summary>
        /// Creates the report columns and rows shared by all three views: five leading columns,
        /// three numeric columns per period, three more for the overall total, then one row per
        /// selected branch and a final totals row. The totals row must stay last, since the Add*
        /// methods address it as Rows.Count - 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildLayout(DataTable table, Dictionary<string, DataRow> rowsByBranch, List<string> periods)
        {
            // One buffer serves every row; the five leading slots are overwritten per branch while
            // the period slots keep the same initial text.
            string[] values = new string[leadingColumnCount + (periods.Count + 1) * columnsPerPeriod];
            table.Columns.Add(StringPool.StringLookup.DYoi8VSuZg(35560));
            table.Columns.Add(StringPool.StringLookup.DYoi8VSuZg(3340));
            table.Columns.Add(StringPool.StringLookup.DYoi8VSuZg(4364));
            table.Columns.Add(StringPool.StringLookup.DYoi8VSuZg(4372));
            table.Columns.Add(StringPool.StringLookup.DYoi8VSuZg(4432));
            // Period slots start right after the five leading columns.
            int index = 5;
            foreach (string period in periods)
            {
                table.Columns.Add(period + StringPool.StringLookup.DYoi8VSuZg(108506), Type.GetType(StringPool.StringLookup.DYoi8VSuZg(101738))); table.Columns.Add(period + StringPool.StringLookup.DYoi8VSuZg(108520), Type.GetType(StringPool.StringLookup.DYoi8VSuZg(101738))); table.Columns.Add(period + StringPool.StringLookup.DYoi8VSuZg(108534), Type.GetType(StringPool.StringLookup.DYoi8VSuZg(101738)));
                // Every numeric cell starts with the same text, which AccumulateCells later parses
                // with decimal.Parse, so it must parse as a decimal.
                values[index++] = StringPool.StringLookup.DYoi8VSuZg(101792); values[index++] = StringPool.StringLookup.DYoi8VSuZg(101792); values[index++] = StringPool.StringLookup.DYoi8VSuZg(101792);
            }
            table.Columns.Add(StringPool.StringLookup.DYoi8VSuZg(108546), Type.GetType(StringPool.StringLookup.DYoi8VSuZg(101738))); table.Columns.Add(StringPool.StringLookup.DYoi8VSuZg(108568), Type.GetType(StringPool.StringLookup.DYoi8VSuZg(101738))); table.Columns.Add(StringPool.StringLookup.DYoi8VSuZg(108590), Type.GetType(StringPool.StringLookup.DYoi8VSuZg(101738)));
            values[index++] = StringPool.StringLookup.DYoi8VSuZg(101792); values[index++] = StringPool.StringLookup.DYoi8VSuZg(101792); values[index++] = StringPool.StringLookup.DYoi8VSuZg(101792);
            // Leading values come from the category store row for each branch key; the branch key
            // itself fills the second column.
            for (int i = 0; i < selectedBranches.Count; i++)
            {
                DataRow category = ((Storage.CategoryStore)DateFormats.NumericFormats.CategoryTable).GetItemRow(selectedBranches[i]);
                values[0] = category[StringPool.StringLookup.DYoi8VSuZg(35560)].ToString();
                values[1] = selectedBranches[i];
                values[2] = category[StringPool.StringLookup.DYoi8VSuZg(4364)].ToString();
                values[3] = category[StringPool.StringLookup.DYoi8VSuZg(4372)].ToString();
                values[4] = category[StringPool.StringLookup.DYoi8VSuZg(4432)].ToString();
                // Rows are added in selectedBranches order, so the report follows the order the
                // caller passed to LoadData.
                DataRow row = table.Rows.Add(values);
                // A duplicate branch key adds a second row and repoints the map to it, leaving the
                // earlier row with only its initial values.
                rowsByBranch[selectedBranches[i]] = row;
            }
            // The totals row gets its own leading texts and reuses the period slots still holding
            // the initial value.
            values[0] = StringPool.StringLookup.DYoi8VSuZg(10158); values[1] = StringPool.StringLookup.DYoi8VSuZg(89682); values[2] = StringPool.StringLookup.DYoi8VSuZg(10158); values[3] = StringPool.StringLookup.DYoi8VSuZg(10158); values[4] = StringPool.StringLookup.DYoi8VSuZg(89682);
            table.Rows.Add(values);
        }

        /// <summary>
        /// Adds one source row to four places: the branch's quarter group, the totals row's quarter
        /// group, the branch's overall group and the totals row's overall group.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddToQuarter(DataRow row, string dateText, decimal amount, decimal foreignAmount, decimal difference)
        {
            DateTime date = ParseDate(dateText);
            // Months 1 to 3 map to quarter 1, 4 to 6 to quarter 2, and so on; for example August
            // gives (8 - 1) / 3 + 1 = 3.
            int quarter = (date.Month - 1) / 3 + 1;
            int startQuarter = (StartDate.Month - 1) / 3 + 1;
            // Counting quarters as year * 4 + quarter turns the gap into a plain subtraction.
            // Example: StartDate in March 2023 (quarter 1) and a row in August 2024 (quarter 3)
            // give 8099 - 8093 = 6 quarters, so with five leading columns and groups of three the
            // row lands at column 6 * 3 + 5 = 23.
            int column = (date.Year * 4 + quarter - StartDate.Year * 4 - startQuarter) * columnsPerPeriod + leadingColumnCount;
            AccumulateCells(row, column, amount, foreignAmount, difference);
            // The last row is the totals row created by BuildLayout, so every amount also adds
            // into the grand total of that period.
            AccumulateCells((DataRow)GetRow(GetRows(quarterlyTable), GetCount(GetRows(quarterlyTable)) - 1), column, amount, foreignAmount, difference);
            // The final group of columns holds totals across all periods, found by counting back
            // one group width from the end.
            column = GetCount(GetColumns(quarterlyTable)) - columnsPerPeriod;
            AccumulateCells(row, column, amount, foreignAmount, difference);
            AccumulateCells((DataRow)GetRow(GetRows(quarterlyTable), GetCount(GetRows(quarterlyTable)) - 1), column, amount, foreignAmount, difference);
        }

        /// <summary>
        /// Returns the cached quarterly table, building it on first call after LoadData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable BuildQuarterlyTable(ProgressBar progressBar)
        {
            List<string> periods;
            Dictionary<string, DataRow> rowsByBranch;
            int index;
            string branch;
            DataRow row;
            string dateText, amountText, foreignText;
            decimal amount, foreignAmount, difference;
            // The null check is the cache; LoadData and ResetResults are the only shown places
            // that clear it.
            if (quarterlyTable == null)
            {
                SetProgress(progressBar, 5);
                SetVisible(progressBar, true);
                periods = GetQuarterlyPeriods();
                quarterlyTable = new DataTable();
                rowsByBranch = new Dictionary<string, DataRow>();
                BuildLayout((DataTable)quarterlyTable, rowsByBranch, periods);
                SetProgress(progressBar, 10);
                index = 0;
                // Row count is reread on each pass; the bar runs from 10 to 100 over the rows, for
                // example 10 + 90 * 50 / 100 = 55 halfway through 100 rows.
                while (index < GetCount(GetRows(sourceTable)))
                {
                    SetProgress(progressBar, 10 + (int)(90d * index / GetCount(GetRows(sourceTable))));
                    // Pumping the message loop keeps the window repainting and the bar moving
                    // during a long build.
                    ProcessEvents();
                    branch = GetCellValue(GetRow(GetRows(sourceTable), index), StringPool.StringLookup.DYoi8VSuZg(3340)).ToString();
                    // A branch missing from the current selection makes the dictionary indexer
                    // throw KeyNotFoundException, ending the build with the cache already assigned
                    // but partly filled.
                    row = rowsByBranch[branch];
                    dateText = GetCellValue(GetRow(GetRows(sourceTable), index), StringPool.StringLookup.DYoi8VSuZg(1980)).ToString();
                    amountText = GetCellValue(GetRow(GetRows(sourceTable), index), StringPool.StringLookup.DYoi8VSuZg(28112)).ToString();
                    foreignText = GetCellValue(GetRow(GetRows(sourceTable), index), StringPool.StringLookup.DYoi8VSuZg(28124)).ToString();
                    amount = 0.0m;
                    foreignAmount = 0.0m;
                    // Empty amount texts count as zero rather than failing in decimal.Parse.
                    if (GetTextLength(amountText) > 0) amount = ParseDecimal(amountText);
                    if (GetTextLength(foreignText) > 0) foreignAmount = ParseDecimal(foreignText);
                    // Difference is amount minus foreign amount; for example 120.50 and 100 give
                    // 20.50.
                    difference = SubtractDecimals(amount, foreignAmount);
                    AddToQuarter(row, dateText, amount, foreignAmount, difference);
                    index++;
                }
                SetProgress(progressBar, 100);
                SetVisible(progressBar, false);
            }
            return (DataTable)quarterlyTable;
        }

        /// <summary>
        /// Reads three adjacent cells as decimals, adds the three values and writes the sums back
        /// as text; each cell must already hold parseable text, which BuildLayout guarantees for
        /// the numeric columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AccumulateCells(DataRow row, int column, decimal amount, decimal foreignAmount, decimal difference)
        {
            // Values are parsed and written back through ToString each time, so the cells carry
            // the running sums between calls.
            decimal currentAmount = ParseDecimal(ReadCell(row, column).ToString());
            decimal currentForeign = ParseDecimal(ReadCell(row, column + 1).ToString());
            decimal currentDifference = ParseDecimal(ReadCell(row, column + 2).ToString());
            WriteCell(row, column, AddDecimals(currentAmount, amount).ToString());
            WriteCell(row, column + 1, AddDecimals(currentForeign, foreignAmount).ToString());
            WriteCell(row, column + 2, AddDecimals(currentDifference, difference).ToString());
        }

        /// <summary>
        /// Same four-way accumulation as AddToQuarter, indexed by month instead of quarter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddToMonth(DataRow row, string dateText, decimal amount, decimal foreignAmount, decimal difference)
        {
            DateTime date = ParseDate(dateText);
            // Months counted as year * 12 + month. Example: StartDate in November 2023 and a row
            // in February 2024 give 24290 - 24287 = 3 months, so with five leading columns and
            // groups of three the cells start at 3 * 3 + 5 = 14.
            int column = (date.Year * 12 + date.Month - StartDate.Year * 12 - StartDate.Month) * columnsPerPeriod + leadingColumnCount;
            AccumulateCells(row, column, amount, foreignAmount, difference);
            AccumulateCells((DataRow)GetRow(GetRows(monthlyTable), GetCount(GetRows(monthlyTable)) - 1), column, amount, foreignAmount, difference);
            column = GetCount(GetColumns(monthlyTable)) - columnsPerPeriod;
            AccumulateCells(row, column, amount, foreignAmount, difference);
            AccumulateCells((DataRow)GetRow(GetRows(monthlyTable), GetCount(GetRows(monthlyTable)) - 1), column, amount, foreignAmount, difference);
        }

        /// <summary>
        /// Monthly twin of BuildQuarterlyTable; only the period list and AddToMonth differ, so the
        /// progress steps, empty-amount handling and branch lookup behave the same.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable BuildMonthlyTable(ProgressBar progressBar)
        {
            List<string> periods;
            Dictionary<string, DataRow> rowsByBranch;
            int index;
            string branch;
            DataRow row;
            string dateText, amountText, foreignText;
            decimal amount, foreignAmount, difference;
            if (monthlyTable == null)
            {
                SetProgress(progressBar, 5);
                SetVisible(progressBar, true);
                periods = GetMonthlyPeriods();
                monthlyTable = new DataTable();
                rowsByBranch = new Dictionary<string, DataRow>();
                BuildLayout((DataTable)monthlyTable, rowsByBranch, periods);
                SetProgress(progressBar, 10);
                index = 0;
                while (index < GetCount(GetRows(sourceTable)))
                {
                    SetProgress(progressBar, 10 + (int)(90d * index / GetCount(GetRows(sourceTable))));
                    ProcessEvents();
                    branch = GetCellValue(GetRow(GetRows(sourceTable), index), StringPool.StringLookup.DYoi8VSuZg(3340)).ToString();
                    row = rowsByBranch[branch];
                    dateText = GetCellValue(GetRow(GetRows(sourceTable), index), StringPool.StringLookup.DYoi8VSuZg(1980)).ToString();
                    amountText = GetCellValue(GetRow(GetRows(sourceTable), index), StringPool.StringLookup.DYoi8VSuZg(28112)).ToString();
                    foreignText = GetCellValue(GetRow(GetRows(sourceTable), index), StringPool.StringLookup.DYoi8VSuZg(28124)).ToString();
                    amount = 0.0m;
                    foreignAmount = 0.0m;
                    if (GetTextLength(amountText) > 0) amount = ParseDecimal(amountText);
                    if (GetTextLength(foreignText) > 0) foreignAmount = ParseDecimal(foreignText);
                    difference = SubtractDecimals(amount, foreignAmount);
                    AddToMonth(row, dateText, amount, foreignAmount, difference);
                    index++;
                }
                SetProgress(progressBar, 100);
                SetVisible(progressBar, false);
            }
            return (DataTable)monthlyTable;
        }

        /// <summary>
        /// Yearly version of the four-way accumulation; only the year of the row date matters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddToYear(DataRow row, string dateText, decimal amount, decimal foreignAmount, decimal difference)
        {
            DateTime date = ParseDate(dateText);
            // Example: StartDate in 2023 and a row dated 2025 give (2025 - 2023) * 3 + 5 = 11 with
            // groups of three after five leading columns.
            int column = (date.Year - StartDate.Year) * columnsPerPeriod + leadingColumnCount;
            AccumulateCells(row, column, amount, foreignAmount, difference);
            AccumulateCells((DataRow)GetRow(GetRows(yearlyTable), GetCount(GetRows(yearlyTable)) - 1), column, amount, foreignAmount, difference);
            column = GetCount(GetColumns(yearlyTable)) - columnsPerPeriod;
            AccumulateCells(row, column, amount, foreignAmount, difference);
            AccumulateCells((DataRow)GetRow(GetRows(yearlyTable), GetCount(GetRows(yearlyTable)) - 1), column, amount, foreignAmount, difference);
        }

        /// <summary>
        /// Yearly twin of the quarterly builder, built once from sourceTable and cached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable BuildYearlyTable(ProgressBar progressBar)
        {
            List<string> periods;
            Dictionary<string, DataRow> rowsByBranch;
            int index;
            string branch;
            DataRow row;
            string dateText, amountText, foreignText;
            decimal amount, foreignAmount, difference;
            if (yearlyTable == null)
            {
                SetProgress(progressBar, 5);
                SetVisible(progressBar, true);
                periods = GetYearlyPeriods();
                yearlyTable = new DataTable();
                rowsByBranch = new Dictionary<string, DataRow>();
                BuildLayout((DataTable)yearlyTable, rowsByBranch, periods);
                SetProgress(progressBar, 10);
                index = 0;
                while (index < GetCount(GetRows(sourceTable)))
                {
                    SetProgress(progressBar, 10 + (int)(90d * index / GetCount(GetRows(sourceTable))));
                    ProcessEvents();
                    branch = GetCellValue(GetRow(GetRows(sourceTable), index), StringPool.StringLookup.DYoi8VSuZg(3340)).ToString();
                    row = rowsByBranch[branch];
                    dateText = GetCellValue(GetRow(GetRows(sourceTable), index), StringPool.StringLookup.DYoi8VSuZg(1980)).ToString();
                    amountText = GetCellValue(GetRow(GetRows(sourceTable), index), StringPool.StringLookup.DYoi8VSuZg(28112)).ToString();
                    foreignText = GetCellValue(GetRow(GetRows(sourceTable), index), StringPool.StringLookup.DYoi8VSuZg(28124)).ToString();
                    amount = 0.0m;
                    foreignAmount = 0.0m;
                    if (GetTextLength(amountText) > 0) amount = ParseDecimal(amountText);
                    if (GetTextLength(foreignText) > 0) foreignAmount = ParseDecimal(foreignText);
                    difference = SubtractDecimals(amount, foreignAmount);
                    AddToYear(row, dateText, amount, foreignAmount, difference);
                    index++;
                }
                SetProgress(progressBar, 100);
                SetVisible(progressBar, false);
            }
            return (DataTable)yearlyTable;
        }

        /// <summary>
        /// Drops every cached table, the binding, the loaded rows and the connection; LoadData must
        /// run again before any builder is called, since each one reads sourceTable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetResults()
        {
            yearlyTable = null;
            quarterlyTable = null;
            monthlyTable = null;
            BindingSource = null;
            sourceTable = null;
            connection = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeDependencies()
        {
            App.Startup.Initializer.Initialize();
        }

        /// <summary>
        /// DateTime.Parse follows the current culture, so the date texts in sourceTable must be
        /// readable in it; invalid text throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime ParseDate(object text)
        {
            return DateTime.Parse((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        /// <summary>
        /// Casting to InternalDataCollectionBase lets one helper count both row and column
        /// collections.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCount(object collection)
        {
            return ((InternalDataCollectionBase)collection).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRow(object rows, int index)
        {
            return ((DataRowCollection)rows)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumns(object table)
        {
            return ((DataTable)table).Columns;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProgress(object progressBar, int value)
        {
            ((ProgressBar)progressBar).Value = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVisible(object control, bool visible)
        {
            ((Control)control).Visible = visible;
        }

        /// <summary>
        /// Runs pending window messages on the calling thread before returning to the build loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ProcessEvents()
        {
            Application.DoEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellValue(object row, object columnName)
        {
            return ((DataRow)row)[(string)columnName];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTextLength(object text)
        {
            return ((string)text).Length;
        }

        /// <summary>
        /// decimal.Parse uses the current culture and throws on empty text, which is why the
        /// builders check length first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal ParseDecimal(object text)
        {
            return decimal.Parse((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal SubtractDecimals(decimal left, decimal right)
        {
            return left - right;
        }

        /// <summary>
        /// Reads by column ordinal, matching the offsets computed in the Add* methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadCell(object row, int column)
        {
            return ((DataRow)row)[column];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal AddDecimals(decimal left, decimal right)
        {
            return left + right;
        }

        /// <summary>
        /// Writes by ordinal; the value passed in is the running sum as text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteCell(object row, int column, object value)
        {
            ((DataRow)row)[column] = value;
        }
    }
}
