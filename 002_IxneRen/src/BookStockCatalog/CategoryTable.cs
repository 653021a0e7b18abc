/*
 * Keeps a two-column DataTable of categories in step with the category list from GetSortedCats,
 * plus one extra row whose key also serves as the running total. InitTable builds the table.
 * AddDR, RmDR and RenameDR edit it in place, commit with AcceptChanges and then ask the stock form
 * to redraw its category UI. CalcStat sums the second column of the shared page table per category
 * into the same rows.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace BookStockCatalog
{
    internal class CategoryTable : IxneRen.CatInfo
    {
        public CategoryTable(System.Data.SQLite.SQLiteConnection connection)
            : base(connection, Resources.StringTable.umiMnrVVBZ(117754), Resources.StringTable.umiMnrVVBZ(49648))
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void InitTable()
        {
            // Replaces any earlier table, so every row starts with the same second-column value
            // fixed by a resource string.
            dt = new DataTable();

            DataColumn dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType(Resources.StringTable.umiMnrVVBZ(49582));
            dataColumn.ColumnName = Resources.StringTable.umiMnrVVBZ(16532);
            dataColumn.ReadOnly = false;
            // The first column is unique, so adding a category name that already exists makes
            // Rows.Add or InsertAt throw.
            dataColumn.Unique = true;
            dt.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType(Resources.StringTable.umiMnrVVBZ(49582));
            dataColumn.ColumnName = Resources.StringTable.umiMnrVVBZ(63592);
            dataColumn.ReadOnly = false;
            dataColumn.Unique = false;
            dt.Columns.Add(dataColumn);

            DataRow dataRow = null;
            foreach (string text in GetSortedCats())
            {
                dataRow = dt.NewRow();
                dataRow[Resources.StringTable.umiMnrVVBZ(16532)] = text;
                dataRow[Resources.StringTable.umiMnrVVBZ(63592)] = Resources.StringTable.umiMnrVVBZ(49624);
                dt.Rows.Add(dataRow);
            }

            // Appended after the sorted categories, this row's key is also the total key in
            // CalcStat, so it ends up holding the sum over all rows.
            dataRow = dt.NewRow();
            dataRow[Resources.StringTable.umiMnrVVBZ(16532)] = Resources.StringTable.umiMnrVVBZ(49636);
            dataRow[Resources.StringTable.umiMnrVVBZ(63592)] = Resources.StringTable.umiMnrVVBZ(49624);
            dt.Rows.Add(dataRow);
            // Committing leaves every row Unchanged, so a later Delete followed by AcceptChanges
            // removes the row outright.
            dt.AcceptChanges();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void AddDR(string strNewCatName)
        {
            DataRow dataRow = dt.NewRow();
            dataRow[Resources.StringTable.umiMnrVVBZ(16532)] = strNewCatName;
            dataRow[Resources.StringTable.umiMnrVVBZ(63592)] = Resources.StringTable.umiMnrVVBZ(49624);
            // Inserting at index 0 puts a new category before the sorted ones and the total row
            // until InitTable runs again.
            dt.Rows.InsertAt(dataRow, 0);
            dt.AcceptChanges();
            ((IxneRen.FormBookStockAll)MdiWorkspace.WorkspaceLauncher.StockBookForm).RefreshCatUI();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void RmDR(string catToRemove)
        {
            // Only the first row whose first column matches is deleted; if none matches, the table
            // is left as it was.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dataRow = dt.Rows[i];
                if (catToRemove == dataRow[Resources.StringTable.umiMnrVVBZ(16532)].ToString())
                {
                    dataRow.Delete();
                    break;
                }
            }
            dt.AcceptChanges();
            ((IxneRen.FormBookStockAll)MdiWorkspace.WorkspaceLauncher.StockBookForm).RefreshCatUI();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void CalcStat()
        {
            // Every known category and the total key start at zero, so a category with no page
            // rows still shows zero.
            Dictionary<string, decimal> dictionary = new Dictionary<string, decimal>();
            foreach (string text in GetSortedCats())
            {
                dictionary[text] = decimal.Zero;
            }
            dictionary[Resources.StringTable.umiMnrVVBZ(49636)] = decimal.Zero;

            DataTable dataTable = (DataTable)DatabaseUpdater.DatabaseMigrator.Stores.GetPageTable();
            for (int z = 0; z < dataTable.Rows.Count; z++)
            {
                DataRow dataRow = dataTable.Rows[z];
                string key = dataRow[Resources.StringTable.umiMnrVVBZ(49648)].ToString();
                // Each page row's category must be one of the keys set above, and its amount must
                // parse as a decimal, or this line throws. For example, page rows (A, 2) and (A,
                // 3) give A = 5, and the total gains 5.
                dictionary[key] += decimal.Parse(dataRow[Resources.StringTable.umiMnrVVBZ(63592)].ToString());
                dictionary[Resources.StringTable.umiMnrVVBZ(49636)] += decimal.Parse(dataRow[Resources.StringTable.umiMnrVVBZ(63592)].ToString());
            }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dataRow = dt.Rows[i];
                string num = dataRow[Resources.StringTable.umiMnrVVBZ(16532)].ToString();
                // Every table row needs a dictionary entry, so a category added by AddDR but not
                // returned by GetSortedCats throws KeyNotFoundException here.
                dataRow[Resources.StringTable.umiMnrVVBZ(63592)] = dictionary[num].ToString(DatabaseUpdater.DatabaseMigrator.AmountFormat);
            }
            dt.AcceptChanges();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool RenameDR(string strOld, string strNew)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dataRow = dt.Rows[i];
                if (dataRow[Resources.StringTable.umiMnrVVBZ(16532)].ToString() == strOld)
                {
                    dataRow[Resources.StringTable.umiMnrVVBZ(16532)] = strNew;
                    break;
                }
            }
            dt.AcceptChanges();
            ((IxneRen.FormBookStockAll)MdiWorkspace.WorkspaceLauncher.StockBookForm).RefreshCatUI();
            // Returns true whether or not a row matched strOld.
            return true;
        }
    }
}
