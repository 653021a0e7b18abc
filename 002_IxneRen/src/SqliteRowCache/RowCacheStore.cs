/*
 * Keeps an in-memory copy of one SQLite table, loaded through the base `LoadTable`, together with
 * lookup indexes built from it. `LoadFromDatabase` must run first, because it creates
 * `rowsByCode`, `nameMap` and `keyList`; `ClearAll` sets them back to null. Each edit method
 * changes a `DataRow`, calls `AcceptChanges`, brings the indexes in line, and then writes the
 * change to the database as SQL text built from string-table pieces. `pendingSummaries` is rebuilt
 * from the table by `PurgeExpiredRows`, while `blobCache` holds byte arrays per code that are
 * filled on read or write.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using DatabaseUpdater;
using Sqlite.TableStore;
using StringTable = Resources.StringTable;

namespace SqliteRowCache
{
    class RowCacheStore : SqliteTableStore
    {
        /// <summary>
        /// Keyed by the row-key column (12384) and holds one formatted text line per qualifying
        /// row; `PurgeExpiredRows` clears and rebuilds it.
        /// </summary>
        Dictionary<string, string> pendingSummaries = new Dictionary<string, string>();
        /// <summary>
        /// Keyed by the `cod` argument of `GetBlob` and `SetBlob`; only `ClearAll` empties it.
        /// </summary>
        Dictionary<string, byte[]> blobCache = new Dictionary<string, byte[]>();
        /// <summary>
        /// Maps both a row's code and its linked code to the same row, so either value finds it; a
        /// later row with the same value overwrites the earlier entry.
        /// </summary>
        Dictionary<string, DataRow> rowsByCode;
        /// <summary>
        /// Row key to the 41146 column, only for rows that have a code but no linked code.
        /// </summary>
        Dictionary<string, string> nameMap;
        /// <summary>
        /// The 41146 value of every row, with duplicates kept; `Remove` on it drops only the first
        /// match.
        /// </summary>
        List<string> keyList;
        public void LoadFromDatabase(SQLiteConnection connection, DataSet dataSet)
        {
            string sql = "", cols = "";
            int i;
            DataRow row;
            string code, linkedCode;

            // The query and the column list are assembled from string-table entries and passed to
            // the base `LoadTable`, which fills `Table`.
            sql = StringTable.umiMnrVVBZ(112924);
            cols = StringTable.umiMnrVVBZ(112938);
            cols += StringTable.umiMnrVVBZ(113188);
            cols += StringTable.umiMnrVVBZ(113298);
            cols += StringTable.umiMnrVVBZ(113512);
            cols += StringTable.umiMnrVVBZ(113686);

            LoadTable(connection, dataSet, sql, cols);

            rowsByCode = new Dictionary<string, DataRow>();
            nameMap = new Dictionary<string, string>();
            keyList = new List<string>();

            for (i = 0; i < Table.Rows.Count; i++)
            {
                row = Table.Rows[i];

                code = row[StringTable.umiMnrVVBZ(54952)].ToString();
                linkedCode = row[StringTable.umiMnrVVBZ(54770)].ToString();

                if (code.Length > 0)
                {
                    rowsByCode[code] = row;
                }

                if (linkedCode.Length > 0)
                {
                    rowsByCode[linkedCode] = row;
                }

                // Only rows that have a code and no linked code are entered in `nameMap`; the same
                // filter is used in `PurgeExpiredRows` and `SumDecimalColumn`.
                if (code.Length > 0 && linkedCode.Length == 0)
                {
                    nameMap[row[StringTable.umiMnrVVBZ(12384)].ToString()] = row[StringTable.umiMnrVVBZ(41146)].ToString();
                }

                keyList.Add(row[StringTable.umiMnrVVBZ(41146)].ToString());
            }

            // Deletes no rows; it builds `pendingSummaries` from the rows just loaded.
            PurgeExpiredRows();
        }
        public void PurgeExpiredRows()
        {
            int retentionDays;
            string code, linkedCode;
            DataRow row;
            DateTime rowDate;
            pendingSummaries.Clear();

            retentionDays = DatabaseMigrator.BookFile.GetReceiptDueDays();

            for (int i = 0; i < Table.Rows.Count; i++)
            {
                row = Table.Rows[i];

                code = row[StringTable.umiMnrVVBZ(54952)].ToString();
                linkedCode = row[StringTable.umiMnrVVBZ(54770)].ToString();
                // `DateTime.Parse` throws if a row's date text cannot be parsed, which stops the
                // whole rebuild partway.
                rowDate = DateTime.Parse(row[StringTable.umiMnrVVBZ(54784)].ToString());

                if (code.Length > 0 && linkedCode.Length == 0)
                {
                    DateTime today = DateTime.Today;
                    // A row is kept when its date falls on or before today plus `retentionDays`,
                    // so past dates always pass. With 7 days, a row dated 5 days ahead is kept and
                    // one dated 9 days ahead is not.
                    if (today.AddDays(retentionDays) >= rowDate)
                    {
                        // The line is made from fixed pieces, the 41146 value, the amount
                        // formatted with `AmountFormat` and the date formatted with `DateFormat`.
                        // Because it is keyed by row key, each row gives at most one entry.
                        pendingSummaries[row[StringTable.umiMnrVVBZ(12384)].ToString()] = string.Concat(new string[]
                        {
                            StringTable.umiMnrVVBZ(111422),
                            row[StringTable.umiMnrVVBZ(41146)].ToString(),
                            StringTable.umiMnrVVBZ(113718),
                            decimal.Parse(row[StringTable.umiMnrVVBZ(54806)].ToString()).ToString(DatabaseMigrator.AmountFormat),
                            StringTable.umiMnrVVBZ(113734),
                            rowDate.ToString(DatabaseMigrator.DateFormat),
                            StringTable.umiMnrVVBZ(113744)
                        });
                    }
                }
            }
        }
        public int CountValues() =>
            pendingSummaries.Count();
        public List<string> GetAllValues() =>
            new List<string>(pendingSummaries.Values);
        public List<string> GetAllKeys() =>
            new List<string>(pendingSummaries.Keys);
        public bool ContainsRow(string id) =>
            rowsByCode.ContainsKey(id);
        /// <summary>
        /// Throws `KeyNotFoundException` when `id` is neither a code nor a linked code in
        /// `rowsByCode`; check with `ContainsRow` first.
        /// </summary>
        public string GetRowName(string id) =>
            rowsByCode[id][StringTable.umiMnrVVBZ(12384)].ToString();

        /// <summary>
        /// Returns the live dictionary rather than a copy, so any change a caller makes alters the
        /// store's own index.
        /// </summary>
        public Dictionary<string, string> GetNameMap() =>
            nameMap;
        public bool ContainsPendingKey(string id) =>
            keyList.Contains(id);
        public bool IsNameMissing(string id) =>
            !nameMap.ContainsKey(id);

        /// <summary>
        /// Returns the cached array when there is one. Otherwise it reads the first column of the
        /// query result and caches it. A missing row or a null value returns null and is not
        /// cached, so every later call for that code queries again.
        /// </summary>
        public byte[] GetBlob(string cod)
        {
            string sql;
            byte[] bit;

            if (blobCache.ContainsKey(cod))
            {
                return blobCache[cod];
            }
            else
            {
                // Single quotes in `cod` are doubled so that the value stays inside the SQLite
                // string literal.
                sql = StringTable.umiMnrVVBZ(113754) + Table.TableName + StringTable.umiMnrVVBZ(110666) + cod.Replace("'", "''") + StringTable.umiMnrVVBZ(43434);

                using (SQLiteCommand cm = (SQLiteCommand)Connection.CreateCommand())
                {
                    cm.CommandText = sql;
                    cm.Prepare();

                    using (SQLiteDataReader rd = (SQLiteDataReader)cm.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            if (!rd.IsDBNull(0))
                            {
                                blobCache[cod] = (byte[])rd[0];
                            }
                            else
                            {
                                return null;
                            }
                        }
                        else {
                            return null;
                        }

                        // Reads the same column value that was just cached, so the caller and the
                        // cache get the same array.
                        bit = (byte[])rd[0];
                    }
                }

                return bit;
            }
        }

        /// <summary>
        /// The bytes go in as a `DbType.Binary` parameter. The cache is updated only after
        /// `ExecuteNonQuery` returns, so a failing command leaves the cached value unchanged.
        /// </summary>
        public void SetBlob(string cod, byte[] img)
        {
            var sql = StringTable.umiMnrVVBZ(108556) + Table.TableName + StringTable.umiMnrVVBZ(113788) + cod + StringTable.umiMnrVVBZ(43434);

            using (SQLiteCommand cm = (SQLiteCommand)Connection.CreateCommand())
            {
                SQLiteParameter p;

                cm.CommandText = sql;
                p = new SQLiteParameter(StringTable.umiMnrVVBZ(110068), DbType.Binary);
                p.Value = img;

                cm.Parameters.Add(p);

                cm.ExecuteNonQuery();
                cm.Parameters.Clear();
            }

            blobCache[cod] = img;
        }
        /// <summary>
        /// Adds the 54806 column over the same code-only rows that `PurgeExpiredRows` uses, but
        /// without the date test. An empty table gives 0, and unparsable text makes `decimal.Parse`
        /// throw.
        /// </summary>
        public decimal SumDecimalColumn()
        {
            decimal total1 = 0.0m;
            string code, linkedCode;
            DataRow row;

            for (int i = 0; i < Table.Rows.Count; i++)
            {
                row = Table.Rows[i];

                code = row[StringTable.umiMnrVVBZ(54952)].ToString();
                linkedCode = row[StringTable.umiMnrVVBZ(54770)].ToString();

                if (code.Length > 0 && linkedCode.Length == 0)
                {
                    total1 = total1 + decimal.Parse(row[StringTable.umiMnrVVBZ(54806)].ToString());
                }
            }

            return total1;
        }

        /// <summary>
        /// Unlinks a row without deleting it. It drops the linked-code index entry and puts the row
        /// back into `nameMap` as code-only. Three columns are blanked in memory, but only the
        /// linked column is cleared in the database. It returns the row's current position in
        /// `Table`.
        /// </summary>
        public int RemoveRow(string id)
        {
            DataRow row;
            Dictionary<string, string> dataList;

            row = RowsByKey[id];

            rowsByCode.Remove(row[StringTable.umiMnrVVBZ(54770)].ToString());
            nameMap[id] = row[StringTable.umiMnrVVBZ(41146)].ToString();

            row[StringTable.umiMnrVVBZ(54770)] = "";
            row[StringTable.umiMnrVVBZ(54842)] = "";
            row[StringTable.umiMnrVVBZ(54854)] = "";
            Table.AcceptChanges();

            dataList = new Dictionary<string, string>();
            dataList[StringTable.umiMnrVVBZ(54770)] = "";

            UpdateDatabaseRow(id, dataList);

            return Table.Rows.IndexOf(row);
        }

        /// <summary>
        /// `id` may be a row's code or its linked code. The row's own code on a linked row returns
        /// false with no change. A linked code only unlinks the row through `RemoveRow`. A
        /// code-only row is removed from `Table`, from every index and from the database by row
        /// key. A row with neither value returns true and nothing changes.
        /// </summary>
        public bool DeleteRow2(string id)
        {
            var row = rowsByCode[id];
            string rowId, code, prodCode;
            string sql;

            rowId = row[StringTable.umiMnrVVBZ(12384)].ToString();
            prodCode = row[StringTable.umiMnrVVBZ(54770)].ToString();
            code = row[StringTable.umiMnrVVBZ(54952)].ToString();

            if (id == code && prodCode.Length > 0)
            {
                return false;
            }

            if (prodCode.Length > 0)
            {
                RemoveRow(rowId);
            }
            else if (code.Length > 0)
            {
                keyList.Remove(row[StringTable.umiMnrVVBZ(41146)].ToString());

                Table.Rows.Remove(row);
                Table.AcceptChanges();

                rowsByCode.Remove(code);
                nameMap.Remove(rowId);

                sql = StringTable.umiMnrVVBZ(110484) + Table.TableName + StringTable.umiMnrVVBZ(110666) + rowId + StringTable.umiMnrVVBZ(43434);

                using (SQLiteCommand cm = (SQLiteCommand)Connection.CreateCommand())
                {
                    cm.CommandText = sql;
                    cm.ExecuteNonQuery();
                }
            }

            return true;
        }
        /// <summary>
        /// `data` must contain the row key. That entry, and later 54842 and 54854, are removed from
        /// the caller's dictionary itself. A key that names no column makes the `DataRow` indexer
        /// throw.
        /// </summary>
        public int UpdateRow2(Dictionary<string, string> data)
        {
            string id = data[StringTable.umiMnrVVBZ(12384)];
            DataRow row = RowsByKey[id];

            data.Remove(StringTable.umiMnrVVBZ(12384));

            foreach (var d in data)
            {
                row[d.Key] = d.Value;
            }

            Table.AcceptChanges();

            // The row is now found by its new linked code, and it loses its `nameMap` entry
            // because it no longer counts as code-only.
            rowsByCode[row[StringTable.umiMnrVVBZ(54770)].ToString()] = row;
            nameMap.Remove(row[StringTable.umiMnrVVBZ(12384)].ToString());

            // These two columns are changed in memory only and are not written to the database.
            data.Remove(StringTable.umiMnrVVBZ(54842));
            data.Remove(StringTable.umiMnrVVBZ(54854));

            UpdateDatabaseRow(id, data);

            return Table.Rows.IndexOf(row);
        }
        /// <summary>
        /// Builds one UPDATE statement with an assignment for each pair in `data`, with quotes
        /// doubled in every value. The trailing comma is trimmed off and the statement is limited
        /// to the row whose key equals `id`.
        /// </summary>
        private void UpdateDatabaseRow(string id, Dictionary<string, string> data)
        {
            var sql = StringTable.umiMnrVVBZ(108556) + Table.TableName + StringTable.umiMnrVVBZ(110540);

            foreach (var d in data)
            {
                sql += d.Key + StringTable.umiMnrVVBZ(110570) + d.Value.Replace("'", "''") + StringTable.umiMnrVVBZ(110578);
            }

            sql = sql.Trim(',');
            sql += StringTable.umiMnrVVBZ(110666) + id + StringTable.umiMnrVVBZ(43434);

            using (SQLiteCommand cm = (SQLiteCommand)Connection.CreateCommand())
            {
                cm.CommandText = sql;
                cm.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// The old 41146 value is removed from `keyList` before the new values are applied and the
        /// new one is added afterwards, so the list follows the change. The row keeps its position
        /// in `Table`. Columns 54818 and 54830 are updated in memory but left out of the database
        /// write.
        /// </summary>
        public int UpdateOrderedRow(Dictionary<string, string> data)
        {
            string id = data[StringTable.umiMnrVVBZ(12384)];
            DataRow row = RowsByKey[id];

            keyList.Remove(row[StringTable.umiMnrVVBZ(41146)].ToString());

            foreach (var d in data)
            {
                row[d.Key] = d.Value;
            }

            Table.AcceptChanges();

            keyList.Add(row[StringTable.umiMnrVVBZ(41146)].ToString());
            nameMap[id] = row[StringTable.umiMnrVVBZ(41146)].ToString();

            data.Remove(StringTable.umiMnrVVBZ(54818));
            data.Remove(StringTable.umiMnrVVBZ(54830));
            data.Remove(StringTable.umiMnrVVBZ(12384));

            UpdateDatabaseRow(id, data);

            return Table.Rows.IndexOf(row);
        }
        /// <summary>
        /// The row's place comes from its parsed date through `FindInsertIndex`. The new row is
        /// entered in `RowsByKey`, in `rowsByCode` under its code only, in `nameMap` and in
        /// `keyList`. It is then inserted into the database without 54818 and 54830, and the method
        /// returns the index used.
        /// </summary>
        public int InsertRow2(Dictionary<string, string> data)
        {
            DateTime dateTime = DateTime.Parse(data[StringTable.umiMnrVVBZ(54784)]);
            int rowIndex = FindInsertIndex(Table, dateTime);

            var row = Table.NewRow();
            string cols;
            string values;
            string sql;

            foreach (var d in data)
            {
                row[d.Key] = d.Value;
            }

            Table.Rows.InsertAt(row, rowIndex);

            RowsByKey[row[StringTable.umiMnrVVBZ(12384)].ToString()] = row;
            rowsByCode[row[StringTable.umiMnrVVBZ(54952)].ToString()] = row;

            nameMap[row[StringTable.umiMnrVVBZ(12384)].ToString()] = row[StringTable.umiMnrVVBZ(41146)].ToString();

            Table.AcceptChanges();

            keyList.Add(data[StringTable.umiMnrVVBZ(41146)]);

            data.Remove(StringTable.umiMnrVVBZ(54818));
            data.Remove(StringTable.umiMnrVVBZ(54830));

            cols = StringTable.umiMnrVVBZ(110586);
            values = StringTable.umiMnrVVBZ(110594);

            foreach (var d in data)
            {
                cols += d.Key + StringTable.umiMnrVVBZ(42);
                values += StringTable.umiMnrVVBZ(986) + d.Value.Replace("'", "''") + StringTable.umiMnrVVBZ(110578);
            }

            cols = cols.Trim(',');
            cols += StringTable.umiMnrVVBZ(22332);

            values = values.Trim(',');
            values += StringTable.umiMnrVVBZ(110614);

            sql = StringTable.umiMnrVVBZ(108464) + Table.TableName + cols + values;

            using (SQLiteCommand cm = (SQLiteCommand)Connection.CreateCommand())
            {
                cm.CommandText = sql;
                cm.ExecuteNonQuery();
            }

            return rowIndex;
        }
        /// <summary>
        /// Scans from the last row back to the first row whose date is strictly earlier and returns
        /// the index after it; this expects `Table` to be in ascending date order. With dates
        /// [1,3,3,5] and a new 3, the scan stops at index 0 and returns 1, so the new row goes
        /// before the existing equal dates. An empty table returns 0.
        /// </summary>
        private static int FindInsertIndex(DataTable table, DateTime listOrderTime)
        {
            int rowIndex;

            for (rowIndex = table.Rows.Count-1; rowIndex >= 0; rowIndex--)
            {
                if (DateTime.Compare(DateTime.Parse(table.Rows[rowIndex][StringTable.umiMnrVVBZ(54784)].ToString()), listOrderTime) < 0)
                {
                    break;
                }
            }

            rowIndex++;

            return rowIndex;
        }
        /// <summary>
        /// The indexes are set to null after clearing, so methods such as `ContainsRow` throw until
        /// `LoadFromDatabase` runs again. `pendingSummaries` and `blobCache` are only emptied, and
        /// `Reset` then clears the base state.
        /// </summary>
        public void ClearAll()
        {
            pendingSummaries.Clear();

            keyList.Clear();
            keyList = null;

            nameMap.Clear();
            nameMap = null;

            rowsByCode.Clear();
            rowsByCode = null;

            blobCache.Clear();

            Reset();
        }
    }
}
