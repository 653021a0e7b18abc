/*
 * Loads one SQLite table into a DataSet and keeps that DataTable, a key-to-row dictionary and a
 * WinForms BindingSource over the table in step with the database. Initialize must run first
 * because it sets every field the other methods cast and use. Insert, Update, ReplaceValue and
 * Delete first change the in-memory rows and call AcceptChanges, then run a hand-built SQL
 * statement on the stored connection. Reset drops all of this state, so Initialize must run again
 * before further calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SqliteCache
{
    internal class SqliteTableCache
    {
        /// <summary>
        /// The state is held as object and cast back to DataTable, SQLiteConnection and
        /// BindingSource at each use.
        /// </summary>
        protected System.Object Table;
        protected System.Object Connection;
        protected System.Object Bindings;
        /// <summary>
        /// Maps the text of the key column to its row, so that Update, Delete and GetRow can find a
        /// row without scanning the table.
        /// </summary>
        protected Dictionary<string, System.Data.DataRow> RowIndex;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize(SQLiteConnection connection, DataSet dataSet, string tableName, string selectQuery)
        {
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(selectQuery, connection);
            adapter.Fill(dataSet, tableName);
            adapter.Dispose();
            Table = dataSet.Tables[tableName];
            Connection = connection;

            RowIndex = new Dictionary<string, System.Data.DataRow>();

            // Rows with the same key text overwrite each other here, so only the last such row can
            // be reached through the index.
            for (int i = 0; i < ((DataTable)Table).Rows.Count; i++)
            {
                System.Data.DataRow row = ((DataTable)Table).Rows[i];
                // The same key column name is used again in Insert, Update and Delete.
                string key = ((DataRow)row)[Localization.Messages.zYGrmrbLRK(27274)].ToString();
                RowIndex[key] = row;
            }

            Bindings = new System.Windows.Forms.BindingSource();
            ((BindingSource)Bindings).DataSource = Table;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Insert(Dictionary<string, string> values)
        {
            string columns = Localization.Messages.zYGrmrbLRK(100484);
            string valueList = Localization.Messages.zYGrmrbLRK(100492);
            // The DataTable gets the row and commits it before the SQL runs, so a failing
            // statement leaves a row in memory that is not in the database.
            DataRow row = ((DataTable)Table).NewRow();
            foreach (KeyValuePair<string, string> pair in values)
            {
                columns = columns + pair.Key + Localization.Messages.zYGrmrbLRK(18);
                valueList = valueList + Localization.Messages.zYGrmrbLRK(962) + EscapeLiteral(pair.Value) + Localization.Messages.zYGrmrbLRK(100476);
                row[pair.Key] = pair.Value;
            }
            ((DataTable)Table).Rows.Add(row);
            ((DataTable)Table).AcceptChanges();
            // Trim removes comma characters from both ends, which drops the separator left after
            // the last column.
            columns = columns.Trim(new char[] { ',' });
            columns += Localization.Messages.zYGrmrbLRK(10240);
            valueList = valueList.Trim(new char[] { ',' });
            valueList += Localization.Messages.zYGrmrbLRK(100512);
            string sql = Localization.Messages.zYGrmrbLRK(98690) + ((DataTable)Table).TableName + columns + valueList;
            using (System.Data.SQLite.SQLiteCommand command = ((SQLiteConnection)Connection).CreateCommand())
            {
                ((System.Data.Common.DbCommand)command).CommandText = sql;
                ((System.Data.Common.DbCommand)command).ExecuteNonQuery();
            }
            // If values has no key column, this throws KeyNotFoundException. A key that is already
            // indexed makes Add throw. In both cases the table and the database have already
            // changed.
            RowIndex.Add(values[Localization.Messages.zYGrmrbLRK(27274)], row);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Update(Dictionary<string, string> values)
        {
            string key = values[Localization.Messages.zYGrmrbLRK(27274)];
            // An unknown key throws KeyNotFoundException here, before anything is changed.
            System.Data.DataRow row = RowIndex[key];
            // This takes the key out of the caller's dictionary, so the loops below set only
            // non-key columns. The caller sees the key gone after the call returns.
            values.Remove(Localization.Messages.zYGrmrbLRK(27274));
            foreach (KeyValuePair<string, string> field in values)
            {
                ((DataRow)row)[field.Key] = field.Value;
            }
            row.Table.AcceptChanges();
            string sql = Localization.Messages.zYGrmrbLRK(98782) + ((DataTable)Table).TableName + Localization.Messages.zYGrmrbLRK(100438);
            foreach (KeyValuePair<string, string> pair in values)
            {
                sql += pair.Key + Localization.Messages.zYGrmrbLRK(100468) + EscapeLiteral(pair.Value) + Localization.Messages.zYGrmrbLRK(100476);
            }
            sql = sql.Trim(new char[] { ',' });
            // The key goes into the trailing clause as an escaped literal, so the statement
            // targets only the row it was looked up by.
            sql += Localization.Messages.zYGrmrbLRK(100564) + EscapeLiteral(key) + Localization.Messages.zYGrmrbLRK(29810);
            using (System.Data.SQLite.SQLiteCommand command = ((SQLiteConnection)Connection).CreateCommand())
            {
                ((System.Data.Common.DbCommand)command).CommandText = sql;
                ((System.Data.Common.DbCommand)command).ExecuteNonQuery();
            }
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ReplaceValue(string oldValue, string newValue)
        {
            for (int i = 0; i < ((DataTable)Table).Rows.Count; i++)
            {
                System.Data.DataRow row = ((DataTable)Table).Rows[i];
                // A DBNull cell gives an empty string from ToString, so an empty oldValue also
                // matches null cells.
                if (((DataRow)row)[Localization.Messages.zYGrmrbLRK(35630)].ToString() == oldValue)
                {
                    ((DataRow)row)[Localization.Messages.zYGrmrbLRK(35630)] = newValue;
                }
            }
            ((DataTable)Table).AcceptChanges();
            // One statement changes every matching database row, the same rows the loop above
            // changed. RowIndex is not updated.
            string sql = Localization.Messages.zYGrmrbLRK(98782) + ((DataTable)Table).TableName + Localization.Messages.zYGrmrbLRK(100590) + EscapeLiteral(newValue) + Localization.Messages.zYGrmrbLRK(100616) + EscapeLiteral(oldValue) + Localization.Messages.zYGrmrbLRK(29810);
            using (System.Data.SQLite.SQLiteCommand command = (SQLiteCommand)((SQLiteConnection)Connection).CreateCommand())
            {
                ((System.Data.Common.DbCommand)command).CommandText = sql;
                ((System.Data.Common.DbCommand)command).ExecuteNonQuery();
            }
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Delete(string key)
        {
            // An unknown key throws KeyNotFoundException before the table or the database is
            // changed.
            System.Data.DataRow row = (System.Data.DataRow)RowIndex[key];
            ((DataTable)Table).Rows.Remove(row);
            ((DataTable)Table).AcceptChanges();
            using (System.Data.SQLite.SQLiteCommand command = (SQLiteCommand)((SQLiteConnection)Connection).CreateCommand())
            {
                ((System.Data.Common.DbCommand)command).CommandText = Localization.Messages.zYGrmrbLRK(100382) + ((DataTable)Table).TableName + Localization.Messages.zYGrmrbLRK(100564) + EscapeLiteral(key) + Localization.Messages.zYGrmrbLRK(29810);
                ((System.Data.Common.DbCommand)command).ExecuteNonQuery();
            }
            // The index entry is removed last. If the SQL throws, the row is gone from the table
            // but still in the index.
            RowIndex.Remove(key);
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Data.DataRow GetRow(string key)
        {
            // Throws KeyNotFoundException for a key that is not indexed.
            return (System.Data.DataRow)RowIndex[key];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Data.DataTable GetTable()
        {
            return (DataTable)Table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            ((BindingSource)Bindings).Dispose();
            Bindings = null;
            RowIndex.Clear();
            RowIndex = null;
            ((DataTable)Table).Clear();
            Table = null;
            Connection = null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Windows.Forms.BindingSource GetBindingSource()
        {
            return (System.Windows.Forms.BindingSource)Bindings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int RowCount()
        {
            return ((DataTable)Table).Rows.Count;
        }

        private static string EscapeLiteral(string value)
        {
            // Doubling each apostrophe lets the value sit inside a single-quoted SQL literal. For
            // example, O'Brien becomes O''Brien.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
