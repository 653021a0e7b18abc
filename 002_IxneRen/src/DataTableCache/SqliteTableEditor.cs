using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using DatabaseUpdater;
using Resources;

namespace DataTableCache
{
    /// <summary>
    /// The fee classes of the book: one row per class, with its category and the total of its
    /// fee entries, which the importer holds.
    /// </summary>
    class SqliteTableEditor : Sqlite.TableStore.SqliteTableStore
    {
        public const string TableName = "feeclasses";

        public void LoadEntries(SQLiteConnection connection, DataSet dataSet)
        {
            LoadTable(connection, dataSet, TableName, "select * from " + TableName);
        }

        /// <summary>
        /// Writes the total of the entries of each named class into its row.
        /// </summary>
        public void RecalculateTotals(List<string> names)
        {
            DataAccess.DataImporter importer = (DataAccess.DataImporter)DatabaseMigrator.FeeBook;
            foreach (string name in names)
            {
                decimal total = decimal.Zero;
                foreach (DataRow entry in importer.GetTable(name).Rows)
                    total = total + decimal.Parse(entry[StringTable.Get(16660)].ToString());
                RowsByKey[name]["amount"] = total.ToString(DatabaseMigrator.AmountFormat);
            }
            Table.AcceptChanges();
        }

        public void ResetEntries()
        {
            Reset();
        }
    }
}
