/*
 * Keeps four row stores loaded from SQLite, a dataset binder and four category tables, and keeps
 * each row store's category table in step with its rows. LoadAll must run first: it builds and
 * loads the stores from one connection and DataSet, then builds the category tables from the
 * connection alone. Until then the fields are null, and any forwarding method that calls into one
 * throws NullReferenceException. The pairs are itemStore with newsCategories, tagStore with
 * blogCategories, settingsStore with siteCategories and pageStore with pageCategories, and row
 * values are read through column names fetched from StringTable by number. Most public methods
 * cast a field and forward to it, often through the static helpers at the end, which take object
 * arguments and cast them back; ReleaseStores clears the stores and nulls each field it clears.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using Resources;
using IxneRen;
using Sqlite.TableStore;
using DatabaseUpdater;
using SqliteDataSetBinding;
using Records;
using Tags;
using DataTableCache;
using Accounting;
using App.Startup;
using App.TableCache;

namespace Data2
{
    partial class StoreHub
    {
        /// <summary>
        /// Page store, loaded by InitPageStore through LoadIndex. It serves rows, parent and child
        /// name lists, amounts and blobs, and its inserts, updates, deletes and renames are
        /// mirrored into pageCategories.
        /// </summary>
        private TableCache2 pageStore;
        /// <summary>
        /// Settings store. Rows added, updated or deleted here are mirrored into siteCategories by
        /// AddSiteCategory, UpdateSiteCategory and IsSettingPresent.
        /// </summary>
        private RecordStore settingsStore;
        /// <summary>
        /// Tag store, whose row changes are mirrored into blogCategories by AddTag, UpdateTag,
        /// RemoveTag and the default-tag reset and clear methods.
        /// </summary>
        private TagStore tagStore;
        /// <summary>
        /// Item store, whose row changes are mirrored into newsCategories by AddNewsItem,
        /// UpdateNewsItem and RemoveItem.
        /// </summary>
        private SqliteTableEditor itemStore;
        /// <summary>
        /// Binder reached only through GetCatalogBindings and the AddItem and RemoveItem wrappers.
        /// </summary>
        private DataSetBinder catalog;
        /// <summary>
        /// Category tables are stored as CatInfo, but LoadAll builds each one as a different table
        /// class constructed from the connection.
        /// </summary>
        private IxneRen.CatInfo siteCategories;
        private IxneRen.CatInfo blogCategories;
        private IxneRen.CatInfo newsCategories;
        private IxneRen.CatInfo pageCategories;
        
        /// <summary>
        /// Builds every store field, then the category fields. Each store is loaded from the same
        /// connection and DataSet before the next one is created, and the category tables come
        /// last, built from the connection only. A second call builds new objects and overwrites
        /// the fields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadAll(SQLiteConnection connection, DataSet dataSet)
        {
            // IsEnabled returns true unconditionally, so this block runs on every call.
            if (IsEnabled())
            {
                // Each store is created and then loaded at once through its matching static Init
                // helper, which casts the connection and DataSet back to their real types.
                pageStore = new App.TableCache.TableCache2();
                InitPageStore(pageStore, connection, dataSet);
                settingsStore = new Records.RecordStore();
                InitSettingsStore(settingsStore, connection, dataSet);
                tagStore = new Tags.TagStore();
                InitTagStore(tagStore, connection, dataSet);
                itemStore = new DataTableCache.SqliteTableEditor();
                InitItemStore(itemStore, connection, dataSet);
                catalog = new SqliteDataSetBinding.DataSetBinder();
                InitCatalogStore(catalog, connection, dataSet);
                // The category tables take only the connection, not the DataSet the stores were
                // loaded into.
                siteCategories = new BookFlow.Categories.CategoryTable(connection);
                blogCategories = new BookCashCategories.CategoryTable(connection);
                newsCategories = new Catalog.Accounting.CategoryStatsTable(connection);
                pageCategories = new BookStockCatalog.CategoryTable(connection);
            }
        }
        
        /// <summary>
        /// Adds up the row counts of the tag, settings and page tables and returns true while the
        /// total is at most 2. For example, 1 tag row, 1 setting row and no page rows give 2, so
        /// the result is true; one more page row makes 3, so it is false. The item table is not
        /// counted, and the stores must already be loaded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CheckRowCount()
        {
            // The variable e is reused for each table in turn, and the running sum is carried from
            // m to o into the final comparison.
            DataTable e = GetTagTable();
            int m = GetRowCount(GetRows(e));
            e = GetSettingTable();
            int o = m + GetRowCount(GetRows(e));
            e = GetPageTable();
            if (o + GetRowCount(GetRows(e)) > 2)
                return false;
            
            return true;
        }
        
        /// <summary>
        /// Calls each store's and category table's clear method, then sets that field to null. The
        /// stores are cleared in the reverse of the order LoadAll created them. Afterwards, methods
        /// that use a nulled field throw until LoadAll runs again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ReleaseStores()
        {
            // Same constant-true guard as in LoadAll.
            if (IsEnabled())
            {
                // Each field is cleared before it is nulled; nulling first would hand null to the
                // clear helper, and the call on it would throw.
                DisposeCategories(newsCategories);
                newsCategories = null;
                DisposeCategories(blogCategories);
                blogCategories = null;
                DisposeCategories(siteCategories);
                siteCategories = null;
                DisposeCatalog(catalog);
                catalog = null;
                DisposeItems(itemStore);
                itemStore = null;
                DisposeTags(tagStore);
                tagStore = null;
                DisposeSettings(settingsStore);
                settingsStore = null;
                DisposePages(pageStore);
                pageStore = null;
            }
        }
        
        /// <summary>
        /// The binding source comes from the category object's GetBS, cast to BindingSource.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BindingSource GetSiteCategoryBindings()
        {
            return (BindingSource)GetBindingSource(siteCategories);
        }
        
        /// <summary>
        /// Returns the site category names sorted by CatInfo.GetSortedCats.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetSiteCategoryNames()
        {
            return ((CatInfo)siteCategories).GetSortedCats();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatInfo GetSiteCategories()
        {
            return (CatInfo)siteCategories;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BindingSource GetBlogCategoryBindings()
        {
            return (BindingSource)GetBindingSource(blogCategories);
        }
        
        /// <summary>
        /// Takes the sorted blog category list and drops the string for StringTable entry 49822 and
        /// TagStore.DefaultTag. List.Remove drops only the first equal entry and does nothing when
        /// the name is absent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetBlogCategoryNamesExcludingDefaults()
        {
            List<string> list = ((CatInfo)blogCategories).GetSortedCats();
            list.Remove(StringTable.GetString(49822));
            list.Remove((string)Tags.TagStore.DefaultTag);
            return list;
        }
        
        /// <summary>
        /// Like GetBlogCategoryNamesExcludingDefaults, but only TagStore.DefaultTag is dropped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetBlogCategoryNames()
        {
            List<string> list = ((CatInfo)blogCategories).GetSortedCats();
            list.Remove((string)Tags.TagStore.DefaultTag);
            return list;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatInfo GetBlogCategories()
        {
            return (CatInfo)blogCategories;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BindingSource GetNewsCategoryBindings()
        {
            // Same GetBS path as the other category binding getters, here for newsCategories.
            return (BindingSource)GetBindingSource(newsCategories);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetNewsCategoryNames()
        {
            return ((CatInfo)newsCategories).GetSortedCats();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatInfo GetNewsCategories()
        {
            return (CatInfo)newsCategories;
        }
        
        /// <summary>
        /// Returns the dataset binder's own binding source through GetCatalogSource.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BindingSource GetCatalogBindings()
        {
            return (BindingSource)GetCatalogSource(catalog);
        }
        
        /// <summary>
        /// Forwards the name to DataSetBinder.AddItem, through CatalogContainsKey, and returns that
        /// call's result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CatalogContains(string name)
        {
            return CatalogContainsKey(catalog, name);
        }
        
        /// <summary>
        /// Forwards the name to DataSetBinder.RemoveItem, through CatalogHasName, and returns that
        /// call's result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CatalogMatches(string name)
        {
            return CatalogHasName(catalog, name);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BindingSource GetItemBindings()
        {
            // The item store's own binding source, through the shared SqliteTableStore helper.
            return (BindingSource)GetRowStoreSource(itemStore);
        }
        
        /// <summary>
        /// The value under column key 49648 is added to newsCategories before the insert, so it is
        /// added even when InsertRow returns false. A missing key throws KeyNotFoundException from
        /// the dictionary before anything changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool AddNewsItem(Dictionary<string, string> values)
        {
            ((CatInfo)newsCategories).Add(values[StringTable.GetString(49648)]);
            return ((SqliteTableStore)itemStore).InsertRow(values);
        }
        
        /// <summary>
        /// Updates an item row and, when the column named by entry 16532 changes, also reassigns
        /// that value in DatabaseMigrator.CashBook inside one nested transaction. Either both steps
        /// commit or the transaction is rolled back. The old row values are read before UpdateRow
        /// runs, because the update overwrites them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UpdateNewsItem(Dictionary<string, string> values)
        {
            // res starts true and ends as the result of the update, combined with the reassignment
            // on the transaction path. The newsCategories.Change call after the if runs whatever
            // res is.
            var res = true;
            // The row id comes from key 12384 of the values; a missing key throws
            // KeyNotFoundException.
            string id = values[StringTable.GetString(12384)];
            DataRow oldr = GetItemRow(id);
            string oldcat = oldr[StringTable.GetString(49648)].ToString();
            string oldlcat = oldr[StringTable.GetString(16532)].ToString();
            // The new 16532 value must be present in the values, or the dictionary indexer throws
            // before any update.
            string newlcat = values[StringTable.GetString(16532)];
            
            // Ordinal, case-sensitive comparison. An old value "A" with a new value "B" takes the
            // transaction path, and so does "A" to "a"; "A" to "A" takes the plain update.
            if (oldlcat != newlcat)
            {
                // The transaction covers both the row update and the reassignment, so the two
                // database writes succeed or fail together.
                using (SQLiteTransaction tan = DatabaseMigrator.BeginNestedTransaction())
                {
                    res = ((SqliteTableStore)itemStore).UpdateRow(values);
                    // The && short-circuits, so ReassignCategory is not called when UpdateRow
                    // already returned false.
                    res = res && DatabaseMigrator.CashBook.ReassignCategory(oldlcat, newlcat);
                    // Commit only when both steps reported success; any false result rolls back
                    // both writes.
                    if (res)
                        DatabaseMigrator.CommitNestedTransaction(tan);
                    else
                        DatabaseMigrator.RollbackNestedTransaction(tan);
                }
            }
            else
                res = ((SqliteTableStore)itemStore).UpdateRow(values);
            
            ((CatInfo)newsCategories).Change(oldcat, values[StringTable.GetString(49648)]);
            // Returns the combined result, not whether the category change took effect.
            return res;
        }
        
        /// <summary>
        /// Reads the row's 49648 value, removes that name from newsCategories, then deletes the
        /// row. The category removal runs before the delete and does not depend on its result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool RemoveItem(string id)
        {
            // The row is fetched before the delete, because its field value is needed afterwards.
            DataRow r = (DataRow)FindRow(itemStore, id);
            RemoveFromCategory(newsCategories, GetRowField(r, StringTable.GetString(49648)).ToString());
            return DeleteRow(itemStore, id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataRow GetItemRow(string id)
        {
            // Looks up the row by id through the SqliteTableStore GetRow helper.
            return (DataRow)FindRow(itemStore, id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetItemTable()
        {
            return (DataTable)GetDataTable(itemStore);
        }
        
        /// <summary>
        /// The item store recalculates its totals from the given names first;
        /// newsCategories.CalcStat then runs on the updated store.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetItemNames(List<string> names)
        {
            ((DataTableCache.SqliteTableEditor)itemStore).RecalculateTotals(names);
            ((CatInfo)newsCategories).CalcStat();
        }
        
        /// <summary>
        /// Renames through UpdateColumnByKey only; no category table is touched, unlike RenamePage.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool RenameItem(string oldName, string newName)
        {
            return RenameRow(itemStore, oldName, newName);
        }
        
        /// <summary>
        /// Same pattern as SetItemNames: TagStore totals first, then blogCategories statistics.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetTagNames(List<string> names)
        {
            ((TagStore)tagStore).RecalculateTotals(names);
            ((CatInfo)blogCategories).CalcStat();
        }
        
        /// <summary>
        /// Adds the category value before the insert, as AddNewsItem does, so blogCategories gains
        /// it even if InsertRow fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool AddTag(Dictionary<string, string> values)
        {
            ((CatInfo)blogCategories).Add(values[StringTable.GetString(49648)]);
            return ((SqliteTableStore)tagStore).InsertRow(values);
        }
        
        /// <summary>
        /// Resets the tag store and then registers TagStore.DefaultTag in blogCategories.
        /// ClearTagSelection undoes this by removing the same name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ResetTagsToDefault()
        {
            ResetTagStore(tagStore);
            AddToCategory(blogCategories, Tags.TagStore.DefaultTag);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ClearTagSelection()
        {
            // Clears the tag store's selection, then removes TagStore.DefaultTag from
            // blogCategories.
            ClearTags(tagStore);
            RemoveFromCategory(blogCategories, Tags.TagStore.DefaultTag);
        }
        
        /// <summary>
        /// Reads the row's current 49648 value before UpdateRow overwrites it, then moves
        /// blogCategories from the old value to the new one whatever the update returned. Key 49648
        /// must be in the values, or the indexer throws after the row has already been updated.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UpdateTag(Dictionary<string, string> values)
        {
            // This lookup must come before UpdateRow; read afterwards it would return the new
            // value, and Change would get the same name twice.
            string oldcat = ((SqliteTableStore)tagStore).GetRow(values[StringTable.GetString(12384)])[StringTable.GetString(49648)].ToString();
            bool res = ((SqliteTableStore)tagStore).UpdateRow(values);
            ((CatInfo)blogCategories).Change(oldcat, values[StringTable.GetString(49648)]);
            return res;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool RemoveTag(string id)
        {
            // Same read-then-remove-then-delete order as RemoveItem, against tagStore and
            // blogCategories.
            DataRow r = (DataRow)FindRow(tagStore, id);
            RemoveFromCategory(blogCategories, GetRowField(r, StringTable.GetString(49648)).ToString());
            return DeleteRow(tagStore, id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool RenameTag(string oldName, string newName)
        {
            // Renames through UpdateColumnByKey, with no category change.
            return RenameRow(tagStore, oldName, newName);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataRow GetTagRow(string id)
        {
            return (DataRow)FindRow(tagStore, id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetTagTable()
        {
            return (DataTable)GetDataTable(tagStore);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BindingSource GetTagBindings()
        {
            return (BindingSource)GetRowStoreSource(tagStore);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetTagNames()
        {
            // Names come from TagStore.GetNames.
            return ((TagStore)tagStore).GetNames();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetTagValue(string name)
        {
            // Returns TagStore.GetText for the name.
            return (string)GetTagText(tagStore, name);
        }
        
        /// <summary>
        /// Builds a new BindingSource over TagStore.GetTagList on every call, with no data member.
        /// Its current position is its own, not shared with the source GetTagBindings returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BindingSource CreateTagBindings()
        {
            return new BindingSource(((TagStore)tagStore).GetTagList(), null);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BindingSource GetSettingsBindings()
        {
            return (BindingSource)GetRowStoreSource(settingsStore);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetSettingsNames()
        {
            // Keys come from RecordStore.GetKeys.
            return ((RecordStore)settingsStore).GetKeys();
        }
        
        /// <summary>
        /// RecordStore totals are recalculated from the names first, then siteCategories
        /// statistics.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetSettingsNames(List<string> names)
        {
            ((RecordStore)settingsStore).RecalculateTotals(names);
            ((CatInfo)siteCategories).CalcStat();
        }
        
        /// <summary>
        /// Adds the category value to siteCategories before inserting into settingsStore, so it is
        /// added even when the insert fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool AddSiteCategory(Dictionary<string, string> values)
        {
            ((CatInfo)siteCategories).Add(values[StringTable.GetString(49648)]);
            return ((SqliteTableStore)settingsStore).InsertRow(values);
        }
        
        /// <summary>
        /// Reads the row's current 49648 value before the update, then applies the update. The
        /// siteCategories change is made only when the values carry key 49648, so an update without
        /// that column leaves the category table alone. Key 12384 must be present and name an
        /// existing row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UpdateSiteCategory(Dictionary<string, string> values)
        {
            string oldlcat = ((SqliteTableStore)settingsStore).GetRow(values[StringTable.GetString(12384)])[StringTable.GetString(49648)].ToString();
            bool asdf = ((SqliteTableStore)settingsStore).UpdateRow(values);
            
            {
                // Without this check the indexer below would throw KeyNotFoundException for
                // updates that omit the column.
                if (values.ContainsKey(StringTable.GetString(49648)))
                {
                    ((CatInfo)siteCategories).Change(oldlcat, values[StringTable.GetString(49648)]);
                }
            }
            // Returns UpdateRow's result; the category change does not affect it.
            return asdf;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool RenameSetting(string oldName, string newName)
        {
            // Renames through UpdateColumnByKey on settingsStore.
            return RenameRow(settingsStore, oldName, newName);
        }
        
        /// <summary>
        /// Deletes the settings row with this id. Only when DeleteRow returns true is the row's
        /// 49648 value removed from siteCategories; the method returns DeleteRow's result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsSettingPresent(string id)
        {
            string category = "";
            
            {
                // The value is read before the delete, because the row cannot be read once it is
                // gone; the empty initial value is always overwritten here.
                category = GetRowField(FindRow(settingsStore, id), StringTable.GetString(49648)).ToString();
                if (DeleteRow(settingsStore, id))
                {
                    RemoveFromCategory(siteCategories, category);
                    return true;
                }
                
                else
                    return false;
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataRow GetSettingRow(string id)
        {
            // Looks up the settings row by id.
            return (DataRow)FindRow(settingsStore, id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetSettingTable()
        {
            return (DataTable)GetDataTable(settingsStore);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DateTime GetSettingDate(string id)
        {
            // Forwards to RecordStore.GetDate.
            return GetSettingDateTime(settingsStore, id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetSettingText(string id)
        {
            // Forwards to RecordStore.GetRowText and casts the result to string.
            return (string)GetSettingObject(settingsStore, id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetSettingValue(string id)
        {
            // Forwards to RecordStore.GetValue and casts the result to string.
            return (string)GetSettingRaw(settingsStore, id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetSettingFlag(string id)
        {
            // Returns RecordStore.GetFlag for the id, through the SettingExists helper.
            return SettingExists(settingsStore, id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetSettingFlag(string id, bool value)
        {
            // Writes through RecordStore.SetFlag, the partner of GetSettingFlag.
            SetSettingFlagValue(settingsStore, id, value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsSettingEnabled(string id)
        {
            // Returns RecordStore.IsActive for the id.
            return IsSettingTrue(settingsStore, id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetSettingEnabled(string id, bool value)
        {
            // Writes through RecordStore.SetActive, the partner of IsSettingEnabled.
            SetSettingTrue(settingsStore, id, value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetSettingString(string id)
        {
            // Returns RecordStore.GetDescription, cast to string.
            return (string)GetSettingStr(settingsStore, id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetSettingString(string id, string value)
        {
            // Writes through RecordStore.SetDescription, the partner of GetSettingString.
            SetSettingStr(settingsStore, id, value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BindingSource GetPageBindings()
        {
            // This source comes from pageCategories' GetBS; GetPageSummaryBindings returns the
            // page store's own source instead.
            return (BindingSource)GetBindingSource(pageCategories);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetPageNames()
        {
            return ((CatInfo)pageCategories).GetSortedCats();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatInfo GetPageCategories()
        {
            return (CatInfo)pageCategories;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BindingSource GetPageSummaryBindings()
        {
            // The page store's own binding source, through the SqliteTableStore helper.
            return (BindingSource)GetRowStoreSource(pageStore);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetPageTitles()
        {
            // Returns TableCache2.GetParentNames.
            return ((TableCache2)pageStore).GetParentNames();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetPageSlugs()
        {
            // Returns TableCache2.GetChildNames.
            return ((TableCache2)pageStore).GetChildNames();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetPagesByCategory(string category)
        {
            // Returns TableCache2.GetParents for the given value.
            return ((TableCache2)pageStore).GetParents(category);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetPagesByTag(string tag)
        {
            // Returns TableCache2.GetChildren for the given value.
            return ((TableCache2)pageStore).GetChildren(tag);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetPagesByRange(string first, string second)
        {
            // Returns TableCache2.GetNestedKeys for the two arguments, in the given order.
            return ((TableCache2)pageStore).GetNestedKeys(first, second);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataRow GetPageRow(string id)
        {
            return (DataRow)FindRow(pageStore, id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public decimal GetPageAmount(string id)
        {
            // Returns TableCache2.GetAmount for the id.
            return GetItemPrice(pageStore, id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public decimal ComputePageAmount(string id, decimal first, decimal second)
        {
            // Returns TableCache2.ComputeBalance with the id and both decimals, in order.
            return GetItemPriceOrDefault(pageStore, id,  first, second);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string FormatPageKey(string first, string second, string third)
        {
            // The key comes from TableCache2.GetNestedValue; FindPageRow uses the same call to
            // find a row.
            return (string)GetItemKey(pageStore, first,  second,
                                                third);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataRow FindPageRow(string first, string second, string third)
        {
            // Same key as FormatPageKey, then used as the row id for the lookup.
            string id = (string)GetItemKey(pageStore, first,  second,
                                                     third);
            return (DataRow)FindRow(pageStore, id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ResolvePageName(string first, string second, string third)
        {
            // Uses TableCache2.BuildNestedText, not GetNestedValue, so its result can differ from
            // FormatPageKey for the same arguments.
            return (string)GetItemId(pageStore, first,  second,
                                                third);
        }
        
        /// <summary>
        /// Recalculates page row totals from the names; unlike the other name setters, no category
        /// statistics are recomputed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SavePageList(List<string> names)
        {
            ((TableCache2)pageStore).UpdateRowTotals(names);
        }
        
        /// <summary>
        /// Inserts first and adds the category value to pageCategories only when the insert
        /// succeeds, the reverse of the order in AddNewsItem, AddTag and AddSiteCategory.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool AddPage(Dictionary<string, string> values)
        {
            bool res = ((SqliteTableStore)pageStore).InsertRow(values);
            if (res)
                ((CatInfo)pageCategories).Add(values[StringTable.GetString(49648)]);
            
            return res;
        }
        
        /// <summary>
        /// Reads the old 49648 value before the update and changes pageCategories only when
        /// UpdateRow returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UpdatePage(Dictionary<string, string> values)
        {
            string id = values[StringTable.GetString(12384)];
            string oldlcat = ((SqliteTableStore)pageStore).GetRow(id)[StringTable.GetString(49648)].ToString();
            bool res = ((SqliteTableStore)pageStore).UpdateRow(values);
            if (res)
                ((CatInfo)pageCategories).Change(oldlcat, values[StringTable.GetString(49648)]);
            
            return res;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool DeletePage(string id)
        {
            // The old value must be read before DeleteRow removes the row.
            string oldlcat = GetRowField(FindRow(pageStore, id),
                                                  StringTable.GetString(49648)).ToString();
            // pageCategories is changed only after a successful delete.
            bool asdf = DeleteRow(pageStore, id);
            if (asdf)
                RemoveFromCategory(pageCategories, oldlcat);
            
            return asdf;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetPageTable()
        {
            // Returns the page store's table through GetTable.
            return (DataTable)GetDataTable(pageStore);
        }
        
        /// <summary>
        /// Renames in three steps: pageCategories, the page store's parent entries, then the row
        /// column through UpdateColumnByKey. Only the last step's result is returned; the first two
        /// results are discarded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool RenamePage(string oldName, string newName)
        {
            RenameCategory(pageCategories, oldName, newName);
            RenameItemEntry(pageStore, oldName, newName);
            return RenameRow(pageStore, oldName, newName);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SavePageBody(string id, byte[] data)
        {
            // With three arguments this call binds to the static SavePageBody(object, object,
            // object) overload below, not back to this two-argument method, so it does not
            // recurse.
            SavePageBody(pageStore, id, data);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] LoadPageBody(string id)
        {
            // Returns TableCache2.GetBlob, cast to a byte array.
            return (byte[])LoadPageContent(pageStore, id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ReloadPageStore()
        {
            // The page store is recalculated before pageCategories statistics, so the statistics
            // see the new values.
            ReloadPageStoreData(pageStore);
            RecalculateCategories(pageCategories);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ClearPageEntry(string id)
        {
            // Recalculates the one page row through RecalculateRow, then the pageCategories
            // statistics.
            ClearPageStore(pageStore, id);
            RecalculateCategories(pageCategories);
        }
        
        // constructors
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StoreHub()
        {
            // Initializer.Initialize runs before the new instance is passed to AttachInstance. No
            // store is created here; the fields stay null until LoadAll.
            InitializeApp();
            AttachInstance(this);
        }

        /// <summary>
        /// The static helpers below take object arguments and cast them to the expected types; a
        /// wrong type throws InvalidCastException and a null target throws on the method call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitPageStore(object store, object connection, object dataSet)
        {
            ((TableCache2)store).LoadIndex((SQLiteConnection)connection, (DataSet)dataSet);
        }
        
        /// <summary>
        /// Loads the settings store through RecordStore.LoadFromDatabase.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitSettingsStore(object store, object connection, object dataSet)
        {
            ((RecordStore)store).LoadFromDatabase((SQLiteConnection)connection, (DataSet)dataSet);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitTagStore(object store, object connection, object dataSet)
        {
            ((TagStore)store).LoadFromDatabase((SQLiteConnection)connection, (DataSet)dataSet);
        }
        
        /// <summary>
        /// The item store is loaded through LoadEntries rather than LoadFromDatabase.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitItemStore(object store, object connection, object dataSet)
        {
            ((SqliteTableEditor)store).LoadEntries((SQLiteConnection)connection, (DataSet)dataSet);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitCatalogStore(object store, object connection, object dataSet)
        {
            ((DataSetBinder)store).LoadFromDatabase((SQLiteConnection)connection, (DataSet)dataSet);
        }
        
        /// <summary>
        /// Constant true, used as the guard in LoadAll and ReleaseStores.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsEnabled()
        {
            return true;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsDisabled()
        {
            return false;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRows(object table)
        {
            return ((DataTable)table).Rows;
        }
        
        /// <summary>
        /// DataRowCollection derives from InternalDataCollectionBase, so this cast reads the
        /// table's row count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetRowCount(object collection)
        {
            return ((InternalDataCollectionBase)collection).Count;
        }
        
        /// <summary>
        /// Each Dispose helper calls one clear method on its target: DeInit here, then ClearAll,
        /// ResetEntries, ClearAll, Reset2 and ClearAll for the stores.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeCategories(object categories)
        {
            ((CatInfo)categories).DeInit();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeCatalog(object store)
        {
            ((DataSetBinder)store).ClearAll();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeItems(object store)
        {
            ((SqliteTableEditor)store).ResetEntries();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeTags(object store)
        {
            ((TagStore)store).ClearAll();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeSettings(object store)
        {
            ((RecordStore)store).Reset2();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposePages(object store)
        {
            ((TableCache2)store).ClearAll();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBindingSource(object categories)
        {
            // Returns CatInfo.GetBS as object; the callers cast it to BindingSource.
            return ((CatInfo)categories).GetBS();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCatalogSource(object store)
        {
            return ((DataSetBinder)store).GetBindingSource();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CatalogContainsKey(object store, object name)
        {
            // Calls DataSetBinder.AddItem and returns its bool.
            return ((DataSetBinder)store).AddItem((string)name);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CatalogHasName(object store, object name)
        {
            // Calls DataSetBinder.RemoveItem and returns its bool.
            return ((DataSetBinder)store).RemoveItem((string)name);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowStoreSource(object store)
        {
            // Shared by the item, tag, settings and page stores, each cast to SqliteTableStore.
            return ((SqliteTableStore)store).GetBindingSource();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FindRow(object store, object id)
        {
            // Row lookup by id through SqliteTableStore.GetRow, shared by the four stores.
            return ((SqliteTableStore)store).GetRow((string)id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowField(object row, object column)
        {
            // DataRow's string indexer throws ArgumentException when no column has that name.
            return ((DataRow)row)[(string)column];
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool RemoveFromCategory(object categories, object name)
        {
            // Returns CatInfo.Rm's result; the callers in this class ignore it.
            return ((CatInfo)categories).Rm((string)name);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool DeleteRow(object store, object id)
        {
            // Returns SqliteTableStore.DeleteRow's result, which DeletePage and IsSettingPresent
            // use to decide whether to touch their category tables.
            return ((SqliteTableStore)store).DeleteRow((string)id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataTable(object store)
        {
            return ((SqliteTableStore)store).GetTable();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool RenameRow(object store, object oldName, object newName)
        {
            // Rename shared by items, tags, settings and pages: UpdateColumnByKey with the old and
            // new names.
            return ((SqliteTableStore)store).UpdateColumnByKey((string)oldName, (string)newName);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResetTagStore(object store)
        {
            ((TagStore)store).ResetToDefault();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddToCategory(object categories, object name)
        {
            ((CatInfo)categories).Add((string)name);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearTags(object store)
        {
            ((TagStore)store).ClearSelection();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTagText(object store, object name)
        {
            return ((TagStore)store).GetText((string)name);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DateTime GetSettingDateTime(object store, object id)
        {
            // The settings helpers from here on each forward one call to RecordStore: GetDate,
            // GetRowText, GetValue, GetFlag, SetFlag, IsActive, SetActive, GetDescription and
            // SetDescription.
            return ((RecordStore)store).GetDate((string)id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSettingObject(object store, object id)
        {
            return ((RecordStore)store).GetRowText((string)id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSettingRaw(object store, object id)
        {
            return ((RecordStore)store).GetValue((string)id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool SettingExists(object store, object id)
        {
            return ((RecordStore)store).GetFlag((string)id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSettingFlagValue(object store, object id, bool value)
        {
            ((RecordStore)store).SetFlag((string)id, value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsSettingTrue(object store, object id)
        {
            return ((RecordStore)store).IsActive((string)id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSettingTrue(object store, object id, bool value)
        {
            ((RecordStore)store).SetActive((string)id, value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSettingStr(object store, object id)
        {
            return ((RecordStore)store).GetDescription((string)id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSettingStr(object store, object id, object value)
        {
            ((RecordStore)store).SetDescription((string)id, (string)value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal GetItemPrice(object store, object id)
        {
            // Returns TableCache2.GetAmount for the id.
            return ((TableCache2)store).GetAmount((string)id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal GetItemPriceOrDefault(object store, object id, decimal first, decimal second)
        {
            // Returns TableCache2.ComputeBalance, passing both decimals through unchanged.
            return ((TableCache2)store).ComputeBalance((string)id, first, second);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemKey(object store, object first, object second, object third)
        {
            // Returns TableCache2.GetNestedValue; used by both FormatPageKey and FindPageRow.
            return ((TableCache2)store).GetNestedValue((string)first, (string)second, (string)third);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemId(object store, object first, object second, object third)
        {
            // Returns TableCache2.BuildNestedText; used only by ResolvePageName.
            return ((TableCache2)store).BuildNestedText((string)first, (string)second, (string)third);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool RenameCategory(object categories, object oldName, object newName)
        {
            // Returns CatInfo.Rename's result; RenamePage ignores it.
            return ((CatInfo)categories).Rename((string)oldName, (string)newName);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool RenameItemEntry(object store, object oldName, object newName)
        {
            // Returns TableCache2.RenameParent's result; RenamePage ignores it.
            return ((TableCache2)store).RenameParent((string)oldName, (string)newName);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SavePageBody(object store, object id, object data)
        {
            ((TableCache2)store).SetBlob((string)id, (byte[])data);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LoadPageContent(object store, object id)
        {
            // Returns TableCache2.GetBlob for the id; the caller casts it to a byte array.
            return ((TableCache2)store).GetBlob((string)id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ReloadPageStoreData(object store)
        {
            ((TableCache2)store).RecalculateAll();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RecalculateCategories(object categories)
        {
            ((CatInfo)categories).CalcStat();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearPageStore(object store, object id)
        {
            ((TableCache2)store).RecalculateRow((string)id);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeApp()
        {
            // Called only from the constructor, before the instance is attached.
            Initializer.Initialize();
        }
    }
}
