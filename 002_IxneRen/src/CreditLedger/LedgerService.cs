/*
 * Posts, edits and removes ledger entries and keeps the dependent stores in step. A write usually
 * goes first to the local record store. The changed-table counts it returns are passed to
 * DatabaseMigrator.FlowLedger.PublishSummary. The write then goes to the BalanceCalculator behind
 * DatabaseMigrator.CashBook and, for row-based posts, to the AppDataService behind
 * DatabaseMigrator.StockBook. Multi-store writes open one nested transaction and commit only after
 * the last store is updated. ExportStatement folds the records up to a date into one replacement
 * row per setting and per page. Initialize must run before any method that uses the four fields,
 * and ReleaseResources sets them back to null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using IxneRen;
using Resources;
using DatabaseUpdater;
using Calculation;
using Data2;
using SqliteCaching;
using MonthlyReports;
using Reporting;
using Configuration;
using MdiWorkspace;
using App.Startup;
using Categories;
using QueryStorage;
using Accounting;

namespace CreditLedger
{
    /// <summary>
    /// 对账本进行增、删、查的过程及方法
    /// </summary>
    internal partial class LedgerService
    {
        /// <summary>
        /// Holds the per-key record tables that most methods read, insert into, update and delete
        /// from. It is created in Initialize and set to null by ReleaseResources, so calls outside
        /// that window throw NullReferenceException.
        /// </summary>
        private SqliteRecordStore recordStore;
        /// <summary>
        /// Backs TryGetCachedValue and RecordEntry. It is filled from the connection in Initialize
        /// and released and nulled in ReleaseResources.
        /// </summary>
        private SqliteValueCache valueCache;
        /// <summary>
        /// Serves GetAccountBindingSource and RemoveBinding, and is built on the same DataSet and
        /// connection that Initialize receives.
        /// </summary>
        private MonthlyReportFiller reportFiller;
        /// <summary>
        /// Serves ProcessBatch, GetCashBindingSource and the three table builders. ReleaseResources
        /// clears its data before dropping it.
        /// </summary>
        private ReportLoader reportLoader;

        /// <summary>
        /// The constructor only runs the static and instance setup. The four fields stay null until
        /// Initialize is called with a connection and DataSet.
        /// </summary>
        public LedgerService()
        {
            InitializeStatics();
            InitializeInstance(this);
        }

        private static void InitializeStatics()
        {
            // Nothing here guards this call, so Initializer.Initialize runs on every construction
            // of a LedgerService, not once per process.
            Initializer.Initialize();
        }

        /// <summary>
        /// Builds the helpers in a fixed order. The record store imports table columns from conn
        /// into ds before the report filler is created over that same ds, so the filler gets ds
        /// after the import. The value cache is loaded from the database here, before
        /// TryGetCachedValue can read it.
        /// </summary>
        public void Initialize(SQLiteConnection conn, DataSet ds)
        {
            recordStore = new SqliteRecordStore();
            recordStore.ImportTableColumn(conn, ds);
            valueCache = new SqliteValueCache();
            valueCache.LoadFromDatabase(conn);
            reportFiller = new MonthlyReportFiller(ds, conn);
            reportLoader = new ReportLoader(conn);
        }

        /// <summary>
        /// Returns false if a setting's records up to date fail the closing checks; in that case it
        /// shows a message and rolls back the nested transaction through RollbackNestedTransaction.
        /// Otherwise it commits both passes and the BookFile stamp together and returns true.
        /// statusLabel is rewritten for each setting and page as progress text; the label is not
        /// restored on failure.
        /// </summary>
        public bool ExportStatement(DateTime date, Label statusLabel)
        {
            using (SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                // Each setting row names a record table by its 12384 value. The 16532 value is
                // used only in the status and message text.
                foreach (DataRow settingRow in DatabaseMigrator.Stores.GetSettingTable().Rows)
                {
                    string name = settingRow[StringTable.umiMnrVVBZ(16532)].ToString();
                    string key = settingRow[StringTable.umiMnrVVBZ(12384)].ToString();
                    statusLabel.Text = StringTable.umiMnrVVBZ(41382) + name + StringTable.umiMnrVVBZ(41418);
                    DataTable table = recordStore.GetTable(key);
                    int rowCount = table.Rows.Count;
                    // An empty table has nothing to fold and is skipped.
                    if (rowCount == 0)
                    {
                        continue;
                    }
                    // The scan below stops at the first row dated after date, so it treats the
                    // table as sorted by its 14154 value, parsed with DateTime.Parse. If row 0 is
                    // already later than date, no row qualifies and the table is left unchanged.
                    if (DateTime.Parse(table.Rows[0][StringTable.umiMnrVVBZ(14154)].ToString()) > date)
                    {
                        continue;
                    }

                    int index;
                    // Starts at 1 because row 0 is known to be on or before date. On exit, index
                    // is the first row dated after date, or rowCount if there is none. Example:
                    // rows dated day 1, day 10 and day 20 with date on day 15 give index 2, so
                    // rows 0 and 1 are folded and row 2 stays.
                    for (index = 1; index < rowCount; index++)
                    {
                        if (DateTime.Parse(table.Rows[index][StringTable.umiMnrVVBZ(14154)].ToString()) > date)
                        {
                            break;
                        }
                    }

                    string message = StringTable.umiMnrVVBZ(41438) + name + StringTable.umiMnrVVBZ(41456);
                    message = message + StringTable.umiMnrVVBZ(41498);
                    // lastIndex is the last row on or before date. Its 41220 id, and in the second
                    // branch its 41580 flag, decide whether the fold may go ahead.
                    int lastIndex = index - 1;
                    string lastGuid = table.Rows[lastIndex][StringTable.umiMnrVVBZ(41220)].ToString();
                    bool hasCarry = true;
                    string carryValue = "";
                    // Every row is on or before date. The fold is allowed only if the last row's
                    // 41220 id begins with the 41538 text, meaning IndexOf returns 0. Otherwise
                    // the label gets the 41560 suffix, the message is shown, the transaction is
                    // rolled back and false is returned. No later row exists, so nothing is
                    // carried.
                    if (index == rowCount)
                    {
                        if (lastGuid.IndexOf(StringTable.umiMnrVVBZ(41538)) != 0)
                        {
                            statusLabel.Text = statusLabel.Text + StringTable.umiMnrVVBZ(41560);
                            MessageBox.Show(message, StringTable.umiMnrVVBZ(41568));
                            DatabaseMigrator.RollbackNestedTransaction(transaction);
                            return false;
                        }
                        hasCarry = false;
                    }
                    else
                    {
                        // At least one row stays after the fold. The last folded row must have an
                        // id starting with 41538 or a 41580 flag that parses as true. bool.Parse
                        // accepts only true or false text, ignoring case and surrounding white
                        // space, and throws FormatException on anything else.
                        if (lastGuid.IndexOf(StringTable.umiMnrVVBZ(41538)) != 0
                            && !bool.Parse(table.Rows[lastIndex][StringTable.umiMnrVVBZ(41580)].ToString()))
                        {
                            statusLabel.Text = statusLabel.Text + StringTable.umiMnrVVBZ(41560);
                            MessageBox.Show(message, StringTable.umiMnrVVBZ(41568));
                            DatabaseMigrator.RollbackNestedTransaction(transaction);
                            return false;
                        }

                        // The first remaining row decides the carry. If its 41580 flag is true, or
                        // its id starts with 41538, the new summary row copies that flag and the
                        // row's 41590 value. The length check makes an empty flag count as false
                        // instead of reaching bool.Parse.
                        string nextFlag = table.Rows[index][StringTable.umiMnrVVBZ(41580)].ToString();
                        if ((nextFlag.Length > 0 && bool.Parse(nextFlag))
                            || table.Rows[index][StringTable.umiMnrVVBZ(41220)].ToString().IndexOf(StringTable.umiMnrVVBZ(41538)) == 0)
                        {
                            hasCarry = true;
                            carryValue = table.Rows[index][StringTable.umiMnrVVBZ(41590)].ToString();
                        }
                        else
                        {
                            hasCarry = false;
                        }
                    }

                    // Sums 14098 and 14770 over rows 0 to lastIndex, skipping rows whose 41220 id
                    // starts with 41538. Empty cells add nothing, and non-empty cells must parse
                    // as decimal in the current culture.
                    decimal debitTotal = 0.0m;
                    decimal creditTotal = 0.0m;
                    string rowGuid = "";
                    for (int i = 0; i <= lastIndex; i++)
                    {
                        DataRow row = table.Rows[i];
                        if (row[StringTable.umiMnrVVBZ(41220)].ToString().IndexOf(StringTable.umiMnrVVBZ(41538)) != 0)
                        {
                            if (row[StringTable.umiMnrVVBZ(14098)].ToString().Length > 0)
                            {
                                debitTotal = debitTotal + decimal.Parse(row[StringTable.umiMnrVVBZ(14098)].ToString());
                            }
                            if (row[StringTable.umiMnrVVBZ(14770)].ToString().Length > 0)
                            {
                                creditTotal = creditTotal + decimal.Parse(row[StringTable.umiMnrVVBZ(14770)].ToString());
                            }
                        }
                        // Every row in the range is deleted by its id, including the rows the sums
                        // skipped. rowGuid ends up holding the last deleted id and is then
                        // overwritten for the new row.
                        rowGuid = row[StringTable.umiMnrVVBZ(41220)].ToString();
                        recordStore.DeleteRecord(rowGuid);
                    }

                    // The balance is the 14770 total minus the 14098 total. Example: 14770 cells
                    // of 100 and 50 and one 14098 cell of 30 give 120, stored in the new row's
                    // 14770 field formatted with AmountFormat.
                    decimal balance = creditTotal - debitTotal;
                    Dictionary<string, string> record = new Dictionary<string, string>();
                    // The replacement row gets a new id made of the 41600 text plus a fresh GUID.
                    // It is filed under this setting's key in 41618 and dated with date in
                    // DateFormat.
                    rowGuid = StringTable.umiMnrVVBZ(41600) + Guid.NewGuid().ToString();
                    record[StringTable.umiMnrVVBZ(41618)] = key;
                    record[StringTable.umiMnrVVBZ(41220)] = rowGuid;
                    record[StringTable.umiMnrVVBZ(14154)] = date.ToString(DatabaseMigrator.DateFormat);
                    record[StringTable.umiMnrVVBZ(20656)] = StringTable.umiMnrVVBZ(41634);
                    record[StringTable.umiMnrVVBZ(14770)] = balance.ToString(DatabaseMigrator.AmountFormat);
                    record[StringTable.umiMnrVVBZ(41646)] = StringTable.umiMnrVVBZ(41658);
                    record[StringTable.umiMnrVVBZ(41682)] = StringTable.umiMnrVVBZ(41634);
                    // 41580 and 41590 are set only when a carry was found. Otherwise those keys
                    // are absent from the inserted record.
                    if (hasCarry)
                    {
                        record[StringTable.umiMnrVVBZ(41580)] = StringTable.umiMnrVVBZ(9218);
                        record[StringTable.umiMnrVVBZ(41590)] = carryValue;
                    }
                    recordStore.InsertRecord(record);
                }

                // Second pass. Each page row names a table in the StockBook's QueryStore, which is
                // folded in a similar way, but only the 41762 amount of the last qualifying row is
                // kept, not a sum.
                foreach (DataRow pageRow in DatabaseMigrator.Stores.GetPageTable().Rows)
                {
                    string pageName = pageRow[StringTable.umiMnrVVBZ(16532)].ToString();
                    string pageTitle = pageRow[StringTable.umiMnrVVBZ(16540)].ToString();
                    string pageType = pageRow[StringTable.umiMnrVVBZ(16600)].ToString();
                    string pageKey = pageRow[StringTable.umiMnrVVBZ(12384)].ToString();
                    statusLabel.Text = string.Concat(new string[]
                    {
                        StringTable.umiMnrVVBZ(41694), pageName, StringTable.umiMnrVVBZ(41732), pageTitle,
                        StringTable.umiMnrVVBZ(41732), pageType, StringTable.umiMnrVVBZ(41740)
                    });
                    // The store is fetched again for each page row. All page reads, deletes and
                    // inserts go through it, not through recordStore.
                    QueryStore store = DatabaseMigrator.StockBook.GetStore();
                    DataTable pageTable = store.GetTable(pageKey);
                    int pageCount = pageTable.Rows.Count;
                    if (pageCount == 0)
                    {
                        continue;
                    }

                    int position;
                    // Unlike the first pass, this scan starts at 0. A position of 0 therefore
                    // means even the first row is later than date, and the page is skipped.
                    for (position = 0; position < pageCount; position++)
                    {
                        if (DateTime.Parse(pageTable.Rows[position][StringTable.umiMnrVVBZ(14154)].ToString()) > date)
                        {
                            break;
                        }
                    }
                    if (position == 0)
                    {
                        continue;
                    }

                    int lastPosition = position - 1;
                    // The amount is read from the last row on or before date and must parse as
                    // decimal. Rows 0 to lastPosition are then all deleted, whatever their ids.
                    decimal amount = decimal.Parse(pageTable.Rows[lastPosition][StringTable.umiMnrVVBZ(41762)].ToString());
                    for (position = 0; position <= lastPosition; position++)
                    {
                        string pageGuid = pageTable.Rows[position][StringTable.umiMnrVVBZ(41220)].ToString();
                        store.DeleteRecord(pageGuid);
                    }

                    // This check runs after the delete. A page whose amount is within 1e-12 of
                    // zero therefore loses its folded rows and gets no replacement row.
                    if (!(Math.Abs(amount) > 0.000000000001m))
                    {
                        continue;
                    }

                    // Only a positive amount counts as the multiplier; zero or negative gives
                    // zero. Example: a column value of 2.5 with amount 4 gives 10, and with amount
                    // -4 it gives 0, while the record still carries 4 under 41818.
                    decimal rate = amount > 0.0m ? amount : 0.0m;
                    // The other factor comes from the page row's column named by
                    // DatabaseMigrator.BookFile.GetColumnName(), parsed as decimal.
                    decimal pageValue = decimal.Parse(pageRow[DatabaseMigrator.BookFile.GetColumnName()].ToString()) * rate;
                    string valueText = pageValue.ToString(DatabaseMigrator.AmountFormat);

                    Dictionary<string, string> record = new Dictionary<string, string>();
                    record[StringTable.umiMnrVVBZ(41220)] = StringTable.umiMnrVVBZ(41774) + Guid.NewGuid().ToString();
                    record[StringTable.umiMnrVVBZ(15508)] = pageKey;
                    record[StringTable.umiMnrVVBZ(14154)] = date.ToString(DatabaseMigrator.DateFormat);
                    record[StringTable.umiMnrVVBZ(20656)] = StringTable.umiMnrVVBZ(41634);
                    record[StringTable.umiMnrVVBZ(41794)] = StringTable.umiMnrVVBZ(9218);
                    // The sign of amount picks the field. Positive writes |amount| to 41806;
                    // otherwise it goes to 41818. Both branches set 41682 the same way.
                    // Math.Abs(amount).ToString() uses the default format, not AmountFormat.
                    if (amount > decimal.Zero)
                    {
                        record[StringTable.umiMnrVVBZ(41682)] = StringTable.umiMnrVVBZ(41634);
                        record[StringTable.umiMnrVVBZ(41806)] = Math.Abs(amount).ToString();
                    }
                    else
                    {
                        record[StringTable.umiMnrVVBZ(41682)] = StringTable.umiMnrVVBZ(41634);
                        record[StringTable.umiMnrVVBZ(41818)] = Math.Abs(amount).ToString();
                    }
                    record[StringTable.umiMnrVVBZ(16660)] = valueText;
                    record[StringTable.umiMnrVVBZ(41646)] = StringTable.umiMnrVVBZ(41658);
                    store.InsertRecord(record);
                }

                ((ConfigDictionaryProvider)DatabaseMigrator.BookFile).SetValue(StringTable.umiMnrVVBZ(41830), date.ToString(DatabaseMigrator.DateFormat));
                // The BookFile stamp of date under 41830 comes just before this commit, so the
                // stamp and both passes commit together. The stamp is never written when a setting
                // fails its checks.
                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
            return true;
        }

        /// <summary>
        /// Forwards to the value cache lookup keyed by name and key, passing value through by ref.
        /// The returned bool is the cache's answer.
        /// </summary>
        public bool TryGetCachedValue(string name, string key, ref decimal value)
        {
            return valueCache.TryGetDecimal(name, key, ref value);
        }

        /// <summary>
        /// Stores value under guid and name in the value cache. PostReturnRows and
        /// PostCreditChanges call this through DatabaseMigrator.FlowLedger once for each
        /// non-deleted row.
        /// </summary>
        public void RecordEntry(string guid, string name, string value)
        {
            valueCache.SaveEntry(guid, name, value);
        }

        /// <summary>
        /// Returns the integer that recordStore.QueryFirstInt reads; nothing else is computed here.
        /// </summary>
        public int GetCount()
        {
            return recordStore.QueryFirstInt();
        }

        /// <summary>
        /// Takes the table-change counts that InsertEntry, UpdateEntry and DeleteEntry return.
        /// CommitTables turns them into a list of names, which is handed to
        /// DatabaseMigrator.Stores.SetSettingsNames.
        /// </summary>
        public void PublishSummary(Dictionary<string, int> counts)
        {
            List<string> names = recordStore.CommitTables(counts);
            DatabaseMigrator.Stores.SetSettingsNames(names);
        }

        /// <summary>
        /// Returns the record store's binding source for name. ValidateEntry tests its DataSource
        /// to tell whether the list is loaded.
        /// </summary>
        public BindingSource GetBindingSource(string name)
        {
            return recordStore.CreateBindingSource(name);
        }

        /// <summary>
        /// Refreshes one record by its key, then reports only that name to the settings store. This
        /// is the single-name form of the hand-off that PublishSummary does for a batch of names.
        /// </summary>
        public void RegisterName(string name)
        {
            recordStore.RefreshRecordByKey(name);
            List<string> names = new List<string>();
            names.Add(name);
            DatabaseMigrator.Stores.SetSettingsNames(names);
        }

        /// <summary>
        /// Fetches a row by name through recordStore.GetRow.
        /// </summary>
        public DataRow ReadRecordByName(string name)
        {
            return recordStore.GetRow(name);
        }

        /// <summary>
        /// Fetches by code through GetLatestRow, where ReadRecordByName uses GetRow.
        /// </summary>
        public DataRow ReadRecordByCode(string code)
        {
            return recordStore.GetLatestRow(code);
        }

        /// <summary>
        /// Writes value under key to the record store and then to the StockBook inside one nested
        /// transaction. If either call throws, the commit is never reached.
        /// </summary>
        public void TransferEntry(string key, string value)
        {
            using (SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                recordStore.SetRecordValue(key, value);
                DatabaseMigrator.StockBook.UpdateValue(key, value);
                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
        }

        /// <summary>
        /// Inserts values as a new entry and publishes the resulting counts. No transaction is
        /// opened here, and true is returned whenever the two calls don't throw.
        /// </summary>
        public bool PostAccounts(Dictionary<string, string> values)
        {
            Dictionary<string, int> res = recordStore.InsertEntry(values);
            DatabaseMigrator.FlowLedger.PublishSummary(res);
            return true;
        }

        /// <summary>
        /// Update counterpart of PostAccounts, with the same publish step and no transaction.
        /// </summary>
        public bool PostCredits(Dictionary<string, string> values)
        {
            Dictionary<string, int> res = recordStore.UpdateEntry(values);
            DatabaseMigrator.FlowLedger.PublishSummary(res);
            return true;
        }

        /// <summary>
        /// values loses the key 41204 before the record write, and its amount 16660 becomes the
        /// debit 14098. balanceValues is copied first, so the balance update still sees both keys. The caller's dictionary is changed by this call.
        /// </summary>
        public bool SaveTransfer(Dictionary<string, string> values)
        {
            Dictionary<string, string> balanceValues = new Dictionary<string, string>(values);
            using (SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                values.Remove(StringTable.umiMnrVVBZ(41204));
                // The ledger keeps the signed amount as the entry's debit, where its edit screen,
                // its bill and the unit's running figures read it.
                values[StringTable.umiMnrVVBZ(14098)] = values[StringTable.umiMnrVVBZ(16660)];
                // After the copy, 16660 is removed, so the record write sees the amount only under
                // 14098.
                values.Remove(StringTable.umiMnrVVBZ(16660));
                // The record is written and published before the balance side runs, all inside the
                // same transaction.
                Dictionary<string, int> res = recordStore.InsertEntry(values);
                DatabaseMigrator.FlowLedger.PublishSummary(res);
                // For the balance calculator, the 41682 value moves to the 41246 key.
                balanceValues[StringTable.umiMnrVVBZ(41246)] = balanceValues[StringTable.umiMnrVVBZ(41682)];
                balanceValues.Remove(StringTable.umiMnrVVBZ(41682));
                // 16660 must parse as decimal. A positive value goes to 41238; zero or a negative
                // value goes to 41270 as its absolute value. Example: -25.5 becomes 41270 = 25.5
                // in AmountFormat, and 41238 is left unset.
                decimal deci = decimal.Parse(balanceValues[StringTable.umiMnrVVBZ(16660)]);
                if (deci > decimal.Zero)
                {
                    balanceValues[StringTable.umiMnrVVBZ(41238)] = deci.ToString(DatabaseMigrator.AmountFormat);
                }
                else
                {
                    balanceValues[StringTable.umiMnrVVBZ(41270)] = Math.Abs(deci).ToString(DatabaseMigrator.AmountFormat);
                }

                // The original amount key is dropped after the split, so ReadEntries sees only the
                // sided value.
                balanceValues.Remove(StringTable.umiMnrVVBZ(16660));
                BalanceCalculator calculator = (BalanceCalculator)DatabaseMigrator.CashBook;
                Dictionary<string, int> transVal = calculator.ReadEntries(balanceValues);
                calculator.PublishCounts(transVal);
                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
            return true;
        }

        /// <summary>
        /// Same flow as SaveTransfer, but both the record store and the calculator get updates
        /// instead of inserts. values is changed for the caller in the same way: 41204 and 16660
        /// are removed and the amount is placed under 14098.
        /// </summary>
        public bool SaveAdjustment(Dictionary<string, string> values)
        {
            Dictionary<string, string> balanceValues = new Dictionary<string, string>(values);
            using (SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                values.Remove(StringTable.umiMnrVVBZ(41204));
                // The ledger keeps the signed amount as the entry's debit, where its edit screen,
                // its bill and the unit's running figures read it.
                values[StringTable.umiMnrVVBZ(14098)] = values[StringTable.umiMnrVVBZ(16660)];
                values.Remove(StringTable.umiMnrVVBZ(16660));
                Dictionary<string, int> res = recordStore.UpdateEntry(values);
                DatabaseMigrator.FlowLedger.PublishSummary(res);
                balanceValues[StringTable.umiMnrVVBZ(41246)] = balanceValues[StringTable.umiMnrVVBZ(41682)];
                balanceValues.Remove(StringTable.umiMnrVVBZ(41682));
                decimal deci = decimal.Parse(balanceValues[StringTable.umiMnrVVBZ(16660)]);
                // The other side is written as an explicit null, so the map passed to
                // ReadEntriesFromMap always names both 41238 and 41270. The insert variant leaves
                // the other key out.
                if (deci > decimal.Zero)
                {
                    balanceValues[StringTable.umiMnrVVBZ(41238)] = deci.ToString(DatabaseMigrator.AmountFormat);
                    balanceValues[StringTable.umiMnrVVBZ(41270)] = null;
                }
                else
                {
                    balanceValues[StringTable.umiMnrVVBZ(41238)] = null;
                    balanceValues[StringTable.umiMnrVVBZ(41270)] = Math.Abs(deci).ToString(DatabaseMigrator.AmountFormat);
                }

                balanceValues.Remove(StringTable.umiMnrVVBZ(16660));
                BalanceCalculator calculator = (BalanceCalculator)DatabaseMigrator.CashBook;
                Dictionary<string, int> transVal = calculator.ReadEntriesFromMap(balanceValues);
                calculator.PublishCounts(transVal);
                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
            return true;
        }

        /// <summary>
        /// Removes a batch from the balance side first, then from the record store, in one nested
        /// transaction.
        /// </summary>
        public bool RemoveEntries(string batchGuid)
        {
            using (SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                BalanceCalculator calculator = (BalanceCalculator)DatabaseMigrator.CashBook;
                // Draft entries go through RemoveDraftEntry, after which the cash book form is
                // told to refresh its draft state. If RemoveDraftEntry reports false, the method
                // returns false before the record store is touched and without reaching the
                // commit.
                if (calculator.IsDraftEntry(batchGuid))
                {
                    if (!calculator.RemoveDraftEntry(batchGuid))
                    {
                        return false;
                    }
                    ((FormBookCashAll)WorkspaceLauncher.CashBookForm).RefreshDraftStatusAndUI();
                }
                else
                {
                    // For non-draft entries, the counts loaded for the batch id are published
                    // through the calculator.
                    Dictionary<string, int> dic = calculator.LoadEntryCounts(batchGuid);
                    calculator.PublishCounts(dic);
                }

                // The record store deletion runs for both branches, and its counts go through
                // FlowLedger.PublishSummary before the commit.
                Dictionary<string, int> counts = recordStore.DeleteEntry(batchGuid);
                DatabaseMigrator.FlowLedger.PublishSummary(counts);
                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
            return true;
        }

        public bool PostInvoiceRows(Dictionary<string, string> values, DataTable dt, string batchGuid)
        {
            // Builds three maps. balanceValues keeps every key, 41204 included, for the
            // calculator. listValues, without 41204, seeds each per-row item. values, also without
            // 41204 and changed for the caller, is inserted as the ledger record.
            Dictionary<string, string> balanceValues = new Dictionary<string, string>(values);
            Dictionary<string, string> listValues = new Dictionary<string, string>(values);
            listValues.Remove(StringTable.umiMnrVVBZ(41204));
            values.Remove(StringTable.umiMnrVVBZ(41204));

            using (SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                BalanceCalculator calculator = (BalanceCalculator)DatabaseMigrator.CashBook;
                AppDataService appData = (AppDataService)DatabaseMigrator.StockBook;
                // itemTable joins the 41846 text, the record's 14154 value and the 16566 text. The
                // same string is written to the record store, to the calculator and to one
                // StockBook setting per dt row, all before the record insert.
                string itemTable = string.Concat(StringTable.umiMnrVVBZ(41846), values[StringTable.umiMnrVVBZ(14154)], StringTable.umiMnrVVBZ(16566));
                recordStore.UpdateRecordField(batchGuid, itemTable);
                calculator.PersistEntryField(batchGuid, itemTable);
                foreach (DataRow dr in dt.Rows)
                {
                    string str_guid = dr[StringTable.umiMnrVVBZ(15508)].ToString();
                    appData.SaveSettings(batchGuid, str_guid, itemTable);
                }

                Dictionary<string, int> res = recordStore.InsertEntry(values);
                DatabaseMigrator.FlowLedger.PublishSummary(res);

                // The balance side runs only when 14098 is present. Its sign splits it into 41238
                // or 41270 as in SaveTransfer, and the 14098, 14770, 17846 and 17834 keys are
                // removed before ReadEntries.
                if (balanceValues.ContainsKey(StringTable.umiMnrVVBZ(14098)))
                {
                    balanceValues[StringTable.umiMnrVVBZ(41246)] = balanceValues[StringTable.umiMnrVVBZ(41682)];
                    balanceValues.Remove(StringTable.umiMnrVVBZ(41682));
                    decimal deci = decimal.Parse(balanceValues[StringTable.umiMnrVVBZ(14098)]);
                    if (deci > decimal.Zero)
                    {
                        balanceValues[StringTable.umiMnrVVBZ(41238)] = deci.ToString(DatabaseMigrator.AmountFormat);
                    }
                    else
                    {
                        balanceValues[StringTable.umiMnrVVBZ(41270)] = Math.Abs(deci).ToString(DatabaseMigrator.AmountFormat);
                    }

                    balanceValues.Remove(StringTable.umiMnrVVBZ(14098));
                    balanceValues.Remove(StringTable.umiMnrVVBZ(14770));
                    balanceValues.Remove(StringTable.umiMnrVVBZ(17846));
                    balanceValues.Remove(StringTable.umiMnrVVBZ(17834));
                    Dictionary<string, int> transVal = calculator.ReadEntries(balanceValues);
                    calculator.PublishCounts(transVal);
                }

                // The direction comes from the sign of 14770. Above zero is CREDIT_IN; zero or
                // below is CREDIT_OUT. Example: -80 gives CREDIT_OUT, so row amounts go to 41806
                // and ApplyCredit is used.
                decimal transTotal = decimal.Parse(listValues[StringTable.umiMnrVVBZ(14770)]);
                CreditType transType = CreditType.CREDIT_OUT;
                if (transTotal > decimal.Zero)
                {
                    transType = CreditType.CREDIT_IN;
                }
                // ConvertTransType reads 17846, so it must run before 17846 is removed just below.
                ConvertTransType(listValues, transType);

                listValues.Remove(StringTable.umiMnrVVBZ(14770));
                listValues.Remove(StringTable.umiMnrVVBZ(17846));
                listValues.Remove(StringTable.umiMnrVVBZ(17834));
                if (listValues.ContainsKey(StringTable.umiMnrVVBZ(14098)))
                {
                    listValues.Remove(StringTable.umiMnrVVBZ(14098));
                }

                // For each row, item carries the row's 15508, its 41862 as 16660, and its 41874 on
                // the field chosen by direction. It also gets 41886 = 41862 / 41874 in the price
                // format; for example, 120 and 4 give 30. A zero 41874 throws
                // DivideByZeroException before the commit is reached.
                foreach (DataRow dr in dt.Rows)
                {
                    Dictionary<string, string> item = new Dictionary<string, string>(listValues);
                    item[StringTable.umiMnrVVBZ(15508)] = dr[StringTable.umiMnrVVBZ(15508)].ToString();
                    item[StringTable.umiMnrVVBZ(16660)] = dr[StringTable.umiMnrVVBZ(41862)].ToString();
                    if (transType == CreditType.CREDIT_IN)
                    {
                        item[StringTable.umiMnrVVBZ(41818)] = dr[StringTable.umiMnrVVBZ(41874)].ToString();
                    }
                    else
                    {
                        item[StringTable.umiMnrVVBZ(41806)] = dr[StringTable.umiMnrVVBZ(41874)].ToString();
                    }
                    decimal deci_in = decimal.Parse(dr[StringTable.umiMnrVVBZ(41862)].ToString());
                    decimal deci_out = decimal.Parse(dr[StringTable.umiMnrVVBZ(41874)].ToString());
                    item[StringTable.umiMnrVVBZ(41886)] = (deci_in / deci_out).ToString(DatabaseMigrator.BookFile.GetPriceFormat());
                    // Counts from QueryCounts for this row's item are processed right away, before
                    // the row's debit or credit is applied.
                    Dictionary<string, int> newDic = appData.QueryCounts(item);
                    appData.ProcessResults(newDic);

                    string str_guid = dr[StringTable.umiMnrVVBZ(15508)].ToString();
                    decimal amount_in = decimal.Parse(dr[StringTable.umiMnrVVBZ(41862)].ToString());
                    decimal amount_out = decimal.Parse(dr[StringTable.umiMnrVVBZ(41874)].ToString());
                    // CREDIT_IN applies a debit and CREDIT_OUT applies a credit, each with the
                    // row's 41862 and 41874 amounts.
                    if (transType == CreditType.CREDIT_IN)
                    {
                        appData.ApplyDebit(str_guid, amount_in, amount_out);
                    }
                    else
                    {
                        appData.ApplyCredit(str_guid, amount_in, amount_out);
                    }
                }

                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
            return true;
        }

        /// <summary>
        /// Edits an existing batch. It updates the record, sends the calculator fresh counts, then
        /// replays dt's row changes against the StockBook, using each row's RowState to choose the
        /// cancel and apply calls and the count query.
        /// </summary>
        public bool PostJournalChanges(Dictionary<string, string> values, DataTable dt, string batchGuid)
        {
            Dictionary<string, string> balanceValues = new Dictionary<string, string>(values);
            Dictionary<string, string> listValues = new Dictionary<string, string>(values);
            listValues.Remove(StringTable.umiMnrVVBZ(41204));
            values.Remove(StringTable.umiMnrVVBZ(41204));

            using (SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                BalanceCalculator calculator = (BalanceCalculator)DatabaseMigrator.CashBook;
                AppDataService appData = (AppDataService)DatabaseMigrator.StockBook;
                Dictionary<string, int> res = recordStore.UpdateEntry(values);
                DatabaseMigrator.FlowLedger.PublishSummary(res);

                Dictionary<string, int> dic = new Dictionary<string, int>();
                // When 14098 is present, the sided map, with the other side set to null, goes to
                // ReadEntriesFromMap. Otherwise the counts are loaded for the 41220 id, which must
                // then be in values or the indexer throws KeyNotFoundException.
                if (balanceValues.ContainsKey(StringTable.umiMnrVVBZ(14098)))
                {
                    balanceValues[StringTable.umiMnrVVBZ(41246)] = balanceValues[StringTable.umiMnrVVBZ(41682)];
                    balanceValues.Remove(StringTable.umiMnrVVBZ(41682));
                    decimal deci = decimal.Parse(balanceValues[StringTable.umiMnrVVBZ(14098)]);
                    if (deci > decimal.Zero)
                    {
                        balanceValues[StringTable.umiMnrVVBZ(41238)] = deci.ToString(DatabaseMigrator.AmountFormat);
                        balanceValues[StringTable.umiMnrVVBZ(41270)] = null;
                    }
                    else
                    {
                        balanceValues[StringTable.umiMnrVVBZ(41238)] = null;
                        balanceValues[StringTable.umiMnrVVBZ(41270)] = Math.Abs(deci).ToString(DatabaseMigrator.AmountFormat);
                    }

                    balanceValues.Remove(StringTable.umiMnrVVBZ(14098));
                    balanceValues.Remove(StringTable.umiMnrVVBZ(14770));
                    balanceValues.Remove(StringTable.umiMnrVVBZ(17846));
                    balanceValues.Remove(StringTable.umiMnrVVBZ(17834));
                    dic = calculator.ReadEntriesFromMap(balanceValues);
                }
                else
                {
                    string str_guid = balanceValues[StringTable.umiMnrVVBZ(41220)];
                    dic = calculator.LoadEntryCounts(str_guid);
                }

                // The counts are published on either branch.
                calculator.PublishCounts(dic);

                // dt may be null. Then only the ledger, the calculator and the itemTable updates
                // below happen.
                if (dt != null)
                {
                    decimal transTotal = decimal.Parse(listValues[StringTable.umiMnrVVBZ(14770)]);
                    CreditType transType = CreditType.CREDIT_OUT;
                    if (transTotal > decimal.Zero)
                    {
                        transType = CreditType.CREDIT_IN;
                    }
                    ConvertTransType(listValues, transType);

                    listValues.Remove(StringTable.umiMnrVVBZ(14770));
                    listValues.Remove(StringTable.umiMnrVVBZ(17846));
                    listValues.Remove(StringTable.umiMnrVVBZ(17834));
                    if (listValues.ContainsKey(StringTable.umiMnrVVBZ(14098)))
                    {
                        listValues.Remove(StringTable.umiMnrVVBZ(14098));
                    }
                    Dictionary<string, int> newDic = new Dictionary<string, int>();

                    foreach (DataRow dr in dt.Rows)
                    {
                        // Deleted rows are read through DataRowVersion.Original, because reading a
                        // deleted row's current version throws DeletedRowInaccessibleException.
                        if (dr.RowState == DataRowState.Deleted)
                        {
                            string str_guid = dr[StringTable.umiMnrVVBZ(15508), DataRowVersion.Original].ToString();
                            decimal deci_in = decimal.Parse(dr[StringTable.umiMnrVVBZ(41862), DataRowVersion.Original].ToString());
                            decimal deci_out = decimal.Parse(dr[StringTable.umiMnrVVBZ(41874), DataRowVersion.Original].ToString());
                            if (transType == CreditType.CREDIT_IN)
                            {
                                appData.CancelDebit(str_guid, deci_in, deci_out);
                            }
                            else
                            {
                                appData.CancelCredit(str_guid, deci_in, deci_out);
                            }
                        }
                        else if (dr.RowState == DataRowState.Added)
                        {
                            string str_guid = dr[StringTable.umiMnrVVBZ(15508)].ToString();
                            decimal deci_in = decimal.Parse(dr[StringTable.umiMnrVVBZ(41862)].ToString());
                            decimal deci_out = decimal.Parse(dr[StringTable.umiMnrVVBZ(41874)].ToString());
                            if (transType == CreditType.CREDIT_IN)
                            {
                                appData.ApplyDebit(str_guid, deci_in, deci_out);
                            }
                            else
                            {
                                appData.ApplyCredit(str_guid, deci_in, deci_out);
                            }
                        }
                        else if (dr.RowState == DataRowState.Modified)
                        {
                            // Modified rows cancel the original key and amounts, then apply the
                            // current ones. If 15508 changed, the amounts move from the old key to
                            // the new one. Example: 10 and 2 on key A changed to 12 and 3 on key B
                            // cancels 10/2 on A and applies 12/3 on B.
                            string str_guid = dr[StringTable.umiMnrVVBZ(15508)].ToString();
                            decimal deci_in = decimal.Parse(dr[StringTable.umiMnrVVBZ(41862)].ToString());
                            decimal deci_out = decimal.Parse(dr[StringTable.umiMnrVVBZ(41874)].ToString());
                            decimal deci_in_org = decimal.Parse(dr[StringTable.umiMnrVVBZ(41862), DataRowVersion.Original].ToString());
                            decimal deci_out_org = decimal.Parse(dr[StringTable.umiMnrVVBZ(41874), DataRowVersion.Original].ToString());
                            string str_guid_org = dr[StringTable.umiMnrVVBZ(15508), DataRowVersion.Original].ToString();
                            if (transType == CreditType.CREDIT_IN)
                            {
                                appData.CancelDebit(str_guid_org, deci_in_org, deci_out_org);
                                appData.ApplyDebit(str_guid, deci_in, deci_out);
                            }
                            else
                            {
                                appData.CancelCredit(str_guid_org, deci_in_org, deci_out_org);
                                appData.ApplyCredit(str_guid, deci_in, deci_out);
                            }
                        }

                        // Second step for the same row: build the count query. Deleted rows query
                        // between the batch's 41220 id, taken from listValues, and the row's
                        // original 15508. Other states build a full item the same way
                        // PostInvoiceRows does.
                        if (dr.RowState == DataRowState.Deleted)
                        {
                            Dictionary<string, string> item = new Dictionary<string, string>(listValues);
                            item[StringTable.umiMnrVVBZ(15508)] = dr[StringTable.umiMnrVVBZ(15508), DataRowVersion.Original].ToString();
                            newDic = appData.QueryCountsBetween(item[StringTable.umiMnrVVBZ(41220)], item[StringTable.umiMnrVVBZ(15508)]);
                        }
                        else
                        {
                            Dictionary<string, string> item = new Dictionary<string, string>(listValues);
                            item[StringTable.umiMnrVVBZ(15508)] = dr[StringTable.umiMnrVVBZ(15508)].ToString();
                            decimal deci_in = decimal.Parse(dr[StringTable.umiMnrVVBZ(41862)].ToString());
                            decimal deci_out = decimal.Parse(dr[StringTable.umiMnrVVBZ(41874)].ToString());
                            item[StringTable.umiMnrVVBZ(41886)] = (deci_in / deci_out).ToString(DatabaseMigrator.BookFile.GetPriceFormat());
                            item[StringTable.umiMnrVVBZ(16660)] = dr[StringTable.umiMnrVVBZ(41862)].ToString();
                            // Added rows are stamped with the current time in DateTimeFormat under
                            // 41646 and counted with QueryCounts.
                            if (dr.RowState == DataRowState.Added)
                            {
                                if (transType == CreditType.CREDIT_IN)
                                {
                                    item[StringTable.umiMnrVVBZ(41818)] = dr[StringTable.umiMnrVVBZ(41874)].ToString();
                                }
                                else
                                {
                                    item[StringTable.umiMnrVVBZ(41806)] = dr[StringTable.umiMnrVVBZ(41874)].ToString();
                                }
                                item[StringTable.umiMnrVVBZ(41646)] = DateTime.Now.ToString(DatabaseMigrator.DateTimeFormat);
                                newDic = appData.QueryCounts(item);
                            }
                            else if (dr.RowState == DataRowState.Modified)
                            {
                                // Modified rows set the unused side to null and query the range
                                // between the original and the current 15508. Unchanged rows below
                                // pass the current 15508 as both ends.
                                if (transType == CreditType.CREDIT_IN)
                                {
                                    item[StringTable.umiMnrVVBZ(41818)] = dr[StringTable.umiMnrVVBZ(41874)].ToString();
                                    item[StringTable.umiMnrVVBZ(41806)] = null;
                                }
                                else
                                {
                                    item[StringTable.umiMnrVVBZ(41818)] = null;
                                    item[StringTable.umiMnrVVBZ(41806)] = dr[StringTable.umiMnrVVBZ(41874)].ToString();
                                }
                                newDic = appData.QueryCountsRange(item, dr[StringTable.umiMnrVVBZ(15508), DataRowVersion.Original].ToString(), dr[StringTable.umiMnrVVBZ(15508)].ToString());
                            }
                            else if (dr.RowState == DataRowState.Unchanged)
                            {
                                if (transType == CreditType.CREDIT_IN)
                                {
                                    item[StringTable.umiMnrVVBZ(41818)] = dr[StringTable.umiMnrVVBZ(41874)].ToString();
                                    item[StringTable.umiMnrVVBZ(41806)] = null;
                                }
                                else
                                {
                                    item[StringTable.umiMnrVVBZ(41818)] = null;
                                    item[StringTable.umiMnrVVBZ(41806)] = dr[StringTable.umiMnrVVBZ(41874)].ToString();
                                }
                                newDic = appData.QueryCountsRange(item, dr[StringTable.umiMnrVVBZ(15508)].ToString(), dr[StringTable.umiMnrVVBZ(15508)].ToString());
                            }
                        }
                        // Each of the four row states a DataRowCollection can hold assigns newDic
                        // before this call, so every row processes its own counts.
                        appData.ProcessResults(newDic);
                    }
                }

                // itemTable is rebuilt from values' 14154 and added through AppendSuffixField and
                // AppendEntryValue, unlike the UpdateRecordField and PersistEntryField calls in
                // PostInvoiceRows.
                string itemTable = string.Concat(StringTable.umiMnrVVBZ(41846), values[StringTable.umiMnrVVBZ(14154)], StringTable.umiMnrVVBZ(16566));
                recordStore.AppendSuffixField(batchGuid, itemTable);
                calculator.AppendEntryValue(batchGuid, itemTable);
                if (dt != null)
                {
                    // Settings are handled per row. Deleted rows drop the setting for their
                    // original key, added rows save one, and modified and unchanged rows update
                    // theirs. dt's row states are only read; AcceptChanges is not called here.
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr.RowState == DataRowState.Deleted)
                        {
                            string str_guid = dr[StringTable.umiMnrVVBZ(15508), DataRowVersion.Original].ToString();
                            appData.DeleteSetting(batchGuid, str_guid);
                        }
                        else if (dr.RowState == DataRowState.Added)
                        {
                            string str_guid = dr[StringTable.umiMnrVVBZ(15508)].ToString();
                            appData.SaveSettings(batchGuid, str_guid, itemTable);
                        }
                        else
                        {
                            string str_guid = dr[StringTable.umiMnrVVBZ(15508)].ToString();
                            appData.UpdateSettings(batchGuid, str_guid, itemTable);
                        }
                    }
                }

                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
            return true;
        }

        /// <summary>
        /// Removes a batch from the three stores in order: the record entry, then the calculator
        /// counts, then the StockBook counts, then the data keyed by the suffix, all in one nested
        /// transaction.
        /// </summary>
        public bool DeleteLedger(string batchGuid)
        {
            using (SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                BalanceCalculator calculator = (BalanceCalculator)DatabaseMigrator.CashBook;
                AppDataService appData = (AppDataService)DatabaseMigrator.StockBook;
                Dictionary<string, int> sourceCounts = recordStore.DeleteEntry(batchGuid);
                DatabaseMigrator.FlowLedger.PublishSummary(sourceCounts);
                Dictionary<string, int> dic = calculator.LoadEntryCounts(batchGuid);
                calculator.PublishCounts(dic);
                Dictionary<string, int> counts = appData.QueryCountsByKey(batchGuid);
                appData.ProcessResults(counts);
                // The keys of the StockBook counts map are passed to ImportNames after those
                // counts are processed.
                appData.ImportNames(new List<string>(counts.Keys));
                // The suffix drops the first seven characters of batchGuid. Example: "ABCDEFG1234"
                // gives "1234". An id shorter than seven characters makes Substring throw
                // ArgumentOutOfRangeException.
                string suffix = batchGuid.Substring(7);
                recordStore.DeleteRecordAndCounters(suffix);
                calculator.RemoveEntry(suffix);
                appData.RemoveKey(suffix);
                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
            return true;
        }

        /// <summary>
        /// Inserts with the same record and balance steps as PostInvoiceRows, but without itemTable
        /// or settings. For each row it records a cache entry and moves the StockBook with Cancel
        /// calls instead of Apply calls.
        /// </summary>
        public bool PostReturnRows(Dictionary<string, string> values, DataTable dt)
        {
            Dictionary<string, string> balanceValues = new Dictionary<string, string>(values);
            Dictionary<string, string> listValues = new Dictionary<string, string>(values);
            listValues.Remove(StringTable.umiMnrVVBZ(41204));
            values.Remove(StringTable.umiMnrVVBZ(41204));

            using (SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                BalanceCalculator calculator = (BalanceCalculator)DatabaseMigrator.CashBook;
                AppDataService appData = (AppDataService)DatabaseMigrator.StockBook;
                Dictionary<string, int> res = recordStore.InsertEntry(values);
                DatabaseMigrator.FlowLedger.PublishSummary(res);

                if (balanceValues.ContainsKey(StringTable.umiMnrVVBZ(14098)))
                {
                    balanceValues[StringTable.umiMnrVVBZ(41246)] = balanceValues[StringTable.umiMnrVVBZ(41682)];
                    balanceValues.Remove(StringTable.umiMnrVVBZ(41682));
                    decimal deci = decimal.Parse(balanceValues[StringTable.umiMnrVVBZ(14098)]);
                    if (deci > decimal.Zero)
                    {
                        balanceValues[StringTable.umiMnrVVBZ(41238)] = deci.ToString(DatabaseMigrator.AmountFormat);
                    }
                    else
                    {
                        balanceValues[StringTable.umiMnrVVBZ(41270)] = Math.Abs(deci).ToString(DatabaseMigrator.AmountFormat);
                    }

                    balanceValues.Remove(StringTable.umiMnrVVBZ(14098));
                    balanceValues.Remove(StringTable.umiMnrVVBZ(14770));
                    balanceValues.Remove(StringTable.umiMnrVVBZ(17846));
                    balanceValues.Remove(StringTable.umiMnrVVBZ(17834));
                    Dictionary<string, int> transVal = calculator.ReadEntries(balanceValues);
                    calculator.PublishCounts(transVal);
                }

                decimal transTotal = decimal.Parse(listValues[StringTable.umiMnrVVBZ(14770)]);
                CreditType transType = CreditType.CREDIT_OUT;
                if (transTotal > decimal.Zero)
                {
                    transType = CreditType.CREDIT_IN;
                }
                ConvertTransType(listValues, transType);

                listValues.Remove(StringTable.umiMnrVVBZ(14770));
                listValues.Remove(StringTable.umiMnrVVBZ(17846));
                listValues.Remove(StringTable.umiMnrVVBZ(17834));
                if (listValues.ContainsKey(StringTable.umiMnrVVBZ(14098)))
                {
                    listValues.Remove(StringTable.umiMnrVVBZ(14098));
                }

                foreach (DataRow dr in dt.Rows)
                {
                    string str_guid = dr[StringTable.umiMnrVVBZ(15508)].ToString();
                    // listValues must hold 41354; a missing key throws KeyNotFoundException on the
                    // first row.
                    string accountGuid = listValues[StringTable.umiMnrVVBZ(41354)];
                    string rate = dr[StringTable.umiMnrVVBZ(16624)].ToString();
                    DatabaseMigrator.FlowLedger.RecordEntry(str_guid, accountGuid, rate);

                    Dictionary<string, string> item = new Dictionary<string, string>(listValues);
                    item[StringTable.umiMnrVVBZ(15508)] = dr[StringTable.umiMnrVVBZ(15508)].ToString();
                    // 41886 comes straight from the row's 16624 text, without the division
                    // PostInvoiceRows uses. 16548 is copied as well.
                    item[StringTable.umiMnrVVBZ(41886)] = dr[StringTable.umiMnrVVBZ(16624)].ToString();
                    item[StringTable.umiMnrVVBZ(16660)] = dr[StringTable.umiMnrVVBZ(16660)].ToString();
                    item[StringTable.umiMnrVVBZ(16548)] = dr[StringTable.umiMnrVVBZ(16548)].ToString();
                    if (transType == CreditType.CREDIT_IN)
                    {
                        item[StringTable.umiMnrVVBZ(41818)] = dr[StringTable.umiMnrVVBZ(16652)].ToString();
                    }
                    else
                    {
                        item[StringTable.umiMnrVVBZ(41806)] = dr[StringTable.umiMnrVVBZ(16652)].ToString();
                    }
                    Dictionary<string, int> newDic = appData.QueryCounts(item);
                    appData.ProcessResults(newDic);

                    string row_guid = dr[StringTable.umiMnrVVBZ(15508)].ToString();
                    decimal deci_in = decimal.Parse(dr[StringTable.umiMnrVVBZ(16660)].ToString());
                    decimal deci_out = decimal.Parse(dr[StringTable.umiMnrVVBZ(16652)].ToString());
                    // CREDIT_IN cancels a credit and CREDIT_OUT cancels a debit, with 16660 and
                    // 16652 as the two amounts.
                    if (transType == CreditType.CREDIT_IN)
                    {
                        appData.CancelCredit(row_guid, deci_in, deci_out);
                    }
                    else
                    {
                        appData.CancelDebit(row_guid, deci_in, deci_out);
                    }
                }

                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
            return true;
        }

        /// <summary>
        /// creditType is compared with the direction recomputed from 14770, called transType.
        /// Original values go through PostCredit or PostDebit, chosen by creditType; current values
        /// go through CancelCredit or CancelDebit, chosen by transType. The branches below follow
        /// that rule for each row state.
        /// </summary>
        public bool PostCreditChanges(Dictionary<string, string> values, DataTable dt, CreditType creditType)
        {
            Dictionary<string, string> balanceValues = new Dictionary<string, string>(values);
            Dictionary<string, string> listValues = new Dictionary<string, string>(values);
            listValues.Remove(StringTable.umiMnrVVBZ(41204));
            values.Remove(StringTable.umiMnrVVBZ(41204));

            using (SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                BalanceCalculator calculator = (BalanceCalculator)DatabaseMigrator.CashBook;
                AppDataService appData = (AppDataService)DatabaseMigrator.StockBook;
                Dictionary<string, int> res = recordStore.UpdateEntry(values);
                DatabaseMigrator.FlowLedger.PublishSummary(res);

                Dictionary<string, int> dic = new Dictionary<string, int>();
                if (balanceValues.ContainsKey(StringTable.umiMnrVVBZ(14098)))
                {
                    balanceValues[StringTable.umiMnrVVBZ(41246)] = balanceValues[StringTable.umiMnrVVBZ(41682)];
                    balanceValues.Remove(StringTable.umiMnrVVBZ(41682));
                    decimal deci = decimal.Parse(balanceValues[StringTable.umiMnrVVBZ(14098)]);
                    if (deci > decimal.Zero)
                    {
                        balanceValues[StringTable.umiMnrVVBZ(41238)] = deci.ToString(DatabaseMigrator.AmountFormat);
                        balanceValues[StringTable.umiMnrVVBZ(41270)] = null;
                    }
                    else
                    {
                        balanceValues[StringTable.umiMnrVVBZ(41238)] = null;
                        balanceValues[StringTable.umiMnrVVBZ(41270)] = Math.Abs(deci).ToString(DatabaseMigrator.AmountFormat);
                    }

                    balanceValues.Remove(StringTable.umiMnrVVBZ(14098));
                    balanceValues.Remove(StringTable.umiMnrVVBZ(14770));
                    balanceValues.Remove(StringTable.umiMnrVVBZ(17846));
                    balanceValues.Remove(StringTable.umiMnrVVBZ(17834));
                    dic = calculator.ReadEntriesFromMap(balanceValues);
                }
                else
                {
                    string str_guid = balanceValues[StringTable.umiMnrVVBZ(41220)];
                    dic = calculator.LoadEntryCounts(str_guid);
                }

                calculator.PublishCounts(dic);

                if (dt != null)
                {
                    decimal transTotal = decimal.Parse(listValues[StringTable.umiMnrVVBZ(14770)]);
                    CreditType transType = CreditType.CREDIT_OUT;
                    if (transTotal > decimal.Zero)
                    {
                        transType = CreditType.CREDIT_IN;
                    }
                    ConvertTransType(listValues, transType);

                    listValues.Remove(StringTable.umiMnrVVBZ(14770));
                    listValues.Remove(StringTable.umiMnrVVBZ(17846));
                    listValues.Remove(StringTable.umiMnrVVBZ(17834));
                    if (listValues.ContainsKey(StringTable.umiMnrVVBZ(14098)))
                    {
                        listValues.Remove(StringTable.umiMnrVVBZ(14098));
                    }
                    Dictionary<string, int> newDic = new Dictionary<string, int>();

                    foreach (DataRow dr in dt.Rows)
                    {
                        // Non-deleted rows get a cache entry first. Deleted rows are skipped here,
                        // since their current values can't be read.
                        if (dr.RowState != DataRowState.Deleted)
                        {
                            string entry_guid = dr[StringTable.umiMnrVVBZ(15508)].ToString();
                            string accountGuid = listValues[StringTable.umiMnrVVBZ(41354)];
                            string rate = dr[StringTable.umiMnrVVBZ(16624)].ToString();
                            DatabaseMigrator.FlowLedger.RecordEntry(entry_guid, accountGuid, rate);
                        }

                        if (dr.RowState == DataRowState.Deleted)
                        {
                            // Deleted rows send their original amounts through the Post call for
                            // creditType.
                            string str_guid = dr[StringTable.umiMnrVVBZ(15508), DataRowVersion.Original].ToString();
                            decimal deci_in = decimal.Parse(dr[StringTable.umiMnrVVBZ(16660), DataRowVersion.Original].ToString());
                            decimal deci_out = decimal.Parse(dr[StringTable.umiMnrVVBZ(16652), DataRowVersion.Original].ToString());
                            if (creditType == CreditType.CREDIT_IN)
                            {
                                appData.PostCredit(str_guid, deci_in, deci_out);
                            }
                            else
                            {
                                appData.PostDebit(str_guid, deci_in, deci_out);
                            }
                        }
                        else if (dr.RowState == DataRowState.Added)
                        {
                            // Added rows send their current amounts through the Cancel call for
                            // transType.
                            string str_guid = dr[StringTable.umiMnrVVBZ(15508)].ToString();
                            decimal deci_in = decimal.Parse(dr[StringTable.umiMnrVVBZ(16660)].ToString());
                            decimal deci_out = decimal.Parse(dr[StringTable.umiMnrVVBZ(16652)].ToString());
                            if (transType == CreditType.CREDIT_IN)
                            {
                                appData.CancelCredit(str_guid, deci_in, deci_out);
                            }
                            else
                            {
                                appData.CancelDebit(str_guid, deci_in, deci_out);
                            }
                        }
                        else if (dr.RowState == DataRowState.Unchanged)
                        {
                            // Unchanged rows matter only when the direction flipped; then the same
                            // values go through the old type's Post call and the new type's Cancel
                            // call. Example: creditType CREDIT_IN with a 14770 of -40, so
                            // transType is CREDIT_OUT, gives PostCredit then CancelDebit.
                            if (transType != creditType)
                            {
                                string str_guid = dr[StringTable.umiMnrVVBZ(15508)].ToString();
                                decimal deci_in = decimal.Parse(dr[StringTable.umiMnrVVBZ(16660)].ToString());
                                decimal deci_out = decimal.Parse(dr[StringTable.umiMnrVVBZ(16652)].ToString());
                                if (creditType == CreditType.CREDIT_IN)
                                {
                                    appData.PostCredit(str_guid, deci_in, deci_out);
                                    appData.CancelDebit(str_guid, deci_in, deci_out);
                                }
                                else
                                {
                                    appData.PostDebit(str_guid, deci_in, deci_out);
                                    appData.CancelCredit(str_guid, deci_in, deci_out);
                                }
                            }
                        }
                        else
                        {
                            // This branch catches the remaining state, Modified. The original key
                            // and amounts go through creditType's Post call and the current ones
                            // through transType's Cancel call. The branches below spell out the
                            // four combinations.
                            string str_guid = dr[StringTable.umiMnrVVBZ(15508)].ToString();
                            decimal deci_in = decimal.Parse(dr[StringTable.umiMnrVVBZ(16660)].ToString());
                            decimal deci_out = decimal.Parse(dr[StringTable.umiMnrVVBZ(16652)].ToString());
                            decimal deci_in_org = decimal.Parse(dr[StringTable.umiMnrVVBZ(16660), DataRowVersion.Original].ToString());
                            decimal deci_out_org = decimal.Parse(dr[StringTable.umiMnrVVBZ(16652), DataRowVersion.Original].ToString());
                            string str_guid_org = dr[StringTable.umiMnrVVBZ(15508), DataRowVersion.Original].ToString();

                            if (transType != creditType)
                            {
                                if (creditType == CreditType.CREDIT_IN)
                                {
                                    appData.PostCredit(str_guid_org, deci_in_org, deci_out_org);
                                    appData.CancelDebit(str_guid, deci_in, deci_out);
                                }
                                else
                                {
                                    appData.PostDebit(str_guid_org, deci_in_org, deci_out_org);
                                    appData.CancelCredit(str_guid, deci_in, deci_out);
                                }
                            }
                            else if (creditType == CreditType.CREDIT_IN)
                            {
                                appData.PostCredit(str_guid_org, deci_in_org, deci_out_org);
                                appData.CancelCredit(str_guid, deci_in, deci_out);
                            }
                            else
                            {
                                appData.PostDebit(str_guid_org, deci_in_org, deci_out_org);
                                appData.CancelDebit(str_guid, deci_in, deci_out);
                            }
                        }

                        // Count queries mirror PostJournalChanges, but take amounts from 16660 and
                        // 16652 and the price from 16624 instead of dividing.
                        if (dr.RowState == DataRowState.Deleted)
                        {
                            Dictionary<string, string> item = new Dictionary<string, string>(listValues);
                            item[StringTable.umiMnrVVBZ(15508)] = dr[StringTable.umiMnrVVBZ(15508), DataRowVersion.Original].ToString();
                            newDic = appData.QueryCountsBetween(item[StringTable.umiMnrVVBZ(41220)], item[StringTable.umiMnrVVBZ(15508)]);
                        }
                        else
                        {
                            Dictionary<string, string> item = new Dictionary<string, string>(listValues);
                            item[StringTable.umiMnrVVBZ(15508)] = dr[StringTable.umiMnrVVBZ(15508)].ToString();
                            item[StringTable.umiMnrVVBZ(41886)] = dr[StringTable.umiMnrVVBZ(16624)].ToString();
                            item[StringTable.umiMnrVVBZ(16660)] = dr[StringTable.umiMnrVVBZ(16660)].ToString();
                            item[StringTable.umiMnrVVBZ(16548)] = dr[StringTable.umiMnrVVBZ(16548)].ToString();
                            if (dr.RowState == DataRowState.Added)
                            {
                                if (transType == CreditType.CREDIT_IN)
                                {
                                    item[StringTable.umiMnrVVBZ(41818)] = dr[StringTable.umiMnrVVBZ(16652)].ToString();
                                }
                                else
                                {
                                    item[StringTable.umiMnrVVBZ(41806)] = dr[StringTable.umiMnrVVBZ(16652)].ToString();
                                }
                                item[StringTable.umiMnrVVBZ(41646)] = DateTime.Now.ToString(DatabaseMigrator.DateTimeFormat);
                                newDic = appData.QueryCounts(item);
                            }
                            else if (dr.RowState == DataRowState.Modified)
                            {
                                if (transType == CreditType.CREDIT_IN)
                                {
                                    item[StringTable.umiMnrVVBZ(41818)] = dr[StringTable.umiMnrVVBZ(16652)].ToString();
                                    item[StringTable.umiMnrVVBZ(41806)] = null;
                                }
                                else
                                {
                                    item[StringTable.umiMnrVVBZ(41818)] = null;
                                    item[StringTable.umiMnrVVBZ(41806)] = dr[StringTable.umiMnrVVBZ(16652)].ToString();
                                }
                                newDic = appData.QueryCountsRange(item, dr[StringTable.umiMnrVVBZ(15508), DataRowVersion.Original].ToString(), dr[StringTable.umiMnrVVBZ(15508)].ToString());
                            }
                            else if (dr.RowState == DataRowState.Unchanged)
                            {
                                if (transType == CreditType.CREDIT_IN)
                                {
                                    item[StringTable.umiMnrVVBZ(41818)] = dr[StringTable.umiMnrVVBZ(16652)].ToString();
                                    item[StringTable.umiMnrVVBZ(41806)] = null;
                                }
                                else
                                {
                                    item[StringTable.umiMnrVVBZ(41818)] = null;
                                    item[StringTable.umiMnrVVBZ(41806)] = dr[StringTable.umiMnrVVBZ(16652)].ToString();
                                }
                                newDic = appData.QueryCountsRange(item, dr[StringTable.umiMnrVVBZ(15508)].ToString(), dr[StringTable.umiMnrVVBZ(15508)].ToString());
                            }
                        }
                        // As in PostJournalChanges, every row state assigns newDic before it is
                        // processed.
                        appData.ProcessResults(newDic);
                    }
                }

                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
            return true;
        }

        /// <summary>
        /// 子过程：改钱的类型
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="transType"></param>
        internal static void ConvertTransType(Dictionary<string, string> pt, CreditType transType)
        {
            // Sets 41794 in place to the 176 or 9218 text, based on the 17846 value. For CREDIT_IN
            // only 41894 yields 176; for CREDIT_OUT either 41894 or 41904 does; any other value
            // yields 9218. pt must contain 17846, or the indexer throws KeyNotFoundException.
            if (CreditType.CREDIT_IN == transType)
            {
                if (pt[StringTable.umiMnrVVBZ(17846)] == StringTable.umiMnrVVBZ(41894))
                {
                    pt[StringTable.umiMnrVVBZ(41794)] = StringTable.umiMnrVVBZ(176);
                }
                else
                {
                    pt[StringTable.umiMnrVVBZ(41794)] = StringTable.umiMnrVVBZ(9218);
                }
            }
            else
            {
                if (pt[StringTable.umiMnrVVBZ(17846)] == StringTable.umiMnrVVBZ(41894)
                    || pt[StringTable.umiMnrVVBZ(17846)] == StringTable.umiMnrVVBZ(41904))
                {
                    pt[StringTable.umiMnrVVBZ(41794)] = StringTable.umiMnrVVBZ(176);
                }
                else
                {
                    pt[StringTable.umiMnrVVBZ(41794)] = StringTable.umiMnrVVBZ(9218);
                }
            }
        }

        /// <summary>
        /// Same three-store removal as DeleteLedger without the suffix-keyed cleanup, so data keyed
        /// by the suffix of batchGuid remains.
        /// </summary>
        public bool ResetLedger(string batchGuid)
        {
            using (SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                BalanceCalculator calculator = (BalanceCalculator)DatabaseMigrator.CashBook;
                AppDataService appData = (AppDataService)DatabaseMigrator.StockBook;
                Dictionary<string, int> sourceCounts = recordStore.DeleteEntry(batchGuid);
                DatabaseMigrator.FlowLedger.PublishSummary(sourceCounts);
                Dictionary<string, int> dic = calculator.LoadEntryCounts(batchGuid);
                calculator.PublishCounts(dic);
                Dictionary<string, int> counts = appData.QueryCountsByKey(batchGuid);
                appData.ProcessResults(counts);
                appData.ImportNames(new List<string>(counts.Keys));
                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
            return true;
        }

        /// <summary>
        /// Overwrites 41646 with the current time in DateTimeFormat and 41682 with the 22884 text
        /// in the caller's dictionary, then inserts and publishes without a transaction.
        /// </summary>
        public bool StampRecord(Dictionary<string, string> values)
        {
            values[StringTable.umiMnrVVBZ(41646)] = DateTime.Now.ToString(DatabaseMigrator.DateTimeFormat);
            values[StringTable.umiMnrVVBZ(41682)] = StringTable.umiMnrVVBZ(22884);
            Dictionary<string, int> res = recordStore.InsertEntry(values);
            DatabaseMigrator.FlowLedger.PublishSummary(res);
            return true;
        }

        /// <summary>
        /// Updates values and publishes the counts, the same steps as ComputeBalances and
        /// PostCredits.
        /// </summary>
        public bool ComputeTotals(Dictionary<string, string> values)
        {
            Dictionary<string, int> res = recordStore.UpdateEntry(values);
            DatabaseMigrator.FlowLedger.PublishSummary(res);
            return true;
        }

        /// <summary>
        /// Deletes the entry named by name through DeleteEntry and publishes the counts, the same
        /// steps as LoadLedgerTotals.
        /// </summary>
        public bool LoadAccountTotals(string name)
        {
            Dictionary<string, int> res = recordStore.DeleteEntry(name);
            DatabaseMigrator.FlowLedger.PublishSummary(res);
            return true;
        }

        /// <summary>
        /// Differs from StampRecord only in writing the 41914 text to 41682.
        /// </summary>
        public bool StampRecordAsClosed(Dictionary<string, string> values)
        {
            values[StringTable.umiMnrVVBZ(41646)] = DateTime.Now.ToString(DatabaseMigrator.DateTimeFormat);
            values[StringTable.umiMnrVVBZ(41682)] = StringTable.umiMnrVVBZ(41914);
            Dictionary<string, int> res = recordStore.InsertEntry(values);
            DatabaseMigrator.FlowLedger.PublishSummary(res);
            return true;
        }

        /// <summary>
        /// Same two steps as ComputeTotals.
        /// </summary>
        public bool ComputeBalances(Dictionary<string, string> values)
        {
            Dictionary<string, int> res = recordStore.UpdateEntry(values);
            DatabaseMigrator.FlowLedger.PublishSummary(res);
            return true;
        }

        /// <summary>
        /// Same two steps as LoadAccountTotals.
        /// </summary>
        public bool LoadLedgerTotals(string name)
        {
            Dictionary<string, int> res = recordStore.DeleteEntry(name);
            DatabaseMigrator.FlowLedger.PublishSummary(res);
            return true;
        }

        /// <summary>
        /// Releases in the order loader, filler, record store, cache, and nulls each right after
        /// its call. After this, every method that uses them throws NullReferenceException until
        /// Initialize runs again.
        /// </summary>
        public void ReleaseResources()
        {
            reportLoader.ClearData();
            reportLoader = null;
            reportFiller.ReleaseConnection();
            reportFiller = null;
            recordStore.ReloadCache();
            recordStore = null;
            valueCache.ReleaseCache();
            valueCache = null;
        }

        /// <summary>
        /// True or false as recordStore.HasDateInRange reports for name between start and end.
        /// </summary>
        public bool HasEntriesInRange(string name, DateTime start, DateTime end)
        {
            return recordStore.HasDateInRange(name, start, end);
        }

        /// <summary>
        /// debit and credit pass through by ref to SummarizeDateRange, and keys is that call's out
        /// list. The returned string is its result.
        /// </summary>
        public string GetPeriodSummary(string name, DateTime start, DateTime end, ref decimal debit, ref decimal credit, out List<string> keys)
        {
            return recordStore.SummarizeDateRange(name, start, end, ref debit, ref credit, out keys);
        }

        /// <summary>
        /// Returns the row the record store finds for name at date.
        /// </summary>
        public DataRow GetRowForDate(string name, DateTime date)
        {
            return recordStore.FindRowByDate(name, date);
        }

        /// <summary>
        /// Reads the setting row and builds the setting map before opening the transaction. Inside
        /// it, the site category is updated first. Then dated records are saved from source into
        /// key, key's table is refreshed from the returned index, and only key is reported to
        /// SetSettingsNames.
        /// </summary>
        public void BuildLedgerReport(string source, string key, DateTime date, string note)
        {
            StoreHub storeHub = (StoreHub)DatabaseMigrator.Stores;
            DataRow settingRow = storeHub.GetSettingRow(key);
            Dictionary<string, string> setting = new Dictionary<string, string>();
            setting[StringTable.umiMnrVVBZ(12384)] = key;
            setting[StringTable.umiMnrVVBZ(16532)] = settingRow[StringTable.umiMnrVVBZ(16532)].ToString();
            // 41926 gets date here, while ImportRecords fills it with the last date found in
            // source.
            setting[StringTable.umiMnrVVBZ(41926)] = date.ToString(DatabaseMigrator.DateFormat);
            using (SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                storeHub.UpdateSiteCategory(setting);
                int index = recordStore.SaveDatedRecords(source, key, date, note);
                recordStore.RefreshTableRows(key, index);
                List<string> names = new List<string>();
                names.Add(key);
                storeHub.SetSettingsNames(names);
                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
        }

        /// <summary>
        /// The date is known only after FindLastIndexBeforeDate, so UpdateSiteCategory runs last
        /// here instead of first as in BuildLedgerReport.
        /// </summary>
        public void ImportRecords(string key, string source)
        {
            StoreHub storeHub = (StoreHub)DatabaseMigrator.Stores;
            DataRow settingRow = storeHub.GetSettingRow(key);
            Dictionary<string, string> setting = new Dictionary<string, string>();
            setting[StringTable.umiMnrVVBZ(12384)] = key;
            setting[StringTable.umiMnrVVBZ(16532)] = settingRow[StringTable.umiMnrVVBZ(16532)].ToString();
            using (SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                DateTime lastDate;
                int index = recordStore.FindLastIndexBeforeDate(source, out lastDate);
                recordStore.RefreshTableRows(key, index);
                List<string> names = new List<string>();
                names.Add(key);
                storeHub.SetSettingsNames(names);
                setting[StringTable.umiMnrVVBZ(41926)] = lastDate.ToString(DatabaseMigrator.DateFormat);
                storeHub.UpdateSiteCategory(setting);
                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
        }

        /// <summary>
        /// debit and credit pass through by ref to BuildDateRangeKey, and its string result and
        /// keys are returned unchanged.
        /// </summary>
        public string GetCashSummary(string name, ref decimal debit, ref decimal credit, out List<string> keys)
        {
            return recordStore.BuildDateRangeKey(name, ref debit, ref credit, out keys);
        }

        /// <summary>
        /// True while the unit's flow list is loaded.
        /// </summary>
        public bool ValidateEntry(string name)
        {
            return GetBindingSource(name).DataSource != null;
        }
        /// <summary>
        /// Binding sources here come from the report filler, not from the record store as in
        /// GetBindingSource.
        /// </summary>
        public BindingSource GetAccountBindingSource(string name)
        {
            return reportFiller.GetBindingSource(name);
        }

        /// <summary>
        /// Marks name through reportFiller.MarkDirty; no other work is done here.
        /// </summary>
        public void RemoveBinding(string name)
        {
            reportFiller.MarkDirty(name);
        }

        /// <summary>
        /// Hands the range, the names, the detail flag and the progress bar to the report loader.
        /// </summary>
        public void ProcessBatch(DateTime start, DateTime end, List<string> names, bool detailed, ProgressBar progress)
        {
            reportLoader.LoadReport(start, end, names, detailed, progress);
        }

        /// <summary>
        /// Returns the loader's filtered binding source for name.
        /// </summary>
        public BindingSource GetCashBindingSource(string name)
        {
            return reportLoader.FilterBindingSource(name);
        }

        /// <summary>
        /// Builds through the loader's monthly table builder, reporting on progress.
        /// </summary>
        public DataTable GetBankTable(ProgressBar progress)
        {
            return reportLoader.BuildMonthlyTable(progress);
        }

        /// <summary>
        /// Builds through the loader's quarterly table builder.
        /// </summary>
        public DataTable GetSalesTable(ProgressBar progress)
        {
            return reportLoader.BuildQuarterlyTable(progress);
        }

        /// <summary>
        /// Builds through the loader's yearly table builder.
        /// </summary>
        public DataTable GetCostTable(ProgressBar progress)
        {
            return reportLoader.BuildYearlyTable(progress);
        }

        /// <summary>
        /// Returns recordStore.RemoveRecord's result for name.
        /// </summary>
        public bool HasAccount(string name)
        {
            return recordStore.RemoveRecord(name);
        }

        /// <summary>
        /// Returns recordStore.ReorderRecord's result for name.
        /// </summary>
        public bool HasCashAccount(string name)
        {
            return recordStore.ReorderRecord(name);
        }
    }
}
