/*
 * Loads one table from a SQLite connection into a DataSet, copies one column's values into a
 * sorted string list, and exposes that list through a BindingSource for Windows Forms controls.
 * LoadFromDatabase must run first, because it sets the table, connection, list and binding source
 * that the other methods use. AddItem and RemoveItem first change the in-memory table, then run a
 * command on the connection, then update the list and refresh bindings. ClearAll nulls the list
 * and the binding source, so a fresh load is needed before further use.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Resources;

namespace SqliteDataSetBinding
{
    internal partial class DataSetBinder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadFromDatabase(SQLiteConnection sqliteConnection, DataSet dataSet)
        {
            string dt = StringTable.umiMnrVVBZ(114772);
            // The query text is built from string-table pieces around the same table name that
            // Fill uses, so Tables[dt] below finds the filled table.
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(StringTable.umiMnrVVBZ(114782) + dt + StringTable.umiMnrVVBZ(111356), sqliteConnection);
            adapter.Fill(dataSet, dt);
            adapter.Dispose();
            CurrentTable = dataSet.Tables[dt];
            connection = sqliteConnection;
            // Each load creates a new list and a new BindingSource, so controls bound to an
            // earlier BindingSource no longer see changes.
            items = new List<string>();
            for (int i = 0; i < CurrentTable.Rows.Count; i++)
            {
                string text = CurrentTable.Rows[i][StringTable.umiMnrVVBZ(16532)].ToString();
                items.Add(text);
            }
            // The list is sorted only here; AddItem appends at the end, so added items stay
            // unsorted until the next load.
            items.Sort();
            bindingSource = new BindingSource();
            bindingSource.DataSource = items;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BindingSource GetBindingSource()
        {
            return bindingSource;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddItem(string item)
        {
            // A duplicate is refused with false before the table or the database is touched.
            if (items.Contains(item))
            {
                return false;
            }
            DataRow dataRow = CurrentTable.NewRow();
            dataRow[StringTable.umiMnrVVBZ(16532)] = item;
            CurrentTable.Rows.Add(dataRow);
            // AcceptChanges marks the new row as unchanged, so the DataSet holds no pending edits;
            // the database write happens separately below.
            CurrentTable.AcceptChanges();
            // Single quotes in the value are doubled before it is placed in the command text, and
            // a null item becomes empty text.
            string text = StringTable.umiMnrVVBZ(108464) + CurrentTable.TableName + StringTable.umiMnrVVBZ(114816) + (item ?? string.Empty).Replace("'", "''") + StringTable.umiMnrVVBZ(108546);
            SQLiteCommand sqliteCommand = connection.CreateCommand();
            try
            {
                sqliteCommand.CommandText = text;
                sqliteCommand.ExecuteNonQuery();
            }
            finally
            {
                if (sqliteCommand != null)
                {
                    sqliteCommand.Dispose();
                }
            }
            items.Add(item);
            // ResetBindings(false) tells bound controls that the list content changed but its
            // schema did not.
            bindingSource.ResetBindings(false);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RemoveItem(string item)
        {
            if (!items.Contains(item))
            {
                return false;
            }
            // Only the first row whose column text equals the item is removed.
            for (int i = 0; i < CurrentTable.Rows.Count; i++)
            {
                DataRow dataRow = CurrentTable.Rows[i];
                if (dataRow[StringTable.umiMnrVVBZ(16532)].ToString() == item)
                {
                    CurrentTable.Rows.Remove(dataRow);
                    break;
                }
            }
            CurrentTable.AcceptChanges();
            string text = StringTable.umiMnrVVBZ(110484) + CurrentTable.TableName + StringTable.umiMnrVVBZ(114850) + (item ?? string.Empty).Replace("'", "''") + StringTable.umiMnrVVBZ(43434);
            SQLiteCommand sqliteCommand = connection.CreateCommand();
            try
            {
                sqliteCommand.CommandText = text;
                sqliteCommand.ExecuteNonQuery();
            }
            finally
            {
                if (sqliteCommand != null)
                {
                    sqliteCommand.Dispose();
                }
            }
            items.Remove(item);
            bindingSource.ResetBindings(false);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearAll()
        {
            // After this, GetBindingSource returns null, and AddItem or RemoveItem throw on the
            // null list until LoadFromDatabase runs again.
            bindingSource.Clear();
            bindingSource = null;
            items.Clear();
            items = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataSetBinder()
        {
            App.Startup.Initializer.Initialize();
            InitializeInstance(this);
        }

        protected DataTable CurrentTable;

        private SQLiteConnection connection;

        private BindingSource bindingSource;

        private List<string> items;
    }
}
