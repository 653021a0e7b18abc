using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using DatabaseUpdater;
using Resources;
using System;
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

        /// <summary>
        /// The entries of one fee class, for the fee book's detail grid.
        /// </summary>
        public System.Windows.Forms.BindingSource GetBinding(string id)
        {
            return CreateBindingSource(id);
        }

        /// <summary>
        /// Deletes an entry with its row and its payment out of its cash account, and brings both
        /// totals up to date.
        /// </summary>
        public new bool DeleteRecord(string id)
        {
            using (SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                DatabaseUpdater.DatabaseMigrator.Stores.SetItemNames(new System.Collections.Generic.List<string>(LoadCounts(id).Keys));
                DatabaseMigrator.CashBook.DeleteFlow(id);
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

        public void ReleaseResources()
        {
            if (report != null)
                report.ReleaseResources();
            report = null;
            Initialize();
        }

        /// <summary>
        /// Books a fee payment: the entry in its fee class, and the same amount paid out of its
        /// cash account under the same id, both with their totals brought up to date.
        /// </summary>
        public void Insert(Dictionary<string, string> values)
        {
            Save(values, true);
        }

        public void Update(Dictionary<string, string> values)
        {
            Save(values, false);
        }

        void Save(Dictionary<string, string> values, bool insert)
        {
            Dictionary<string, string> payment = new Dictionary<string, string>();
            foreach (int key in new int[] { 41220, 14154, 41204, 20656, 41646 })
            {
                if (values.ContainsKey(StringTable.umiMnrVVBZ(key)))
                    payment[StringTable.umiMnrVVBZ(key)] = values[StringTable.umiMnrVVBZ(key)];
            }
            payment[StringTable.umiMnrVVBZ(41270)] = values[StringTable.umiMnrVVBZ(16660)];
            Accounting.BalanceCalculator cash = DatabaseMigrator.CashBook;
            using (SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                DatabaseMigrator.Stores.SetItemNames(CommitTables(insert ? ExtractCountsFromParams(values) : BuildCountMap(values)));
                cash.PublishCounts(insert ? cash.ReadEntries(payment) : cash.ReadEntriesFromMap(payment));
                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
        }
    }
}
