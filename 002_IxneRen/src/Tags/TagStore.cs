using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using DatabaseUpdater;
using Resources;

namespace Tags
{
    /// <summary>
    /// The cash accounts of the book: one row per account (key, name, category, balance). Each
    /// balance is the running balance of the account's entries in the balance calculator.
    /// </summary>
    class TagStore : Sqlite.TableStore.SqliteTableStore
    {
        public const string TableName = "tags";

        /// <summary>
        /// The draft account: key, name and category of the account that the draft setting adds.
        /// </summary>
        public static string DefaultTag = "draft";

        /// <summary>
        /// The key of the cash book's total row, which no account has.
        /// </summary>
        public static string TotalRowKey { get { return "total"; } }

        public void LoadFromDatabase(SQLiteConnection connection, DataSet dataSet)
        {
            LoadTable(connection, dataSet, TableName, "select * from " + TableName);
        }

        /// <summary>
        /// Writes the current balance of each named account into its row.
        /// </summary>
        public void RecalculateTotals(List<string> names)
        {
            Accounting.BalanceCalculator calculator = (Accounting.BalanceCalculator)DatabaseMigrator.CashBook;
            foreach (string name in names)
            {
                decimal balance = calculator.GetBalanceAsOf(name, DateTime.MaxValue);
                RowsByKey[name][StringTable.Get(49612)] = balance.ToString(DatabaseMigrator.AmountFormat);
            }
            Table.AcceptChanges();
        }

        public List<string> GetNames()
        {
            List<string> names = new List<string>();
            foreach (DataRow row in Table.Rows)
                names.Add(row[StringTable.Get(16532)].ToString());
            return names;
        }

        /// <summary>
        /// Key to name of every account, for lists that show names and select keys.
        /// </summary>
        public Dictionary<string, string> GetTagList()
        {
            Dictionary<string, string> tags = new Dictionary<string, string>();
            foreach (DataRow row in Table.Rows)
                tags[row[StringTable.Get(12384)].ToString()] = row[StringTable.Get(16532)].ToString();
            return tags;
        }

        /// <summary>
        /// The key of the account with this name, or null.
        /// </summary>
        public string GetText(string name)
        {
            foreach (DataRow row in Table.Rows)
            {
                if (row[StringTable.Get(16532)].ToString() == name)
                    return row[StringTable.Get(12384)].ToString();
            }
            return null;
        }

        /// <summary>
        /// Adds the draft account.
        /// </summary>
        public void ResetToDefault()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            values[StringTable.Get(12384)] = DefaultTag;
            values[StringTable.Get(16532)] = DefaultTag;
            values[StringTable.Get(49648)] = DefaultTag;
            values[StringTable.Get(49612)] = decimal.Zero.ToString(DatabaseMigrator.AmountFormat);
            InsertRow(values);
        }

        /// <summary>
        /// Removes the draft account.
        /// </summary>
        public void ClearSelection()
        {
            DeleteRow(DefaultTag);
        }

        public void ClearAll()
        {
            Reset();
        }
    }
}
