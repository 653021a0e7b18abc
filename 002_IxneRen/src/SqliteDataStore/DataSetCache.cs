/*
 * Keeps an in-memory DataSet of entry tables and one SQLite table in step. Each DataSet table is
 * named by the prefix, an underscore and a short group name, while every SQL statement targets the
 * table named by the prefix alone. The insert, update and delete methods ending in Row change only
 * the DataSet tables, keep each table sorted by date and stamp through FindInsertPosition, and
 * keep the id cache pointing at the live DataRow. They return a map from short table name to the
 * lowest row index changed, which is the shape CommitTables takes. Methods ending in Record write
 * to the database, and the two that swap neighbours change both sides.
 */
namespace SqliteDataStore {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.Windows.Forms;

    internal partial class DataSetCache {
        /// <summary>
        /// Held as object and cast to string at each use; it is both the whole SQL table name and
        /// the leading part of every DataSet table name.
        /// </summary>
        protected object tablePrefix;
        /// <summary>
        /// Held as object and cast to SQLiteConnection each time a command is created.
        /// </summary>
        protected object sqliteConnection;
        protected DataSet dataSet;
        /// <summary>
        /// Maps each entry's id text to its current DataRow in whichever table holds it. Any step
        /// that replaces a row with a copy must repoint the entry here, because the removed DataRow
        /// no longer belongs to a table.
        /// </summary>
        protected Dictionary<string, DataRow> rowCache;

        // The entry's key, its date and its creation stamp, as the stores and screens name them
        // in the values they pass; rows are kept in date order, and by stamp within a date.
        protected static readonly string IdColumn = Resources.StringTable.umiMnrVVBZ(41220);
        protected static readonly string DateColumn = Resources.StringTable.umiMnrVVBZ(14154);
        protected static readonly string StampColumn = Resources.StringTable.umiMnrVVBZ(41646);

        /// <summary>
        /// Stores the prefix, connection and DataSet and starts an empty id cache; calling it again
        /// drops every cached id, so LoadTable has to run again for each table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Initialize(SQLiteConnection connection, DataSet data, string prefix) {
            tablePrefix = prefix;
            sqliteConnection = connection;
            dataSet = data;
            rowCache = new Dictionary<string, DataRow>();
        }

        /// <summary>
        /// Takes the full DataSet table name, since it does not add the prefix. Every row is cached
        /// under its id text; when two rows share an id, the later one in the table wins.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void LoadTable(string tableName) {
            DataTable table = ((DataSet) dataSet).Tables[tableName];
            for (int index = 0; index < table.Rows.Count; index++) {
                DataRow row = table.Rows[index];
                string id = row[IdColumn].ToString();
                rowCache[id] = row;
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for an id that no LoadTable or InsertRow call has cached.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataRow GetRow(string id) {
            return rowCache[id];
        }

        /// <summary>
        /// Under the date and stamp order the last row is the newest entry; an empty table gives
        /// null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataRow GetLatestRow(string name) {
            string tableName = QualifyTableName(name);
            DataTable table = ((DataSet) dataSet).Tables[tableName];
            if (table.Rows.Count > 0) {
                return table.Rows[table.Rows.Count - 1];
            }

            return null;
        }

