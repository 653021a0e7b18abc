/*
 * Keeps an in-memory table of per-category totals: one string amount row per category, then a
 * final 总金额 row holding the grand total. InitTable builds the rows at "0.00". AddDR, RmDR and
 * RenameDR keep the rows in step with category edits, and CalcStat recomputes every amount from
 * the item table. Each edit ends with AcceptChanges, so rows carry no pending changes.
 */
using Ionic.Zip;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using IxneRen;
using DatabaseUpdater;
using MdiWorkspace;
namespace Catalog.Accounting
{
    class CategoryStatsTable : CatInfo
    {
        public CategoryStatsTable(SQLiteConnection connection)
            : base(connection, DataTableCache.SqliteTableEditor.TableName, "displayname")
        {
        }

        protected override void InitTable()
        {
            dt = new DataTable();
            {
                DataColumn dc = new DataColumn();
                dt.Columns.Add(dc);

                dc.DataType = typeof(string);
                dc.ColumnName = "displayname";
                dc.ReadOnly = false;
                // Because displayname is unique, adding a duplicate category name throws,
                // including one equal to 总金额.
                dc.Unique = true;
            }
            {
                DataColumn dc = new DataColumn();
                dt.Columns.Add(dc);

                dc.DataType = typeof(string);
                dc.ColumnName = "amount";
                dc.ReadOnly = false;
                dc.Unique = false;
            }

            foreach (string cat in GetSortedCats())
            {
                DataRow dr;
                dr = dt.NewRow();
                dr["displayname"] = cat;
                dr["amount"] = "0.00";


                dt.Rows.Add(dr);
            }

            {
                // The total row is appended after the sorted categories, so it starts out last.
                DataRow dr;
                dr = dt.NewRow();
                dr["displayname"] = "总金额"; ;
                dr["amount"] = "0.00";

                dt.Rows.Add(dr);
                dt.AcceptChanges();
            }

        }
        protected override void AddDR(string name)
        {
            DataRow dr;

            dr = this.dt.NewRow();
            {
                dr["displayname"] = name;
                dr["amount"] = "0.00";
            }


            // Index 0 puts a new category at the top rather than after the total row, and the form
            // refresh then reads the updated table.
            this.dt.Rows.InsertAt(dr, 0);

            this.dt.AcceptChanges();
            WorkspaceLauncher.FeeBookForm.RefreshCatUI();
        }

        protected override void RmDR(string name)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                if (name == dr["displayname"].ToString())
                {
                    // Delete only marks the row and the AcceptChanges below removes it; only the
                    // first match goes, and an unknown name changes nothing.
                    dr.Delete();
                    break;
                }
            }

            dt.AcceptChanges();
            WorkspaceLauncher.FeeBookForm.RefreshCatUI();
        }

        public override void CalcStat()
        {
            Dictionary<string, decimal> cats;

            cats = new Dictionary<string, decimal>();

            foreach (string cat in GetSortedCats())
            {
                cats[cat] = 0;
            }

            cats["总金额"] = 0;

            DataTable source = DatabaseMigrator.Stores.GetItemTable();
            for (int i = 0; i < source.Rows.Count; i++)
            {
                DataRow dr = source.Rows[i];
                string k = dr["displayname"].ToString();

                // Amounts are stored as strings and parsed here, and each item's displayname must
                // already be a key in cats. Example: items A=1.50 and A=2.25 give A 3.75 and a
                // total of 3.75.
                cats[k] = cats[k]+ Decimal.Parse(dr["amount"].ToString());
                cats["总金额"] = cats["总金额"] + Decimal.Parse(dr["amount"].ToString());
            }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = (DataRow)dt.Rows[i];
                string k = dr["displayname"].ToString();
                // Every row, the total row included, is looked up by name, so the table must hold
                // no name absent from cats.
                dr["amount"] = cats[k].ToString(DatabaseMigrator.AmountFormat);
            }

            dt.AcceptChanges();
        }

        public override bool RenameDR(string cat, string newCat)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = (DataRow)dt.Rows[i];

                if (cat == dr["displayname"].ToString())
                {
                    // The table row is renamed before the store, so a duplicate newCat throws here
                    // through the unique column before RenameItem runs.
                    dr["displayname"] = newCat;
                    break;
                }
            }

            dt.AcceptChanges();

            DatabaseMigrator.Stores.RenameItem(cat, newCat);

            return true;
        }
    }
}
