/*
 * Acts as a single entry point that forwards calls to five collaborators: a query store, a rate
 * cache, a balance ledger, an item list and a report builder. InitializeData must run before any
 * forwarding method, because all five fields stay null until then; ReleaseResources tears them
 * down and sets them back to null. Most methods pass their arguments straight through. The two
 * batch methods are the exception: they turn one input dictionary into a mirrored forward/reverse
 * pair of records and commit both, together with a saved rate, inside one nested transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace Calculation
{
    internal partial class AppDataService
    {
        /// <summary>
        /// Null until InitializeData builds it and null again after ReleaseResources; most methods
        /// dereference it without checking.
        /// </summary>
        private QueryStorage.QueryStore queryStore;
        private RateStore.SqliteRateCache rateCache;
        private Ledger.BalanceBook ledger;
        private Items.ItemList itemList;
        private TimeSeriesReporting.ReportBuilder reportBuilder;
        /// <summary>
        /// Builds the collaborators in a fixed order. The query store and rate cache read through
        /// the given connection, the ledger loads balances with no connection passed, and the
        /// report builder keeps the connection for later queries.
        /// </summary>
        public void InitializeData(System.Data.SQLite.SQLiteConnection connection,
        System.Data.DataSet dataSet)
        {
            queryStore = new
            QueryStorage.QueryStore();
            queryStore.Initialize(connection, dataSet);
            rateCache = new RateStore.SqliteRateCache();
            rateCache.LoadRates(connection);
            ledger = new Ledger.BalanceBook();
            ledger.LoadBalances();
            itemList = new
             Items.ItemList();
            // The item list starts empty, so GetItemNames and GetItemCodes reflect only what is
            // added after this point.
            itemList.Clear();
            reportBuilder = new
            TimeSeriesReporting.ReportBuilder(connection);
        }
        public List<string> GetItemNames()
        {
            return itemList.GetNames();
        }
        public List<string> GetItemCodes()
        {
            return itemList.GetCodes();
        }
        public void ResetItemList()
        {
            itemList.Clear();
        }
        public void SetItemFilter(string filter)
        {
            // This is the only item-list method that tolerates a missing list: it does nothing
            // before InitializeData or after ReleaseResources, where the neighbouring methods
            // would throw NullReferenceException.
            if (itemList == null) return;
            itemList.SetFilter(filter);
        }
        public void RegisterAccount(string code)
        {
            ledger.Settle(code);
        }
        /// <summary>
        /// The ledger method called, not the public name, decides the effect. Here a credit posts
        /// through Withdraw, and later methods share targets: PostDebit, RecordDebit and LogDebit
        /// all call WithdrawPending, and CancelDebit, VoidDebit and RollBackDebit all call
        /// RecordDeposit.
        /// </summary>
        public void PostCredit(
        string code, decimal amount, decimal quantity)
        {
            ledger.Withdraw(code, amount, quantity);
        }
        public void PostDebit(string code,
        decimal amount, decimal quantity)
        {
            ledger.WithdrawPending(code, amount, quantity);
        }
        public void ApplyCredit(string code,
        decimal amount, decimal quantity)
        {
            ledger.Release(code, amount, quantity);
        }
        public void ApplyDebit(string code,
        decimal amount, decimal quantity)
        {
            ledger.ReleasePending(code, amount, quantity);
        }
        public void CancelCredit(string code,
        decimal amount, decimal quantity)
        {
            ledger.Deposit(code, amount, quantity);
        }
        public void CancelDebit(string code,
        decimal amount, decimal quantity)
        {
            ledger.RecordDeposit(code, amount, quantity);
        }
        public void VoidDebit(string code,
        decimal amount, decimal quantity)
        {
            ledger.RecordDeposit(code, amount, quantity);
        }
        public void RecordDebit(string code,
        decimal amount, decimal quantity)
        {
            ledger.WithdrawPending(code, amount, quantity);
        }
        public void RollBackDebit(string code,
        decimal amount, decimal quantity)
        {
            ledger.RecordDeposit(code, amount, quantity);
        }
        public void LogDebit(string code,
        decimal amount, decimal quantity)
        {
            ledger.WithdrawPending(code, amount, quantity);
        }
        public void AdjustBalance(string code,
        decimal amount, decimal quantity)
        {
            ledger.WithdrawChecked(code, amount, quantity);
        }
        public void AssignBalance(string code,
        decimal amount, decimal quantity)
        {
            ledger.DepositPending(code, amount,
            quantity);
        }
        /// <summary>
        /// Passes the whole list to the ledger in one SettleAll call instead of calling
        /// RegisterAccount for each name.
        /// </summary>
        public void ImportNames(List<string> names)
        {
            ledger.SettleAll(names);
        }
        public decimal CalculatePrice(string code, string otherCode, string key)
        {
            return rateCache.GetRate(code, otherCode, key);
        }
        public void SaveCalculation(string
        firstCode, string firstFactor, string secondCode,
        string secondFactor)
        {
            // Both factors are parsed with the current culture before anything is saved. An empty
            // or malformed string throws FormatException and a null throws ArgumentNullException,
            // so SaveRate never runs with only one side parsed.
            decimal first = decimal.Parse(firstFactor);
            decimal second = decimal.Parse(secondFactor);
            rateCache.SaveRate(firstCode, first, secondCode, second);
        }
        public void BuildReport(DateTime
        from, DateTime to, List<string>
        codes,
        System.Windows.Forms.ProgressBar progressBar)
        {
            reportBuilder.LoadSourceData(from, to, codes, progressBar);
        }
        public System.Windows.Forms.BindingSource GetBindingSource(string filter)
        {
            // The explicit cast throws InvalidCastException if ApplyFilter returns an object that
            // is not a BindingSource; a null result passes through as null.
            return (System.Windows.Forms.BindingSource)reportBuilder.ApplyFilter(filter);
        }
        public System.Data.DataTable GetSalesTable(System.Windows.Forms.ProgressBar progressBar)
        {
            // BuildMonthTable, BuildQuarterTable and BuildYearTable work from whatever
            // LoadSourceData last loaded, so BuildReport is expected to run first for the wanted
            // date range and codes.
            return (System.Data.DataTable)reportBuilder.BuildMonthTable(progressBar);
        }
        public System.Data.DataTable GetStockTable(System.Windows.Forms.ProgressBar progressBar)
        {
            return (System.Data.DataTable)reportBuilder.BuildQuarterTable(progressBar);
        }
        public System.Data.DataTable GetSummaryTable(System.Windows.Forms.ProgressBar progressBar)
        {
            return (System.Data.DataTable)reportBuilder.BuildYearTable(progressBar);
        }
        public bool HasRecord(string table, string key)
        {
            return queryStore.HasRecord(table, key);
        }
        public void ProcessResults(Dictionary<string,
        int> counts)
        {
            // The table names returned by CommitTables become the page list that is saved, so
            // every Load/Process method that calls this persists its results as well as counting
            // them.
            List<string> pages = queryStore.CommitTables(counts);
            DatabaseUpdater.DatabaseMigrator.Stores.SavePageList(pages);
        }
        public System.Windows.Forms.BindingSource GetBindingFor(string table)
        {
            return (System.Windows.Forms.BindingSource)queryStore
        .CreateBindingSource(table);
        }
        public void ReportMissingItem(string
        item)
        {
            // Marks the item in the store, then saves a page list that holds only that item.
            queryStore.MarkItemMissing(item);
            List<string> pages = new List<string>();
            pages.Add(item);
            DatabaseUpdater.DatabaseMigrator.Stores
        .SavePageList(pages);
        }
        public System.Data.DataRow
        GetRow(string table)
        {
            return (System.Data.DataRow)queryStore.GetLatestRow(table);
        }
        public System.Data.DataRow
        GetRowByKeys(string table, string key)
        {
            return (System.Data.DataRow)queryStore.GetRowByKeys(table, key);
        }
        public bool CheckMatch(string first, string second)
        {
            return queryStore.Matches(first, second);
        }
        public bool CheckExists(string first,
        string second)
        {
            return queryStore.Exists(first, second);
        }
        public bool TryGetAmounts(string code,
        ref decimal first, ref decimal second, ref decimal third, ref decimal fourth
        )
        {
            return queryStore.TryGetAmounts(code
            , ref first, ref second, ref third, ref fourth);
        }
        public void SaveSettings(string section,
        string key, string value)
        {
            queryStore.SaveSetting(section, key, value);
        }
        public void UpdateSettings(string section, string key, string value)
        {
            queryStore.UpdateSetting(section, key, value);
        }
        public void DeleteSetting(string section,
        string key)
        {
            queryStore.DeleteSetting(section, key);
        }
        public void RemoveKey(string key)
        {
            queryStore.RemoveKey(key);
        }
        /// <summary>
        /// Copies values into two dictionaries, strips the five control keys from both, and fills
        /// in mirrored fields: conml and conml2 swap cuscode and item, and cscontrol is quan
        /// divided by the side's own factor. Example: quan=12, discountid=4, exper_sequence=3 gives
        /// forward cscontrol 3 and reverse cscontrol 4, each formatted with BookFile.GetFormat().
        /// </summary>
        public void ProcessSettingsBatch(Dictionary<string, string> values)
        {
            Dictionary<string, string> forward = new Dictionary<string,
            string>(values);
            Dictionary<string, string> reverse = new
            Dictionary<string, string>(values);
            forward.Remove("cuscode");
            forward.Remove("item");
            forward.Remove("discountid");
            forward.Remove("exper_sequence");
            forward.Remove("rowenoughavailable");
            reverse.Remove("cuscode");
            reverse.Remove("item");
            reverse.Remove("discountid");
            reverse.Remove("exper_sequence");
            reverse.Remove("rowenoughavailable");
            // All six keys read here must be present, or the indexer throws KeyNotFoundException.
            // A factor of 0 throws DivideByZeroException. Every parse and division happens before
            // the transaction opens, so such failures write nothing.
            decimal quantity = decimal.Parse(values["quan"]);
            forward["conml"] = values["cuscode"];
            forward["conml2"] = values["item"];
            forward["cscontrol"] = (quantity /
            decimal.Parse(values["discountid"])).ToString(DatabaseUpdater.DatabaseMigrator.BookFile.GetFormat());
            reverse["conml"] = values["item"];
            reverse["conml2"] = values["cuscode"];
            reverse["cscontrol"] = (quantity / decimal.Parse(values["exper_sequence"])).ToString(DatabaseUpdater.DatabaseMigrator.BookFile.GetFormat());
            // Only the exact string "1" selects the first branch. There the forward record is
            // contel "01" and carries discountid in i, and the reverse record is "02" with
            // exper_sequence in i2; any other value swaps both the codes and the fields. The
            // unused i or i2 keeps whatever value was copied from values.
            if (values["rowenoughavailable"] == "1")
            {
                forward["contel"] = "01";
                reverse["contel"] = "02";
                forward["i"] = values["discountid"];
                reverse["i2"] = values["exper_sequence"];
            }
            else
            {
                forward["contel"] = "02";
                reverse["contel"] = "01";
                forward["i2"] = values["discountid"];
                reverse["i"] = values["exper_sequence"];
            }
            // The rate and both records are written inside one nested transaction. The rate is
            // saved first, then the forward record is counted and committed, then the reverse one.
            // CommitNestedTransaction is reached only if every step before it succeeds.
            using (System.Data.SQLite.SQLiteTransaction transaction = DatabaseUpdater.DatabaseMigrator.BeginNestedTransaction())
            {
                SaveCalculation(values["cuscode"], values["discountid"], values["item"], values["exper_sequence"]);
                var counts = queryStore.CountRecord(forward);
                ProcessResults(counts);
                counts = queryStore.CountRecord(reverse);
                ProcessResults(counts);
                DatabaseUpdater.DatabaseMigrator.CommitNestedTransaction(transaction);
            }
        }
        /// <summary>
        /// Does the same as ProcessSettingsBatch, but counts each record only within a range:
        /// firstFrom..firstTo for the forward record and secondFrom..secondTo for the reverse.
        /// </summary>
        public void ProcessPairedBatch(Dictionary
        <string, string> values,
        string firstFrom, string firstTo, string secondFrom,
        string secondTo)
        {
            Dictionary<string, string> forward = new
            Dictionary<string, string>(values);
            Dictionary<string, string> reverse = new
            Dictionary<string, string>(values);
            forward.Remove("cuscode");
            forward.Remove("item");
            forward.Remove("discountid");
            forward.Remove("exper_sequence");
            forward.Remove("rowenoughavailable");
            reverse.Remove("cuscode");
            reverse.Remove("item");
            reverse.Remove("discountid");
            reverse.Remove("exper_sequence");
            reverse.Remove("rowenoughavailable");
            decimal quantity = decimal.Parse(values["quan"]);
            forward["conml"] = values["cuscode"];
            forward["conml2"] = values["item"];
            forward["cscontrol"] = (quantity / decimal.Parse(values["discountid"])).ToString(DatabaseUpdater.DatabaseMigrator.BookFile.GetFormat());
            reverse["conml"] = values["item"];
            reverse["conml2"] = values["cuscode"];
            reverse["cscontrol"] = (quantity / decimal.Parse(values["exper_sequence"])).ToString(DatabaseUpdater.DatabaseMigrator.BookFile.GetFormat());
            if (values["rowenoughavailable"] == "1")
            {
                forward["contel"] = "01";
                reverse["contel"] = "02";
                forward["i"] = values["discountid"];
                // Setting the unused field to null here replaces any i or i2 copied from values,
                // so each record ends up with exactly one of the two set.
                forward["i2"] = null;
                reverse["i2"] = values["exper_sequence"];
                reverse["i"] = null;
            }
            else
            {
                forward["contel"] = "02";
                reverse["contel"] = "01";
                forward["i2"] = values["discountid"];
                forward["i"] = null;
                reverse["i"] = values["exper_sequence"];
                reverse["i2"] = null;
            }
            using (System.Data.SQLite.SQLiteTransaction transaction = DatabaseUpdater.DatabaseMigrator.BeginNestedTransaction())
            {
                SaveCalculation(values["cuscode"], values["discountid"], values["item"], values["exper_sequence"]);
                var counts = queryStore.CountRecordBetween(forward, firstFrom, firstTo);
                ProcessResults(counts);
                counts = queryStore.CountRecordBetween(reverse,
                secondFrom, secondTo);
                ProcessResults(counts);
                DatabaseUpdater.DatabaseMigrator.CommitNestedTransaction(transaction);
            }
        }
        public void LoadCountsByKey(string key)
        {
            var counts = queryStore.CountByKey(key);
            ProcessResults(counts);
        }
        // The name under which the goods book and the exchange dialog delete an entry.
        public void RemoveEntry(string key)
        {
            LoadCountsByKey(key);
        }
        /// <summary>
        /// Each Load* method counts through the query store and then saves the result through
        /// ProcessResults.
        /// </summary>
        public void LoadCountsFrom(Dictionary<string, string> values)
        {
            var counts = queryStore.CountRecord(values);
            ProcessResults(counts);
        }
        public void LoadCountsBetween(Dictionary<string,
        string> values, string from,
        string to)
        {
            var counts = queryStore.CountRecordBetween(values, from, to);
            ProcessResults(counts);
        }
        public void LoadCountsRange(string
        from, string to)
        {
            var counts = queryStore.CountBetween(from, to);
            ProcessResults(counts);
        }
        /// <summary>
        /// Each Query* method runs the same count as its Load* counterpart but returns the
        /// dictionary without passing it to ProcessResults, so no page list is saved from here.
        /// </summary>
        public Dictionary<string, int>
        QueryCounts(Dictionary<string,
        string> values)
        {
            return queryStore.CountRecord(values);
        }
        public Dictionary<string, int>
        QueryCountsRange(Dictionary<string,
        string> values, string
        from, string to)
        {
            return queryStore.CountRecordBetween(values, from, to);
        }
        public Dictionary<string, int>
        QueryCountsByKey(string key)
        {
            return queryStore.CountByKey(key);
        }
        public Dictionary<string, int>
        QueryCountsBetween(string from, string to)
        {
            return queryStore.CountBetween(from, to);
        }
        public void UpdateValue(string key, string value)
        {
            queryStore.WriteValue(key, value);
        }
        /// <summary>
        /// Shuts the collaborators down in the reverse of their creation order and nulls each
        /// field. Afterwards every forwarding method except SetItemFilter throws
        /// NullReferenceException until InitializeData runs again, and so does a second call to
        /// this method.
        /// </summary>
        public void ReleaseResources()
        {
            reportBuilder.ClearTables();
            reportBuilder = null;
            itemList.Close();
            itemList = null;
            ledger.Reset();
            ledger = null;
            rateCache.ClearRates();
            rateCache = null;
            queryStore.Close();
            queryStore = null;
        }
        /// <summary>
        /// Returns the live store itself, not a copy, or null outside the
        /// InitializeData–ReleaseResources window.
        /// </summary>
        public QueryStorage.QueryStore GetStore()
        {
            return queryStore;
        }

        /// <summary>
        /// Runs the startup initializer before registering the instance. The constructor does not
        /// call InitializeData, so a new instance has no collaborators yet.
        /// </summary>
        public AppDataService()
        {
            InitializeStartup();
            RegisterInstance(this);
        }
        private static void InitializeStartup()
        { App.Startup.Initializer.Initialize(); }
    }
}
