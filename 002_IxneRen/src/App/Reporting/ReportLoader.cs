/*
 * Builds period reports of item amounts from an SQLite database for a chosen set of item codes.
 * LoadPeriodData queries the rows for a date range once, keeps them in dt and binds them to
 * BindingSource. GetMonthlyTable, GetQuarterlyTable and GetYearlyTable each build a cross-tab from
 * dt on first request and then return the cached table. The cross-tab has one row per code, one
 * column per period and a total row and column. Call LoadPeriodData before any Get*Table, because
 * they read dt, StartDate and this.accessories.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using DatabaseUpdater;
using Reporting.Periods;

namespace App.Reporting
{
    class ReportLoader : PeriodBuilder
    {
        /// <summary>
        /// Item codes from the last LoadPeriodData call; each code becomes one data row in every
        /// period table.
        /// </summary>
        private List<string> accessories;
        /// <summary>
        /// Index of the first period column, after the three leading text columns.
        /// </summary>
        private int dayStart;
        private int dayCount;
        private SQLiteConnection con;
        /// <summary>
        /// Cached period tables; null means not built yet. LoadPeriodData and ClearState reset
        /// them.
        /// </summary>
        private DataTable month_dt;
        private DataTable quarter_dt;
        private DataTable year_dt;
        /// <summary>
        /// Raw query result that all three period tables are aggregated from.
        /// </summary>
        private DataTable dt;

        /// <summary>
        /// Three leading columns (category, code, name) and one value column per period.
        /// </summary>
        public ReportLoader(SQLiteConnection connection)
        {
            con = connection;
            dayStart = 3;
            dayCount = 1;
        }

        public void LoadPeriodData(DateTime b, DateTime e, List<string> accessories, ProgressBar pg)
        {
            // Inner query keeps rows in [start, end) for the listed codes, sorts them newest first
            // and groups by code, then joins each code with accumulated_base.
            string sql = "select * from ( select 操作日期,料号,库存b 库存前 from chaxun ";
            sql += "where 操作日期 >= @start and 操作日期 < @end ";
            sql += "and 料号 in (";
            // accessories[0] is read without a check, so an empty list throws
            // ArgumentOutOfRangeException instead of running a query.
            sql += "@p0";
            for (int i = 1; i < accessories.Count; ++i)
            {
                sql += ",@p" + i;
            }
            sql += " ) order by 操作日期 desc) group by 料号";
            // Each code gets its own placeholder (@p0..@pN-1), bound in the same order below, so
            // the placeholder count always matches the list length.
            sql = "select * from (" + sql + ")";
            sql += " as temp1 ";
            sql += "inner join (select code,amount,is_monthly from accumulated_base) as temp2 ";
            sql += "on temp1.料号 = temp2.code order by 料号";

            dt = new DataTable();
            SQLiteDataAdapter sda = new SQLiteDataAdapter(sql, con);
            sda.SelectCommand.Parameters.AddWithValue("@start", b.ToString(DatabaseMigrator.DateFormat));
            sda.SelectCommand.Parameters.AddWithValue("@end", e.ToString(DatabaseMigrator.DateFormat));
            sda.SelectCommand.Parameters.AddWithValue("@p0", accessories[0]);
            for (int i = 1; i < accessories.Count; ++i)
            {
                sda.SelectCommand.Parameters.AddWithValue("@p" + i, accessories[i]);
            }
            sda.Fill(dt);
            sda.Dispose();
            // A new date range or code set makes every cached period table stale, so all three are
            // dropped here and rebuilt on their next request.
            month_dt = null;
            quarter_dt = null;
            year_dt = null;
            StartDate = b;
            EndDate = e;
            this.accessories = accessories;
            BindingSource = new BindingSource();//绑定数据源
            BindingSource.DataSource = dt;
        }

        private void CreateMonthlyTable(DataTable d, Dictionary<string, DataRow> dr, List<string> accessories)
        {//在指定的表格中创建料份统计的字段
            // The accessories parameter here is the period label list, not the item codes; rows
            // come from this.accessories. Example: 4 periods gives 3 + (4 + 1) * 1 = 8 cells:
            // three text cells, four period cells and a total cell.
            string[] ss = new string[dayStart + (accessories.Count + 1) * dayCount];
            d.Columns.Add("科目");
            d.Columns.Add("料号");
            d.Columns.Add("名称");
            int i = dayStart;
            foreach (string st in accessories)
            {
                d.Columns.Add(st + "料号", System.Type.GetType("System.Decimal"));
                ss[i++] = "0";
            }
            d.Columns.Add("合计", System.Type.GetType("System.Decimal"));
            ss[i++] = "0";

            // Rows.Add copies the ss values into a new row, so one array can be reused for every
            // row. A duplicate code overwrites its dictionary entry, and the earlier row then
            // receives no values.
            for (int j = 0; j < this.accessories.Count; ++j)
            {//塞数据
                DataRow row = DatabaseMigrator.Stores.GetItemRow(this.accessories[j]);
                ss[0] = row["科目"].ToString();
                ss[1] = this.accessories[j];
                ss[2] = row["名称"].ToString();
                DataRow dr1 = d.Rows.Add(ss);
                dr[this.accessories[j]] = dr1;//记录金额，便于统计
            }
            // The production quantity row must be added last, because the Set*Value methods find
            // it at Rows[Count - 1].
            ss[0] = "生产数量";
            ss[1] = "数量";
            ss[2] = "数量";
            d.Rows.Add(ss);//每月的生产数量
        }

        private void SetMonthlyValue(DataRow dr, string sql, decimal am)
        {//统计每月的记数
            DateTime t = DateTime.Parse(sql);
            DataRow sum = month_dt.Rows[month_dt.Rows.Count - 1];//生产数量
            // Counts months since StartDate. Example: StartDate November 2023 and t February 2024
            // give (1 * 12 + 2 - 11) = 3, so index 3 + 3 = 6, the fourth period column.
            int index = ((t.Year - StartDate.Year) * 12 + t.Month - StartDate.Month) * dayCount + dayStart;//定位到月
            SetValue(dr, index, am);
            SetValue(sum, index, am);
            // The total column is the last one, so every amount is added once to its period cell
            // and once to the row total. The total row's last cell therefore holds the overall
            // total.
            index = month_dt.Columns.Count - dayCount;//合计
            SetValue(dr, index, am);
            SetValue(sum, index, am);
        }

        private void SetQuarterlyValue(DataRow dr, string sql, decimal am)
        {//统计每季度的记数
            DateTime t = DateTime.Parse(sql);
            DataRow sum = quarter_dt.Rows[quarter_dt.Rows.Count - 1];//生产数量
            int q = (t.Month - 1) / 3 + 1;
            int sq = (StartDate.Month - 1) / 3 + 1;
            // Counts quarters since StartDate's quarter. Example: StartDate May 2023 (sq = 2) and
            // t January 2024 (q = 1) give 8096 + 1 - 8092 - 2 = 3, so index 6.
            int index = (t.Year * 4 + q - StartDate.Year * 4 - sq) * dayCount + dayStart;//定位到季度
            SetValue(dr, index, am);
            SetValue(sum, index, am);
            index = quarter_dt.Columns.Count - dayCount;//合计
            SetValue(dr, index, am);
            SetValue(sum, index, am);
        }

        private void SetYearlyValue(DataRow dr, string sql, decimal am)
        {//统计每年的记数
            DateTime t = DateTime.Parse(sql);
            DataRow sum = year_dt.Rows[year_dt.Rows.Count - 1];//生产数量
            // Example: StartDate 2022 and t 2024 give 2 * 1 + 3 = 5, the third year column.
            int index = (t.Year - StartDate.Year) * dayCount + dayStart;//定位到年
            SetValue(dr, index, am);
            SetValue(sum, index, am);
            index = year_dt.Columns.Count - dayCount;//合计
            SetValue(dr, index, am);
            SetValue(sum, index, am);
        }

        private void SetValue(DataRow dr, int idx, decimal am)
        {//反写数据 
            // Cells start as "0". The sum is written back as text, and the Decimal column converts
            // it back when it is stored.
            decimal m = decimal.Parse(dr[idx].ToString());
            dr[idx] = (m + am).ToString();
        }

        public DataTable GetQuarterlyTable(ProgressBar pg)
        {
            // Returns the cached table as it is; the progress bar is not touched on a cache hit.
            if (quarter_dt != null)
            {
                return quarter_dt;
            }
            pg.Value = 5;
            pg.Visible = true;
            List<string> li = GetQuarterlyPeriods();
            Dictionary<string, DataRow> rm = new Dictionary<string, DataRow>();
            quarter_dt = new DataTable();
            CreateMonthlyTable(quarter_dt, rm, li);//建立显示记录表
            pg.Value = 10;

            // rm[k] finds every code because the query only returns codes from this.accessories.
            for (int i = 0; i < dt.Rows.Count; ++i)
            {//填入季度统计数据
                // The bar moves from 10 to 100 as rows are processed. Application.DoEvents lets
                // the window repaint during the loop.
                pg.Value = 10 + (int)(90.0 * i / dt.Rows.Count);
                Application.DoEvents();
                string k = dt.Rows[i]["料号"].ToString();//记数料号
                DataRow row = rm[k];
                string date = dt.Rows[i]["操作日期"].ToString();
                decimal amount = decimal.Parse(dt.Rows[i]["库存前"].ToString());//记数每次数量
                SetQuarterlyValue(row, date, amount);
            }
            pg.Value = 100;
            pg.Visible = false;
            return quarter_dt;
        }

        public DataTable GetMonthlyTable(ProgressBar pg)
        {
            // Same cache-then-build pattern as GetQuarterlyTable, with month columns.
            if (month_dt != null)
            {
                return month_dt;
            }
            pg.Value = 5;
            pg.Visible = true;
            List<string> li = GetMonthlyPeriods();
            Dictionary<string, DataRow> rm = new Dictionary<string, DataRow>();
            month_dt = new DataTable();
            CreateMonthlyTable(month_dt, rm, li);//建立显示记录表
            pg.Value = 10;

            for (int i = 0; i < dt.Rows.Count; ++i)
            {//填入月统计数据
                pg.Value = 10 + (int)(90.0 * i / dt.Rows.Count);
                Application.DoEvents();
                string key = dt.Rows[i]["料号"].ToString();//记数料号
                DataRow row = rm[key];
                string date = dt.Rows[i]["操作日期"].ToString();
                decimal amount = decimal.Parse(dt.Rows[i]["库存前"].ToString());//记数每次数量
                SetMonthlyValue(row, date, amount);
            }

            pg.Value = 100;
            pg.Visible = false;

            return month_dt;
        }

        public DataTable GetYearlyTable(ProgressBar pg)
        {
            // Same cache-then-build pattern, with one column per year.
            if (year_dt != null)
            {
                return year_dt;
            }
            pg.Value = 5;
            pg.Visible = true;
            List<string> li = GetYearlyPeriods();
            Dictionary<string, DataRow> rm = new Dictionary<string, DataRow>();
            year_dt = new DataTable();
            CreateMonthlyTable(year_dt, rm, li);//建立显示记录表
            pg.Value = 10;

            for (int i = 0; i < dt.Rows.Count; ++i)
            {//填入年统计数据
                pg.Value = 10 + (int)(90.0 * i / dt.Rows.Count);
                Application.DoEvents();
                string key = dt.Rows[i]["料号"].ToString();//记数料号
                DataRow row = rm[key];
                string date = dt.Rows[i]["操作日期"].ToString();
                decimal amount = decimal.Parse(dt.Rows[i]["库存前"].ToString());//记数每次数量
                SetYearlyValue(row, date, amount);
            }

            pg.Value = 100;
            pg.Visible = false;

            return year_dt;
        }

        public void ClearState()
        {
            // con is only assigned in the constructor, so after this call LoadPeriodData has no
            // connection and a new ReportLoader is needed.
            year_dt = null;
            quarter_dt = null;
            month_dt = null;
            BindingSource = null;
            dt = null;
            con = null;
        }
    }
}
