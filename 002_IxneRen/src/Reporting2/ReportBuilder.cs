/*
 * Builds per-tag income, expense and net tables over quarterly, monthly or yearly periods from
 * transaction rows queried through SQLite. LoadData must run first: it fills the raw rows for a
 * date range and tag list, records the range and tags, and clears any cached tables. Each Build
 * method lays out an empty table with CreateTable, walks the raw rows, and adds each row's amounts
 * to its period group and to the grand-total group, in both the tag's row and the final subtotal
 * row. Built tables stay cached until LoadData or ReleaseTables clears them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using Data2;
using DatabaseUpdater;
using Reporting.Periods;
using Resources;

namespace Reporting2
{
    internal class ReportBuilder : PeriodBuilder
    {
        /// <summary>
        /// Tags given to LoadData; CreateTable makes one row per entry in this order, and every
        /// loaded row's tag must be among them.
        /// </summary>
        private List<string> data_tag;
        private int lead_columns;
        /// <summary>
        /// Width of each period group, so period k starts at lead_columns + k * tag_columns; period
        /// 2 starts at column 3 + 2 * 3 = 9.
        /// </summary>
        private int tag_columns;
        private SQLiteConnection m_dbConnection;
        /// <summary>
        /// MonthTable, XmlTable and DayTable cache the results of the monthly, quarterly and yearly
        /// Build methods; null means not yet built for the current load.
        /// </summary>
        private DataTable MonthTable;
        private DataTable XmlTable;
        private DataTable DayTable;
        /// <summary>
        /// Raw rows from LoadData; the Build loops read their tag, time and two amount columns.
        /// </summary>
        private DataTable m_dataSet;

        /// <summary>
        /// Three leading columns (category, tag, name) and three values per period (income,
        /// expense, net), as CreateTable lays them out.
        /// </summary>
        public ReportBuilder(SQLiteConnection connection)
        {
            m_dbConnection = connection;
            lead_columns = 3;
            tag_columns = 3;
        }

        public void LoadData(DateTime BegDate, DateTime EndDate, List<string> tag, ProgressBar uProgressBar1)
        {
            // The query is joined from string-table fragments: the range bounds are formatted with
            // DatabaseMigrator.DateFormat, and tag values go through EscapeSql. An empty tag list
            // throws at tag[0].
            string sql = StringTable.Get(111526);
            sql = sql + StringTable.Get(111716);
            sql = sql + StringTable.Get(111792) + BegDate.ToString(DatabaseMigrator.DateFormat)
                + StringTable.Get(111820) + EndDate.ToString(DatabaseMigrator.DateFormat)
                + StringTable.Get(111846) + EscapeSql(tag[0]) + StringTable.Get(110648);
            // Starts at 1 because tag[0] was already appended with its own leading fragment.
            for (int i = 1; i < tag.Count; i++)
            {
                sql = sql + StringTable.Get(111880) + EscapeSql(tag[i]) + StringTable.Get(110648);
            }
            sql = sql + StringTable.Get(111908);
            // Wraps the query built so far between two further fragments, then appends two more.
            sql = StringTable.Get(111918) + sql + StringTable.Get(98534);
            sql = sql + StringTable.Get(112148);
            sql = sql + StringTable.Get(112224);

            m_dataSet = new DataTable();
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, m_dbConnection);
            // Fill opens the connection if it is closed and restores its state afterwards.
            adapter.Fill(m_dataSet);
            adapter.Dispose();

            // Clears the caches so the next Build call recomputes from the new rows instead of
            // returning tables from the previous load.
            XmlTable = null;
            MonthTable = null;
            DayTable = null;

            this.StartDate = BegDate;
            this.EndDate = EndDate;
            data_tag = tag;
            // bindingSource1 is inherited from PeriodBuilder; it is replaced with a new
            // BindingSource over the raw rows.
            bindingSource1 = new BindingSource();
            ((BindingSource)bindingSource1).DataSource = m_dataSet;
        }

        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps the value inside its quoted SQL literal; null
            // passes through.
            return value == null ? null : value.Replace("'", "''");
        }

        //建立欄位與每個tag的資料列, 最後一列為小計
        private void CreateTable(DataTable table, Dictionary<string, DataRow> tag_row, List<string> periods)
        {
            // One shared value array for every row, with an extra group at the end for totals; 4
            // periods give 3 + 5 * 3 = 18 entries. Rows.Add copies the values, so reusing the
            // array is fine.
            string[] xml_row = new string[lead_columns + (periods.Count + 1) * tag_columns];
            table.Columns.Add(StringTable.Get(49648));
            table.Columns.Add("tag");
            table.Columns.Add(StringTable.Get(16532));
            int col = lead_columns;
            foreach (string period in periods)
            {
                table.Columns.Add(period + "  家收入", System.Type.GetType(StringTable.Get(112270)));
                table.Columns.Add(period + "  家支出", System.Type.GetType(StringTable.Get(112270)));
                table.Columns.Add(period + "  家返還", System.Type.GetType(StringTable.Get(112270)));
                // Zeros are stored as text because total_data parses each cell with Decimal.Parse.
                xml_row[col++] = "0";
                xml_row[col++] = "0";
                xml_row[col++] = "0";
            }
            table.Columns.Add("收入", System.Type.GetType(StringTable.Get(112270)));
            table.Columns.Add("支出", System.Type.GetType(StringTable.Get(112270)));
            table.Columns.Add("返還", System.Type.GetType(StringTable.Get(112270)));
            xml_row[col++] = "0";
            xml_row[col++] = "0";
            xml_row[col++] = "0";

            // Each tag row records the DataRow in tag_row for the Build loops. A duplicate tag
            // overwrites its dictionary entry, so only its last row receives amounts.
            for (int i = 0; i < data_tag.Count; i++)
            {
                DataRow info = DatabaseMigrator.Stores.GetTagRow(data_tag[i]);
                xml_row[0] = info[StringTable.Get(49648)].ToString();
                xml_row[1] = data_tag[i];
                xml_row[2] = info[StringTable.Get(16532)].ToString();
                DataRow dr = table.Rows.Add(xml_row);
                tag_row[data_tag[i]] = dr;
            }
            // The last row is the subtotal; the get_*_trans methods reach it as Rows[Count - 1].
            xml_row[0] = StringTable.Get(11986);
            xml_row[1] = StringTable.Get(98476);
            xml_row[2] = StringTable.Get(98476);
            table.Rows.Add(xml_row);
        }

        //依季收支加總
        private void get_Q_trans(DataRow dr, string time, decimal uIncome, decimal uExpend, decimal uNeutral)
        {
            // The quarter is counted from StartDate's quarter. StartDate in February 2023 (Q1) and
            // a row in November 2024 (Q4) give 2024*4+4 − 2023*4 − 1 = 7, so column 7 * 3 + 3 =
            // 24.
            DateTime t = DateTime.Parse(time);
            int q = (t.Month - 1) / 3 + 1;//Which Q?
            int sq = (StartDate.Month - 1) / 3 + 1;
            int total_col = (t.Year * 4 + q - StartDate.Year * 4 - sq) * tag_columns + lead_columns;
            total_data(dr, total_col, uIncome, uExpend, uNeutral);
            total_data(XmlTable.Rows[XmlTable.Rows.Count - 1], total_col, uIncome, uExpend, uNeutral);
            // The grand-total group is always the last tag_columns columns.
            total_col = XmlTable.Columns.Count - tag_columns;
            total_data(dr, total_col, uIncome, uExpend, uNeutral);
            total_data(XmlTable.Rows[XmlTable.Rows.Count - 1], total_col, uIncome, uExpend, uNeutral);
        }

        public DataTable BuildQuarterlyTable(ProgressBar uProgressBar1)
        {
            // A cached table is returned without touching the progress bar.
            if (XmlTable != null)
                return XmlTable;

            uProgressBar1.Value = 5;
            uProgressBar1.Visible = true;
            List<string> periods = GetQuarterlyPeriods();
            XmlTable = new DataTable();
            Dictionary<string, DataRow> tag_row = new Dictionary<string, DataRow>();
            CreateTable(XmlTable, tag_row, periods);
            uProgressBar1.Value = 10;

            for (int i = 0; i < m_dataSet.Rows.Count; i++)
            {
                // Progress moves from 10 toward 100 in proportion to rows done. With no rows the
                // loop body never runs, so there is no division by zero.
                uProgressBar1.Value = 10 + (int)(90.0 * i / m_dataSet.Rows.Count);
                // Pumps the message loop so the progress bar repaints while this runs on the UI
                // thread.
                Application.DoEvents();
                string tag = m_dataSet.Rows[i]["tag"].ToString();
                // Throws KeyNotFoundException if a row's tag is not in data_tag.
                DataRow dr = tag_row[tag];
                string time = m_dataSet.Rows[i]["time"].ToString();
                string income = m_dataSet.Rows[i][StringTable.Get(41238)].ToString();
                string expend = m_dataSet.Rows[i][StringTable.Get(41270)].ToString();
                decimal uIncome = 0.0m;
                decimal uExpend = 0.0m;
                // An empty amount counts as zero; otherwise it is parsed with the current culture.
                // Net is income minus expense.
                if (income.Length > 0)
                    uIncome = Decimal.Parse(income);
                if (expend.Length > 0)
                    uExpend = Decimal.Parse(expend);
                decimal uNeutral = uIncome - uExpend;
                get_Q_trans(dr, time, uIncome, uExpend, uNeutral);
            }

            uProgressBar1.Value = 100;
            uProgressBar1.Visible = false;
            return XmlTable;
        }

        /// <summary>
        /// 依每區間收入支出增加
        /// </summary>
        private void total_data(DataRow dr, int total_col, decimal uIncome, decimal uExpend, decimal uNeutral)
        {
            // Reads the three cells of a group as text, adds the amounts and writes them back as
            // text. Every cell must hold a parseable decimal, which the "0" from CreateTable
            // ensures at the start.
            decimal income = Decimal.Parse(dr[total_col].ToString());
            decimal outgo = Decimal.Parse(dr[total_col + 1].ToString());
            decimal neutral = Decimal.Parse(dr[total_col + 2].ToString());
            dr[total_col] = (income + uIncome).ToString();
            dr[total_col + 1] = (outgo + uExpend).ToString();
            dr[total_col + 2] = (neutral + uNeutral).ToString();
        }

        //依月收支加總
        private void get_M_trans(DataRow dr, string time, decimal uIncome, decimal uExpend, decimal uNeutral)
        {
            DateTime t = DateTime.Parse(time);
            // Month offset from StartDate: StartDate March 2024 and a row in January 2025 give
            // 2025*12+1 − 2024*12 − 3 = 10, so column 10 * 3 + 3 = 33.
            int m = (t.Year * 12 + t.Month - StartDate.Year * 12 - StartDate.Month) * tag_columns + lead_columns;
            total_data(dr, m, uIncome, uExpend, uNeutral);
            total_data(MonthTable.Rows[MonthTable.Rows.Count - 1], m, uIncome, uExpend, uNeutral);
            m = MonthTable.Columns.Count - tag_columns;
            total_data(dr, m, uIncome, uExpend, uNeutral);
            total_data(MonthTable.Rows[MonthTable.Rows.Count - 1], m, uIncome, uExpend, uNeutral);
        }

        public DataTable BuildMonthlyTable(ProgressBar uProgressBar1)
        {
            // A cached table is returned without touching the progress bar.
            if (MonthTable != null)
                return MonthTable;

            uProgressBar1.Value = 5;
            uProgressBar1.Visible = true;
            List<string> periods = GetMonthlyPeriods();
            MonthTable = new DataTable();
            Dictionary<string, DataRow> tag_row = new Dictionary<string, DataRow>();
            CreateTable(MonthTable, tag_row, periods);
            uProgressBar1.Value = 10;

            for (int i = 0; i < m_dataSet.Rows.Count; i++)
            {
                uProgressBar1.Value = 10 + (int)(90.0 * i / m_dataSet.Rows.Count);
                Application.DoEvents();
                string tag = m_dataSet.Rows[i]["tag"].ToString();
                // Throws KeyNotFoundException if the row's tag was not passed to LoadData.
                DataRow dr = tag_row[tag];
                string time = m_dataSet.Rows[i]["time"].ToString();
                string income = m_dataSet.Rows[i][StringTable.Get(41238)].ToString();
                string expend = m_dataSet.Rows[i][StringTable.Get(41270)].ToString();
                decimal uIncome = 0.0m;
                decimal uExpend = 0.0m;
                if (income.Length > 0)
                    uIncome = Decimal.Parse(income);
                if (expend.Length > 0)
                    uExpend = Decimal.Parse(expend);
                decimal uNeutral = uIncome - uExpend;
                get_M_trans(dr, time, uIncome, uExpend, uNeutral);
            }

            uProgressBar1.Value = 100;
            uProgressBar1.Visible = false;
            return MonthTable;
        }

        //依年收支加總
        private void get_D_trans(DataRow dr, string time, decimal uIncome, decimal uExpend, decimal uNeutral)
        {
            DateTime t = DateTime.Parse(time);
            // The offset is the number of years since StartDate.Year; a row in 2024 with StartDate
            // in 2022 goes to column 2 * 3 + 3 = 9.
            int mc = (t.Year - StartDate.Year) * tag_columns + lead_columns;
            total_data(dr, mc, uIncome, uExpend, uNeutral);
            total_data(DayTable.Rows[DayTable.Rows.Count - 1], mc, uIncome, uExpend, uNeutral);
            mc = DayTable.Columns.Count - tag_columns;
            total_data(dr, mc, uIncome, uExpend, uNeutral);
            total_data(DayTable.Rows[DayTable.Rows.Count - 1], mc, uIncome, uExpend, uNeutral);
        }

        public DataTable BuildYearlyTable(ProgressBar uProgressBar1)
        {
            // A cached table is returned without touching the progress bar.
            if (DayTable != null)
                return DayTable;

            uProgressBar1.Value = 5;
            uProgressBar1.Visible = true;
            List<string> periods = GetYearlyPeriods();
            DayTable = new DataTable();
            Dictionary<string, DataRow> tag_row = new Dictionary<string, DataRow>();
            CreateTable(DayTable, tag_row, periods);
            uProgressBar1.Value = 10;

            for (int i = 0; i < m_dataSet.Rows.Count; i++)
            {
                uProgressBar1.Value = 10 + (int)(90.0 * i / m_dataSet.Rows.Count);
                Application.DoEvents();
                string tag = m_dataSet.Rows[i]["tag"].ToString();
                // Throws KeyNotFoundException if the row's tag was not passed to LoadData.
                DataRow dr = tag_row[tag];
                string time = m_dataSet.Rows[i]["time"].ToString();
                string income = m_dataSet.Rows[i][StringTable.Get(41238)].ToString();
                string expend = m_dataSet.Rows[i][StringTable.Get(41270)].ToString();
                decimal uIncome = 0.0m;
                decimal uExpend = 0.0m;
                if (income.Length > 0)
                    uIncome = Decimal.Parse(income);
                if (expend.Length > 0)
                    uExpend = Decimal.Parse(expend);
                decimal uNeutral = uIncome - uExpend;
                get_D_trans(dr, time, uIncome, uExpend, uNeutral);
            }

            uProgressBar1.Value = 100;
            uProgressBar1.Visible = false;
            return DayTable;
        }

        /// <summary>
        /// Drops every reference the builder holds, including the connection it was given. It
        /// neither closes nor disposes them.
        /// </summary>
        public void ReleaseTables()
        {
            DayTable = null;
            XmlTable = null;
            MonthTable = null;
            bindingSource1 = null;
            m_dataSet = null;
            m_dbConnection = null;
        }
    }
}
