using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace SqliteDataStore
{
    /// <summary>
    /// Helpers of the stores whose book table holds the entries of many keys (goods items, trading
    /// units), each key's entries loaded into a table of its own in date order.
    /// </summary>
    internal partial class DataSetCache
    {
        /// <summary>
        /// Loads the entries of one key, an empty table for a new one, and brings its running
        /// figures up to date.
        /// </summary>
        protected void LoadGroup(string groupColumn, string key)
        {
            string tableName = QualifyTableName(key);
            if (dataSet.Tables.Contains(tableName))
                dataSet.Tables.Remove(tableName);
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter("select * from " + (string)tablePrefix + " where " + groupColumn + " = @key order by " + DateColumn + ", " + StampColumn, (SQLiteConnection)sqliteConnection))
            {
                adapter.SelectCommand.Parameters.AddWithValue("@key", key);
                adapter.Fill(dataSet, tableName);
            }
            LoadTable(tableName);
            ShouldProcessRow(dataSet.Tables[tableName], 0);
            dataSet.Tables[tableName].AcceptChanges();
        }

        protected List<DataTable> GroupTables()
        {
            List<DataTable> tables = new List<DataTable>();
            foreach (DataTable table in dataSet.Tables)
            {
                if (table.TableName.StartsWith(QualifyTableName("")))
                    tables.Add(table);
            }
            return tables;
        }

        /// <summary>
        /// Writes an entry's note; the entry is found by its key and the key of its table.
        /// </summary>
        protected void SetNote(DataRow row, string note, string groupColumn)
        {
            SetField(row, Resources.StringTable.umiMnrVVBZ(20656), note, groupColumn);
        }

        /// <summary>
        /// Writes a field of an entry, in its table and the book.
        /// </summary>
        protected void SetField(DataRow row, string column, string value, string groupColumn)
        {
            row[column] = value;
            row.Table.AcceptChanges();
            using (SQLiteCommand command = ((SQLiteConnection)sqliteConnection).CreateCommand())
            {
                command.CommandText = "update " + (string)tablePrefix + " set " + column + " = @value where " + IdColumn + " = @id and " + groupColumn + " = @key";
                command.Parameters.AddWithValue("@value", value);
                command.Parameters.AddWithValue("@id", row[IdColumn].ToString());
                command.Parameters.AddWithValue("@key", row[groupColumn].ToString());
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A note may start with the name of an item table, up to its separator; this is the note
        /// without it.
        /// </summary>
        protected static string StripNotePrefix(string note)
        {
            return note.Substring(note.IndexOf(Resources.StringTable.umiMnrVVBZ(16566)) + 1);
        }

        protected static decimal ParseAmount(object text)
        {
            return text.ToString().Length > 0 ? decimal.Parse(text.ToString()) : decimal.Zero;
        }
    }
}