        /// <summary>
        /// Removes the entry from its DataSet table and the cache only, leaving the database to
        /// DeleteRecord. For rows [a, b, c], deleting b gives {short name: 1}.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual Dictionary<string, int> DeleteRow(string id) {
            Dictionary<string, int> result = new Dictionary<string, int>();
            DataRow row = rowCache[id];
            DataTable table = row.Table;
            // The index must be read before Remove, after which IndexOf no longer finds the row.
            result[StripTablePrefix(table.TableName)] = table.Rows.IndexOf(row);
            table.Rows.Remove(row);
            rowCache.Remove(id);
            table.AcceptChanges();
            return result;
        }

        /// <summary>
        /// Deletes by id, passed as a parameter, from the table named by the prefix alone; it
        /// returns true whatever the number of rows affected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool DeleteRecord(string id) {
            using (SQLiteCommand command = ((SQLiteConnection) sqliteConnection).CreateCommand()) {
                command.CommandText = string.Concat(new string[]{"Delete from ", (string) tablePrefix, " where ", IdColumn, "=@id", ";"});
                command.Parameters.AddWithValue("@id", id);
                command.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Writes the field values into the cached row, with null stored as DBNull, then places the
        /// row again. groupColumn names the column whose value is the short name of the table the
        /// row belongs in. values must hold the id and the date, or the lookups throw
        /// KeyNotFoundException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Dictionary<string, int> UpdateRow(Dictionary<string, string> values, string groupColumn) {
            Dictionary<string, int> result = new Dictionary<string, int>();
            string id = values[IdColumn];
            DataRow row = rowCache[id];
            DataTable table = row.Table;
            // The old date and group are read before the loop overwrites them; comparing them with
            // the new ones decides between changing tables, moving within the table or staying
            // put.
            DateTime oldCreatedAt = DateTime.Parse(row[DateColumn].ToString());
            string oldGroup = row[groupColumn].ToString();
            foreach (KeyValuePair<string, string> field in values) {
                if (field.Value == null) {
                    row[field.Key] = DBNull.Value;
                } else {
                    row[field.Key] = field.Value;
                }
            }

            string newGroup = row[groupColumn].ToString();
            // Group changed: a fresh row is built in the target table and the old one removed,
            // since a DataRow cannot be inserted into a table other than its own.
            if (oldGroup != newGroup) {
                string oldTableName = QualifyTableName(oldGroup);
                string newTableName = QualifyTableName(newGroup);
                DataTable targetTable = ((DataSet) dataSet).Tables[newTableName];
                DateTime newCreatedAt = DateTime.Parse(values[DateColumn]);
                // The position is found before the new row exists, so only rows already in the
                // target table count.
                int position = FindInsertPosition(targetTable, newCreatedAt, row[StampColumn].ToString());
                DataRow newRow = targetTable.NewRow();
                foreach (KeyValuePair<string, string> field in values) {
                    // Null values are not copied, so those columns start at the target column's
                    // default.
                    if (field.Value != null) {
                        newRow[field.Key] = field.Value;
                    }
                }

                // The stamp comes from the old row, so the entry keeps its stamp even if values
                // carried another one.
                newRow[StampColumn] = row[StampColumn].ToString();
                targetTable.Rows.InsertAt(newRow, position);
                result[newGroup] = position;
                // Read while the row is still in its old table.
                result[oldGroup] = row.Table.Rows.IndexOf(row);
                ((DataSet) dataSet).Tables[oldTableName].Rows.Remove(row);
                rowCache[id] = newRow;
                targetTable.AcceptChanges();
                table.AcceptChanges();
            } else {
                DateTime newCreatedAt = DateTime.Parse(values[DateColumn]);
                // Later date: the row can only move toward the end. The position is found while
                // the row, already carrying the new date, is still in the table, so it is counted;
                // inserting the copy first and then removing the original shifts the copy into
                // place. With dates [1, R, 3, 4] and R set to 3.5, the position is 3, the insert
                // gives [1, R, 3, R', 4] and the removal leaves R' at 2.
                if (oldCreatedAt < newCreatedAt) {
                    int position = FindInsertPosition(table, newCreatedAt, row[StampColumn].ToString());
                    // Here the old index is the lower of the two, so it is what the result
                    // records.
                    result[oldGroup] = table.Rows.IndexOf(row);
                    if (position != table.Rows.IndexOf(row)) {
                        DataRow copy = table.NewRow();
                        copy.ItemArray = row.ItemArray;
                        table.Rows.InsertAt(copy, position);
                        table.Rows.Remove(row);
                        rowCache[id] = copy;
                    }
                } else if (oldCreatedAt > newCreatedAt) {
                    int position = FindInsertPosition(table, newCreatedAt, row[StampColumn].ToString());
                    result[oldGroup] = position;
                    if (position != table.Rows.IndexOf(row)) {
                        DataRow copy = table.NewRow();
                        copy.ItemArray = row.ItemArray;
                        table.Rows.Remove(row);
                        table.Rows.InsertAt(copy, position);
                        rowCache[id] = copy;
                    }
                } else {
                    // Same date: the row keeps its place and only its index is reported.
                    result[oldGroup] = row.Table.Rows.IndexOf(row);
                }

                table.AcceptChanges();
            }

            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UpdateRecord(Dictionary<string, string> record) {
            string id = record[IdColumn];
            string sql = string.Concat("Update ", (string) tablePrefix, " set ");
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            foreach (KeyValuePair<string, string> field in record) {
                if (!(field.Key == IdColumn)) {
                    if (field.Value == null) {
                        sql = string.Concat(sql, field.Key, "=null,");
                    } else {
                        string parameterName = "@p" + parameters.Count;
                        sql = string.Concat(new string[]{sql, field.Key, "=", parameterName, ","});
                        parameters.Add(new SQLiteParameter(parameterName, field.Value));
                    }
                }
            }

            sql = sql.Trim(new char[]{','});
            sql = string.Concat(sql, " where ", IdColumn, "=@id;");
            parameters.Add(new SQLiteParameter("@id", id));
            using (SQLiteCommand command = ((SQLiteConnection) sqliteConnection).CreateCommand()) {
                command.CommandText = sql;
                command.Parameters.AddRange(parameters.ToArray());
                command.ExecuteNonQuery();
            }

            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual Dictionary<string, int> InsertRow(string name, Dictionary<string, string> values) {
            Dictionary<string, int> result = new Dictionary<string, int>();
            string tableName = QualifyTableName(name);
            DataTable table = ((DataSet) dataSet).Tables[tableName];
            int position = FindInsertPosition(table, DateTime.Parse(values[DateColumn]), values[StampColumn]);
            DataRow row = table.NewRow();
            foreach (KeyValuePair<string, string> field in values) {
                row[field.Key] = field.Value;
            }

            table.Rows.InsertAt(row, position);
            rowCache[row[IdColumn].ToString()] = row;
            table.AcceptChanges();
            result[name] = position;
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool InsertRecord(Dictionary<string, string> record) {
            string columns = "(";
            string values = " values(";
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            foreach (KeyValuePair<string, string> field in record) {
                string parameterName = "@p" + parameters.Count;
                columns = string.Concat(columns, field.Key, ",");
                values = string.Concat(values, parameterName, ",");
                parameters.Add(new SQLiteParameter(parameterName, field.Value ?? string.Empty));
            }

            columns = columns.Trim(new char[]{','});
            columns += ") ";
            values = values.Trim(new char[]{','});
            values += ");";
            string sql = string.Concat("insert into ", (string) tablePrefix, columns, values);
            using (SQLiteCommand command = ((SQLiteConnection) sqliteConnection).CreateCommand()) {
                command.CommandText = sql;
                command.Parameters.AddRange(parameters.ToArray());
                command.ExecuteNonQuery();
            }

            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BindingSource CreateBindingSource(string name) {
            BindingSource bindingSource = new BindingSource();
            string tableName = QualifyTableName(name);
            bindingSource.DataSource = ((DataSet) dataSet).Tables[tableName];
            return bindingSource;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetTable(string name) {
            string tableName = QualifyTableName(name);
            return ((DataSet) dataSet).Tables[tableName];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected string StripTablePrefix(string tableName) {
            return tableName.Remove(0, ((string) tablePrefix).Length + 1);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected string QualifyTableName(string name) {
            return string.Concat((string) tablePrefix, "_", name);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Release() {
            rowCache.Clear();
            rowCache = null;
            dataSet = null;
            sqliteConnection = null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected static int FindInsertPosition(object table, DateTime createdAt, object microtime) {
            DataRowCollection rows = ((DataTable) table).Rows;
            int index = rows.Count - 1;
            while (index >= 0) {
                DataRow row = rows[index];
                // Dates are stored as text and parsed row by row, so the order follows DateTime
                // values while stamps compare as strings.
                DateTime rowCreatedAt = DateTime.Parse(row[DateColumn].ToString());
                if (DateTime.Compare(rowCreatedAt, createdAt) < 0) {
                    break;
                }

                if (rowCreatedAt == createdAt && string.Compare(row[StampColumn].ToString(), (string) microtime) < 0) {
                    break;
                }

                index--;
            }

            return index + 1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool ShouldProcessRow(DataTable table, int index) {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> CommitTables(Dictionary<string, int> changes) {
            List<string> committed = new List<string>();
            foreach (KeyValuePair<string, int> change in changes) {
                string name = change.Key;
                int index = change.Value;
                string tableName = QualifyTableName(name);
                DataTable table = ((DataSet) dataSet).Tables[tableName];
                if (ShouldProcessRow(table, index)) {
                    committed.Add(name);
                    table.AcceptChanges();
                }
            }

            return committed;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool RemoveRecord(string id) {
            DataRow row = rowCache[id];
            DataTable table = row.Table;
            int index = table.Rows.IndexOf(row);
            if (index == 0) {
                return false;
            }

            DataRow previous = table.Rows[index - 1];
            // Date texts are compared as strings here, not parsed as in FindInsertPosition.
            if (previous[DateColumn].ToString() != row[DateColumn].ToString()) {
                return false;
            }

            string rowMicrotime = row[StampColumn].ToString();
            string previousMicrotime = previous[StampColumn].ToString();
            // The entry keeps its DataRow and takes the previous stamp, while the neighbour is
            // rebuilt as a copy carrying the entry's old stamp. For [P at i-1, R at i], removing P
            // puts R at i-1, and inserting the copy at i gives [R, P'].
            row[StampColumn] = previousMicrotime;
            DataRow moved = table.NewRow();
            moved.ItemArray = previous.ItemArray;
            table.Rows.Remove(previous);
            moved[StampColumn] = rowMicrotime;
            table.Rows.InsertAt(moved, index);
            // Only the neighbour's cache entry changes, since the entry's own DataRow stays in the
            // table.
            rowCache[moved[IdColumn].ToString()] = moved;
            ShouldProcessRow(table, index - 1);
            table.AcceptChanges();
            // The command text holds two updates, one per id, each setting that row's new stamp
            // from the values read above.
            string sql = string.Concat(new string[]{"Update ", (string) tablePrefix, Resources.StringTable.umiMnrVVBZ(110622), previousMicrotime, Resources.StringTable.umiMnrVVBZ(110648)});
            sql = string.Concat(sql, " where id=", id, Resources.StringTable.umiMnrVVBZ(110656));
            sql = string.Concat(new string[]{sql, "Update ", (string) tablePrefix, Resources.StringTable.umiMnrVVBZ(110622), rowMicrotime, Resources.StringTable.umiMnrVVBZ(110648)});
            sql = string.Concat(sql, " where id=", moved[IdColumn].ToString(), Resources.StringTable.umiMnrVVBZ(110656));
            using (SQLiteCommand command = ((SQLiteConnection) sqliteConnection).CreateCommand()) {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }

            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ReorderRecord(string id) {
            DataRow row = rowCache[id];
            DataTable table = row.Table;
            int index = table.Rows.IndexOf(row);
            if (index == table.Rows.Count - 1) {
                return false;
            }

            DataRow next = table.Rows[index + 1];
            if (next[DateColumn].ToString() != row[DateColumn].ToString()) {
                return false;
            }

            string rowMicrotime = row[StampColumn].ToString();
            string nextMicrotime = next[StampColumn].ToString();
            row[StampColumn] = nextMicrotime;
            // For [R at i, N at i+1], removing N leaves R at i, and inserting the copy at i gives
            // [N', R], with N' carrying R's old stamp and R carrying N's.
            DataRow moved = table.NewRow();
            moved.ItemArray = next.ItemArray;
            table.Rows.Remove(next);
            moved[StampColumn] = rowMicrotime;
            table.Rows.InsertAt(moved, index);
            rowCache[moved[IdColumn].ToString()] = moved;
            ShouldProcessRow(table, index);
            table.AcceptChanges();
            // Writes both new stamps back in one command, as RemoveRecord does.
            string sql = string.Concat(new string[]{"Update ", (string) tablePrefix, Resources.StringTable.umiMnrVVBZ(110622), nextMicrotime, Resources.StringTable.umiMnrVVBZ(110648)});
            sql = string.Concat(sql, " where id=", id, Resources.StringTable.umiMnrVVBZ(110656));
            sql = string.Concat(new string[]{sql, "Update ", (string) tablePrefix, Resources.StringTable.umiMnrVVBZ(110622), rowMicrotime, Resources.StringTable.umiMnrVVBZ(110648)});
            sql = string.Concat(sql, " where id=", moved[IdColumn].ToString(), Resources.StringTable.umiMnrVVBZ(110656));
            using (SQLiteCommand command = ((SQLiteConnection) sqliteConnection).CreateCommand()) {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }

            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataSetCache() {
            InitializeDependencies();
            InitializeInstance(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeDependencies() {
            App.Startup.Initializer.Initialize();
        }
    }
}
