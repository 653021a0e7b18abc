/*
 * Keeps two in-memory pairs of amount and quantity per id, one settled and one pending, and
 * mirrors each pair into the id's page row as amount per unit. LoadBalances builds both
 * dictionaries from the ids in the page table. LoadEntry reads each id's four figures from
 * StockBook and writes both cells. Each deposit, withdraw or release method changes one dictionary
 * through an add or subtract helper, rewrites that dictionary's cell through FormatRatio, then
 * calls ClearPageEntry. Settle drops an id's in-memory changes by reloading it. Reset clears and
 * nulls both dictionaries, so LoadBalances must run again before any other member is used.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;

namespace Ledger
{
    internal partial class BalanceBook
    {
        /// <summary>
        /// Settled pair per id: Key is the amount and Value is the quantity. Withdraw, Release and
        /// Deposit change it, and they write its ratio into the same row cell.
        /// </summary>
        private Dictionary<string, KeyValuePair<decimal, decimal>> balances;
        /// <summary>
        /// Pending pair per id, shaped like balances. The pending variants, RecordDeposit and
        /// WithdrawChecked change it, and they write its ratio into the same row cell.
        /// </summary>
        private Dictionary<string, KeyValuePair<decimal, decimal>> pendingBalances;

        /// <summary>
        /// Replaces both dictionaries with empty ones before the loop, because LoadEntry writes
        /// into them. Any earlier entries are discarded, not merged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadBalances()
        {
            balances = new Dictionary<string, KeyValuePair<decimal, decimal>>();
            pendingBalances = new Dictionary<string, KeyValuePair<decimal, decimal>>();

            DataTable table = (DataTable)DatabaseUpdater.DatabaseMigrator.Stores.GetPageTable();

            for (int i = 0; i < table.Rows.Count; i++)
            {
                string id = table.Rows[i][Resources.StringTable.umiMnrVVBZ(12384)].ToString();
                LoadEntry(id);
            }

            // Runs once, after every row's cells have been rewritten, not once per row.
            DatabaseUpdater.DatabaseMigrator.Stores.ReloadPageStore();
        }

        /// <summary>
        /// Reloads the ids in list order; a repeated id is simply reloaded again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SettleAll(List<string> ids)
        {
            foreach (string id in ids)
            {
                Settle(id);
            }
        }

        /// <summary>
        /// No bounds check, so the settled pair can go negative. For example, 100 and 4 less 30 and
        /// 1 leaves 70 and 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Withdraw(string id, decimal amount, decimal quantity)
        {
            SubtractAmounts(id, amount, quantity, balances);
            ((DataRow)DatabaseUpdater.DatabaseMigrator.Stores.GetPageRow(id))[Resources.StringTable.umiMnrVVBZ(61412)] = FormatRatio(id, balances);
            DatabaseUpdater.DatabaseMigrator.Stores.ClearPageEntry(id);
        }

        /// <summary>
        /// Same as Withdraw but on the pending pair and its cell, again without a bounds check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WithdrawPending(string id, decimal amount, decimal quantity)
        {
            SubtractAmounts(id, amount, quantity, pendingBalances);
            ((DataRow)DatabaseUpdater.DatabaseMigrator.Stores.GetPageRow(id))[Resources.StringTable.umiMnrVVBZ(48862)] = FormatRatio(id, pendingBalances);
            DatabaseUpdater.DatabaseMigrator.Stores.ClearPageEntry(id);
        }

        /// <summary>
        /// Indexing throws KeyNotFoundException for an unknown id before either check. If the
        /// amount or the quantity exceeds the pending figure, it returns with nothing changed and
        /// the row untouched. Equal values are allowed, so the quantity can reach zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WithdrawChecked(string id, decimal amount, decimal quantity)
        {
            KeyValuePair<decimal, decimal> current = pendingBalances[id];

            if (amount > current.Key)
            {
                return;
            }

            if (quantity > current.Value)
            {
                return;
            }

            SubtractAmounts(id, amount, quantity, pendingBalances);
            ((DataRow)DatabaseUpdater.DatabaseMigrator.Stores.GetPageRow(id))[Resources.StringTable.umiMnrVVBZ(48862)] = FormatRatio(id, pendingBalances);
            DatabaseUpdater.DatabaseMigrator.Stores.ClearPageEntry(id);
        }

        /// <summary>
        /// KeyValuePair is immutable, so a new pair is built and stored back. The id must already
        /// be present.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SubtractAmounts(string id, decimal amount, decimal quantity, Dictionary<string, KeyValuePair<decimal, decimal>> target)
        {
            var y = target[id];
            var z = new KeyValuePair<decimal, decimal>(y.Key - amount, y.Value - quantity);
            target[id] = z;
        }

        /// <summary>
        /// Produces the same arithmetic and row update as Withdraw, through ReduceAmounts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Release(string id, decimal amount, decimal quantity)
        {
            ReduceAmounts(id, amount, quantity, balances);
            ((DataRow)DatabaseUpdater.DatabaseMigrator.Stores.GetPageRow(id))[Resources.StringTable.umiMnrVVBZ(61412)] = FormatRatio(id, balances);
            DatabaseUpdater.DatabaseMigrator.Stores.ClearPageEntry(id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReleasePending(string id, decimal amount, decimal quantity)
        {
            ReduceAmounts(id, amount, quantity, pendingBalances);
            ((DataRow)DatabaseUpdater.DatabaseMigrator.Stores.GetPageRow(id))[Resources.StringTable.umiMnrVVBZ(48862)] = FormatRatio(id, pendingBalances);
            DatabaseUpdater.DatabaseMigrator.Stores.ClearPageEntry(id);
        }

        /// <summary>
        /// Computes the same result as SubtractAmounts: both parts of the stored pair are reduced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReduceAmounts(string id, decimal amount, decimal quantity, Dictionary<string, KeyValuePair<decimal, decimal>> target)
        {
            var y = target[id];
            var z = new KeyValuePair<decimal, decimal>(y.Key - amount, y.Value - quantity);
            target[id] = z;
        }

        /// <summary>
        /// Adds to the settled pair and refreshes its cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Deposit(string id, decimal amount, decimal quantity)
        {
            AddAmounts(id, amount, quantity, balances);
            ((DataRow)DatabaseUpdater.DatabaseMigrator.Stores.GetPageRow(id))[Resources.StringTable.umiMnrVVBZ(61412)] = FormatRatio(id, balances);
            DatabaseUpdater.DatabaseMigrator.Stores.ClearPageEntry(id);
        }

        /// <summary>
        /// Has the same effect as DepositPending: it adds to the pending pair and its cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RecordDeposit(string id, decimal amount, decimal quantity)
        {
            AddAmounts(id, amount, quantity, pendingBalances);
            ((DataRow)DatabaseUpdater.DatabaseMigrator.Stores.GetPageRow(id))[Resources.StringTable.umiMnrVVBZ(48862)] = FormatRatio(id, pendingBalances);
            DatabaseUpdater.DatabaseMigrator.Stores.ClearPageEntry(id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DepositPending(string id, decimal amount, decimal quantity)
        {
            AddAmounts(id, amount, quantity, pendingBalances);
            ((DataRow)DatabaseUpdater.DatabaseMigrator.Stores.GetPageRow(id))[Resources.StringTable.umiMnrVVBZ(48862)] = FormatRatio(id, pendingBalances);
            DatabaseUpdater.DatabaseMigrator.Stores.ClearPageEntry(id);
        }

        /// <summary>
        /// Decimal addition throws OverflowException instead of wrapping; the id must already be
        /// present.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddAmounts(string id, decimal amount, decimal quantity, Dictionary<string, KeyValuePair<decimal, decimal>> target)
        {
            var y = target[id];
            var z = new KeyValuePair<decimal, decimal>(y.Key + amount, y.Value + quantity);
            target[id] = z;
        }

        /// <summary>
        /// Returns the fixed StringTable text when the quantity is zero, which avoids a
        /// DivideByZeroException. A negative quantity still divides.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string FormatRatio(string id, Dictionary<string, KeyValuePair<decimal, decimal>> source)
        {
            decimal amount = source[id].Key;
            decimal quantity = source[id].Value;

            if (quantity == 0.0M)
            {
                return Resources.StringTable.umiMnrVVBZ(49624);
            }

            // The cell shows amount per unit, formatted with the format string from BookFile;
            // for example an amount of 150 over a quantity of 4 shows 37.5.
            return (amount / quantity).ToString(DatabaseUpdater.DatabaseMigrator.BookFile.GetPriceFormat());
        }

        /// <summary>
        /// Discards the in-memory adjustments for the id by re-reading it from StockBook. Unlike
        /// LoadBalances, it then clears the page entry for that id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Settle(string id)
        {
            LoadEntry(id);
            DatabaseUpdater.DatabaseMigrator.Stores.ClearPageEntry(id);
        }

        /// <summary>
        /// All four figures start at zero and are passed by ref, pending pair first. If
        /// TryGetAmounts leaves them untouched, both pairs are zero and both cells show the
        /// zero-quantity text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadEntry(string id)
        {
            decimal pendingAmount = 0.0M;
            decimal pendingQuantity = 0.0M;
            decimal amount = 0.0M;
            decimal quantity = 0.0M;

            DatabaseUpdater.DatabaseMigrator.StockBook.TryGetAmounts(id, ref pendingAmount, ref pendingQuantity, ref amount, ref quantity);
            KeyValuePair<decimal, decimal> pendingEntry = new KeyValuePair<decimal, decimal>(pendingAmount, pendingQuantity);
            // Indexer assignment adds or replaces an entry. This is the only path that creates an
            // id's entry; the helpers require the id to exist.
            pendingBalances[id] = pendingEntry;

            KeyValuePair<decimal, decimal> entry = new KeyValuePair<decimal, decimal>(amount, quantity);
            balances[id] = entry;

            DataRow row = (DataRow)DatabaseUpdater.DatabaseMigrator.Stores.GetPageRow(id);
            row[Resources.StringTable.umiMnrVVBZ(48862)] = FormatRatio(id, pendingBalances);
            row[Resources.StringTable.umiMnrVVBZ(61412)] = FormatRatio(id, balances);
        }

        /// <summary>
        /// Clears before dropping the references. A second Reset without LoadBalances in between
        /// throws NullReferenceException, because Clear is then called on null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            ClearDictionary(pendingBalances);
            pendingBalances = null;
            ClearDictionary(balances);
            balances = null;
        }

        /// <summary>
        /// Runs the static InitializeDefaults before InitializeInstance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BalanceBook()
        {
            InitializeDefaults();
            InitializeInstance(this);
        }

        /// <summary>
        /// Takes an object and casts it, so any other type throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearDictionary(object e)
        {
            ((Dictionary<string, KeyValuePair<decimal, decimal>>)e).Clear();
        }

        /// <summary>
        /// Only forwards to Initializer.Initialize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeDefaults()
        {
            App.Startup.Initializer.Initialize();
        }
    }
}
