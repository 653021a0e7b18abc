using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using DatabaseUpdater;
using Resources;

namespace CreditLedger
{
    /// <summary>
    /// The ledger entries of the trading units, one table per unit in date order: debits,
    /// credits and the unit's running figures.
    /// </summary>
    class SqliteRecordStore : SqliteDataStore.DataSetCache
    {
        public const string TableName = "ledger";

        static readonly string UnitColumn = StringTable.umiMnrVVBZ(41618);
        static readonly string NoteColumn = StringTable.umiMnrVVBZ(20656);
        static readonly string KindColumn = StringTable.umiMnrVVBZ(17846);

        /// <summary>
        /// Loads the entries of every unit and refreshes the unit rows from them.
        /// </summary>
        public void ImportTableColumn(SQLiteConnection connection, DataSet data)
        {
            Initialize(connection, data, TableName);
            List<string> names = new List<string>();
            foreach (DataRow row in DatabaseMigrator.Stores.GetSettingTable().Rows)
            {
                string key = row[StringTable.umiMnrVVBZ(12384)].ToString();
                RefreshRecordByKey(key);
                names.Add(key);
            }
            DatabaseMigrator.Stores.SetSettingsNames(names);
        }

        /// <summary>
        /// Loads the entries of one unit, an empty table for a new one.
        /// </summary>
        public void RefreshRecordByKey(string unit)
        {
            LoadGroup(UnitColumn, unit);
        }

