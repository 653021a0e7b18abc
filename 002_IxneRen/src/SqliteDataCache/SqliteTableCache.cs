/*
 * Keeps one DataTable per page in a shared DataSet, keyed by the prefix and the page name, and
 * returns BindingSources over those tables. GetBindingSource treats a cached table as stale when
 * it is missing, when MarkDirty has flagged it, or when the preview setting has changed since it
 * was built. For a stale table it calls the virtual OnPageInvalidated hook and then binds whatever
 * table the DataSet holds under that key. LoadTable fills a table from a SQL query over the held
 * connection. The static helpers wrap the DataSet, adapter and binding calls.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Data;

namespace SqliteDataCache
{
    class SqliteTableCache
    {
        private DataSet dataSet;
        private SQLiteConnection connection;
        private string keyPrefix;
        /// <summary>
        /// Set to true by MarkDirty, and cleared when GetBindingSource reloads that page.
        /// </summary>
        private Dictionary<string, bool> dirtyTables;
        /// <summary>
        /// Holds the preview flag that was in force when each table was last reloaded, so a later
        /// change in the flag forces a reload.
        /// </summary>
        private Dictionary<string, bool> previewStates;

        public SqliteTableCache(DataSet dataSet, SQLiteConnection connection, string keyPrefix)
        {
            // Runs on every construction, before any field is assigned.
            PrepareEnvironment();
            dirtyTables = new Dictionary<string, bool>();
            previewStates = new Dictionary<string, bool>();
            this.dataSet = dataSet;
            this.connection = connection;
            this.keyPrefix = keyPrefix;
        }

        public BindingSource GetBindingSource(string pageName)
        {
            BindingSource bindingSource = new BindingSource();
            string tableName = BuildTableKey(pageName);
            bool reload = false;
            if (!HasTable(GetTables(dataSet), tableName))
            {
                reload = true;
            }
            else if (dirtyTables[tableName])
            {
                reload = true;
            }
            else if (previewStates[tableName] != ReadStateFlag(StartupMaintenance.AppMaintenance.Worker))
            {
                reload = true;
            }
            // The flags are reset after the hook runs, so a MarkDirty call for the same page made
            // inside the hook is cleared.
            if (reload)
            {
                RaiseInvalidated(this, pageName);
                dirtyTables[tableName] = false;
                previewStates[tableName] = ReadStateFlag(StartupMaintenance.AppMaintenance.Worker);
            }
            // If the hook did not create the table, the collection's string indexer returns null
            // and the binding source gets a null DataSource.
            BindSource(bindingSource, GetTable(GetTables(dataSet), tableName));
            return bindingSource;
        }

        public void MarkDirty(string pageName)
        {
            string tableName = BuildTableKey(pageName);
            // Leaves the DataSet unchanged; the table is rebuilt only on the next GetBindingSource
            // call for this page.
            dirtyTables[tableName] = true;
        }

        protected virtual void OnPageInvalidated(string pageName) { }

        protected DataTable LoadTable(string query, string pageName)
        {
            string tableName = BuildTableKey(pageName);
            // The old table is dropped first so that Fill creates a fresh one; filling an existing
            // table would add rows to it.
            if (HasTable(GetTables(dataSet), tableName))
            {
                RemoveTable(GetTables(dataSet), tableName);
            }
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(query, connection);
            FillTable(adapter, dataSet, tableName);
            DisposeAdapter(adapter);
            return (DataTable)GetTable(GetTables(dataSet), tableName);
        }

        private string BuildTableKey(string pageName)
        {
            // With prefix "Main" and page "Orders", the key is "Main", then the string returned by
            // the lookup, then "Orders".
            return (string)ConcatKey(keyPrefix, Resources.StringTable.umiMnrVVBZ(8944), pageName);
        }

        public void ReleaseConnection()
        {
            // This only drops the reference; the connection itself is not closed or disposed here.
            connection = null;
        }
        internal static void PrepareEnvironment()
        {
            App.Startup.Initializer.Initialize();
        }

        internal static object GetTables(object source)
        {
            return ((DataSet)source).Tables;
        }

        internal static bool HasTable(object tables, object name)
        {
            return ((DataTableCollection)tables).Contains((string)name);
        }

        internal static bool ReadStateFlag(object settings)
        {
            return ((DatabaseAccess.SettingsStore)settings).GetPreviewEnabled();
        }

        internal static void RaiseInvalidated(object cache, object pageName)
        {
            ((SqliteTableCache)cache).OnPageInvalidated((string)pageName);
        }

        internal static object GetTable(object tables, object name)
        {
            return ((DataTableCollection)tables)[(string)name];
        }

        internal static void BindSource(object bindingSource, object dataSource)
        {
            ((BindingSource)bindingSource).DataSource = dataSource;
        }

        internal static void RemoveTable(object tables, object name)
        {
            ((DataTableCollection)tables).Remove((string)name);
        }

        internal static int FillTable(object adapter, object target, object tableName)
        {
            // Returns the number of rows added, which LoadTable ignores.
            return ((System.Data.Common.DbDataAdapter)adapter).Fill((DataSet)target, (string)tableName);
        }

        internal static void DisposeAdapter(object adapter)
        {
            ((System.ComponentModel.Component)adapter).Dispose();
        }

        internal static object ConcatKey(object first, object second, object third)
        {
            return (string)first + (string)second + (string)third;
        }

    }
}
