using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace TimeSeriesReporting
{
    /// <summary>
    /// The stock period report: App.Reporting.ReportLoader under the name and members that the
    /// stock data service uses.
    /// </summary>
    class ReportBuilder : App.Reporting.ReportLoader
    {
        public ReportBuilder(SQLiteConnection connection) : base(connection)
        {
        }

        public void LoadSourceData(DateTime from, DateTime to, List<string> codes, ProgressBar progressBar)
        {
            LoadPeriodData(from, to, codes, progressBar);
        }

        public DataTable BuildMonthTable(ProgressBar progressBar)
        {
            return GetMonthlyTable(progressBar);
        }

        public DataTable BuildQuarterTable(ProgressBar progressBar)
        {
            return GetQuarterlyTable(progressBar);
        }

        public DataTable BuildYearTable(ProgressBar progressBar)
        {
            return GetYearlyTable(progressBar);
        }

        public void ClearTables()
        {
            ClearState();
        }
    }
}
