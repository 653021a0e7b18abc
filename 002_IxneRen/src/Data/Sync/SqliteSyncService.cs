/*
 * Loads one DataSet table per row of the tag table from SQLite, keeps a running balance column in
 * each loaded table up to date, and passes row inserts, updates and deletes on to inherited
 * helpers. WriteRowStatements has to run first: it calls Initialize with the connection and
 * prefix, then ReloadTable fills each table and recomputes its balances through ShouldProcessRow.
 * Balance work chains ApplyRowAmount into UpdateRowBalance into ShouldProcessRow, which stops
 * early once two rows in a row already hold the right value. Several methods also rewrite one
 * field of a row held in rowCache, accept the change in memory and then run a matching SQL command
 * on the shared connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using Newtonsoft.Json;
using Ionic.Zip;



namespace Data.Sync
{
    /// <summary>
    /// Works on the inherited dataSet, rowCache, tablePrefix and sqliteConnection, so every public
    /// method except WriteRowStatements expects tables that WriteRowStatements or RefreshTableRow
    /// has already loaded.
    /// </summary>
    class SqliteSyncService : SqliteDataStore.DataSetCache
    {
        public void WriteRowStatements(SQLiteConnection SQLconn, DataSet sourceDataSet)
        {
            string prefix;
            DataTable dt;
            List<string> tagNames;
            int i;
            string tagName;
            DataRow dr;


            prefix = Resources.StringTable.umiMnrVVBZ(112390);
            // Initialize is called before any table is loaded, so the later SQL and fills see this
            // connection, data set and prefix.
            Initialize(SQLconn, sourceDataSet, prefix);

            dt = DatabaseUpdater.DatabaseMigrator.Stores.GetTagTable();
            tagNames = new List<string>();

            // For each tag row the name is read, its table is loaded and balanced, and the name is
            // collected; SetTagNames gets the names only after every table has loaded, in
            // tag-table order.
            for (i = 0; i < dt.Rows.Count; i++)
            {
                dr = dt.Rows[i];

                tagName = dr[Resources.StringTable.umiMnrVVBZ(12384)].ToString();

                ReloadTable(tagName, dr);

                tagNames.Add(tagName);
            }


            DatabaseUpdater.DatabaseMigrator.Stores.SetTagNames(tagNames);
        }


        public bool TryUpdateEntry(string oldValue, string newValue)
        {
            DataTable dt;
            string SQL;
            int i;
            string table;
            DataTable tagTable;
            int k, k_size;
            DataRow dr;

            dt = DatabaseUpdater.DatabaseMigrator.Stores.GetTagTable();

            // Replaces the value in every loaded tag table in memory first; a tag whose table was
            // never loaded gives a null tagTable, so this loop needs a table for every tag row.
            for (i = 0; i < dt.Rows.Count; i++)
            {
                table = QualifyTableName(dt.Rows[i][Resources.StringTable.umiMnrVVBZ(12384)].ToString());
                tagTable = dataSet.Tables[table];

                for (k = 0, k_size = tagTable.Rows.Count; k < k_size; k++)
                {
                    dr = tagTable.Rows[k];
                    if (oldValue == dr[Resources.StringTable.umiMnrVVBZ(41246)].ToString())
                    {
                        dr[Resources.StringTable.umiMnrVVBZ(41246)] = newValue;
                    }
                }
            }


            // Single quotes are doubled so each value can sit inside a quoted SQL literal; one
            // command then applies the same replacement in the database.
            SQL = Resources.StringTable.umiMnrVVBZ(108556) + tablePrefix + Resources.StringTable.umiMnrVVBZ(112404) + newValue.Replace("'", "''") + Resources.StringTable.umiMnrVVBZ(110648);
            SQL = SQL + Resources.StringTable.umiMnrVVBZ(112430) + oldValue.Replace("'", "''") + Resources.StringTable.umiMnrVVBZ(110656);

            using (SQLiteCommand sq = ((SQLiteConnection)sqliteConnection).CreateCommand())
            {
                sq.CommandText = SQL;
                sq.ExecuteNonQuery();
            }


            // Returns true whenever it finishes; any failure comes out as an exception instead.
            return true;
        }




        public bool UpdateMatchingRows(string matchValue, string newValue)
        {
            DataTable dt;
            int i;
            string table;
            DataTable tagTable;
            int k, k_size;
            DataRow dr;


            dt = DatabaseUpdater.DatabaseMigrator.Stores.GetTagTable();

            for (i = 0; i < dt.Rows.Count; i++)
            {
                table = QualifyTableName(dt.Rows[i][Resources.StringTable.umiMnrVVBZ(12384)].ToString());
                tagTable = dataSet.Tables[table];

                // Matches on one column but writes a different one, and only in memory: no SQL
                // runs, and the rows are left as pending changes.
                for (k = 0, k_size = tagTable.Rows.Count; k < k_size; k++)
                {
                    dr = tagTable.Rows[k];

                    if (matchValue == dr[Resources.StringTable.umiMnrVVBZ(41354)].ToString())
                    {
                        dr[Resources.StringTable.umiMnrVVBZ(41318)] = newValue;
                    }
                }
            }


            return true;
        }





        private void ApplyRowAmount(DataRow row, ref decimal balance)
        {
            string inAmount, outAmount;


            inAmount = row[Resources.StringTable.umiMnrVVBZ(41238)].ToString();
            outAmount = row[Resources.StringTable.umiMnrVVBZ(41270)].ToString();


            // A non-empty inAmount is added, otherwise outAmount is subtracted; if both are empty,
            // decimal.Parse throws. Example: balance 100 with inAmount "25.50" gives 125.50; with
            // inAmount empty and outAmount "40" it gives 60.
            if (inAmount.Length > 0)
            {
                balance = balance + decimal.Parse(inAmount);
            }
            else
            {
                balance = balance - decimal.Parse(outAmount);
            }


            // Overwrites the row's stored balance with the new running value, formatted with
            // AmountFormat.
            row[Resources.StringTable.umiMnrVVBZ(54874)] = balance.ToString(DatabaseUpdater.DatabaseMigrator.AmountFormat);
        }


        private bool UpdateRowBalance(DataRow row, ref decimal balance)
        {
            decimal storedBalance;
            bool hasStoredBalance;


            storedBalance = 0.0m;
            hasStoredBalance = true;


            // The stored balance has to be read before ApplyRowAmount runs, because that call
            // overwrites the same column.
            if (row[Resources.StringTable.umiMnrVVBZ(54874)].ToString().Length > 0)
            {
                storedBalance = decimal.Parse(row[Resources.StringTable.umiMnrVVBZ(54874)].ToString());
            }
            else
            {
                hasStoredBalance = false;
            }


            ApplyRowAmount(row, ref balance);


            // Reports true when the row had no stored balance or the new value differs. Example:
            // previous balance 100, outAmount 40, stored 60 gives 60 and returns false.
            if (hasStoredBalance == true)
            {
                return storedBalance != balance;
            }


            return true;
        }


        public override bool ShouldProcessRow(DataTable dt, int rowPosition)
        {
            decimal balance;
            bool rowChanged;
            int i;


            // An empty table or a position past the end changes nothing and reports true.
            if (dt.Rows.Count == 0)
            {
                return true;
            }


            if (rowPosition >= dt.Rows.Count)
            {
                return true;
            }


            balance = 0.0m;

            // The running balance starts from the previous row's stored balance, or from 0 at the
            // first row, so only rows from rowPosition onward are recomputed.
            if (rowPosition > 0)
            {
                balance = decimal.Parse(dt.Rows[rowPosition - 1][Resources.StringTable.umiMnrVVBZ(54874)].ToString());
            }


            rowChanged = UpdateRowBalance(dt.Rows[rowPosition], ref balance);
            rowPosition++;

            // When the row just recomputed was the last one, its own change flag is the result.
            if (rowPosition == dt.Rows.Count)
            {
                return rowChanged;
            }


            // An unchanged row gets one more row checked; two unchanged rows in a row mean the
            // later balances already line up, so the method returns false and leaves them alone.
            if (rowChanged == false)
            {
                rowChanged = UpdateRowBalance(dt.Rows[rowPosition], ref balance);
                rowPosition++;

                if (rowPosition == dt.Rows.Count)
                {
                    return rowChanged;
                }

                if (rowChanged == false)
                {
                    return false;
                }
            }


            // Once a change has been seen, every remaining row is recomputed with ApplyRowAmount
            // alone, since their change flags no longer matter. Example: five rows, position 2
            // changed, so rows 3 and 4 are rewritten here.
            for (i = rowPosition; i < dt.Rows.Count; i++)
            {
                ApplyRowAmount(dt.Rows[i], ref balance);
            }


            return true;
        }






        public void PersistEntryField(string SQLTableName, string ID)
        {
            DataRow dr;
            string SQL;


            // Does nothing when no row is cached under this name.
            if (rowCache.ContainsKey(SQLTableName) == false)
            {
                return;
            }


            dr = rowCache[SQLTableName];

            // Puts ID in front of the field's current text.
            dr[Resources.StringTable.umiMnrVVBZ(20656)] = ID + dr[Resources.StringTable.umiMnrVVBZ(20656)].ToString();

            // AcceptChanges commits every pending change in this row's table, not only this edit.
            dr.Table.AcceptChanges();

            // Writes the same field value to the database for the row matched by SQLTableName.
            SQL = Resources.StringTable.umiMnrVVBZ(108556) + tablePrefix + Resources.StringTable.umiMnrVVBZ(112460) + dr[Resources.StringTable.umiMnrVVBZ(20656)].ToString() + Resources.StringTable.umiMnrVVBZ(110648);
            SQL = SQL + Resources.StringTable.umiMnrVVBZ(110512) + SQLTableName + Resources.StringTable.umiMnrVVBZ(43434);


            using (SQLiteCommand sq = ((SQLiteConnection)sqliteConnection).CreateCommand())
            {
                sq.CommandText = SQL;
                sq.ExecuteNonQuery();
            }
        }


        public void AppendEntryValue(string SQLTableName, string ID)
        {
            DataRow dr;
            int col;
            string SQL;


            if (rowCache.ContainsKey(SQLTableName) == false)
            {
                return;
            }


            dr = rowCache[SQLTableName];


            // Finds the first separator, then replaces everything up to and including it with ID.
            // If there is no separator, IndexOf gives -1 and Substring(0) keeps the whole text, so
            // ID is simply prepended.
            col = dr[Resources.StringTable.umiMnrVVBZ(20656)].ToString().IndexOf(Resources.StringTable.umiMnrVVBZ(16566));
            dr[Resources.StringTable.umiMnrVVBZ(20656)] = ID + dr[Resources.StringTable.umiMnrVVBZ(20656)].ToString().Substring(col + 1);

            dr.Table.AcceptChanges();


            SQL = Resources.StringTable.umiMnrVVBZ(108556) + tablePrefix + Resources.StringTable.umiMnrVVBZ(112460) + dr[Resources.StringTable.umiMnrVVBZ(20656)].ToString() + Resources.StringTable.umiMnrVVBZ(110648);
            SQL = SQL + Resources.StringTable.umiMnrVVBZ(110512) + SQLTableName + Resources.StringTable.umiMnrVVBZ(43434);


            using (SQLiteCommand sq = ((SQLiteConnection)sqliteConnection).CreateCommand())
            {
                sq.CommandText = SQL;
                sq.ExecuteNonQuery();
            }
        }





        public void RemoveEntry(string SQLTableName)
        {
            DataRow dr;
            string SQL;
            int col;
            string selection;


            if (rowCache.ContainsKey(SQLTableName) == false)
            {
                return;
            }


            dr = rowCache[SQLTableName];


            // Drops the text up to and including the first separator; with no separator the text
            // stays unchanged.
            col = dr[Resources.StringTable.umiMnrVVBZ(20656)].ToString().IndexOf(Resources.StringTable.umiMnrVVBZ(16566));

            dr[Resources.StringTable.umiMnrVVBZ(20656)] = dr[Resources.StringTable.umiMnrVVBZ(20656)].ToString().Substring(col + 1);

            dr.Table.AcceptChanges();


            SQL = Resources.StringTable.umiMnrVVBZ(108556) + tablePrefix + Resources.StringTable.umiMnrVVBZ(112460) + dr[Resources.StringTable.umiMnrVVBZ(20656)].ToString() + Resources.StringTable.umiMnrVVBZ(110648);
            SQL = SQL + Resources.StringTable.umiMnrVVBZ(110512) + SQLTableName + Resources.StringTable.umiMnrVVBZ(43434);


            using (SQLiteCommand sq = ((SQLiteConnection)sqliteConnection).CreateCommand())
            {
                sq.CommandText = SQL;
                sq.ExecuteNonQuery();
            }


            // After the database write, another column of the row and the table name go to the
            // form's SetDetailSelection; the cast throws unless CashBookForm is an
            // IxneRen.FormChild.
            selection = dr[Resources.StringTable.umiMnrVVBZ(41204)].ToString();

            ((IxneRen.FormChild)MdiWorkspace.WorkspaceLauncher.CashBookForm).SetDetailSelection(selection, SQLTableName);
        }


        public Dictionary<string, int> ReadEntries(Dictionary<string, string> s0YPUU)
        {
            string SQLTableName;
            Dictionary<string, int> DictIDList;

            // Reads the table name from the values, so a missing key throws KeyNotFoundException;
            // InsertRow runs before InsertRecord, and InsertRow's dictionary is what gets
            // returned.
            SQLTableName = s0YPUU[Resources.StringTable.umiMnrVVBZ(41204)];

            DictIDList = InsertRow(SQLTableName, s0YPUU);

            InsertRecord(s0YPUU);
            return DictIDList;
        }

        public Dictionary<string, int> ReadEntriesFromMap(Dictionary<string, string> t0wvuI)
        {
            Dictionary<string, int> lTWVGyA;

            // UpdateRow gets the whole map plus the key name used to find the table name, then
            // UpdateRecord gets the same map.
            lTWVGyA = UpdateRow(t0wvuI, Resources.StringTable.umiMnrVVBZ(41204));

            UpdateRecord(t0wvuI);

            return lTWVGyA;
        }




        public Dictionary<string, int> ReadEntriesRemoveTag(Dictionary<string, string> values)
        {
            string SQLTableName;
            Dictionary<string, int> DictIDList;

            SQLTableName = values[Resources.StringTable.umiMnrVVBZ(41204)];

            DictIDList = InsertRow(SQLTableName, values);

            // The entry is removed after InsertRow has seen it, so only InsertRecord misses it;
            // the caller's dictionary is changed in place.
            values.Remove(Resources.StringTable.umiMnrVVBZ(41318));

            InsertRecord(values);


            return DictIDList;
        }




        public Dictionary<string, int> ReadEntriesStamped(Dictionary<string, string> DO3AbM)
        {
            // A cached row under this value sends the call down the update path; otherwise it is
            // treated as an insert.
            if (rowCache.ContainsKey(DO3AbM[Resources.StringTable.umiMnrVVBZ(41220)]))
            {
                Dictionary<string, int> DictIDList;

                DictIDList = UpdateRow(DO3AbM, Resources.StringTable.umiMnrVVBZ(41204));

                DO3AbM.Remove(Resources.StringTable.umiMnrVVBZ(41318));

                UpdateRecord(DO3AbM);

                return DictIDList;
            }


            if (DO3AbM.ContainsValue(null) == true)
            {
                // Keys are copied first, because removing from a Dictionary while enumerating it
                // throws; entries with null values are dropped before the insert.
                foreach (string key in new List<string>(DO3AbM.Keys))
                {
                    if (DO3AbM[key] == null)
                    {
                        DO3AbM.Remove(key);
                    }
                }
            }


            // Only the insert path gets a current-time stamp, formatted with DateTimeFormat.
            DO3AbM[Resources.StringTable.umiMnrVVBZ(41646)] = DateTime.Now.ToString(DatabaseUpdater.DatabaseMigrator.DateTimeFormat);


            return ReadEntriesRemoveTag(DO3AbM);
        }


        public Dictionary<string, int> LoadEntryCounts(string SQLTableName)
        {
            Dictionary<string, int> DictIDList;

            DictIDList = new Dictionary<string, int>();

            // An uncached name returns an empty dictionary and touches nothing.
            if (rowCache.ContainsKey(SQLTableName) == true)
            {
                DictIDList = DeleteRow(SQLTableName);
                DeleteRecord(SQLTableName);
            }

            return DictIDList;
        }

        public Dictionary<string, int> ReadEntriesDropKey(Dictionary<string, string> values)
        {
            string SQLTableName;
            Dictionary<string, int> DictIDList;

            SQLTableName = values[Resources.StringTable.umiMnrVVBZ(41204)];

            // Same order as ReadEntriesRemoveTag: InsertRow sees the entry that is then removed
            // before InsertRecord.
            DictIDList = InsertRow(SQLTableName, values);

            values.Remove(Resources.StringTable.umiMnrVVBZ(41318));
            InsertRecord(values);


            return DictIDList;
        }

        public Dictionary<string, int> ReadEntriesStripKey(Dictionary<string, string> values)
        {
            Dictionary<string, int> DictIDList;

            DictIDList = UpdateRow(values, Resources.StringTable.umiMnrVVBZ(41204));

            // The entry is removed after UpdateRow and before UpdateRecord, which changes the
            // caller's dictionary.
            values.Remove(Resources.StringTable.umiMnrVVBZ(41318));
            UpdateRecord(values);

            return DictIDList;
        }

        public Dictionary<string, int> LoadEntryCountsDirect(string SQLTableName)
        {
            Dictionary<string, int> DictIDList;

            // Unlike LoadEntryCounts, this skips the cache check and always calls DeleteRow and
            // DeleteRecord.
            DictIDList = DeleteRow(SQLTableName);

            DeleteRecord(SQLTableName);

            return DictIDList;
        }


        private void ReloadTable(string ID, DataRow SecondDataRow)
        {
            DataTable ancestorDataTable;
            string alias;
            string SQL;
            SQLiteDataAdapter ad;
            string table;


            alias = Resources.StringTable.umiMnrVVBZ(112482);


            // The query is built from the alias, tablePrefix and the tag ID; the rows are filled
            // into the DataSet table named by QualifyTableName(ID).
            SQL = Resources.StringTable.umiMnrVVBZ(112496) + alias + Resources.StringTable.umiMnrVVBZ(112558) + tablePrefix + Resources.StringTable.umiMnrVVBZ(112774) + alias + Resources.StringTable.umiMnrVVBZ(112800) + tablePrefix + Resources.StringTable.umiMnrVVBZ(112814) + alias + Resources.StringTable.umiMnrVVBZ(112834);
            SQL = SQL + Resources.StringTable.umiMnrVVBZ(112846) + ID + Resources.StringTable.umiMnrVVBZ(112880);

            table = QualifyTableName(ID);

            ad = new SQLiteDataAdapter(SQL, (SQLiteConnection)sqliteConnection);
            ad.Fill(dataSet, table);
            ad.Dispose();


            // LoadTable runs on the filled table before any balance work.
            LoadTable(table);

            ancestorDataTable = dataSet.Tables[table];


            // Recomputes balances from the first row; the result is ignored here.
            ShouldProcessRow(ancestorDataTable, 0);
        }

        public void RefreshTableRow(string ID)
        {
            DataRow dr;
            // Looks up the tag row for ID, then reloads and rebalances only that table.
            dr = DatabaseUpdater.DatabaseMigrator.Stores.GetTagRow(ID);
            ReloadTable(ID, dr);
        }

        public decimal SumAmountsSince(string SQLTableName, DateTime date)
        {
            decimal total;
            string table;

            total = 0.0m;

            table = QualifyTableName(SQLTableName);
            foreach (DataRow dr in dataSet.Tables[table].Rows)
            {
                // Only rows dated strictly after the given date count, and rows with an empty
                // inAmount are skipped. Example: inAmounts 10 and 5 after the date and 7 on it
                // give 15.
                if (DateTime.Parse(dr[Resources.StringTable.umiMnrVVBZ(14154)].ToString()) <= date)
                {
                    continue;
                }
                if (dr[Resources.StringTable.umiMnrVVBZ(41238)].ToString().Length <= 0)
                {
                    continue;
                }


                total = total + decimal.Parse(dr[Resources.StringTable.umiMnrVVBZ(41238)].ToString());
            }
            return total;
        }

        public decimal GetBalanceAsOf(string SQLTableName, DateTime date)
        {
            decimal balance;
            string table;
            DataTable dt;
            int i;

            balance = 0.0m;

            table = QualifyTableName(SQLTableName);

            dt = dataSet.Tables[table];

            // Scans from the last row backward and takes the stored balance of the first row dated
            // on or before the date, so the result depends on the table's row order; if no row
            // qualifies, it returns 0.
            for (i = dt.Rows.Count - 1; i >= 0; i--)
            {
                if (DateTime.Parse(dt.Rows[i][Resources.StringTable.umiMnrVVBZ(14154)].ToString()) > date)
                {
                    continue;
                }


                balance = decimal.Parse(dt.Rows[i][Resources.StringTable.umiMnrVVBZ(54874)].ToString());
                break;
            }

            return balance;
        }

        public void ResetState()
        {
            // Delegates entirely to Release.
            Release();
        }
    }
}
