/*
 * Loads a table of monthly rows for a page when the base cache reports that page invalidated. When
 * preview is enabled in settings, it inserts placeholder rows for months missing between rows.
 * Rows are walked from last to first against an expected month, which starts at the later of this
 * month's first day and the last row's date. The expected month then steps back one month per row,
 * using GetPreviousMonth, which delegates to ShiftToPreviousMonth.
 */
using System;
using System.Data;
using SqliteDataCache;
using System.Runtime.CompilerServices;
using Resources;
using DatabaseUpdater;
using DatabaseAccess;
using StartupMaintenance;
using App.Startup;

namespace MonthlyReports
{
    class MonthlyReportFiller : SqliteTableCache
    {
        public MonthlyReportFiller(DataSet dataSet, System.Data.SQLite.SQLiteConnection connection)
            : base(dataSet, connection, nameof(MonthlyReportFiller))
        {
            InitializeLibrary();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DateTime ShiftToPreviousMonth(DateTime dtm)
        {
            // January wraps to December of the year before; December has 31 days, so the day
            // always fits.
            if (dtm.Month - 1 == 0)
            {
                return new DateTime(dtm.Year - 1, 12, dtm.Day);
            }
            else
            {
                // The day is clamped to the target month's length, so 31 March becomes 28 or 29
                // February.
                return new DateTime(dtm.Year, dtm.Month - 1, Math.Min(dtm.Day, DateTime.DaysInMonth(dtm.Year, dtm.Month - 1)));
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; null passes
        /// through unchanged.
        /// </summary>
        static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPageInvalidated(string p)
        {
            string sql = StringTable.Get(115382);
            sql = string.Concat(sql, StringTable.Get(115646), EscapeSql(p), StringTable.Get(115680));
            sql = sql + StringTable.Get(115722);
            DataTable dataTable = this.LoadTable(sql, p);

            int rowCount = dataTable.Rows.Count;
            if (rowCount == 0)
            {
                return;
            }
            // Gap filling runs only when preview is enabled; otherwise the table stays as loaded.
            if (!((SettingsStore)AppMaintenance.Worker).GetPreviewEnabled())
            {
                return;
            }

            DateTime dtmSearch = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            DateTime dtmLast = DateTime.Parse(dataTable.Rows[rowCount - 1][StringTable.Get(57400)].ToString());
            if (dtmSearch < dtmLast)
            {
                dtmSearch = dtmLast;
            }

            for (int i = rowCount - 1; i >= 0; i--)
            {
                DateTime dtm = DateTime.Parse(dataTable.Rows[i][StringTable.Get(57400)].ToString());
                // Months are compared as Year*12+Month, so the day is ignored: a November 2023 row
                // (24287) against an expected January 2024 (24289) is a gap.
                if (dtm.Year * 12 + dtm.Month < dtmSearch.Year * 12 + dtmSearch.Month)
                {
                    DateTime dtmMissing = dtmSearch;
                    do
                    {
                        DataRow dataRow = dataTable.NewRow();
                        dataRow[StringTable.Get(57400)] = dtmMissing.ToString(DatabaseMigrator.MonthFormat);
                        dataRow[StringTable.Get(56910)] = StringTable.Get(176);
                        // Each insert goes at i+1, ahead of the later months already inserted, so
                        // January then December yields row, December, January; the loop stops at
                        // the row's own month.
                        dataTable.Rows.InsertAt(dataRow, i + 1);
                        dtmMissing = GetPreviousMonth(dtmMissing);
                    }
                    while (dtmMissing.Year != dtm.Year || dtmMissing.Month != dtm.Month);
                }
                // A following row with the same month is above this expected month, so duplicate
                // months add no placeholders.
                dtmSearch = GetPreviousMonth(dtm);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeLibrary()
        {
            Initializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetPreviousMonth(DateTime dtm)
        {
            return ShiftToPreviousMonth(dtm);
        }
    }
}
