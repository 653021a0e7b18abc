/*
 * Keeps one SQLite table loaded as a DataTable, a key-to-row dictionary and a BindingSource, and
 * mirrors each edit into the database. LoadTable fills all three and must run first, since every
 * other member reads Table, RowsByKey or Connection. Insert, update, rename and delete change the
 * in-memory rows and accept them, then build a SQL string from string-table fragments,
 * quote-escaped values and the table name, and run it as a non-query. Reset disposes and nulls the
 * shared state, after which LoadTable is needed again.
 */
using System;
using System.Data.SQLite;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sqlite.TableStore
{
    partial class SqliteTableStore
    {
        /// <summary>
        /// The DataTable inside the caller's DataSet, not a separate copy, so edits here also show
        /// in that DataSet.
        /// </summary>
        protected DataTable Table;

        protected SQLiteConnection Connection;


        protected BindingSource BindingSource;
        /// <summary>
        /// Maps each row's value in the column read with umiMnrVVBZ(12384), as text, to its row;
        /// GetRow, UpdateRow and DeleteRow throw KeyNotFoundException for a key not in it.
        /// </summary>
        protected Dictionary<string, DataRow> RowsByKey;

        /// <summary>
        /// Fills dataSet under tableName through a SQLite adapter, disposes the adapter, takes the
        /// filled table back out by the same name, then builds the key cache and a new binding
        /// source over it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadTable(SQLiteConnection connection, DataSet dataSet, string tableName, string selectCommand)
        {
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(selectCommand, connection);
            FillDataSet(adapter, dataSet, tableName);
            DisposeComponent(adapter);
            Table = (DataTable)GetTableByName(GetTables(dataSet), tableName);
            Connection = connection;
            RowsByKey = new Dictionary<string, DataRow>();
            // Indexer assignment rather than Add, so a key repeated in the loaded data keeps the
            // last row instead of throwing; GetRowCount can then exceed the cache's count.
            for (int i = 0; i < CountItems(GetRows(Table)); i++)
            {
                DataRow row = (DataRow)GetRowAt(GetRows(Table), i);
                string key = GetColumnValue(row, Resources.StringTable.umiMnrVVBZ(12384)).ToString();
                RowsByKey[key] = row;
            }
            // Grids bound through GetBindingSource see Table directly, so later row changes show
            // up without rebinding.
            BindingSource = new BindingSource();
            SetDataSource(BindingSource, Table);
        }

        /// <summary>
        /// Each entry of values is one column: its name goes into the column list, its escaped
        /// value into the value list, and the same value is set on a new DataRow. The row is added
        /// and accepted locally before the SQL runs, so if the command throws, the row stays in
        /// Table but is not cached.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool InsertRow(Dictionary<string, string> values)
        {
            string columnList = Resources.StringTable.umiMnrVVBZ(110586);
            string valueList = Resources.StringTable.umiMnrVVBZ(110594);
            DataRow row = Table.NewRow();
            foreach (KeyValuePair<string, string> item in values)
            {
                //储存项
                columnList = String.Concat(columnList, item.Key, Resources.StringTable.umiMnrVVBZ(42));
                valueList = String.Concat(valueList, Resources.StringTable.umiMnrVVBZ(986), EscapeSqlValue(item.Value), Resources.StringTable.umiMnrVVBZ(110578));
                row[item.Key] = item.Value;
            }
            Table.Rows.Add(row);
            //数据提交
            Table.AcceptChanges();
            //去除逗号
            columnList = columnList.Trim(new char[1] { ',' });
            columnList += Resources.StringTable.umiMnrVVBZ(22332);
            valueList = valueList.Trim(new char[1] { ',' });
            valueList += Resources.StringTable.umiMnrVVBZ(110614);
            string sql = String.Concat(Resources.StringTable.umiMnrVVBZ(108464), Table.TableName, columnList, valueList);
            using (SQLiteCommand sQLiteCommand = Connection.CreateCommand())
            {
                sQLiteCommand.CommandText = sql;
                sQLiteCommand.ExecuteNonQuery();
            }
            // Needs values to hold the key column, else KeyNotFoundException; an already cached
            // key makes Add throw ArgumentException. Either happens after the database command has
            // run.
            RowsByKey.Add(values[Resources.StringTable.umiMnrVVBZ(12384)], row);
            return true;
        }

        /// <summary>
        /// Finds the row by the key in values, writes the other columns to it and accepts, then
        /// runs one statement listing each column with its escaped value and matching on the
        /// escaped key. A key not in values or not cached throws before anything changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool UpdateRow(Dictionary<string, string> values)
        {
            string key = values[Resources.StringTable.umiMnrVVBZ(12384)];
            DataRow row = RowsByKey[key];
            // Removes the key from the caller's own dictionary, so it is neither written to the
            // row nor listed among the set columns; callers see values without it afterwards.
            values.Remove(Resources.StringTable.umiMnrVVBZ(12384));
            foreach (KeyValuePair<string, string> item in values)
            {
                row[item.Key] = item.Value;
            }
            row.Table.AcceptChanges();
            string sql = String.Concat(Resources.StringTable.umiMnrVVBZ(108556), Table.TableName, Resources.StringTable.umiMnrVVBZ(110540));
            foreach (KeyValuePair<string, string> item2 in values)
            {
                sql = String.Concat(sql, item2.Key, Resources.StringTable.umiMnrVVBZ(110570), EscapeSqlValue(item2.Value), Resources.StringTable.umiMnrVVBZ(110578));
            }
            sql = sql.Trim(new char[1] { ',' });
            sql = String.Concat(sql, Resources.StringTable.umiMnrVVBZ(110666), EscapeSqlValue(key), Resources.StringTable.umiMnrVVBZ(43434));
            using (SQLiteCommand sQLiteCommand = Connection.CreateCommand())
            {
                sQLiteCommand.CommandText = sql;
                sQLiteCommand.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Replaces oldValue with newValue in the column read with umiMnrVVBZ(49648) on every
        /// matching row, then runs one statement doing the same in the database. Comparison is
        /// ordinal and case-sensitive. With no matching row the SQL still runs. RowsByKey is left
        /// as it is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UpdateColumnByKey(string oldValue, string newValue)
        {
            for (int i = 0; i < CountItems(GetRows(Table)); i++)
            {
                DataRow row = (DataRow)GetRowAt(GetRows(Table), i);
                if (StringEquals(GetColumnValue(row, Resources.StringTable.umiMnrVVBZ(49648)).ToString(), oldValue))
                {
                    SetColumnValue(row, Resources.StringTable.umiMnrVVBZ(49648), newValue);
                }
            }
            AcceptTableChanges(Table);
            string sql = (string)ConcatStrings(new string[] { Resources.StringTable.umiMnrVVBZ(108556), (string)GetTableName(Table), Resources.StringTable.umiMnrVVBZ(110692), EscapeSqlValue(newValue), Resources.StringTable.umiMnrVVBZ(110718), EscapeSqlValue(oldValue), Resources.StringTable.umiMnrVVBZ(43434) });
            SQLiteCommand sQLiteCommand = (SQLiteCommand)CreateCommand5(Connection);
            // The try/finally disposes the command even when ExecuteNonQuery throws, the same
            // guarantee the using blocks give above.
            try
            {
                SetCommandText(sQLiteCommand, sql);
                RunNonQuery(sQLiteCommand);
            }
            finally
            {
                if (sQLiteCommand != null)
                {
                    DisposeObject(sQLiteCommand);
                }
            }
            return true;
        }

        /// <summary>
        /// Removes the cached row from Table and accepts, deletes by escaped key in the database,
        /// and drops the key from RowsByKey last, only once the command has returned. An unknown
        /// key throws before anything changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool DeleteRow(string key)
        {
            DataRow row = RowsByKey[key];
            // DataRowCollection.Remove detaches the row at once instead of marking it Deleted, so
            // it is gone from Table and the binding source before the SQL runs.
            RemoveRow(GetRows(Table), row);
            AcceptTableChanges(Table);
            SQLiteCommand sQLiteCommand = (SQLiteCommand)CreateCommand5(Connection);
            try
            {
                SetCommandText(sQLiteCommand, ConcatStrings(new string[] { Resources.StringTable.umiMnrVVBZ(110484), (string)GetTableName(Table), Resources.StringTable.umiMnrVVBZ(110666), EscapeSqlValue(key), Resources.StringTable.umiMnrVVBZ(43434) }));
                RunNonQuery(sQLiteCommand);
            }
            finally
            {
                if (sQLiteCommand != null)
                {
                    DisposeObject(sQLiteCommand);
                }
            }
            RowsByKey.Remove(key);
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataRow GetRow(string key)
        {
            return RowsByKey[key];
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetTable()
        {
            return Table;
        }
        /// <summary>
        /// Clears the rows of the DataTable that still sits in the caller's DataSet and drops the
        /// connection reference without closing it. A second Reset with no LoadTable in between
        /// throws NullReferenceException at the first dispose, because BindingSource is already
        /// null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Reset()
        {
            DisposeComponent(BindingSource);
            BindingSource = null;
            ClearRowCache(RowsByKey);
            RowsByKey = null;
            ClearTable(Table);
            Table = null;
            Connection = null;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BindingSource GetBindingSource()
        {
            return BindingSource;
        }
        /// <summary>
        /// Counts rows in Table, not in RowsByKey; the two differ when keys repeated at load.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetRowCount()
        {
            return CountItems(GetRows(Table));
        }

        /// <summary>
        /// Runs the app initializer before InitializeInstance; all fields stay null until
        /// LoadTable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqliteTableStore()
        {
            InitializeDependencies();
            InitializeInstance(this);
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a quoted SQL literal, e.g. it's
        /// becomes it''s; null stays null, which string.Concat then treats as nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the number of rows added, which LoadTable ignores. Each static helper from here
        /// on casts its object arguments to one ADO.NET or WinForms type and makes a single call,
        /// so a wrong type throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal int FillDataSet(object adapter, object dataSet, object tableName)
        {
            return ((System.Data.Common.DbDataAdapter)adapter).Fill((System.Data.DataSet)dataSet, (string)tableName);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal void DisposeComponent(object component)
        {
            ((System.ComponentModel.Component)component).Dispose();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal object GetTables(object dataSet)
        {
            return ((System.Data.DataSet)dataSet).Tables;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal object GetTableByName(object tables, object name)
        {
            return ((System.Data.DataTableCollection)tables)[(string)name];
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal object GetRows(object table)
        {
            return ((System.Data.DataTable)table).Rows;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal object GetRowAt(object rows, int index)
        {
            return ((System.Data.DataRowCollection)rows)[index];
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal object GetColumnValue(object row, object column)
        {
            return ((System.Data.DataRow)row)[(string)column];
        }
        /// <summary>
        /// InternalDataCollectionBase is the base of both DataRowCollection and
        /// DataTableCollection, so this counts either.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal int CountItems(object collection)
        {
            return ((System.Data.InternalDataCollectionBase)collection).Count;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal void SetDataSource(object bindingSource, object dataSource)
        {
            ((System.Windows.Forms.BindingSource)bindingSource).DataSource = dataSource;
        }
        /// <summary>
        /// Casts both sides to string and uses ==, an ordinal, case-sensitive comparison where two
        /// nulls count as equal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal bool StringEquals(object left, object right)
        {
            return (string)left == (string)right;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal void SetColumnValue(object row, object column, object value)
        {
            ((System.Data.DataRow)row)[(string)column] = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal void AcceptTableChanges(object table)
        {
            ((System.Data.DataTable)table).AcceptChanges();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal object GetTableName(object table)
        {
            return ((System.Data.DataTable)table).TableName;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal object ConcatStrings(object parts)
        {
            return string.Concat((string[])parts);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal object CreateCommand5(object connection)
        {
            return ((System.Data.SQLite.SQLiteConnection)connection).CreateCommand();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal void SetCommandText(object command, object text)
        {
            ((System.Data.Common.DbCommand)command).CommandText = (string)text;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal int RunNonQuery(object command)
        {
            return ((System.Data.Common.DbCommand)command).ExecuteNonQuery();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal void DisposeObject(object value)
        {
            ((System.IDisposable)value).Dispose();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal void RemoveRow(object rows, object row)
        {
            ((System.Data.DataRowCollection)rows).Remove((System.Data.DataRow)row);
        }
        /// <summary>
        /// Empties the dictionary before Reset drops the reference, so any other holder of the same
        /// dictionary also sees it empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal void ClearRowCache(object rowsByKey)
        {
            ((System.Collections.Generic.Dictionary<string, System.Data.DataRow>)rowsByKey).Clear();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal void ClearTable(object table)
        {
            ((System.Data.DataTable)table).Clear();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal void InitializeDependencies()
        {
            App.Startup.Initializer.Initialize();
        }
    }
}
