/*
 * Loads dated amounts for a set of product types from a SQLite connection and pivots them into
 * monthly, quarterly or yearly report tables, with one row per type plus a totals row and one
 * column per period plus a total column. LoadReport must run first: it fills rawData, records the
 * date range and type list, and clears any cached tables. Each Build method then lays out an empty
 * grid through PrepareLayout and walks rawData, adding every amount to its period cell and total
 * cell and to the totals row. A built table is cached until the next LoadReport.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using RowIndex = Data2.StoreHub;

namespace SqliteReports
{
    internal class ReportBuilder : ReportBase
    {
        /// <summary>
        /// Order of the requested types; PrepareLayout adds one row per entry in this order.
        /// </summary>
        private List<string> productTypes;
        /// <summary>
        /// Index of the first period column; the category, type and name columns come before it.
        /// </summary>
        private int fixedColumnCount;
        /// <summary>
        /// Multiplier applied to every period offset when a column index is computed.
        /// </summary>
        private int columnsPerPeriod;

        //数据库
        private SQLiteConnection connection;

        private DataTable rawData;
        private DataTable monthlyTable;
        private DataTable quarterlyTable;
        private DataTable yearlyTable;

        /// <summary>
        /// Three leading columns (category, type, name) and one amount per period, as
        /// PrepareLayout lays them out.
        /// </summary>
        public ReportBuilder(SQLiteConnection connection)
        {
            this.connection = connection;
            fixedColumnCount = 3;
            columnsPerPeriod = 1;
        }

        /// <summary>
        /// 查询报告
        /// </summary>
        public void LoadReport(DateTime start, DateTime end, List<string> types, ProgressBar progress)
        {
            //原始数据查询
            string query = StringTable.ResourceStrings.iPCelpHHcp(104066);
            // types must hold at least one entry, since types[0] is read without a check; each
            // later type is appended with its own connecting fragment.
            query += StringTable.ResourceStrings.iPCelpHHcp(104250);
            query += StringTable.ResourceStrings.iPCelpHHcp(101802) + start.ToString(DatabaseUpdater.DatabaseMigrator.DateFormat)
                + StringTable.ResourceStrings.iPCelpHHcp(101830) + end.ToString(DatabaseUpdater.DatabaseMigrator.DateFormat)
                + StringTable.ResourceStrings.iPCelpHHcp(104326) + EscapeLiteral(types[0]) + StringTable.ResourceStrings.iPCelpHHcp(100658);
            for (int i = 1; i < types.Count; i++)
            {
                query += StringTable.ResourceStrings.iPCelpHHcp(104360) + EscapeLiteral(types[i]) + StringTable.ResourceStrings.iPCelpHHcp(100658);
            }
            query += StringTable.ResourceStrings.iPCelpHHcp(101918);
            // Wraps the text built so far between two more fragments, so everything appended above
            // ends up inside them, then two trailing fragments follow.
            query = StringTable.ResourceStrings.iPCelpHHcp(104388) + query + StringTable.ResourceStrings.iPCelpHHcp(89816);
            query += StringTable.ResourceStrings.iPCelpHHcp(104630);
            query += StringTable.ResourceStrings.iPCelpHHcp(102234);
            rawData = new DataTable();
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(query, connection);
            // The adapter is disposed right after the fill; rawData keeps the rows.
            adapter.Fill(rawData);
            adapter.Dispose();

            // Clears the cached pivots so the next Build call recomputes them from the new
            // rawData.
            monthlyTable = null;
            quarterlyTable = null;
            yearlyTable = null;
            StartDate = start;
            EndDate = end;
            productTypes = types;

            BindingSource = new BindingSource();
            BindingSource.DataSource = rawData;
        }

        /// <summary>
        /// Doubles each single quote so that a type value such as O'Neil becomes O''Neil and stays
        /// inside its quoted SQL literal.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 排版准备
        /// </summary>
        private void PrepareLayout(DataTable table, Dictionary<string, DataRow> rowsByType, List<string> periods)
        {
            // One slot per fixed column and per period plus the total; for example, 12 months give
            // 3 + 13 = 16 slots.
            string[] values = new string[fixedColumnCount + (periods.Count + 1) * columnsPerPeriod];
            table.Columns.Add(StringTable.ResourceStrings.iPCelpHHcp(35630));
            table.Columns.Add(StringTable.ResourceStrings.iPCelpHHcp(27672));
            table.Columns.Add(StringTable.ResourceStrings.iPCelpHHcp(4434));
            // Period columns start right after the fixed columns; the total column goes last,
            // which is the Columns.Count - columnsPerPeriod index the Add methods use.
            int index = fixedColumnCount;
            foreach (string period in periods)
            {
                table.Columns.Add(period + StringTable.ResourceStrings.iPCelpHHcp(104774), Type.GetType(StringTable.ResourceStrings.iPCelpHHcp(102280)));
                // This starting text must parse as a decimal, because AddToCell parses the current
                // cell before adding to it.
                values[index++] = StringTable.ResourceStrings.iPCelpHHcp(102334);
            }
            table.Columns.Add(StringTable.ResourceStrings.iPCelpHHcp(104784), Type.GetType(StringTable.ResourceStrings.iPCelpHHcp(102280)));
            values[index++] = StringTable.ResourceStrings.iPCelpHHcp(102334);

            for (int i = 0; i < productTypes.Count; i++)
            {
                DataRow info = ((RowIndex)DatabaseUpdater.DatabaseMigrator.Stores).GetItemRow(productTypes[i]);
                values[0] = info[StringTable.ResourceStrings.iPCelpHHcp(35630)].ToString();
                values[1] = productTypes[i];
                values[2] = info[StringTable.ResourceStrings.iPCelpHHcp(4434)].ToString();
                // Rows.Add copies the array into a new row, so reusing values for the next type
                // leaves earlier rows unchanged.
                DataRow row = table.Rows.Add(values);
                rowsByType[productTypes[i]] = row;
            }

            // The totals row is added last; the Add methods find it as Rows[Rows.Count - 1], so no
            // row may follow it.
            values[0] = StringTable.ResourceStrings.iPCelpHHcp(10228);
            values[1] = StringTable.ResourceStrings.iPCelpHHcp(89758);
            values[2] = StringTable.ResourceStrings.iPCelpHHcp(89758);
            table.Rows.Add(values);
        }

        /// <summary>
        /// 季度数据 查询与排版
        /// </summary>
        private void AddQuarterlyValue(DataRow row, string date, decimal amount)
        {
            DateTime day = DateTime.Parse(date);
            // Maps months to quarters 1 to 4: month 1 to 3 gives 1 and month 10 to 12 gives 4.
            int quarter = (day.Month - 1) / 3 + 1;
            int startQuarter = (StartDate.Month - 1) / 3 + 1;
            // Counts quarters from the quarter that holds StartDate. With StartDate in November
            // 2023 (Q4) and a date in February 2024 (Q1), the offset is 2024*4+1 - 2023*4-4 = 1,
            // giving column 4. This matches only if the period list starts at StartDate's quarter
            // with one entry per quarter.
            int column = (day.Year * 4 + quarter - StartDate.Year * 4 - startQuarter) * columnsPerPeriod + fixedColumnCount;
            AddToCell(row, column, amount);
            // The same amount also goes into the totals row.
            AddToCell(quarterlyTable.Rows[quarterlyTable.Rows.Count - 1], column, amount);

            // Adds the amount to the row total and to the grand total in the last column.
            column = quarterlyTable.Columns.Count - columnsPerPeriod;
            AddToCell(row, column, amount);
            AddToCell(quarterlyTable.Rows[quarterlyTable.Rows.Count - 1], column, amount);
        }

        public DataTable BuildQuarterlyReport(ProgressBar progress)
        {
            // Returns the cached table; only LoadReport resets it.
            if (quarterlyTable != null)
            {
                return quarterlyTable;
            }
            progress.Value = 5;
            progress.Visible = true;
            List<string> periods = GetQuarterlyPeriods();

            //排版
            quarterlyTable = new DataTable();
            Dictionary<string, DataRow> rowsByType = new Dictionary<string, DataRow>();
            PrepareLayout(quarterlyTable, rowsByType, periods);
            progress.Value = 10;

            for (int i = 0; i < rawData.Rows.Count; i++)
            {
                // Scales progress from 10 to 100 over the rows; for example, row 50 of 200 gives
                // 10 + 22 = 32. DoEvents lets the form repaint during the loop.
                progress.Value = 10 + (int)(90d * i / rawData.Rows.Count);
                Application.DoEvents();
                string type = rawData.Rows[i][StringTable.ResourceStrings.iPCelpHHcp(27672)].ToString();
                // Each rawData type must appear in the requested list, or the dictionary lookup
                // throws.
                DataRow row = rowsByType[type];
                string date = rawData.Rows[i][StringTable.ResourceStrings.iPCelpHHcp(2050)].ToString();
                decimal amount = decimal.Parse(rawData.Rows[i][StringTable.ResourceStrings.iPCelpHHcp(4562)].ToString());
                AddQuarterlyValue(row, date, amount);
            }
            progress.Value = 100;
            progress.Visible = false;
            return quarterlyTable;
        }

        private void AddToCell(DataRow row, int column, decimal amount)
        {
            // Reads the cell as text and writes the sum back as text, so each cell holds a running
            // decimal sum.
            decimal current = decimal.Parse(row[column].ToString());
            row[column] = (current + amount).ToString();
        }

        /// <summary>
        /// 月数据 查询与排版
        /// </summary>
        private void AddMonthlyValue(DataRow row, string date, decimal amount)
        {
            DateTime day = DateTime.Parse(date);
            // Counts months from StartDate's month. With StartDate in March 2023 and a date in
            // January 2024, the offset is 2024*12+1 - 2023*12-3 = 10, giving column 13.
            int column = (day.Year * 12 + day.Month - StartDate.Year * 12 - StartDate.Month) * columnsPerPeriod + fixedColumnCount;
            AddToCell(row, column, amount);
            AddToCell(monthlyTable.Rows[monthlyTable.Rows.Count - 1], column, amount);

            // Adds the amount to the row's total column and to the grand total in the totals row.
            column = monthlyTable.Columns.Count - columnsPerPeriod;
            AddToCell(row, column, amount);
            AddToCell(monthlyTable.Rows[monthlyTable.Rows.Count - 1], column, amount);
        }

        public DataTable BuildMonthlyReport(ProgressBar progress)
        {
            // Returns the cached table; only LoadReport resets it.
            if (monthlyTable != null)
            {
                return monthlyTable;
            }
            progress.Value = 5;
            progress.Visible = true;
            List<string> periods = GetMonthlyPeriods();

            //排版
            monthlyTable = new DataTable();
            Dictionary<string, DataRow> rowsByType = new Dictionary<string, DataRow>();
            PrepareLayout(monthlyTable, rowsByType, periods);
            progress.Value = 10;

            for (int i = 0; i < rawData.Rows.Count; i++)
            {
                // Same progress scaling as the quarterly build.
                progress.Value = 10 + (int)(90d * i / rawData.Rows.Count);
                Application.DoEvents();
                string type = rawData.Rows[i][StringTable.ResourceStrings.iPCelpHHcp(27672)].ToString();
                DataRow row = rowsByType[type];
                string date = rawData.Rows[i][StringTable.ResourceStrings.iPCelpHHcp(2050)].ToString();
                decimal amount = decimal.Parse(rawData.Rows[i][StringTable.ResourceStrings.iPCelpHHcp(4562)].ToString());
                AddMonthlyValue(row, date, amount);
            }
            progress.Value = 100;
            progress.Visible = false;
            return monthlyTable;
        }

        /// <summary>
        /// 年数据 查询与排版
        /// </summary>
        private void AddYearlyValue(DataRow row, string date, decimal amount)
        {
            DateTime day = DateTime.Parse(date);
            // Counts whole years from StartDate's year. With StartDate in 2022 and a date in 2024,
            // the column is 2 + 3 = 5.
            int column = (day.Year - StartDate.Year) * columnsPerPeriod + fixedColumnCount;
            AddToCell(row, column, amount);
            AddToCell(yearlyTable.Rows[yearlyTable.Rows.Count - 1], column, amount);

            // Adds the amount to the row's total column and to the grand total in the totals row.
            column = yearlyTable.Columns.Count - columnsPerPeriod;
            AddToCell(row, column, amount);
            AddToCell(yearlyTable.Rows[yearlyTable.Rows.Count - 1], column, amount);
        }

        public DataTable BuildYearlyReport(ProgressBar progress)
        {
            // Returns the cached table; only LoadReport resets it.
            if (yearlyTable != null)
            {
                return yearlyTable;
            }
            progress.Value = 5;
            progress.Visible = true;
            List<string> periods = GetYearlyPeriods();

            //排版
            yearlyTable = new DataTable();
            Dictionary<string, DataRow> rowsByType = new Dictionary<string, DataRow>();
            PrepareLayout(yearlyTable, rowsByType, periods);
            progress.Value = 10;

            for (int i = 0; i < rawData.Rows.Count; i++)
            {
                // Same progress scaling as the quarterly build.
                progress.Value = 10 + (int)(90d * i / rawData.Rows.Count);
                Application.DoEvents();
                string type = rawData.Rows[i][StringTable.ResourceStrings.iPCelpHHcp(27672)].ToString();
                DataRow row = rowsByType[type];
                string date = rawData.Rows[i][StringTable.ResourceStrings.iPCelpHHcp(2050)].ToString();
                decimal amount = decimal.Parse(rawData.Rows[i][StringTable.ResourceStrings.iPCelpHHcp(4562)].ToString());
                AddYearlyValue(row, date, amount);
            }
            progress.Value = 100;
            progress.Visible = false;
            return yearlyTable;
        }

        public void ReleaseResources()
        {
            // Drops every reference, including the connection; a later Build call needs LoadReport
            // again to refill rawData.
            rawData = null;
            connection = null;
            quarterlyTable = null;
            monthlyTable = null;
            yearlyTable = null;
            BindingSource = null;
        }
    }
}
