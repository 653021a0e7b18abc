using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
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
        public void Calculate(SQLiteConnection connection, DataSet dataSet)
        {
            WriteRowStatements(connection, dataSet);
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
            foreach (DataRow row in ((Data2.StoreHub)DatabaseMigrator.DataLoader).GetTagTable().Rows)
            {
                decimal balance = GetBalanceAsOf(row[StringTable.umiMnrVVBZ(12384)].ToString(), System.DateTime.MaxValue);
                if (balance < 0)
                    lines.Add(row[StringTable.umiMnrVVBZ(16532)] + " " + balance.ToString((string)DatabaseMigrator.FileNameText));
            }
            return lines;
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
