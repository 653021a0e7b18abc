/*
 * Loads entry rows for a date range and a list of category codes from a SQLite connection into a
 * DataTable, then pivots them into monthly, quarterly or yearly summary tables. LoadData runs the
 * query, stores the range and codes, drops any cached summaries and wraps the entries in a
 * BindingSource that ApplyFilter later filters; on request it also fills one computed cell per
 * entry through CalculateBalances, SumAmounts and SubtractAmounts. Each Build call lays out
 * columns with CreateLayout, then sends every entry's four amounts through AddToMonth,
 * AddToQuarter or AddToYear into AddAmounts. AddAmounts adds them to the category row, the
 * trailing totals row and the last four total columns. Summaries stay cached until the next
 * LoadData or ClearTables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SqliteReports
{
    /// <summary>
    /// Holds one loaded result set plus its lazily built summaries, so a single instance serves one
    /// report at a time.
    /// </summary>
    class ReportLoader
    {
        /// <summary>
        /// Set by LoadData and read by the key generators and column arithmetic, so every Build
        /// call depends on a prior LoadData.
        /// </summary>
        private DateTime startDate, endDate;
        /// <summary>
        /// Order matters: CreateLayout adds one summary row per code in this order.
        /// </summary>
        private List<string> categoryCodes;
        private BindingSource bindingSource;
        private SQLiteConnection connection;
        /// <summary>
        /// The three summary tables are null until built and act as caches; entryTable is the raw
        /// query result they are derived from.
        /// </summary>
        private DataTable monthlyTable, quarterlyTable, yearlyTable, entryTable;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportLoader(SQLiteConnection sqliteConnection)
        {
            // The connection is only stored here; queries run later in LoadData, SumAmounts and
            // SubtractAmounts.
            connection = sqliteConnection;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadData(DateTime fromDate, DateTime toDate, List<string> codes, bool calculateBalances, ProgressBar progressBar)
        {
            // The SQL text is assembled from looked-up fragments around the date range and the
            // codes; the dates use the shared numeric date format, so stored dates must compare
            // correctly in that form.
            string sql = StringPool.StringLookup.DYoi8VSuZg(105550);
            sql += StringPool.StringLookup.DYoi8VSuZg(105784);
            // codes[0] is read unconditionally, so codes must hold at least one entry or an
            // ArgumentOutOfRangeException is thrown.
            sql += StringPool.StringLookup.DYoi8VSuZg(101260) + fromDate.ToString((string)DateFormats.NumericFormats.DateFormat) + StringPool.StringLookup.DYoi8VSuZg(101288) + toDate.ToString((string)DateFormats.NumericFormats.DateFormat) +
                StringPool.StringLookup.DYoi8VSuZg(105860) + EscapeText(codes[0]) + StringPool.StringLookup.DYoi8VSuZg(100116);
            // The remaining codes are appended one by one from index 1, each passed through
            // EscapeText and wrapped in the same closing fragment as the first.
            for (int i = 1; i < codes.Count; i++)
            {
                sql += StringPool.StringLookup.DYoi8VSuZg(105894) + EscapeText(codes[i]) + StringPool.StringLookup.DYoi8VSuZg(100116);
            }
            sql += StringPool.StringLookup.DYoi8VSuZg(105922);
            sql += StringPool.StringLookup.DYoi8VSuZg(105998);
            entryTable = new DataTable();
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, connection);
            adapter.Fill(entryTable);
            // The adapter is disposed only after Fill succeeds; if Fill throws, this line is
            // skipped.
            adapter.Dispose();
            // Cached summaries belong to the previous range and codes, so they are cleared to
            // force a rebuild on the next Build call.
            monthlyTable = null;
            quarterlyTable = null;
            yearlyTable = null;
            startDate = fromDate;
            endDate = toDate;
            categoryCodes = codes;
            // A fresh BindingSource is created on each load, so any filter set by ApplyFilter on
            // the old one is dropped.
            bindingSource = new BindingSource();
            bindingSource.DataSource = entryTable;
            if (calculateBalances)
            {
                CalculateBalances(progressBar);
            }
        }

        /// <summary>
        /// Doubles each single quote, e.g. O'Neil becomes O''Neil, so the code can sit inside a
        /// single-quoted SQL literal; null passes through as null.
        /// </summary>
        private static string EscapeText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Walks every entry and, depending on which looked-up prefix its code starts with, writes
        /// a derived money value into one column of that entry; codes matching no prefix are left
        /// untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateBalances(ProgressBar progressBar)
        {
            SetProgress(progressBar, 10);
            SetVisible(progressBar, true);
            int count = GetCount(GetRows(entryTable));
            for (int i = 0; i < count; i++)
            {
                // Maps row index onto 10..100; with 4 rows and i = 2 this is 10 + 90 / 4 * 2 = 55.
                // The count > 0 guard comes from the loop bound, so no division by zero occurs.
                SetProgress(progressBar, (int)(10d + 90d / count * i));
                string code = GetCell(GetRow(GetRows(entryTable), i), StringPool.StringLookup.DYoi8VSuZg(27520)).ToString();
                // The setting row for this code supplies the value that decides whether a balance
                // is computed.
                DataRow setting = (DataRow)LookupSetting(DateFormats.NumericFormats.FlowLedger, code);
                // IndexOf(...) == 0 means the code starts with the looked-up text; the branches
                // are tested in order, so the first matching prefix wins.
                if (IndexOfText(code, StringPool.StringLookup.DYoi8VSuZg(46246)) == 0)
                {
                    // Only a strictly positive setting value triggers the sum; zero or negative
                    // leaves the cell unchanged.
                    if (IsGreaterThan(ParseDecimal(GetCell(setting, StringPool.StringLookup.DYoi8VSuZg(2602)).ToString()), decimal.Zero))
                    {
                        SetCell(GetRow(GetRows(entryTable), i), StringPool.StringLookup.DYoi8VSuZg(80156), SumAmounts(code).ToString((string)DateFormats.NumericFormats.MoneyFormat));
                    }
                }
                else if (IndexOfText(code, StringPool.StringLookup.DYoi8VSuZg(8856)) == 0)
                {
                    // The mirror case: only a strictly negative setting value triggers the
                    // subtraction.
                    if (IsLessThan(ParseDecimal(GetCell(setting, StringPool.StringLookup.DYoi8VSuZg(2602)).ToString()), decimal.Zero))
                    {
                        SetCell(GetRow(GetRows(entryTable), i), StringPool.StringLookup.DYoi8VSuZg(80156), SubtractAmounts(code).ToString((string)DateFormats.NumericFormats.MoneyFormat));
                    }
                }
                else if (IndexOfText(code, StringPool.StringLookup.DYoi8VSuZg(106038)) == 0)
                {
                    decimal value = ParseDecimal(GetCell(setting, StringPool.StringLookup.DYoi8VSuZg(2602)).ToString());
                    SetCell(GetRow(GetRows(entryTable), i), StringPool.StringLookup.DYoi8VSuZg(80156), value.ToString((string)DateFormats.NumericFormats.MoneyFormat));
                }
            }
            // The bar is set to 100 but not hidden here; callers reading the table afterwards see
            // it still visible.
            SetProgress(progressBar, 100);
        }

        /// <summary>
        /// Queries rows for one code and adds up ComputeValue over each row's looked-up code, debit
        /// and credit. One query runs per call, so CalculateBalances issues one per matching entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private decimal SumAmounts(string code)
        {
            // decimal(0, 0, 0, false, 1) is zero with one decimal place, i.e. 0.0; adding to it
            // keeps at least one fractional digit in the result's scale.
            decimal total = new decimal(0, 0, 0, false, 1);
            DataTable table = new DataTable();
            // The code is escaped and placed between two looked-up fragments to form the query
            // text.
            SQLiteDataAdapter adapter = new SQLiteDataAdapter((string)JoinText(StringPool.StringLookup.DYoi8VSuZg(106074), EscapeText(code), StringPool.StringLookup.DYoi8VSuZg(29740)), connection);
            FillAdapter(adapter, table);
            DisposeComponent(adapter);
            for (int i = 0; i < GetCount(GetRows(table)); i++)
            {
                string rowCode = GetCell(GetRow(GetRows(table), i), StringPool.StringLookup.DYoi8VSuZg(3340)).ToString();
                decimal debit = ParseDecimal(GetCell(GetRow(GetRows(table), i), StringPool.StringLookup.DYoi8VSuZg(4484)).ToString());
                decimal credit = ParseDecimal(GetCell(GetRow(GetRows(table), i), StringPool.StringLookup.DYoi8VSuZg(4492)).ToString());
                // Each row's contribution comes from the category store's calculation, not from
                // debit or credit directly.
                total = AddDecimal(total, ComputeValue(DateFormats.NumericFormats.CategoryTable, rowCode, debit, credit));
            }
            return total;
        }

        /// <summary>
        /// Runs the same query and per-row calculation as SumAmounts, but subtracts each
        /// contribution from 0.0, so the result is the negated sum; e.g. contributions 5 and 3 give
        /// -8.0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private decimal SubtractAmounts(string code)
        {
            decimal total = new decimal(0, 0, 0, false, 1);
            DataTable table = new DataTable();
            SQLiteDataAdapter adapter = new SQLiteDataAdapter((string)JoinText(StringPool.StringLookup.DYoi8VSuZg(106074), EscapeText(code), StringPool.StringLookup.DYoi8VSuZg(29740)), connection);
            FillAdapter(adapter, table);
            DisposeComponent(adapter);
            // These start at 0.0 but are overwritten on every iteration before use; with no rows
            // the total stays 0.0.
            decimal debit = new decimal(0, 0, 0, false, 1);
            decimal credit = new decimal(0, 0, 0, false, 1);
            for (int i = 0; i < GetCount(GetRows(table)); i++)
            {
                string rowCode = GetCell(GetRow(GetRows(table), i), StringPool.StringLookup.DYoi8VSuZg(3340)).ToString();
                debit = ParseDecimal(GetCell(GetRow(GetRows(table), i), StringPool.StringLookup.DYoi8VSuZg(4484)).ToString());
                credit = ParseDecimal(GetCell(GetRow(GetRows(table), i), StringPool.StringLookup.DYoi8VSuZg(4492)).ToString());
                total = SubtractDecimal(total, ComputeValue(DateFormats.NumericFormats.CategoryTable, rowCode, debit, credit));
            }
            return total;
        }

        /// <summary>
        /// Sets the BindingSource filter, which on a DataTable source acts as a DataView row filter
        /// expression; LoadData must have run first, since bindingSource is created there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BindingSource ApplyFilter(string filter)
        {
            SetFilter(bindingSource, filter);
            return bindingSource;
        }

        /// <summary>
        /// Builds the summary column set and one row per category code, filling rowsByCode so
        /// entries can find their row. Layout: two label columns, then four numeric columns per
        /// period in order, then four total columns, then a final totals row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateLayout(DataTable table, Dictionary<string, DataRow> rowsByCode, List<string> periods)
        {
            // Size covers 2 label slots, 4 per period and 4 totals; with 3 periods that is 3 * 4 +
            // 2 + 4 = 18 slots, matching the column count.
            string[] values = new string[periods.Count * 4 + 2 + 4];
            table.Columns.Add(StringPool.StringLookup.DYoi8VSuZg(35560));
            table.Columns.Add(StringPool.StringLookup.DYoi8VSuZg(89608));
            // Period columns start at index 2, right after the two label columns; AddToMonth,
            // AddToQuarter and AddToYear rely on this offset.
            int index = 2;
            foreach (string period in periods)
            {
                // Each period gets four columns named by suffixing the period key, so period keys
                // must be unique within one table.
                table.Columns.Add(period + StringPool.StringLookup.DYoi8VSuZg(106212), Type.GetType(StringPool.StringLookup.DYoi8VSuZg(101738)));
                table.Columns.Add(period + StringPool.StringLookup.DYoi8VSuZg(106226), Type.GetType(StringPool.StringLookup.DYoi8VSuZg(101738)));
                table.Columns.Add(period + StringPool.StringLookup.DYoi8VSuZg(106240), Type.GetType(StringPool.StringLookup.DYoi8VSuZg(101738)));
                table.Columns.Add(period + StringPool.StringLookup.DYoi8VSuZg(106254), Type.GetType(StringPool.StringLookup.DYoi8VSuZg(101738)));
                // Every numeric slot starts as the same looked-up text; AddAmounts later parses
                // these cells with decimal.Parse, so that text must parse as a decimal.
                values[index] = StringPool.StringLookup.DYoi8VSuZg(101792);
                values[index + 1] = StringPool.StringLookup.DYoi8VSuZg(101792);
                values[index + 2] = StringPool.StringLookup.DYoi8VSuZg(101792);
                values[index + 3] = StringPool.StringLookup.DYoi8VSuZg(101792);
                index += 4;
            }
            // The four total columns are always the last four, which is why the Add methods find
            // them at Columns.Count - 4.
            table.Columns.Add(StringPool.StringLookup.DYoi8VSuZg(106268), Type.GetType(StringPool.StringLookup.DYoi8VSuZg(101738)));
            table.Columns.Add(StringPool.StringLookup.DYoi8VSuZg(106290), Type.GetType(StringPool.StringLookup.DYoi8VSuZg(101738)));
            table.Columns.Add(StringPool.StringLookup.DYoi8VSuZg(106312), Type.GetType(StringPool.StringLookup.DYoi8VSuZg(101738)));
            table.Columns.Add(StringPool.StringLookup.DYoi8VSuZg(106334), Type.GetType(StringPool.StringLookup.DYoi8VSuZg(101738)));
            values[index] = StringPool.StringLookup.DYoi8VSuZg(101792);
            values[index + 1] = StringPool.StringLookup.DYoi8VSuZg(101792);
            values[index + 2] = StringPool.StringLookup.DYoi8VSuZg(101792);
            values[index + 3] = StringPool.StringLookup.DYoi8VSuZg(101792);
            for (int i = 0; i < categoryCodes.Count; i++)
            {
                // Label values come from the category store row for each code.
                DataRow category = ((Storage.CategoryStore)DateFormats.NumericFormats.CategoryTable).GetSettingRow(categoryCodes[i]);
                values[0] = category[StringPool.StringLookup.DYoi8VSuZg(35560)].ToString();
                values[1] = category[StringPool.StringLookup.DYoi8VSuZg(4364)].ToString();
                // Rows.Add copies the array's values into a new row, so reusing values for every
                // row is fine.
                DataRow row = table.Rows.Add(values);
                // With a duplicate code, both rows are added but the dictionary keeps only the
                // later one, so the earlier row keeps its initial values.
                rowsByCode[categoryCodes[i]] = row;
            }
            // The last row added is the grand-total row; the Add methods find it as Rows.Count -
            // 1, so no rows may be added after it.
            values[0] = StringPool.StringLookup.DYoi8VSuZg(89682);
            values[1] = StringPool.StringLookup.DYoi8VSuZg(89682);
            table.Rows.Add(values);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable BuildQuarterlyTable(ProgressBar progressBar)
        {
            // Returns the cached table when present; LoadData and ClearTables are the only places
            // that reset it.
            if (quarterlyTable != null)
            {
                return quarterlyTable;
            }
            SetProgress(progressBar, 5);
            SetVisible(progressBar, true);
            List<string> periods = GetQuarterKeys();
            quarterlyTable = new DataTable();
            Dictionary<string, DataRow> rowsByCode = new Dictionary<string, DataRow>();
            CreateLayout(quarterlyTable, rowsByCode, periods);
            SetProgress(progressBar, 10);
            // Every entry's code must be among the loaded codes, or rowsByCode[code] throws
            // KeyNotFoundException.
            for (int i = 0; i < GetCount(GetRows(entryTable)); i++)
            {
                // Progress runs from 10 up toward 100; with 200 rows and i = 50 this is 10 +
                // (int)22.5 = 32.
                SetProgress(progressBar, 10 + (int)(90d * i / GetCount(GetRows(entryTable))));
                object entry = GetRow(GetRows(entryTable), i);
                string code = GetCell(entry, StringPool.StringLookup.DYoi8VSuZg(27918)).ToString();
                DataRow target = rowsByCode[code];
                string dateText = GetCell(entry, StringPool.StringLookup.DYoi8VSuZg(1980)).ToString();
                string firstText = GetCell(entry, StringPool.StringLookup.DYoi8VSuZg(2602)).ToString();
                string secondText = GetCell(entry, StringPool.StringLookup.DYoi8VSuZg(1924)).ToString();
                string thirdText = GetCell(entry, StringPool.StringLookup.DYoi8VSuZg(48998)).ToString();
                string fourthText = GetCell(entry, StringPool.StringLookup.DYoi8VSuZg(80156)).ToString();
                // Defaults of 0.0 stand in for empty cells, since decimal.Parse would throw on
                // empty text.
                decimal first = new decimal(0, 0, 0, false, 1);
                decimal second = new decimal(0, 0, 0, false, 1);
                decimal third = new decimal(0, 0, 0, false, 1);
                decimal fourth = new decimal(0, 0, 0, false, 1);
                if (LengthOf(firstText) != 0)
                {
                    first = ParseDecimal(firstText);
                }
                if (LengthOf(secondText) != 0)
                {
                    second = ParseDecimal(secondText);
                }
                if (LengthOf(thirdText) != 0)
                {
                    third = ParseDecimal(thirdText);
                }
                if (LengthOf(fourthText) != 0)
                {
                    fourth = ParseDecimal(fourthText);
                }
                // The date is parsed later in AddToQuarter, so each entry's date text must be
                // parseable by DateTime.Parse under the current culture.
                AddToQuarter(target, dateText, first, second, third, fourth);
            }
            SetProgress(progressBar, 100);
            SetVisible(progressBar, false);
            return quarterlyTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable BuildMonthlyTable(ProgressBar progressBar)
        {
            if (monthlyTable != null)
            {
                return monthlyTable;
            }
            SetProgress(progressBar, 5);
            SetVisible(progressBar, true);
            List<string> periods = GetMonthKeys();
            monthlyTable = new DataTable();
            Dictionary<string, DataRow> rowsByCode = new Dictionary<string, DataRow>();
            CreateLayout(monthlyTable, rowsByCode, periods);
            SetProgress(progressBar, 10);
            for (int i = 0; i < GetCount(GetRows(entryTable)); i++)
            {
                SetProgress(progressBar, 10 + (int)(90d * i / GetCount(GetRows(entryTable))));
                // Lets the UI process queued messages, such as repainting the progress bar, during
                // the loop; this runs only in the monthly build.
                ProcessPendingEvents();
                object entry = GetRow(GetRows(entryTable), i);
                string code = GetCell(entry, StringPool.StringLookup.DYoi8VSuZg(27918)).ToString();
                DataRow target = rowsByCode[code];
                string dateText = GetCell(entry, StringPool.StringLookup.DYoi8VSuZg(1980)).ToString();
                string firstText = GetCell(entry, StringPool.StringLookup.DYoi8VSuZg(2602)).ToString();
                string secondText = GetCell(entry, StringPool.StringLookup.DYoi8VSuZg(1924)).ToString();
                string thirdText = GetCell(entry, StringPool.StringLookup.DYoi8VSuZg(48998)).ToString();
                string fourthText = GetCell(entry, StringPool.StringLookup.DYoi8VSuZg(80156)).ToString();
                decimal first = new decimal(0, 0, 0, false, 1);
                decimal second = new decimal(0, 0, 0, false, 1);
                decimal third = new decimal(0, 0, 0, false, 1);
                decimal fourth = new decimal(0, 0, 0, false, 1);
                if (LengthOf(firstText) != 0)
                {
                    first = ParseDecimal(firstText);
                }
                if (LengthOf(secondText) != 0)
                {
                    second = ParseDecimal(secondText);
                }
                if (LengthOf(thirdText) != 0)
                {
                    third = ParseDecimal(thirdText);
                }
                if (LengthOf(fourthText) != 0)
                {
                    fourth = ParseDecimal(fourthText);
                }
                // Same per-entry parsing as the quarterly build; only the period routing differs.
                AddToMonth(target, dateText, first, second, third, fourth);
            }
            SetProgress(progressBar, 100);
            SetVisible(progressBar, false);
            return monthlyTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable BuildYearlyTable(ProgressBar progressBar)
        {
            if (yearlyTable != null)
            {
                return yearlyTable;
            }
            SetProgress(progressBar, 5);
            SetVisible(progressBar, true);
            List<string> periods = GetYearKeys();
            yearlyTable = new DataTable();
            Dictionary<string, DataRow> rowsByCode = new Dictionary<string, DataRow>();
            CreateLayout(yearlyTable, rowsByCode, periods);
            SetProgress(progressBar, 10);
            for (int i = 0; i < GetCount(GetRows(entryTable)); i++)
            {
                // Same loop as the other builds, routed by year; unlike the monthly build it does
                // not pump UI messages.
                SetProgress(progressBar, 10 + (int)(90d * i / GetCount(GetRows(entryTable))));
                object entry = GetRow(GetRows(entryTable), i);
                string code = GetCell(entry, StringPool.StringLookup.DYoi8VSuZg(27918)).ToString();
                DataRow target = rowsByCode[code];
                string dateText = GetCell(entry, StringPool.StringLookup.DYoi8VSuZg(1980)).ToString();
                string firstText = GetCell(entry, StringPool.StringLookup.DYoi8VSuZg(2602)).ToString();
                string secondText = GetCell(entry, StringPool.StringLookup.DYoi8VSuZg(1924)).ToString();
                string thirdText = GetCell(entry, StringPool.StringLookup.DYoi8VSuZg(48998)).ToString();
                string fourthText = GetCell(entry, StringPool.StringLookup.DYoi8VSuZg(80156)).ToString();
                decimal first = new decimal(0, 0, 0, false, 1);
                decimal second = new decimal(0, 0, 0, false, 1);
                decimal third = new decimal(0, 0, 0, false, 1);
                decimal fourth = new decimal(0, 0, 0, false, 1);
                if (LengthOf(firstText) != 0)
                {
                    first = ParseDecimal(firstText);
                }
                if (LengthOf(secondText) != 0)
                {
                    second = ParseDecimal(secondText);
                }
                if (LengthOf(thirdText) != 0)
                {
                    third = ParseDecimal(thirdText);
                }
                if (LengthOf(fourthText) != 0)
                {
                    fourth = ParseDecimal(fourthText);
                }
                AddToYear(target, dateText, first, second, third, fourth);
            }
            SetProgress(progressBar, 100);
            SetVisible(progressBar, false);
            return yearlyTable;
        }

        /// <summary>
        /// Adds one entry to its month column group and to the totals, on both the category row and
        /// the grand-total row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddToMonth(DataRow row, string dateText, decimal first, decimal second, decimal third, decimal fourth)
        {
            DateTime date = ParseDate(dateText);
            // Month offset from the range start times 4, plus the 2 label columns. With start
            // 2023-11 and date 2024-02: (2024*12+2 - 2023*12-11) = 3, so column 3*4+2 = 14.
            int column = (date.Year * 12 + date.Month - startDate.Year * 12 - startDate.Month) * 4 + 2;
            AddAmounts(row, column, first, second, third, fourth);
            AddAmounts((DataRow)GetRow(GetRows(monthlyTable), GetCount(GetRows(monthlyTable)) - 1), column, first, second, third, fourth);
            // The second pair of calls targets the last four columns, giving each row a running
            // total across all periods.
            column = GetCount(GetColumns(monthlyTable)) - 4;
            AddAmounts(row, column, first, second, third, fourth);
            AddAmounts((DataRow)GetRow(GetRows(monthlyTable), GetCount(GetRows(monthlyTable)) - 1), column, first, second, third, fourth);
        }

        /// <summary>
        /// Adds one entry to its quarter column group and to the totals, on both the category row
        /// and the grand-total row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddToQuarter(DataRow row, string dateText, decimal first, decimal second, decimal third, decimal fourth)
        {
            DateTime date = ParseDate(dateText);
            // Months 1-3 map to quarter 1, 4-6 to 2, and so on; e.g. month 8 gives (8-1)/3+1 = 3.
            int quarter = (date.Month - 1) / 3 + 1;
            int startQuarter = (startDate.Month - 1) / 3 + 1;
            // Quarter offset from the start quarter; with start 2023-Q4 and date 2024-Q1:
            // (2024*4+1 - 2023*4-4) = 1, so column 1*4+2 = 6.
            int column = (date.Year * 4 + quarter - startDate.Year * 4 - startQuarter) * 4 + 2;
            AddAmounts(row, column, first, second, third, fourth);
            AddAmounts((DataRow)GetRow(GetRows(quarterlyTable), GetCount(GetRows(quarterlyTable)) - 1), column, first, second, third, fourth);
            column = GetCount(GetColumns(quarterlyTable)) - 4;
            AddAmounts(row, column, first, second, third, fourth);
            AddAmounts((DataRow)GetRow(GetRows(quarterlyTable), GetCount(GetRows(quarterlyTable)) - 1), column, first, second, third, fourth);
        }

        /// <summary>
        /// Adds one entry to its year column group and to the totals, on both the category row and
        /// the grand-total row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddToYear(DataRow row, string dateText, decimal first, decimal second, decimal third, decimal fourth)
        {
            DateTime date = ParseDate(dateText);
            // One group per calendar year; with start year 2022 and date 2024, column (2)*4+2 =
            // 10.
            int column = (date.Year - startDate.Year) * 4 + 2;
            AddAmounts(row, column, first, second, third, fourth);
            AddAmounts((DataRow)GetRow(GetRows(yearlyTable), GetCount(GetRows(yearlyTable)) - 1), column, first, second, third, fourth);
            column = GetCount(GetColumns(yearlyTable)) - 4;
            AddAmounts(row, column, first, second, third, fourth);
            AddAmounts((DataRow)GetRow(GetRows(yearlyTable), GetCount(GetRows(yearlyTable)) - 1), column, first, second, third, fourth);
        }

        /// <summary>
        /// Reads four consecutive cells starting at column, parses each and writes back the sum
        /// with the matching amount, so the cells must always hold decimal-parseable text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddAmounts(DataRow row, int column, decimal first, decimal second, decimal third, decimal fourth)
        {
            decimal currentFirst = ParseDecimal(GetValueAt(row, column).ToString());
            decimal currentSecond = ParseDecimal(GetValueAt(row, column + 1).ToString());
            decimal currentThird = ParseDecimal(GetValueAt(row, column + 2).ToString());
            decimal currentFourth = ParseDecimal(GetValueAt(row, column + 3).ToString());
            // Values are written back as text via ToString, so later reads parse them again with
            // decimal.Parse.
            SetValueAt(row, column, AddDecimal(currentFirst, first).ToString());
            SetValueAt(row, column + 1, AddDecimal(currentSecond, second).ToString());
            SetValueAt(row, column + 2, AddDecimal(currentThird, third).ToString());
            SetValueAt(row, column + 3, AddDecimal(currentFourth, fourth).ToString());
        }

        /// <summary>
        /// One key per month from the first day of the start month up to endDate inclusive; start
        /// 2024-01-15 and end 2024-03-01 yield January, February and March.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> GetMonthKeys()
        {
            List<string> keys = new List<string>();
            int year = startDate.Year, month = startDate.Month;
            // Starting on day 1 ensures a start date late in the month still yields its own month
            // and AddMonths never shifts the day.
            for (DateTime date = new DateTime(year, month, 1); date <= endDate; date = date.AddMonths(1))
            {
                keys.Add(date.ToString(StringPool.StringLookup.DYoi8VSuZg(100598)));
            }
            return keys;
        }

        /// <summary>
        /// One key per quarter from the first month of the start quarter through endDate; the
        /// column order matches the offsets computed in AddToQuarter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> GetQuarterKeys()
        {
            List<string> keys = new List<string>();
            int year = startDate.Year, month = startDate.Month;
            string[] quarterNames = new string[] { StringPool.StringLookup.DYoi8VSuZg(63150), StringPool.StringLookup.DYoi8VSuZg(63074), StringPool.StringLookup.DYoi8VSuZg(63080),
    StringPool.StringLookup.DYoi8VSuZg(63086) };
            // (month - 1) / 3 * 3 + 1 snaps to the quarter's first month; e.g. month 5 gives 4.
            for (DateTime date = new DateTime(year, (month - 1) / 3 * 3 + 1, 1); date <= endDate; date = date.AddMonths(3))
            {
                // The loop date always falls in month 1, 4, 7 or 10, so Month / 3 gives 0, 1, 2 or
                // 3 and selects one of the four names.
                keys.Add(date.ToString(StringPool.StringLookup.DYoi8VSuZg(100618)) + quarterNames[date.Month / 3] + StringPool.StringLookup.DYoi8VSuZg(100632));
            }
            return keys;
        }

        /// <summary>
        /// One key per calendar year from January of the start year through endDate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> GetYearKeys()
        {
            List<string> keys = new List<string>();
            int year = startDate.Year;
            for (DateTime date = new DateTime(year, 1, 1); date <= endDate; date = date.AddMonths(12))
            {
                keys.Add(date.ToString(StringPool.StringLookup.DYoi8VSuZg(100618)));
            }
            return keys;
        }

        /// <summary>
        /// Releases every table, the binding source and the connection reference; afterwards the
        /// instance cannot run queries or build summaries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearTables()
        {
            yearlyTable = null;
            quarterlyTable = null;
            monthlyTable = null;
            bindingSource = null;
            entryTable = null;
            connection = null;
        }

        /// <summary>
        /// The static helpers below take object arguments and cast inside; a wrong runtime type
        /// raises InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProgress(object progressBar, int value)
        {
            ((ProgressBar)progressBar).Value = value;
        }

        /// <summary>
        /// The control is used here for the progress bar, shown at the start of each build.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVisible(object control, bool visible)
        {
            ((Control)control).Visible = visible;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        /// <summary>
        /// Casts to InternalDataCollectionBase, the base of both DataRowCollection and
        /// DataColumnCollection, so it counts rows and columns alike.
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
        internal static object GetCell(object row, object columnName)
        {
            return ((DataRow)row)[(string)columnName];
        }

        /// <summary>
        /// Returns the record from the settings source for the key; CalculateBalances casts the
        /// result to DataRow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LookupSetting(object settings, object key)
        {
            return ((SettingsProvider.SettingLookup)settings).ReadRecordByName((string)key);
        }

        /// <summary>
        /// Uses string.IndexOf(string), which compares by the current culture; callers test for 0
        /// to mean "starts with".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfText(object text, object value)
        {
            return ((string)text).IndexOf((string)value);
        }

        /// <summary>
        /// decimal.Parse uses the current culture and throws on empty or malformed text, which is
        /// why callers guard with LengthOf.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal ParseDecimal(object text)
        {
            return decimal.Parse((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsGreaterThan(decimal left, decimal right)
        {
            return left > right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCell(object row, object columnName, object value)
        {
            ((DataRow)row)[(string)columnName] = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsLessThan(decimal left, decimal right)
        {
            return left < right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JoinText(object first, object second, object third)
        {
            return (string)first + (string)second + (string)third;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FillAdapter(object adapter, object table)
        {
            return ((DbDataAdapter)adapter).Fill((DataTable)table);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeComponent(object component)
        {
            ((Component)component).Dispose();
        }

        /// <summary>
        /// Returns the category store's page amount for a code and its debit and credit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal ComputeValue(object categories, object code, decimal debit, decimal credit)
        {
            return ((Storage.CategoryStore)categories).ComputePageAmount((string)code, debit, credit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal AddDecimal(decimal left, decimal right)
        {
            return left + right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal SubtractDecimal(decimal left, decimal right)
        {
            return left - right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilter(object source, object filter)
        {
            ((BindingSource)source).Filter = (string)filter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int LengthOf(object text)
        {
            return ((string)text).Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ProcessPendingEvents()
        {
            Application.DoEvents();
        }

        /// <summary>
        /// DateTime.Parse uses the current culture, so date text stored in another format may throw
        /// or be misread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime ParseDate(object text)
        {
            return DateTime.Parse((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumns(object table)
        {
            return ((DataTable)table).Columns;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetValueAt(object row, int index)
        {
            return ((DataRow)row)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetValueAt(object row, int index, object value)
        {
            ((DataRow)row)[index] = value;
        }
    }
}