        public int QueryFirstInt()
        {
            using (SQLiteCommand command = ((SQLiteConnection)sqliteConnection).CreateCommand())
            {
                command.CommandText = "select count(*) from " + TableName;
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// Inserts an entry into the table of its unit and the book.
        /// </summary>
        public Dictionary<string, int> InsertEntry(Dictionary<string, string> values)
        {
            Dictionary<string, int> counts = InsertRow(values[UnitColumn], values);
            InsertRecord(values);
            return counts;
        }

        /// <summary>
        /// Updates an entry; the values name its unit, which may differ.
        /// </summary>
        public Dictionary<string, int> UpdateEntry(Dictionary<string, string> values)
        {
            Dictionary<string, int> counts = UpdateRow(values, UnitColumn);
            UpdateRecord(values);
            return counts;
        }

        public Dictionary<string, int> DeleteEntry(string id)
        {
            Dictionary<string, int> counts = DeleteRow(id);
            DeleteRecord(id);
            return counts;
        }

        /// <summary>
        /// Writes the kind of an entry.
        /// </summary>
        public void SetRecordValue(string id, string kind)
        {
            if (rowCache.ContainsKey(id))
                SetField(rowCache[id], KindColumn, kind, UnitColumn);
        }

        /// <summary>
        /// Puts the name of an item table in front of an entry's note.
        /// </summary>
        public void UpdateRecordField(string id, string itemTable)
        {
            if (rowCache.ContainsKey(id))
                SetNote(rowCache[id], itemTable + rowCache[id][NoteColumn].ToString(), UnitColumn);
        }

        /// <summary>
        /// Replaces the item table name in front of an entry's note.
        /// </summary>
        public void AppendSuffixField(string id, string itemTable)
        {
            if (rowCache.ContainsKey(id))
                SetNote(rowCache[id], itemTable + StripNotePrefix(rowCache[id][NoteColumn].ToString()), UnitColumn);
        }

        /// <summary>
        /// Removes the item table name from an entry's note.
        /// </summary>
        public void DeleteRecordAndCounters(string id)
        {
            if (rowCache.ContainsKey(id))
                SetNote(rowCache[id], StripNotePrefix(rowCache[id][NoteColumn].ToString()), UnitColumn);
        }

        public void ReloadCache()
        {
            Release();
        }

        public bool HasDateInRange(string unit, DateTime start, DateTime end)
        {
            foreach (DataRow row in GetTable(unit).Rows)
            {
                DateTime date = DateTime.Parse(row[DateColumn].ToString());
                if (date >= start && date <= end)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Adds up the debits and credits of a unit's entries dated within the range, lists their
        /// keys and returns the balance of those entries, credits less debits.
        /// </summary>
        public string SummarizeDateRange(string unit, DateTime start, DateTime end, ref decimal debit, ref decimal credit, out List<string> keys)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in GetTable(unit).Rows)
            {
                DateTime date = DateTime.Parse(row[DateColumn].ToString());
                if (date >= start && date <= end)
                    rows.Add(row);
            }
            return Summarize(rows, ref debit, ref credit, out keys);
        }

        /// <summary>
        /// Sums the entries that a bill covers as SummarizeDateRange sums a range: those of its unit
        /// after the unit's bill before it, up to the bill.
        /// </summary>
        public string BuildDateRangeKey(string id, ref decimal debit, ref decimal credit, out List<string> keys)
        {
            DataRow bill = GetRow(id);
            DataRowCollection rows = GetTable(bill[UnitColumn].ToString()).Rows;
            int end = rows.IndexOf(bill);
            int start = PreviousBill(rows, end) + 1;
            List<DataRow> covered = new List<DataRow>();
            for (int index = start; index < end; index++)
                covered.Add(rows[index]);
            return Summarize(covered, ref debit, ref credit, out keys);
        }

        string Summarize(List<DataRow> rows, ref decimal debit, ref decimal credit, out List<string> keys)
        {
            keys = new List<string>();
            decimal debits = decimal.Zero;
            decimal credits = decimal.Zero;
            foreach (DataRow row in rows)
            {
                debits = debits + ParseAmount(row[StringTable.umiMnrVVBZ(14098)]);
                credits = credits + ParseAmount(row[StringTable.umiMnrVVBZ(14770)]);
                keys.Add(row[IdColumn].ToString());
            }
            debit = debit + debits;
            credit = credit + credits;
            return (credits - debits).ToString(DatabaseMigrator.AmountFormat);
        }

        /// <summary>
        /// The last entry of a unit dated on or before the date, or null.
        /// </summary>
        public DataRow FindRowByDate(string unit, DateTime date)
        {
            DataRow found = null;
            foreach (DataRow row in GetTable(unit).Rows)
            {
                if (DateTime.Parse(row[DateColumn].ToString()) <= date)
                    found = row;
            }
            return found;
        }

        /// <summary>
        /// Enters a bill of the unit, keyed source, at its date with the note; returns its
        /// position among the unit's entries.
        /// </summary>
        public int SaveDatedRecords(string source, string unit, DateTime date, string note)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            values[IdColumn] = source;
            values[UnitColumn] = unit;
            values[DateColumn] = date.ToString(DatabaseMigrator.DateFormat);
            values[StampColumn] = DateTime.Now.ToString(DatabaseMigrator.DateTimeFormat);
            values[NoteColumn] = note;
            return InsertEntry(values)[unit];
        }

        /// <summary>
        /// Deletes a bill from its unit's entries and the book; returns the position that it had
        /// and the date of the unit's bill before it, the earliest date when it has none.
        /// </summary>
        public int FindLastIndexBeforeDate(string id, out DateTime lastDate)
        {
            DataRow bill = GetRow(id);
            DataRowCollection rows = bill.Table.Rows;
            int index = rows.IndexOf(bill);
            int previous = PreviousBill(rows, index);
            lastDate = previous < 0 ? DateTime.MinValue : DateTime.Parse(rows[previous][DateColumn].ToString());
            DeleteEntry(id);
            return index;
        }

        // The position of the last bill before the position, or -1.
        static int PreviousBill(DataRowCollection rows, int index)
        {
            int previous = index - 1;
            while (previous >= 0 && !rows[previous][IdColumn].ToString().StartsWith(StringTable.umiMnrVVBZ(41538)))
                previous--;
            return previous;
        }

        /// <summary>
        /// Brings the running figures of a unit's entries up to date from the changed position
        /// on: 56878 sums the credits (14770), 56894 the debits (14098) and 56840, the balance,
        /// is credits less debits; the unit's totals read them from its last entry. Always
        /// reports the table as changed.
        /// </summary>
        public override bool ShouldProcessRow(DataTable table, int index)
        {
            decimal credits = decimal.Zero;
            decimal debits = decimal.Zero;
            if (index > 0)
            {
                credits = ParseAmount(table.Rows[index - 1][StringTable.umiMnrVVBZ(56878)]);
                debits = ParseAmount(table.Rows[index - 1][StringTable.umiMnrVVBZ(56894)]);
            }
            for (int i = index; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                credits = credits + ParseAmount(row[StringTable.umiMnrVVBZ(14770)]);
                debits = debits + ParseAmount(row[StringTable.umiMnrVVBZ(14098)]);
                row[StringTable.umiMnrVVBZ(56878)] = credits.ToString(DatabaseMigrator.AmountFormat);
                row[StringTable.umiMnrVVBZ(56894)] = debits.ToString(DatabaseMigrator.AmountFormat);
                row[StringTable.umiMnrVVBZ(56840)] = (credits - debits).ToString(DatabaseMigrator.AmountFormat);
            }
            return true;
        }

        /// <summary>
        /// Brings the unit's entries from the position on up to date.
        /// </summary>
        public void RefreshTableRows(string unit, int index)
        {
            DataTable table = GetTable(unit);
            ShouldProcessRow(table, index);
            table.AcceptChanges();
        }
    }
}
