/*
 * Builds and maintains an in-memory DataTable with one row per category plus one extra row keyed
 * by lookup 35548, and keeps it in step with category edits. InitTable creates the table. AddDR,
 * RmDR and RenameDR change single rows, and CalcStat refills the three value columns by summing
 * rows loaded from the category store. Each method that changes the inherited dt field calls
 * AcceptChanges before returning, so the table never keeps pending row states. The static helpers
 * at the bottom take object arguments and cast them to the ADO.NET types they wrap.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data.Common;
using System.Data;
using IxneRen;

	internal class CategoryTableBuilder : IxneRen.CatInfo
	{
		#region private 


		/// <summary>
		/// Replaces dt with a fresh table of four columns, all typed from lookup 35494. Every value
		/// column starts at lookup 35536 in each row.
		/// </summary>
		protected override void InitTable()
		{
			DataColumn dc;
			DataRow dr = null;

			dt = new DataTable();

			dc = new DataColumn();
			SetColumnDataType(dc, ParseColumnType(StringPool.StringLookup.Get(35494)));
			SetColumnName(dc, StringPool.StringLookup.Get(4364));
			SetColumnReadOnly(dc, false); //rw
			// Only the key column is unique, so adding a row whose key already exists throws
			// ConstraintException.
			SetColumnUnique(dc, true);
			AddColumn(GetColumns(dt), dc);

			dc = new DataColumn();
			SetColumnDataType(dc, ParseColumnType(StringPool.StringLookup.Get(35494)));
			SetColumnName(dc, StringPool.StringLookup.Get(2602));
			SetColumnReadOnly(dc, false); //rw
			SetColumnUnique(dc, false);
			AddColumn(GetColumns(dt), dc);

			dc = new DataColumn();
			SetColumnDataType(dc, ParseColumnType(StringPool.StringLookup.Get(35494)));
			SetColumnName(dc, StringPool.StringLookup.Get(1924));
			SetColumnReadOnly(dc, false); //rw
			SetColumnUnique(dc, false);
			AddColumn(GetColumns(dt), dc);

			dc = new DataColumn();
			SetColumnDataType(dc, ParseColumnType(StringPool.StringLookup.Get(35494)));
			SetColumnName(dc, StringPool.StringLookup.Get(48998));
			SetColumnReadOnly(dc, false);
			SetColumnUnique(dc, false);
			AddColumn(GetColumns(dt), dc);

			dr = null;
			// Rows follow the order GetSortedCats returns, so the table shows categories in that
			// order.
			var catOrder = GetSortedCats();

			// The manual enumerator loop with Dispose in finally behaves like a foreach over
			// catOrder.
			IEnumerator<string> en = catOrder.GetEnumerator();
			try {
			while (en.MoveNext()) {
			string cat = en.Current ;
			dr = (DataRow)CreateRow(dt);

			SetRowValue(dr, StringPool.StringLookup.Get(4364), cat);
			SetRowValue(dr, StringPool.StringLookup.Get(2602), StringPool.StringLookup.Get(35536));
			SetRowValue(dr, StringPool.StringLookup.Get(1924), StringPool.StringLookup.Get(35536));
			SetRowValue(dr, StringPool.StringLookup.Get(48998), StringPool.StringLookup.Get(35536));

			AppendRow(GetRows(dt), dr);
			}
			}
			finally {
			(en as IDisposable).Dispose() ;
			}

			// The extra row is appended after all category rows, so it starts out last.
			dr = (DataRow)CreateRow(dt);
			SetRowValue(dr, StringPool.StringLookup.Get(4364), StringPool.StringLookup.Get(35548));
			SetRowValue(dr, StringPool.StringLookup.Get(2602), StringPool.StringLookup.Get(35536));
			SetRowValue(dr, StringPool.StringLookup.Get(1924), StringPool.StringLookup.Get(35536));
			SetRowValue(dr, StringPool.StringLookup.Get(48998), StringPool.StringLookup.Get(35536));
			AppendRow(GetRows(dt), dr);
			// AcceptChanges marks every added row Unchanged, so later edits start from a clean
			// baseline.
			AcceptTableChanges(dt);
		}


		/// <summary>
		/// Adds one category row with default values, accepts it and asks the form to redraw its
		/// category UI.
		/// </summary>
		protected override void AddDR(string cat)
		{
			DataRow dr;

			dr = (DataRow) CreateRow(dt);
			SetRowValue(dr, StringPool.StringLookup.Get(4364), cat);
			SetRowValue(dr, StringPool.StringLookup.Get(2602), StringPool.StringLookup.Get(35536));
			SetRowValue(dr, StringPool.StringLookup.Get(1924), StringPool.StringLookup.Get(35536));
			SetRowValue(dr, StringPool.StringLookup.Get(48998), StringPool.StringLookup.Get(35536));
			// Inserting at 0 puts the new category first, ahead of existing rows and the extra
			// row.
			InsertRowAt(GetRows(dt), dr, 0);
			AcceptTableChanges(dt);

			RefreshCategoryUI(RefreshKind.Categories);
		}

		/// <summary>
		/// Removes the first row whose key equals cat exactly. If none matches, the table is left
		/// as is, but the UI refresh still runs.
		/// </summary>
		protected override void RmDR(string cat)
		{
			DataRow dr ;

			for (int i=0; i<GetCount(GetRows(dt)); i++)
			{
				dr = (DataRow) GetRowAt(GetRows(dt), i);

				if (!IsSameText(cat, GetRowValue(dr, StringPool.StringLookup.Get(4364)).ToString()))
				{
					continue;
				}
				// Delete only marks the row; the AcceptChanges below then removes it from Rows.
				// The break stops the loop right away, so later rows are not read.
				DeleteRow(dr);
				break;
			}
			AcceptTableChanges(dt);

			RefreshCategoryUI(RefreshKind.Categories);
		}

		/// <summary>
		/// Recomputes per-category totals from the stored readings and writes them into dt. Each
		/// reading adds its three values to its own category and also to the extra key. For
		/// example, readings for A and B with 2 and 3 in column 2602 give A=2, B=3 and the extra
		/// key 5.
		/// </summary>
		public override void CalcStat()
		{

			Dictionary<string, decimal> cntTodayCat = new Dictionary<string,decimal>();
			Dictionary<string, decimal> durSinceCat = new Dictionary<string,decimal>();
			Dictionary<string, decimal> durTodayCat = new Dictionary<string,decimal>();

			var catOrder = GetSortedCats();

			IEnumerator<string> en = catOrder.GetEnumerator();
			try {
			while (en.MoveNext()) {
			string cat = en.Current ;
			cntTodayCat[cat] = decimal.Zero;
			durTodayCat[cat] = decimal.Zero;
			durSinceCat[cat] = decimal.Zero;
			}
			}
			finally {
			(en as IDisposable).Dispose() ;
			}
			// The extra key is seeded as well, so its row in dt gets the grand totals.
			cntTodayCat[StringPool.StringLookup.Get(35548)] = decimal.Zero;
			durTodayCat[StringPool.StringLookup.Get(35548)] = decimal.Zero;
			durSinceCat[StringPool.StringLookup.Get(35548)] = decimal.Zero;
			DataTable readings = (DataTable) GetCategoryData(DateFormats.NumericFormats.CategoryTable);

			//aggregate
			int i = 0;
			while (i < GetCount(GetRows(readings)))
			{
				DataRow dr = (DataRow) GetRowAt(GetRows(readings), i);
				// Reading an unseeded key with the dictionary indexer throws KeyNotFoundException,
				// so each reading's category must be a sorted category or the extra key.
				string cat = GetRowValue(dr, StringPool.StringLookup.Get(35560)).ToString();
				durSinceCat[cat] = AddDecimal(durSinceCat[cat], ParseDecimal(GetRowValue(dr, StringPool.StringLookup.Get(2602)).ToString()));
				durTodayCat[cat] = AddDecimal(durTodayCat[cat], ParseDecimal(GetRowValue(dr, StringPool.StringLookup.Get(1924)).ToString()));
				cntTodayCat[cat] = AddDecimal( cntTodayCat[cat], ParseDecimal(GetRowValue(dr, StringPool.StringLookup.Get(48998)).ToString()) );
				// The extra key collects a running total over all readings, independent of
				// category.
				durSinceCat[StringPool.StringLookup.Get(35548)] = AddDecimal(durSinceCat[StringPool.StringLookup.Get(35548)], ParseDecimal(GetRowValue(dr, StringPool.StringLookup.Get(2602)).ToString()));
				durTodayCat[StringPool.StringLookup.Get(35548)] = AddDecimal(durTodayCat[StringPool.StringLookup.Get(35548)], ParseDecimal(GetRowValue(dr, StringPool.StringLookup.Get(1924)).ToString()));
				cntTodayCat[StringPool.StringLookup.Get(35548)] = AddDecimal(cntTodayCat[StringPool.StringLookup.Get(35548)], ParseDecimal(GetRowValue(dr, StringPool.StringLookup.Get(48998)).ToString()));
				i++;
			}

			//blend into dt
			i = 0;
			// Overwrites the value columns of every row in dt, including the extra row; any key
			// that was not seeded above throws here.
			while (i < GetCount(GetRows(dt)))
			{
				DataRow dr = (DataRow) GetRowAt(GetRows(dt), i);
				string cat = GetRowValue(dr, StringPool.StringLookup.Get(4364)).ToString();
				SetRowValue(dr, StringPool.StringLookup.Get(2602), durSinceCat[cat].ToString(DateFormats.NumericFormats.yyyyMMdd));
				SetRowValue(dr, StringPool.StringLookup.Get(1924), durTodayCat[cat].ToString(DateFormats.NumericFormats.yyyyMMdd));
				SetRowValue(dr, StringPool.StringLookup.Get(48998), cntTodayCat[cat].ToString(DateFormats.NumericFormats.yyyyMMdd));
				i++;
			}
			AcceptTableChanges(dt);
		}

		/// <summary>
		/// Renames the first row whose key equals oldCat, then asks the category store to rename
		/// the category.
		/// </summary>
		public override bool RenameDR(string oldCat, string newCat)
		{
			DataRow dr ;

			for (int i=0; i<GetCount(GetRows(dt)); i++)
			{
				dr = (DataRow) GetRowAt(GetRows(dt), i);

				if (!IsSameText(GetRowValue(dr, StringPool.StringLookup.Get(4364)).ToString(), oldCat))
				{
					continue;
				}
				SetRowValue(dr, StringPool.StringLookup.Get(4364), newCat);
				break;
			}
			AcceptTableChanges(dt);
			// This call runs even when no row matched. Its return value is not used, and the
			// method returns true in either case.
			RenameCategory(DateFormats.NumericFormats.CategoryTable, oldCat, newCat);

			return true;
		}
		#endregion

		/// <summary>
		/// Each helper below casts its object arguments to the concrete type, so passing the wrong
		/// type throws InvalidCastException.
		/// </summary>
		internal static Type ParseColumnType(object typeName)
		{
			// Type.GetType returns null when the name cannot be resolved.
			return Type.GetType((string)typeName);
		}

		internal static void SetColumnDataType(object col, Type type)
		{
			((DataColumn)col).DataType = type;
		}

		internal static void SetColumnName(object col, object name)
		{
			((DataColumn)col).ColumnName = (string)name;
		}

		internal static void SetColumnReadOnly(object col, bool readOnly)
		{
			((DataColumn)col).ReadOnly = readOnly;
		}

		internal static void SetColumnUnique(object col, bool unique)
		{
			((DataColumn)col).Unique = unique;
		}

		internal static object GetColumns(object table)
		{
			return ((DataTable)table).Columns;
		}

		internal static void AddColumn(object columns, object col)
		{
			((DataColumnCollection)columns).Add((DataColumn)col);
		}

		internal static object CreateRow(object table)
		{
			return ((DataTable)table).NewRow();
		}

		internal static void SetRowValue(object row, object column, object value)
		{
			((DataRow)row)[(string)column] = value;
		}

		internal static object GetRows(object table)
		{
			return ((DataTable)table).Rows;
		}

		internal static void AppendRow(object rows, object row)
		{
			((DataRowCollection)rows).Add((DataRow)row);
		}

		internal static void AcceptTableChanges(object table)
		{
			((DataTable)table).AcceptChanges();
		}

		internal static void InsertRowAt(object rows, object row, int pos)
		{
			((DataRowCollection)rows).InsertAt((DataRow)row, pos);
		}

		internal static void RefreshCategoryUI(object form)
		{
			((IxneRen.FormBookFlowAll)form).RefreshCatUI();
		}

		internal static object GetRowAt(object rows, int index)
		{
			return ((DataRowCollection)rows)[index];
		}

		internal static object GetRowValue(object row, object column)
		{
			return ((DataRow)row)[(string)column];
		}

		internal static bool IsSameText(object left, object right)
		{
			// Ordinal, case-sensitive string equality; two nulls compare equal.
			return (string)left == (string)right;
		}

		internal static void DeleteRow(object row)
		{
			((DataRow)row).Delete();
		}

		internal static int GetCount(object collection)
		{
			// InternalDataCollectionBase is the shared base of DataRowCollection and
			// DataColumnCollection, so this counts rows or columns.
			return ((InternalDataCollectionBase)collection).Count;
		}

		internal static object GetCategoryData(object store)
		{
			return ((Storage.CategoryStore)store).LoadTable();
		}

		internal static decimal ParseDecimal(object text)
		{
			// decimal.Parse uses the current culture and throws FormatException on text that is
			// not a number.
			return decimal.Parse((string)text);
		}

		internal static decimal AddDecimal(decimal left, decimal right)
		{
			return left + right;
		}

		internal static bool RenameCategory(object store, object oldCat, object newCat)
		{
			return ((Storage.CategoryStore)store).Rename((string)oldCat, (string)newCat);
		}
	}
