/*
 * Keeps a two-column DataTable with one row per category from GetSortedCats plus one extra row,
 * and fills the second column with per-category sums. InitTable builds the table, AddDR, RmDR and
 * RenameDR edit rows and commit them with AcceptChanges, and CalcStat sums amounts from the tag
 * table and writes them back formatted. The extra row receives the sum of all amounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using IxneRen;

class CategoryTable : CatInfo
{
    protected override void InitTable()
    {
        // When this check holds, the default tag is put into cats before GetSortedCats is read, so
        // it gets a row.
        if (DateFormats.NumericFormats.BookFile.IsActive())
            cats[(string)Tags.TagStore.DefaultTag] = 1;

        dt = new DataTable();

        // The first column is unique, so a duplicate category name makes Rows.Add throw.
        dt.Columns.Add(new DataColumn { ColumnName = StringPool.StringLookup.DYoi8VSuZg(4364), DataType = Type.GetType(StringPool.StringLookup.DYoi8VSuZg(35494)), ReadOnly = false, Unique = true });
        dt.Columns.Add(new DataColumn { ColumnName = StringPool.StringLookup.DYoi8VSuZg(35524), DataType = Type.GetType(StringPool.StringLookup.DYoi8VSuZg(35494)), ReadOnly = false, Unique = false });

        DataRow dr;
        foreach (var item in GetSortedCats())
        {
            dr = dt.NewRow();
            dr[StringPool.StringLookup.DYoi8VSuZg(4364)] = item;
            dr[StringPool.StringLookup.DYoi8VSuZg(35524)] = StringPool.StringLookup.DYoi8VSuZg(35536);

            dt.Rows.Add(dr);
        }

        // The extra row is added after the sorted categories, so it comes last.
        dr = dt.NewRow();
        dr[StringPool.StringLookup.DYoi8VSuZg(4364)] = StringPool.StringLookup.DYoi8VSuZg(35548);
        dr[StringPool.StringLookup.DYoi8VSuZg(35524)] = StringPool.StringLookup.DYoi8VSuZg(35536);
        dt.Rows.Add(dr);

        dt.AcceptChanges();

    }

    protected override void AddDR(string catName)
    {
        DataRow dr;
        dr = dt.NewRow();
        dr[StringPool.StringLookup.DYoi8VSuZg(4364)] = catName;
        dr[StringPool.StringLookup.DYoi8VSuZg(35524)] = StringPool.StringLookup.DYoi8VSuZg(35536);

        // Index 0 puts a new category at the top instead of in sorted order.
        dt.Rows.InsertAt(dr, 0);

        dt.AcceptChanges();

        RefreshKind.CashBookForm.RefreshCatUI();
    }

    protected override void RmDR(string catName)
    {
        int i=0;
        DataRow deletedDr;
        // Only the first matching row is deleted; if none matches, the table is unchanged but the
        // UI is still refreshed.
        while (i < dt.Rows.Count)
        {
            deletedDr = dt.Rows[i];

            if (deletedDr[StringPool.StringLookup.DYoi8VSuZg(4364)].ToString() == catName)
            {
            	deletedDr.Delete();
            	break;
            }                                

            i++;
        }
        
        dt.AcceptChanges();
        RefreshKind.CashBookForm.RefreshCatUI();
    }


    public override void CalcStat()
    {
        Dictionary<string, decimal> catTotal = new Dictionary<string, decimal>();
        int rowi;

        foreach (var item in GetSortedCats())
            catTotal[item] = decimal.Zero;                    

        // The extra row's key gets its own total, which every tag row adds to.
        catTotal[StringPool.StringLookup.DYoi8VSuZg(35548)] = decimal.Zero;

        DataTable freqDT = DateFormats.NumericFormats.CategoryTable.GetTagTable();

        for (rowi = 0; rowi < freqDT.Rows.Count; rowi++)
        {
            var freqDr = freqDT.Rows[rowi];
            string catStr = freqDr[StringPool.StringLookup.DYoi8VSuZg(35560)].ToString();
            // catStr must already be a key, or this throws KeyNotFoundException; a non-numeric
            // amount makes decimal.Parse throw. Example: amounts 2.5 and 3 in one category give
            // 5.5 for it and add 5.5 to the extra row.
            catTotal[catStr] +=decimal.Parse(freqDr[StringPool.StringLookup.DYoi8VSuZg(35524)].ToString());
            catTotal[StringPool.StringLookup.DYoi8VSuZg(35548)] += decimal.Parse(freqDr[StringPool.StringLookup.DYoi8VSuZg(35524)].ToString());
        }

        for (rowi = 0; rowi < dt.Rows.Count; rowi++)
        {
            DataRow dr = dt.Rows[rowi];
            string catstr = dr[StringPool.StringLookup.DYoi8VSuZg(4364)].ToString();
            // Every row's key must be in catTotal, which holds for rows built by InitTable or
            // added by AddDR.
            dr[StringPool.StringLookup.DYoi8VSuZg(35524)] = catTotal[catstr].ToString((string)DateFormats.NumericFormats.MoneyFormat);
        }

        dt.AcceptChanges();
    }

    public override bool RenameDR(string cc, string rr)
    {

        // Only the first match is renamed; RenameTag runs and true is returned even when no row
        // matched.
        foreach (DataRow d in dt.Rows)
        {
            if (cc == d[StringPool.StringLookup.DYoi8VSuZg(4364)].ToString())
            {
                d[StringPool.StringLookup.DYoi8VSuZg(4364)] = rr;
                break;
            }
        }

        dt.AcceptChanges();

        DateFormats.NumericFormats.CategoryTable.RenameTag(cc, rr);

        return true;
    }                
}
