/*
 * Keeps an in-memory DataTable with one row per category plus one extra aggregate row, each
 * holding three amount columns. InitTable builds the schema and fills rows with a placeholder
 * value. AddDR, RmDR and RenameDR keep the rows in step with category changes. CalcStat then sums
 * the amounts of every record in the settings table returned by the StoreHub, per category and in
 * total, and writes the sums back as formatted text. The many small static helpers only cast their
 * object arguments and forward to System.Data members, so each main method is a chain of these
 * calls on the shared dt field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using DatabaseUpdater;
using MdiWorkspace;
using StringTable = Resources.StringTable;
using StoreHub = Data2.StoreHub;

namespace BookFlow.Categories
{
    /// <summary>
    /// Uses the inherited dt table and GetSortedCats list, both supplied by IxneRen.CatInfo.
    /// </summary>
    internal class CategoryTable : IxneRen.CatInfo
    {
        public CategoryTable(System.Data.SQLite.SQLiteConnection connection)
            : base(connection, StringTable.Get(112482), StringTable.Get(49648))
        {
        }

        /// <summary>
        /// Builds four columns, all of the type named by StringTable.Get(49582), then one row per
        /// sorted category and a final aggregate row. Because the first column is unique, a
        /// category repeated in GetSortedCats, or equal to the aggregate row's key, makes AddRow
        /// throw a ConstraintException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitTable()
        {
            dt = new DataTable();

            // Only this key column is unique; CalcStat and RmDR later match rows by its text.
            DataColumn column = new DataColumn();
            SetColumnDataType(column, GetTypeByName(StringTable.Get(49582)));
            SetColumnName(column, StringTable.Get(16532));
            SetColumnReadOnly(column, false);
            SetColumnUnique(column, true);
            AddColumn(GetColumns(dt), column);

            column = new DataColumn();
            SetColumnDataType(column, GetTypeByName(StringTable.Get(49582)));
            SetColumnName(column, StringTable.Get(14770));
            SetColumnReadOnly(column, false);
            SetColumnUnique(column, false);
            AddColumn(GetColumns(dt), column);

            column = new DataColumn();
            SetColumnDataType(column, GetTypeByName(StringTable.Get(49582)));
            SetColumnName(column, StringTable.Get(14098));
            SetColumnReadOnly(column, false);
            SetColumnUnique(column, false);
            AddColumn(GetColumns(dt), column);

            column = new DataColumn();
            SetColumnDataType(column, GetTypeByName(StringTable.Get(49582)));
            SetColumnName(column, StringTable.Get(56840));
            SetColumnReadOnly(column, false);
            SetColumnUnique(column, false);
            AddColumn(GetColumns(dt), column);

            // The three amount cells start as the placeholder StringTable.Get(49624) until
            // CalcStat fills in real sums.
            DataRow row = null;
            foreach (string cat in GetSortedCats())
            {
                row = (DataRow)CreateRow(dt);
                SetRowValue(row, StringTable.Get(16532), cat);
                SetRowValue(row, StringTable.Get(14770), StringTable.Get(49624));
                SetRowValue(row, StringTable.Get(14098), StringTable.Get(49624));
                SetRowValue(row, StringTable.Get(56840), StringTable.Get(49624));
                AddRow(GetRows(dt), row);
            }

            // Added after the loop, so this aggregate row comes last; CalcStat adds every record's
            // amounts to it.
            row = (DataRow)CreateRow(dt);
            SetRowValue(row, StringTable.Get(16532), StringTable.Get(49636));
            SetRowValue(row, StringTable.Get(14770), StringTable.Get(49624));
            SetRowValue(row, StringTable.Get(14098), StringTable.Get(49624));
            SetRowValue(row, StringTable.Get(56840), StringTable.Get(49624));
            AddRow(GetRows(dt), row);

            // Commits the added rows so the table starts with no pending changes.
            AcceptTableChanges(dt);
        }

        /// <summary>
        /// Inserts at index 0, so new categories appear above the earlier rows and the aggregate
        /// row stays last. A name already in the key column throws a ConstraintException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void AddDR(string cat1)
        {
            DataRow row = (DataRow)CreateRow(dt);
            SetRowValue(row, StringTable.Get(16532), cat1);
            SetRowValue(row, StringTable.Get(14770), StringTable.Get(49624));
            SetRowValue(row, StringTable.Get(14098), StringTable.Get(49624));
            SetRowValue(row, StringTable.Get(56840), StringTable.Get(49624));
            InsertRowAt(GetRows(dt), row, 0);
            AcceptTableChanges(dt);
            // Has the main form rebuild its category display after the table changes.
            RefreshCategoryUi(WorkspaceLauncher.MainForm);
        }

        /// <summary>
        /// Removes only the first row whose key equals cat1 exactly; if none matches, nothing is
        /// removed, but changes are still committed and the UI refreshed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void RmDR(string cat1)
        {
            for (int i = 0; i < GetCollectionCount(GetRows(dt)); i++)
            {
                DataRow row = (DataRow)GetRowAt(GetRows(dt), i);
                if (AreStringsEqual(cat1, GetRowValue(row, StringTable.Get(16532)).ToString()))
                {
                    // Delete only marks the row; the AcceptChanges call below removes it from
                    // Rows. The break leaves the loop before any index shifts.
                    DeleteRow(row);
                    break;
                }
            }

            AcceptTableChanges(dt);
            RefreshCategoryUi(WorkspaceLauncher.MainForm);
        }

        /// <summary>
        /// Recomputes every amount cell from scratch, so calling it twice gives the same result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CalcStat()
        {
            Dictionary<string, decimal> outSums = new Dictionary<string, decimal>();
            Dictionary<string, decimal> inSums = new Dictionary<string, decimal>();
            Dictionary<string, decimal> thirdSums = new Dictionary<string, decimal>();

            // Each category, and the aggregate key below, must be a dictionary key before the
            // record loop. A record whose category is missing here makes the indexer throw
            // KeyNotFoundException.
            foreach (string cat in GetSortedCats())
            {
                outSums[cat] = decimal.Zero;
                inSums[cat] = decimal.Zero;
                thirdSums[cat] = decimal.Zero;
            }

            outSums[StringTable.Get(49636)] = decimal.Zero;
            inSums[StringTable.Get(49636)] = decimal.Zero;
            thirdSums[StringTable.Get(49636)] = decimal.Zero;

            // Each record names its category in the column StringTable.Get(49648) and holds its
            // amounts as text in the same three column names used by dt.
            DataTable records = (DataTable)GetCategoryStore(DatabaseMigrator.Stores);
            for (int i = 0; i < GetCollectionCount(GetRows(records)); i++)
            {
                DataRow record = (DataRow)GetRowAt(GetRows(records), i);
                string cat = GetRowValue(record, StringTable.Get(49648)).ToString();

                // decimal.Parse follows the current culture and throws FormatException on text it
                // cannot read. Example: two records of category A with 5 and 3 in this column give
                // outSums[A] = 8.
                outSums[cat] = AddDecimals(outSums[cat],
                    ParseDecimal(GetRowValue(record, StringTable.Get(14770)).ToString()));
                inSums[cat] = AddDecimals(inSums[cat],
                    ParseDecimal(GetRowValue(record, StringTable.Get(14098)).ToString()));
                thirdSums[cat] = AddDecimals(thirdSums[cat],
                    ParseDecimal(GetRowValue(record, StringTable.Get(56840)).ToString()));

                // The same values are also added under the aggregate key, so with the A records
                // above plus a B record of 2, the aggregate row's first sum becomes 10.
                outSums[StringTable.Get(49636)] = AddDecimals(outSums[StringTable.Get(49636)],
                    ParseDecimal(GetRowValue(record, StringTable.Get(14770)).ToString()));
                inSums[StringTable.Get(49636)] = AddDecimals(inSums[StringTable.Get(49636)],
                    ParseDecimal(GetRowValue(record, StringTable.Get(14098)).ToString()));
                thirdSums[StringTable.Get(49636)] = AddDecimals(thirdSums[StringTable.Get(49636)],
                    ParseDecimal(GetRowValue(record, StringTable.Get(56840)).ToString()));
            }

            // Every dt row's key, including the aggregate row, must be in the dictionaries. Rows
            // added by AddDR after the sums were set up would throw here.
            for (int i = 0; i < GetCollectionCount(GetRows(dt)); i++)
            {
                object row = GetRowAt(GetRows(dt), i);
                string cat = GetRowValue(row, StringTable.Get(16532)).ToString();
                // Sums are written back as text using the format string from
                // DatabaseMigrator.AmountFormat.
                SetRowValue(row, StringTable.Get(14770), outSums[cat].ToString(DatabaseMigrator.AmountFormat));
                SetRowValue(row, StringTable.Get(14098), inSums[cat].ToString(DatabaseMigrator.AmountFormat));
                SetRowValue(row, StringTable.Get(56840), thirdSums[cat].ToString(DatabaseMigrator.AmountFormat));
            }

            // Commits the rewritten cells so they do not appear as pending edits.
            AcceptTableChanges(dt);
        }

        /// <summary>
        /// Renames the first exact match in dt, then asks the StoreHub to rename its stored entry.
        /// The method returns true whether or not a row matched, and the hub's result is discarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool RenameDR(string oldcat1, string newcat1)
        {
            for (int i = 0; i < GetCollectionCount(GetRows(dt)); i++)
            {
                DataRow row = (DataRow)GetRowAt(GetRows(dt), i);
                if (AreStringsEqual(GetRowValue(row, StringTable.Get(16532)).ToString(), oldcat1))
                {
                    SetRowValue(row, StringTable.Get(16532), newcat1);
                    break;
                }
            }

            AcceptTableChanges(dt);
            // Runs after the table commit, so dt is already renamed even if the hub rename does
            // nothing.
            RenameEntry(DatabaseMigrator.Stores, oldcat1, newcat1);
            return true;
        }

        /// <summary>
        /// Type.GetType returns null for a name it cannot resolve; a null DataType then makes
        /// SetColumnDataType throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeByName(object typeName) { return Type.GetType((string)typeName); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnDataType(object column, Type dataType) { ((DataColumn)column).DataType = dataType; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnName(object column, object name) { ((DataColumn)column).ColumnName = (string)name; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnReadOnly(object column, bool readOnly) { ((DataColumn)column).ReadOnly = readOnly; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnUnique(object column, bool unique) { ((DataColumn)column).Unique = unique; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumns(object table)
        { return ((DataTable)table).Columns; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddColumn(object columns, object column)
        { ((DataColumnCollection)columns).Add((DataColumn)column); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateRow(object table)
        { return ((DataTable)table).NewRow(); }

        /// <summary>
        /// Indexes the row by column name; an unknown name throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowValue(object row, object columnName,
            object value)
        { ((DataRow)row)[(string)columnName] = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRows(object table)
        { return ((DataTable)table).Rows; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddRow(object rows, object row)
        { ((DataRowCollection)rows).Add((DataRow)row); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AcceptTableChanges(object table)
        { ((DataTable)table).AcceptChanges(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InsertRowAt(object rows,
            object row, int position)
        { ((DataRowCollection)rows).InsertAt((DataRow)row, position); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RefreshCategoryUi(object form)
        { ((IxneRen.FormBookFlowAll)form).RefreshCatUI(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowAt(object rows, int index)
        { return ((DataRowCollection)rows)[index]; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValue(object row, object columnName)
        { return ((DataRow)row)[(string)columnName]; }

        /// <summary>
        /// Uses ordinal, case-sensitive string equality, so "a" and "A" are different categories.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreStringsEqual(object first, object second)
        { return (string)first == (string)second; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteRow(object row)
        { ((DataRow)row).Delete(); }

        /// <summary>
        /// Works for both DataRowCollection and DataColumnCollection, since both derive from
        /// InternalDataCollectionBase.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object collection)
        { return ((InternalDataCollectionBase)collection).Count; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCategoryStore(object hub)
        { return ((StoreHub)hub).GetSettingTable(); }

        /// <summary>
        /// A null cell becomes an empty string via ToString in the callers, and decimal.Parse
        /// throws FormatException on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal ParseDecimal(object text)
        { return decimal.Parse((string)text); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal AddDecimals(decimal first, decimal second)
        { return first + second; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool RenameEntry(object hub, object oldName,
            object newName)
        { return ((StoreHub)hub).RenameSetting((string)oldName, (string)newName); }
    }
}
