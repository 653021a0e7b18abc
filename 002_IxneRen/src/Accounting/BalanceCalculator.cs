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
    /// Data.Sync.SqliteSyncService under the name that DatabaseMigrator and the ledger use.
    /// </summary>
    partial class BalanceCalculator : Data.Sync.SqliteSyncService
    {
        Reporting2.ReportBuilder report;

        public void Calculate(SQLiteConnection connection, DataSet dataSet)
        {
            WriteRowStatements(connection, dataSet);
            receipts = new SqliteRowCache.RowCacheStore();
            receipts.LoadFromDatabase(connection, dataSet);
            report = new Reporting2.ReportBuilder(connection);
        }

        /// <summary>
        /// The periodic payments that their paying account cannot cover yet, in LineCollector's
        /// words.
        /// </summary>
        public List<string> GetShortageList()
        {
            ReportGeneration.LineCollector collector = new ReportGeneration.LineCollector();
            collector.BuildReportLines();
            return collector.GetLines();
        }

        /// <summary>
        /// The accounts whose balance is below zero, each by its name and balance.
        /// </summary>
        public List<string> GetExceptionList()
        {
            List<string> lines = new List<string>();
            foreach (DataRow row in DatabaseMigrator.Stores.GetTagTable().Rows)
            {
                decimal balance = GetBalanceAsOf(row[StringTable.umiMnrVVBZ(12384)].ToString(), System.DateTime.MaxValue);
                if (balance < 0)
                    lines.Add(row[StringTable.umiMnrVVBZ(16532)] + " " + balance.ToString(DatabaseMigrator.AmountFormat));
            }
            return lines;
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
            DatabaseMigrator.Stores.SetTagNames(names);
        }

        /// <summary>
        /// True when the entry is booked on the draft account.
        /// </summary>
        public bool IsDraftEntry(string id)
        {
            return rowCache.ContainsKey(id) && rowCache[id][StringTable.umiMnrVVBZ(41204)].ToString() == Tags.TagStore.DefaultTag;
        }

        /// <summary>
        /// Deletes an entry of the draft account.
        /// </summary>
        public bool RemoveDraftEntry(string id)
        {
            PublishCounts(LoadEntryCounts(id));
            return true;
        }

        List<string> flaggedIds = new List<string>();

        /// <summary>
        /// The entries of one account, and those of the draft account, for the cash book.
        /// </summary>
        public BindingSource GetFlows(string id)
        {
            return CreateBindingSource(id);
        }

        public BindingSource GetTotalFlows()
        {
            return GetFlows(Tags.TagStore.DefaultTag);
        }

        public bool DeleteFlow(string id)
        {
            return RemoveDraftEntry(id);
        }

        /// <summary>
        /// Deletes both sides of a transfer together.
        /// </summary>
        public bool DeleteTransfer(string id, string pairId)
        {
            using (System.Data.SQLite.SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                DeleteFlow(id);
                DeleteFlow(pairId);
                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
            return true;
        }

        // Swap an entry with the one above or below it on the same day; false when there is none.
        public bool MoveUp(string id)
        {
            return RemoveRecord(id);
        }

        public bool MoveDown(string id)
        {
            return ReorderRecord(id);
        }

        /// <summary>
        /// Flags the drafts older than the book's draft limit, in days.
        /// </summary>
        public void Reload()
        {
            flaggedIds.Clear();
            DataTable drafts = GetTable(Tags.TagStore.DefaultTag);
            if (drafts == null)
                return;
            int days = int.Parse(DatabaseMigrator.BookFile.GetSettings()[StringTable.Get(44886)]);
            foreach (DataRow row in drafts.Rows)
            {
                if (DateTime.Parse(row[DateColumn].ToString()) < DateTime.Today.AddDays(-days))
                    flaggedIds.Add(row[IdColumn].ToString());
            }
        }

        public List<string> GetFlaggedIds()
        {
            return flaggedIds;
        }

        /// <summary>
        /// True while the draft account holds no entry, so the draft setting may be turned off.
        /// </summary>
        public bool IsReady()
        {
            DataTable drafts = GetTable(Tags.TagStore.DefaultTag);
            return drafts == null || drafts.Rows.Count == 0;
        }

        public void ReleaseResources()
        {
            receipts.ClearAll();
            if (report != null)
                report.ReleaseTables();
            report = null;
            ResetState();
        }
    }
}

namespace Accounting
{
    partial class BalanceCalculator
    {
        /// <summary>
        /// Books a cash entry, and brings the balances up to date. The entry of a transfer names
        /// the other account's entry (id, account) and holds the amount and its direction: it is
        /// booked on both accounts, into the one that the direction names and out of the other.
        /// </summary>
        public void InsertEntry(Dictionary<string, string> values)
        {
            Save(values, true);
        }

        /// <summary>
        /// Updates a cash entry, or both entries of a transfer, as InsertEntry books them.
        /// </summary>
        public void UpdateEntry(Dictionary<string, string> values)
        {
            Save(values, false);
        }

        void Save(Dictionary<string, string> values, bool insert)
        {
            List<Dictionary<string, string>> entries = new List<Dictionary<string, string>>();
            entries.Add(new Dictionary<string, string>(values));
            if (values.ContainsKey(StringTable.umiMnrVVBZ(41190)))
            {
                Dictionary<string, string> other = new Dictionary<string, string>(values);
                other[StringTable.umiMnrVVBZ(41220)] = values[StringTable.umiMnrVVBZ(41190)];
                other[StringTable.umiMnrVVBZ(41190)] = values[StringTable.umiMnrVVBZ(41220)];
                other[StringTable.umiMnrVVBZ(41204)] = values[StringTable.umiMnrVVBZ(41170)];
                other[StringTable.umiMnrVVBZ(41170)] = values[StringTable.umiMnrVVBZ(41204)];
                entries.Add(other);
                bool intoFirst = values[StringTable.umiMnrVVBZ(41158)] == StringTable.umiMnrVVBZ(41230);
                SetAmount(entries[0], intoFirst, insert);
                SetAmount(other, !intoFirst, insert);
            }
            using (SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                foreach (Dictionary<string, string> entry in entries)
                    PublishCounts(insert ? ReadEntries(entry) : ReadEntriesFromMap(entry));
                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
        }

        // Moves the amount of a transfer to the entry's in or out column; an update clears the
        // other one.
        static void SetAmount(Dictionary<string, string> entry, bool incoming, bool insert)
        {
            string amount = entry[StringTable.umiMnrVVBZ(16660)];
            entry.Remove(StringTable.umiMnrVVBZ(16660));
            entry[StringTable.umiMnrVVBZ(incoming ? 41238 : 41270)] = amount;
            if (!insert)
                entry[StringTable.umiMnrVVBZ(incoming ? 41270 : 41238)] = null;
        }
    }
}
