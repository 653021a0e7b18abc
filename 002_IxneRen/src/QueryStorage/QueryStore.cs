using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using DatabaseUpdater;
using Resources;

namespace QueryStorage
{
    /// <summary>
    /// The stock entries of the book, one table per goods item in date order: quantities in and
    /// out, amounts, and the running count and value that the goods rows show. An exchange writes
    /// one entry under the same key into each of its two goods tables, so entries are found by key
    /// and goods item.
    /// </summary>
    class QueryStore : SqliteDataStore.DataSetCache
    {
        public const string TableName = "stock";

        static readonly string GoodsColumn = StringTable.umiMnrVVBZ(15508);
        static readonly string NoteColumn = StringTable.umiMnrVVBZ(20656);

        /// <summary>
        /// Loads the entries of every goods item and refreshes the goods rows from them.
        /// </summary>
        public void Initialize(SQLiteConnection connection, DataSet data)
        {
            Initialize(connection, data, TableName);
            List<string> names = new List<string>();
            foreach (DataRow row in DatabaseMigrator.Stores.GetPageTable().Rows)
            {
                string key = row[StringTable.umiMnrVVBZ(12384)].ToString();
                MarkItemMissing(key);
                names.Add(key);
            }
            DatabaseMigrator.Stores.SavePageList(names);
        }

        /// <summary>
        /// Loads the entries of one goods item, an empty table for a new one.
        /// </summary>
        public void MarkItemMissing(string goods)
        {
            LoadGroup(GoodsColumn, goods);
        }

        public bool HasRecord(string goods, string id)
        {
            return GetRowByKeys(id, goods) != null;
        }

        /// <summary>
        /// The entry with this key in the table of this goods item, or null.
        /// </summary>
        public DataRow GetRowByKeys(string id, string goods)
        {
            foreach (DataRow row in GetTable(goods).Rows)
            {
                if (row[IdColumn].ToString() == id)
                    return row;
            }
            return null;
        }

        /// <summary>
        /// Moves an entry up among the entries of its date.
        /// </summary>
        public bool Matches(string id, string goods)
        {
            rowCache[id] = GetRowByKeys(id, goods);
            return RemoveRecord(id);
        }

        /// <summary>
        /// Moves an entry down among the entries of its date.
        /// </summary>
        public bool Exists(string id, string goods)
        {
            rowCache[id] = GetRowByKeys(id, goods);
            return ReorderRecord(id);
        }

        /// <summary>
        /// Adds up the quantities and amounts in and out of one goods item; false when it has no
        /// entries.
        /// </summary>
        public bool TryGetAmounts(string goods, ref decimal amountIn, ref decimal quantityIn, ref decimal amountOut, ref decimal quantityOut)
        {
            DataTable table = GetTable(goods);
            foreach (DataRow row in table.Rows)
            {
                decimal amount = ParseAmount(row[StringTable.umiMnrVVBZ(16660)]);
                if (row[StringTable.umiMnrVVBZ(41806)].ToString().Length > 0)
                {
                    quantityIn = quantityIn + ParseAmount(row[StringTable.umiMnrVVBZ(41806)]);
                    amountIn = amountIn + amount;
                }
                else
                {
                    quantityOut = quantityOut + ParseAmount(row[StringTable.umiMnrVVBZ(41818)]);
                    amountOut = amountOut + amount;
                }
            }
            return table.Rows.Count > 0;
        }

        /// <summary>
        /// Brings the running count and value of a goods table up to date from the changed
        /// position on: quantities in add to the count and their amounts to the value,
        /// quantities out take away. Always reports the table as changed.
        /// </summary>
        public override bool ShouldProcessRow(DataTable table, int index)
        {
            decimal count = decimal.Zero;
            decimal value = decimal.Zero;
            if (index > 0)
            {
                count = ParseAmount(table.Rows[index - 1][StringTable.umiMnrVVBZ(41762)]);
                value = ParseAmount(table.Rows[index - 1][StringTable.umiMnrVVBZ(63580)]);
            }
            for (int i = index; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                decimal amount = ParseAmount(row[StringTable.umiMnrVVBZ(16660)]);
                if (row[StringTable.umiMnrVVBZ(41806)].ToString().Length > 0)
                {
                    count = count + ParseAmount(row[StringTable.umiMnrVVBZ(41806)]);
                    value = value + amount;
                }
                else
                {
                    count = count - ParseAmount(row[StringTable.umiMnrVVBZ(41818)]);
                    value = value - amount;
                }
                row[StringTable.umiMnrVVBZ(41762)] = count.ToString(DatabaseMigrator.BookFile.GetFormat());
                row[StringTable.umiMnrVVBZ(63580)] = value.ToString(DatabaseMigrator.AmountFormat);
            }
            return true;
        }

