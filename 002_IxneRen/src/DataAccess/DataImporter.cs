using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace DataAccess
{
    /// <summary>
    /// The fee entries of the book, one table per fee class: DataSync.TableSyncer under the name
    /// that DatabaseMigrator and the stores use.
    /// </summary>
    internal class DataImporter : DataSync.TableSyncer
    {
        SqliteReports.ReportBuilder report;

        public void Import(SQLiteConnection connection, DataSet dataSet)
        {
            ImportRows(connection, dataSet);
            report = new SqliteReports.ReportBuilder(connection);
        }

        /// <summary>
        /// The fee query: loads the entries of the fee classes in the range, which the period
        /// tables and the detail list below then show.
        /// </summary>
        public void Import(DateTime from, DateTime to, List<string> classes, ProgressBar progressBar)
        {
            report.LoadReport(from, to, classes, progressBar);
        }

        public BindingSource Lookup(string filter)
        {
            return report.ApplyFilter(filter);
        }

        public DataTable Build(ProgressBar progressBar)
        {
            return report.BuildMonthlyReport(progressBar);
        }

        public DataTable LoadDetail(ProgressBar progressBar)
        {
            return report.BuildQuarterlyReport(progressBar);
        }

        public DataTable LoadSummary(ProgressBar progressBar)
        {
            return report.BuildYearlyReport(progressBar);
        }

        /// <summary>
        /// True while any fee entry names this counterparty.
        /// </summary>
        public bool IsInUse(string id)
        {
            return ContainsRowValue(id);
        }

        public void ReleaseResources()
        {
            if (report != null)
                report.ReleaseResources();
            report = null;
            Initialize();
        }
    }
}
