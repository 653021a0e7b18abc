/*
 * Keeps a two-column DataTable of category names and amounts that mirrors the sorted category set,
 * plus one trailing row that holds the total across all categories. InitTable builds the table,
 * and AddDR, RmDR and RenameDR keep its rows in step with category changes. AddDR and RmDR also
 * refresh the cash-book form. CalcStat refills the amount column by summing the tag store's rows
 * per category and overall.
 */
namespace BookCashCategories
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using DatabaseUpdater;
    using MdiWorkspace;
    using Resources;
    using Tags;

    internal class CategoryTable : IxneRen.CatInfo
    {
        public CategoryTable(System.Data.SQLite.SQLiteConnection connection)
            : base(connection, TagStore.TableName, StringTable.Get(0xC1F0))
        {
        }

        protected override void InitTable()
        {
            // When the book file is active, the default tag is seeded into the base category map
            // before any rows are built.
            if (DatabaseMigrator.BookFile.IsActive())
            {
                base.cats[TagStore.DefaultTag] = 1M;
            }

            dt = new DataTable();

            DataColumn column = new DataColumn();
            column.DataType = Type.GetType(StringTable.Get(0xC1AE));
            column.ColumnName = StringTable.Get(0x4094);
            column.ReadOnly = false;
            // Names must be unique, so adding an existing category name throws a
            // ConstraintException, and no category may share the total row's name.
            column.Unique = true;
            dt.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType(StringTable.Get(0xC1AE));
            column.ColumnName = StringTable.Get(0xC1CC);
            column.ReadOnly = false;
            column.Unique = false;
            dt.Columns.Add(column);

            DataRow row;
            foreach (string name in GetSortedCats())
            {
                row = dt.NewRow();
                row[StringTable.Get(0x4094)] = name;
                row[StringTable.Get(0xC1CC)] = StringTable.Get(0xC1D8);
                dt.Rows.Add(row);
            }

            // The extra row is appended after every category; CalcStat adds every tag amount into
            // it, so it ends up holding the grand total.
            row = dt.NewRow();
            row[StringTable.Get(0x4094)] = StringTable.Get(0xC1E4);
            row[StringTable.Get(0xC1CC)] = StringTable.Get(0xC1D8);
            dt.Rows.Add(row);
            dt.AcceptChanges();
        }

        protected override void AddDR(string name)
        {
            DataRow row = dt.NewRow();
            row[StringTable.Get(0x4094)] = name;
            row[StringTable.Get(0xC1CC)] = StringTable.Get(0xC1D8);
            // New categories go to the top instead of their sorted position until InitTable
            // rebuilds the table.
            dt.Rows.InsertAt(row, 0);
            dt.AcceptChanges();
            WorkspaceLauncher.CashBookForm.RefreshCatUI();
        }

        protected override void RmDR(string name)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                if (name == row[StringTable.Get(0x4094)].ToString())
                {
                    // Only the first matching row is deleted, and AcceptChanges below removes it
                    // for good. An unknown name leaves the table unchanged.
                    row.Delete();
                    break;
                }
            }
            dt.AcceptChanges();
            WorkspaceLauncher.CashBookForm.RefreshCatUI();
        }

        public override void CalcStat()
        {
            Dictionary<string, decimal> sums = new Dictionary<string, decimal>();
            foreach (string name in GetSortedCats())
            {
                sums[name] = 0M;
            }
            sums[StringTable.Get(0xC1E4)] = 0M;

            DataTable tags = DatabaseMigrator.Stores.GetTagTable();
            for (int i = 0; i < tags.Rows.Count; i++)
            {
                DataRow row = tags.Rows[i];
                string name = row[StringTable.Get(0xC1F0)].ToString();
                // A tag whose category is missing from sums throws KeyNotFoundException, and a
                // non-numeric amount throws FormatException. For example, tags A=2.5, A=1 and B=4
                // give A 3.5, B 4 and a total of 7.5.
                sums[name] = sums[name] + decimal.Parse(row[StringTable.Get(0xC1CC)].ToString());
                sums[StringTable.Get(0xC1E4)] = sums[StringTable.Get(0xC1E4)] + decimal.Parse(row[StringTable.Get(0xC1CC)].ToString());
            }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                string name = row[StringTable.Get(0x4094)].ToString();
                row[StringTable.Get(0xC1CC)] = sums[name].ToString(DatabaseMigrator.AmountFormat);
            }
            dt.AcceptChanges();
        }

        public override bool RenameDR(string oldName, string newName)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                if (row[StringTable.Get(0x4094)].ToString() == oldName)
                {
                    // Only the first matching row is renamed, yet the store is renamed and true is
                    // returned even when no row matched.
                    row[StringTable.Get(0x4094)] = newName;
                    break;
                }
            }
            dt.AcceptChanges();
            DatabaseMigrator.Stores.RenameTag(oldName, newName);
            return true;
        }
    }
}