        /// <summary>
        /// Puts the name of an item table in front of an entry's note.
        /// </summary>
        public void SaveSetting(string id, string goods, string itemTable)
        {
            DataRow row = GetRowByKeys(id, goods);
            SetNote(row, itemTable + row[NoteColumn].ToString(), GoodsColumn);
        }

        /// <summary>
        /// Replaces the item table name in front of an entry's note.
        /// </summary>
        public void UpdateSetting(string id, string goods, string itemTable)
        {
            DataRow row = GetRowByKeys(id, goods);
            SetNote(row, itemTable + StripNotePrefix(row[NoteColumn].ToString()), GoodsColumn);
        }

        public void DeleteSetting(string id, string goods)
        {
            DataRow row = GetRowByKeys(id, goods);
            SetNote(row, StripNotePrefix(row[NoteColumn].ToString()), GoodsColumn);
        }

        /// <summary>
        /// Removes the item table name from the note of every entry with this key.
        /// </summary>
        public void RemoveKey(string id)
        {
            foreach (DataRow row in FindAll(id))
                SetNote(row, StripNotePrefix(row[NoteColumn].ToString()), GoodsColumn);
        }

        List<DataRow> FindAll(string id)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataTable table in GroupTables())
            {
                foreach (DataRow row in table.Rows)
                {
                    if (row[IdColumn].ToString() == id)
                        rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>
        /// Inserts an entry into the table of its goods item and the book.
        /// </summary>
        public Dictionary<string, int> CountRecord(Dictionary<string, string> values)
        {
            Dictionary<string, int> counts = InsertRow(values[GoodsColumn], values);
            InsertRecord(values);
            return counts;
        }

        /// <summary>
        /// Updates the entry with the values' key in the table of the goods item from; the values
        /// name its goods item, which may differ.
        /// </summary>
        public Dictionary<string, int> CountRecordBetween(Dictionary<string, string> values, string from, string to)
        {
            rowCache[values[IdColumn]] = GetRowByKeys(values[IdColumn], from);
            Dictionary<string, int> counts = UpdateRow(values, GoodsColumn);
            UpdateRecord(values);
            return counts;
        }

        /// <summary>
        /// Deletes every entry with this key, in whichever goods tables it stands.
        /// </summary>
        public Dictionary<string, int> CountByKey(string id)
        {
            Dictionary<string, int> counts = new Dictionary<string, int>();
            foreach (DataRow row in FindAll(id))
            {
                DataTable table = row.Table;
                counts[StripTablePrefix(table.TableName)] = table.Rows.IndexOf(row);
                table.Rows.Remove(row);
                table.AcceptChanges();
            }
            rowCache.Remove(id);
            DeleteRecord(id);
            return counts;
        }

        /// <summary>
        /// Deletes the entry with this key from the table of one goods item.
        /// </summary>
        public Dictionary<string, int> CountBetween(string id, string goods)
        {
            rowCache[id] = GetRowByKeys(id, goods);
            Dictionary<string, int> counts = DeleteRow(id);
            DeleteRecord(id);
            return counts;
        }

        /// <summary>
        /// Follows a new kind of an entry into its goods entries: their type is derived from the
        /// kind and their direction as the ledger derives it when it files them.
        /// </summary>
        public void WriteValue(string id, string kind)
        {
            foreach (DataRow row in FindAll(id))
            {
                Dictionary<string, string> values = new Dictionary<string, string>();
                values[StringTable.umiMnrVVBZ(17846)] = kind;
                CreditLedger.LedgerService.ConvertTransType(values, row[StringTable.umiMnrVVBZ(41818)].ToString().Length > 0 ? IxneRen.CreditType.CREDIT_IN : IxneRen.CreditType.CREDIT_OUT);
                SetField(row, StringTable.umiMnrVVBZ(41794), values[StringTable.umiMnrVVBZ(41794)], GoodsColumn);
            }
        }

        public void Close()
        {
            Release();
        }
    }
}
