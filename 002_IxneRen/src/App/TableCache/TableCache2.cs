/*
 * Keeps an in-memory index over a SQLite-backed table: three lookup maps built from each row's
 * group, parent, child, name and key columns, plus a cache of blob values keyed by row key.
 * LoadIndex must run first, because it creates the maps that every other map method reads.
 * InsertRow, UpdateRow and DeleteRow update the maps before handing the row to the base store, and
 * they return false without touching the base when the map step refuses. ClearAll sets the maps to
 * null, so map methods fail until LoadIndex runs again. The recalculation methods write derived
 * amounts back into cached rows and then accept the table's changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using Resources;
using Calculation;
using Sqlite.TableStore;
using Categories;
using DatabaseUpdater;
namespace App.TableCache
{
    /// <summary>
    /// Adds the parent/child/name index, blob caching and amount recalculation on top of the
    /// SqliteTableStore row handling.
    /// </summary>
    class TableCache2 : SqliteTableStore
    {
        /// <summary>
        /// Row key to blob bytes, filled by GetBlob hits and by SetBlob. GetBlob never caches a
        /// database NULL.
        /// </summary>
        Dictionary<string, byte[]> blobCache;
        /// <summary>
        /// Group to parents, with one entry appended per row carrying that group. A parent can
        /// therefore appear several times, and GetParents drops the repeats.
        /// </summary>
        Dictionary<string, List<string>> parentsByGroup;
        /// <summary>
        /// Parent to its distinct children, each child listed once.
        /// </summary>
        Dictionary<string, List<string>> childrenByParent;
        /// <summary>
        /// A (parent, child) pair to a map of name to row key. KeyValuePair compares both strings
        /// by value, so separately built pairs with equal parts find the same entry. For example,
        /// rows (P,C,n1,k1) and (P,C,n2,k2) give one pair entry holding n1→k1 and n2→k2.
        /// </summary>
        Dictionary<KeyValuePair<string, string>, Dictionary<string, string>> keysByParentChild;
        /// <summary>
        /// Loads the table, sorts the binding source, then rebuilds all four maps from scratch by
        /// walking every row. Any maps built earlier are replaced.
        /// </summary>
        public void LoadIndex(SQLiteConnection connection, DataSet dataSet)
        {
            string tableName = StringTable.Get(117754);
            string query = StringTable.Get(117768) + tableName + StringTable.Get(118060);
            LoadTable(connection, dataSet, tableName, query);
            BindingSource.Sort = StringTable.Get(118110);
            blobCache = new Dictionary<string, byte[]>();
            parentsByGroup = new Dictionary<string, List<string>>();
            childrenByParent = new Dictionary<string, List<string>>();
            keysByParentChild = new Dictionary<KeyValuePair<string, string>, Dictionary<string, string>>();
            int index;
            string group, parent, child, name, key;
            // Each field is read with ToString, so a DBNull cell becomes an empty string and is
            // indexed under that.
            for (index = 0; index < ((DataTable)Table).Rows.Count; index++)
            {
                DataRow row = ((DataTable)Table).Rows[index];
                group = row[StringTable.Get(49648)].ToString();
                parent = row[StringTable.Get(16532)].ToString();
                child = row[StringTable.Get(16540)].ToString();
                name = row[StringTable.Get(16600)].ToString();
                key = row[StringTable.Get(12384)].ToString();
                // Runs once per row, so a group's list gains one copy of the parent for every row.
                AddParent(group, parent);
                if (!childrenByParent.ContainsKey(parent))
                {
                    List<string> newChildren = new List<string>();
                    newChildren.Add(child);
                    childrenByParent[parent] = newChildren;
                }
                else
                {
                    List<string> children = childrenByParent[parent];
                    if (!children.Contains(child))
                    {
                        children.Add(child);
                    }
                }
                KeyValuePair<string, string> pair = new KeyValuePair<string, string>(parent, child);
                // A later row with the same pair and name overwrites the earlier key here (last
                // wins), whereas AddToMaps rejects such a duplicate.
                if (!keysByParentChild.ContainsKey(pair))
                {
                    Dictionary<string, string> keys = new Dictionary<string, string>();
                    keys[name] = key;
                    keysByParentChild[pair] = keys;
                }
                else
                {
                    keysByParentChild[pair][name] = key;
                }
            }//for
        }
        /// <summary>
        /// Serves from the cache when it can. Otherwise it runs a query built from the table name
        /// and the key, and reads only column 0 of the first returned row.
        /// </summary>
        public byte[] GetBlob(string key)
        {
            if (blobCache.ContainsKey(key))
            {
                return blobCache[key];
            }
            // Single quotes in the key are doubled so it can sit inside a quoted SQL literal, and
            // a null key becomes empty text.
            String query = StringTable.Get(113754) + ((DataTable)Table).TableName + StringTable.Get(110666) + (key ?? string.Empty).Replace("'", "''") + StringTable.Get(43434);
            using (SQLiteCommand command = Connection.CreateCommand())
            {
                command.CommandText = query;
                command.Prepare();
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // A NULL cell returns null without caching, so the next call for this key
                        // queries again.
                        if (reader.IsDBNull(0))
                        {
                            return null;
                        }
                        // The cell is cast to byte[] before it is cached and returned.
                        blobCache[key] = (byte[])reader[0];
                        byte[] blob = (byte[])reader[0];
                        return blob;
                    }
                }
            }
            // No row found: return null and cache nothing.
            return null;
        }
        /// <summary>
        /// Writes the blob as a binary parameter, with the key embedded in the command text. The
        /// cache is updated only after ExecuteNonQuery returns, so a thrown error leaves the cache
        /// as it was.
        /// </summary>
        public void SetBlob(string key, byte[] blob)
        {
            using (SQLiteCommand command = Connection.CreateCommand())
            {
                command.CommandText = StringTable.Get(108556) + ((DataTable)Table).TableName + StringTable.Get(113788) + (key ?? string.Empty).Replace("'", "''") + StringTable.Get(43434);
                SQLiteParameter parameter = new SQLiteParameter(StringTable.Get(110068), DbType.Binary);
                command.Parameters.Add(parameter);
                parameter.Value = blob;
                command.ExecuteNonQuery();
                command.Parameters.Clear();
            }//using
            blobCache[key] = blob;
        }
        /// <summary>
        /// Floors a negative count to zero and multiplies it by the value in the column named by
        /// BookFile. The product is written, formatted with AmountFormat, into the result column.
        /// For example, count 2 and unit 4.5 give 9.0, while count -3 gives 0. Empty text in either
        /// column makes decimal.Parse throw.
        /// </summary>
        private void RecalculateValue(DataRow row)
        {
            decimal count = decimal.Parse(row[StringTable.Get(41762)].ToString());
            if (count <= 0.0m)
            {
                count = 0.0m;
            }
            decimal unitValue = decimal.Parse(row[(string)((CategoryItem)DatabaseMigrator.BookFile).GetColumnName()].ToString());
            row[StringTable.Get(63592)] = (unitValue * count).ToString(DatabaseMigrator.AmountFormat);
        }
        /// <summary>
        /// Recalculates every cached row, then calls AcceptChanges once so every row ends with
        /// RowState Unchanged.
        /// </summary>
        public void RecalculateAll()
        {
            foreach (KeyValuePair<string, DataRow> entry in RowsByKey)
            {
                RecalculateValue(entry.Value);
            }
            ((DataTable)Table).AcceptChanges();
        }
        public void RecalculateRow(string key)
        {
            DataRow row = RowsByKey[key];
            RecalculateValue(row);
            ((DataTable)Table).AcceptChanges();
        }
        /// <summary>
        /// Copies count and total from the StockBook row for each key, or writes zeros when
        /// StockBook has no row for that key. Both are formatted with BookFile's format, and the
        /// item filter is set per key after that key's values are written. Changes are accepted
        /// once, after the whole list.
        /// </summary>
        public void UpdateRowTotals(List<string> keys)
        {
            foreach (string key in keys)
            {
                DataRow row = RowsByKey[key];
                DataRow source = DatabaseMigrator.StockBook.GetRow(key);
                decimal count = 0.0m;
                decimal total = 0.0m;
                if (source != null)
                {
                    count = decimal.Parse(source[StringTable.Get(41762)].ToString());
                    total = decimal.Parse(source[StringTable.Get(63580)].ToString());
                }
                row[StringTable.Get(41762)] = count.ToString(DatabaseMigrator.BookFile.GetFormat());
                row[StringTable.Get(63580)] = total.ToString(DatabaseMigrator.BookFile.GetFormat());
                DatabaseMigrator.StockBook.SetItemFilter(key);
            }//foreach
            ((DataTable)Table).AcceptChanges();
        }
        /// <summary>
        /// Refuses when the pair already maps this name: it shows a message, returns false and
        /// leaves the maps unchanged. Otherwise it adds the child under the parent if the child is
        /// new, and maps name to key. parentsByGroup is not touched here, so callers add the group
        /// entry themselves.
        /// </summary>
        private bool AddToMaps(string key, string parent, string child, string name)
        {
            KeyValuePair<string, string> pair = new KeyValuePair<string, string>(parent, child);
            if (keysByParentChild.ContainsKey(pair) && keysByParentChild[pair].ContainsKey(name))
            {
                MessageBox.Show(StringTable.Get(118182) + parent + StringTable.Get(118204) + child + StringTable.Get(118220) + name + StringTable.Get(118240), StringTable.Get(97446));
                return false;
            }

            if (!childrenByParent.ContainsKey(parent))
            {
                List<string> newChildren = new List<string>();
                newChildren.Add(child);
                childrenByParent[parent] = newChildren;
            }
            else
            {
                List<string> children = childrenByParent[parent];
                if (!children.Contains(child)) {
                    children.Add(child);
                }
            }

            if (!keysByParentChild.ContainsKey(pair))
            {
                Dictionary<string, string> newKeys = new Dictionary<string, string>();
                newKeys[name] = key;
                keysByParentChild[pair] = newKeys;
            }
            else
            {
                Dictionary<string, string> keys = keysByParentChild[pair];
                keys[name] = key;
                keysByParentChild[pair] = keys;
            }
            return true;
        }
        /// <summary>
        /// Removes the name, then drops the pair only once it holds no names. After that it drops
        /// the child from the parent's list, and drops the parent once that list is empty. For
        /// example, with (P,C) holding n1 and n2, removing n1 leaves the pair. Removing n2 next
        /// removes the pair and C, and also P if C was its last child. The parent and the pair must
        /// exist, or the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        private void RemoveFromMaps(string key, string parent, string child, string name)
        {
            List<string> children = childrenByParent[parent];
            KeyValuePair<string, string> pair = new KeyValuePair<string, string>(parent, child);
            Dictionary<string, string> keys = keysByParentChild[pair];
            keys.Remove(name);
            if (keys.Count != 0)
            {
                return;
            }
            keysByParentChild.Remove(pair);
            children.Remove(child);
            if (children.Count == 0)
            {
                childrenByParent.Remove(parent);
            }
        }
        /// <summary>
        /// Refuses, with a message built from parent, child and name, while StockBook still has a
        /// row for the key. In that case the maps stay as they are.
        /// </summary>
        private bool TryRemoveFromMaps(string key, string parent, string child, string name)
        {
            string description = StringTable.Get(63630) + parent + StringTable.Get(63644) + child + StringTable.Get(63656) + name + StringTable.Get(22332);
            if (DatabaseMigrator.StockBook.GetRow(key) != null)
            {
                MessageBox.Show(StringTable.Get(118266) + description + StringTable.Get(118278), StringTable.Get(97446));
                return false;
            }
            RemoveFromMaps(key, parent, child, name);
            return true;
        }
        /// <summary>
        /// Updates the maps first and calls the base insert only when AddToMaps accepted the name.
        /// </summary>
        public override bool InsertRow(Dictionary<string, string> values)
        {
            string group = values[StringTable.Get(49648)];
            string key = values[StringTable.Get(12384)];
            string parent = values[StringTable.Get(16532)];
            string child = values[StringTable.Get(16540)];
            string name = values[StringTable.Get(16600)];
            
            if(!AddToMaps(key, parent, child, name))
            {
                return false;
            }
            AddParent(group, parent);
            return base.InsertRow(values);
        }
        /// <summary>
        /// Moves the parentsByGroup entry stored under oldName to newName; childrenByParent and
        /// keysByParentChild are left unchanged. Throws KeyNotFoundException when oldName is
        /// absent.
        /// </summary>
        public bool RenameParent(string oldName, string newName) {
            parentsByGroup[newName] = parentsByGroup[oldName];
            parentsByGroup.Remove(oldName);
            return true;
        }
        /// <summary>
        /// Creates the group's list on first use and appends without checking for duplicates, which
        /// matches the counting that RemoveParent relies on.
        /// </summary>
        private void AddParent(string group, string parent)
        {
            List<String> parents = null;
            if(parentsByGroup.ContainsKey(group))
            {
                parents = parentsByGroup[group];
            }
            else
            {
                parents = new List<String>() ;
                parentsByGroup[group] = parents;
            }
            parents.Add(parent);
        }
        /// <summary>
        /// When the group holds a single entry, the whole group is removed. Otherwise List.Remove
        /// drops only the first matching occurrence of the parent.
        /// </summary>
        private void RemoveParent(string group, string parent)
        {
            List<string> parents = parentsByGroup[group];
            if (parents.Count != 1)
            {
                parents.Remove(parent);
                return;
            }
            parentsByGroup.Remove(group);
        }
        /// <summary>
        /// Reads the old values from the cached row before the base update replaces them.
        /// </summary>
        public override bool UpdateRow(Dictionary<string, string> values)
        {
            string key = values[StringTable.Get(12384)];
            DataRow row = RowsByKey[key];
            string oldParent = row[StringTable.Get(16532)].ToString();
            string oldChild = row[StringTable.Get(16540)].ToString();
            string oldName = row[StringTable.Get(16600)].ToString();
            string oldGroup = row[StringTable.Get(49648)].ToString();

            string newParent = values[StringTable.Get(16532)];
            string newChild = values[StringTable.Get(16540)];
            string newName = values[StringTable.Get(16600)];
            string newGroup = values[StringTable.Get(49648)];

            // The check matters: with an unchanged triple, AddToMaps would find the row's own name
            // and reject the update. The new mapping is added before the old one is removed, so a
            // rejected duplicate leaves the old mapping intact.
            if (newParent != oldParent || newChild != oldChild || newName != oldName)
            {
                if (!AddToMaps(key, newParent, newChild, newName))
                {
                    return false;
                }
                RemoveFromMaps(key, oldParent, oldChild, oldName);
            }
            
            // Moves one occurrence of the parent from the old group's list to the new group's
            // list.
            if (newGroup != oldGroup)
            {
                RemoveParent(oldGroup, oldParent);
                AddParent(newGroup, newParent);
            }
            return base.UpdateRow(values);
        }
        /// <summary>
        /// Reads the row's values in a nested block, then refuses while StockBook holds the key.
        /// Only after the maps and group list are updated does the base delete run.
        /// </summary>
        public override bool DeleteRow(string key)
        {
            string parent, child, name, group;
            {
                DataRow row = RowsByKey[key];
                parent = row[StringTable.Get(16532)].ToString();
                child = row[StringTable.Get(16540)].ToString();
                name = row[StringTable.Get(16600)].ToString();
                group = row[StringTable.Get(49648)].ToString();
            }
            if (!TryRemoveFromMaps(key, parent, child, name)) {
                return false; 
            }
            RemoveParent(group, parent);
            return base.DeleteRow(key);
        }
        /// <summary>
        /// Clears and nulls the maps but leaves blobCache filled. Until LoadIndex runs again, map
        /// methods throw NullReferenceException.
        /// </summary>
        public void ClearAll()
        {
            parentsByGroup.Clear();
            parentsByGroup = null;
            childrenByParent.Clear();
            childrenByParent = null;
            keysByParentChild.Clear();
            keysByParentChild = null;
            Reset();
        }
        /// <summary>
        /// Returns the sorted keys of parentsByGroup. When the map is empty, a single string-table
        /// placeholder is returned instead, so the list is never empty.
        /// </summary>
        public List<string> GetParentNames()
        {
            List<string> names = new List<string>(parentsByGroup.Keys);
            if (names.Count == 0)
            {
                names.Add(StringTable.Get(64556));
            }
            names.Sort();
            return names;
        }
        /// <summary>
        /// Returns null for an unknown group, otherwise a new sorted list with each parent once.
        /// </summary>
        public List<string> GetParents(string group)
        {
            List<string> result = new List<string>();
            if (!parentsByGroup.ContainsKey(group))
            {
                return null;
            }

            foreach (string parent in parentsByGroup[group])
            {
                if (!result.Contains(parent)) {
                    result.Add(parent);
                }
            }
            result.Sort();
            return result;
        }
        /// <summary>
        /// Returns a copy of childrenByParent's keys, in dictionary order.
        /// </summary>
        public List<string> GetChildNames()
        {
            return new List<string>(childrenByParent.Keys);
        }
        /// <summary>
        /// Returns the live list from the map, so a caller that changes it changes the index.
        /// </summary>
        public List<string> GetChildren(string parent)
        {
            if (childrenByParent.ContainsKey(parent))
            { 
                return childrenByParent[parent];
            }
            return null;
        }
        /// <summary>
        /// Returns a copy of the names for the pair, or null when the pair is unknown.
        /// </summary>
        public List<string> GetNestedKeys(string parent, string child)
        {
            KeyValuePair<string, string> pair = new KeyValuePair<string, string>(parent, child);
            if (keysByParentChild.ContainsKey(pair))
            {
                return new List<string>(keysByParentChild[pair].Keys);
            }
            return null;
        }
        public string GetNestedValue(string parent,string child,string name)
        {
            KeyValuePair<string, string> pair = new KeyValuePair<string, string>(parent, child);
            if (keysByParentChild.ContainsKey(pair))
            {
                Dictionary<string, string> keys = keysByParentChild[pair];
                if (keys.ContainsKey(name))
                {
                    return keys[name];
                }
            }
            return null;
        }
        /// <summary>
        /// Joins, for each name other than excludedName, a separator, the count of that name's row
        /// and the name itself, in dictionary enumeration order. A non-empty result is wrapped in
        /// prefix and suffix strings. For example, with n1 (count 2) and n2 (count 5), excluding n1
        /// gives prefix + separator + "5n2" + suffix. The result is an empty string when the pair
        /// is unknown or only the excluded name exists.
        /// </summary>
        public string BuildNestedText(string parent, string child, string excludedName)
        {
            KeyValuePair<string, string> pair = new KeyValuePair<string, string>(parent, child);
            if (keysByParentChild.ContainsKey(pair))
            {
                Dictionary<string, string> keys = keysByParentChild[pair];
                string text = "";
                string key ;
                string count;
                foreach (KeyValuePair<string, string> entry in keys)
                {
                    if (entry.Key != excludedName)
                    {
                        key = entry.Value;
                        // Every key stored for the pair must still be in RowsByKey, since the
                        // count is read from that row.
                        count = RowsByKey[key][StringTable.Get(41762)].ToString();
                        text = text + StringTable.Get(50854) + count + entry.Key;
                    }
                }
                if (text.Length > 0)
                {
                    text = StringTable.Get(118310) + text + StringTable.Get(118322);
                }
                return text;
            }
            return "";
        }
        /// <summary>
        /// Parses the amount column of the cached row; empty text makes decimal.Parse throw.
        /// </summary>
        public decimal GetAmount(string key)
        {
            DataRow row = RowsByKey[key];
            return decimal.Parse(row[StringTable.Get(48862)].ToString());
        }
        /// <summary>
        /// Returns total minus count times the row's amount, but only when the row's stored count
        /// is not negative and its amount is positive; otherwise it returns 0. The stored count
        /// only gates the result, and the count argument is what gets multiplied. For example,
        /// amount 2.5, count 4 and total 12 give 12 - 10 = 2.
        /// </summary>
        public decimal ComputeBalance(string key, decimal count ,decimal total)
        {
            DataRow row = RowsByKey[key];
            decimal amount = decimal.Parse(row[StringTable.Get(48862)].ToString());
            decimal storedCount = decimal.Parse(row[StringTable.Get(41762)].ToString());
            decimal balance = 0.0m;
            if (storedCount >= 0.0m && amount > 0.0m)
            {
                balance = total - (count * amount);
            }
            return balance;
        }
    }
}
