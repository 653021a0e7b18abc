using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using DatabaseUpdater;
using Resources;

namespace Accounting
{
    /// <summary>
    /// The entries of the cash accounts with their running balances, one table per account:
    /// Data.Sync.SqliteSyncService under the name that DatabaseMigrator and the ledger use. It is
    /// created as fa5Qk6evcSpY168Dn7.BalanceCalculator, the same class.
    /// </summary>
    class BalanceCalculator : Data.Sync.SqliteSyncService
    {
        Reporting2.ReportBuilder report;

        public void Calculate(SQLiteConnection connection, DataSet dataSet)
        {
            WriteRowStatements(connection, dataSet);
            report = new Reporting2.ReportBuilder(connection);
        }

        /// <summary>
        /// The cash query: loads the entries of the accounts in the range, which the period tables
        /// and the detail list below then show.
        /// </summary>
        public void FinClmPara_GetPaySum(DateTime from, DateTime to, List<string> tags, ProgressBar progressBar)
        {
            report.LoadData(from, to, tags, progressBar);
        }

        public BindingSource GetDetailTable(string filter)
        {
            return report.ApplyFilter(filter);
        }

        public DataTable GetMonthlyTable(ProgressBar progressBar)
        {
            return report.BuildMonthlyTable(progressBar);
        }

        public DataTable GetQuarterlyTable(ProgressBar progressBar)
        {
            return report.BuildQuarterlyTable(progressBar);
        }

        public DataTable GetDefaultTable(ProgressBar progressBar)
        {
            return report.BuildYearlyTable(progressBar);
        }

        /// <summary>
        /// Moves the entries of one fee category to another.
        /// </summary>
        public bool ReassignCategory(string oldName, string newName)
        {
            return TryUpdateEntry(oldName, newName);
        }

        /// <summary>
        /// Takes the changes that an insert, update or delete reported, recomputes the running
        /// balances from the changed row on, and passes the accounts whose balances changed to the
        /// store hub.
        /// </summary>
        public void PublishCounts(Dictionary<string, int> counts)
        {
            List<string> names = CommitTables(counts);
            ((Data2.StoreHub)DatabaseMigrator.DataLoader).SetTagNames(names);
        }

        /// <summary>
        /// True when the entry is booked on the draft account.
        /// </summary>
        public bool IsDraftEntry(string id)
        {
            return rowCache.ContainsKey(id) && rowCache[id][StringTable.umiMnrVVBZ(41204)].ToString() == FavPiT9fuSxIEWy8EQh.TagStore.DefaultTag;
        }

        /// <summary>
        /// Deletes an entry of the draft account.
        /// </summary>
        public bool RemoveDraftEntry(string id)
        {
            PublishCounts(LoadEntryCounts(id));
            return true;
        }

        public void ReleaseResources()
        {
            if (report != null)
                report.ReleaseTables();
            report = null;
            ResetState();
        }
    }
}

namespace fa5Qk6evcSpY168Dn7
{
    class BalanceCalculator : Accounting.BalanceCalculator
    {
    }
}
