/*
 * Keeps an in-memory dictionary of decimal values keyed by a code and a date joined by a
 * separator, loaded from a SQLite table whose name the static constructor sets. LoadFromDatabase
 * must run first: it creates the dictionary and stores the connection that SaveEntry reuses.
 * TryGetDecimal reads only the dictionary. SaveEntry updates the row when the key is already
 * cached and inserts one otherwise, then records the value in the dictionary. ReleaseCache sets
 * the dictionary to null, so lookups and saves throw until LoadFromDatabase runs again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using Resources;
using App.Startup;

namespace SqliteCaching
{
    class SqliteValueCache
    {
        /// <summary>
        /// Values are held as strings and parsed back to decimal on read.
        /// </summary>
        Dictionary<string, string> cache;
        /// <summary>
        /// Holds the connection given to LoadFromDatabase; SaveEntry casts it back to run its
        /// statements.
        /// </summary>
        object _trans;

        /// <summary>
        /// Table name spliced into every statement, set once in the static constructor.
        /// </summary>
        static object tb_sqlite_monitor;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadFromDatabase(SQLiteConnection conn)
        {
            SQLiteCommand comm = default(SQLiteCommand);
            // A fresh dictionary replaces any earlier one, so reloading discards entries saved
            // since the last load.
            cache = new Dictionary<string, string>();
            _trans = conn;
            try
            {
                comm = conn.CreateCommand();
                comm.CommandText = StringTable.Get(115778) + tb_sqlite_monitor + StringTable.Get(108398);
                comm.Prepare();
                SQLiteDataReader dr = comm.ExecuteReader();
                string str_1;
                string str_2;
                decimal value;
                while (dr.Read())
                {
                    // Columns are read by position: code, date, then the decimal value.
                    str_1 = dr.GetString(0);
                    str_2 = dr.GetString(1);
                    value = dr.GetDecimal(2);
                    cache[str_1 + StringTable.Get(8944) + str_2] = value.ToString();
                }
            }
            finally
            {
                if (comm != null)
                {
                    comm.Dispose();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryGetDecimal(string code, string date, ref decimal retFund)
        {
            // The key must be built exactly as in LoadFromDatabase and SaveEntry, or lookups miss.
            string cache_key = code + StringTable.Get(8944) + date;
            if (cache.ContainsKey(cache_key))
            {
                // Loaded values come from decimal.ToString, while saved ones are the fund string
                // as given, so a non-numeric fund makes this parse throw.
                retFund = decimal.Parse(cache[cache_key]);
                return true;
            }
            return false;
        }

        static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveEntry(string code, string date, string fund)
        {
            string cache_key = code + StringTable.Get(8944) + date;
            string str;
            SQLiteCommand comm;
            // The dictionary, not the table, decides between update and insert.
            if (cache.ContainsKey(cache_key))
            {
                // The timestamp uses DateTime.Now.ToString(), whose text follows the current
                // culture.
                str = string.Concat(new string[]
                {
                    StringTable.Get(108556),
                    (string)tb_sqlite_monitor,
                    StringTable.Get(115848),
                    DateTime.Now.ToString(),
                    StringTable.Get(115874),
                    EscapeSql(fund),
                    StringTable.Get(110648)
                });
                str = string.Concat(new string[]
                {
                    str,
                    StringTable.Get(115896),
                    EscapeSql(code),
                    StringTable.Get(115930),
                    EscapeSql(date),
                    StringTable.Get(43434)
                });
            }
            else
            {
                str = StringTable.Get(108464) + tb_sqlite_monitor + StringTable.Get(115962);
                str = string.Concat(new string[]
                {
                    str,
                    StringTable.Get(116040),
                    EscapeSql(code),
                    StringTable.Get(108534),
                    EscapeSql(date),
                    StringTable.Get(108534),
                    DateTime.Now.ToString(),
                    StringTable.Get(108534),
                    EscapeSql(fund),
                    StringTable.Get(108546)
                });
            }
            // Uses the connection stored by LoadFromDatabase, which must already have run.
            comm = ((SQLiteConnection)this._trans).CreateCommand();
            try
            {
                comm.CommandText = str;
                comm.ExecuteNonQuery();
            }
            finally
            {
                if (comm != null)
                {
                    ((IDisposable)comm).Dispose();
                }
            }
            // The dictionary changes only after the statement succeeds; if ExecuteNonQuery throws,
            // the cache keeps its old value.
            cache[cache_key] = fund;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReleaseCache()
        {
            this.cache.Clear();
            this.cache = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqliteValueCache()
        {
            InitializeCache();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static SqliteValueCache()
        {
            // Library initialisation runs before the table name is read from the string table.
            InitializeCache();
            tb_sqlite_monitor = StringTable.Get(116048);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeCache()
        {
            Initializer.Initialize();
        }
    }
}
