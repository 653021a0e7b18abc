/*
 * Keeps one DataTable per store item inside the inherited DataSet in step with SQLite. ImportRows
 * first binds the connection and data set through Initialize, then loads a table for each row of
 * the store hub's item table through LoadRecord. The update, replace and lookup methods walk every
 * item row, find that item's loaded table by its qualified name, and compare or write column
 * values in place, so they depend on ImportRows or RefreshRecord having filled those tables. The
 * count methods pair a base-class row operation with a matching record operation and return the
 * row operation's map, while small static helpers wrap each cast and collection access.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using App.Startup;
using Data2;
using DatabaseUpdater;
using Resources;
using SqliteDataStore;

namespace DataSync
{
	internal class TableSyncer : DataSetCache
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ImportRows(SQLiteConnection conn, DataSet ds)
		{
			string tableName = StringTable.umiMnrVVBZ(114876);
			// Runs before any LoadRecord call, which reads the inherited dataSet, sqliteConnection
			// and tablePrefix fields.
			Initialize(conn, ds, tableName);
			DataTable itemTable = (DataTable)ResolveTable(DatabaseMigrator.Stores);
			List<string> list = new List<string>();
			// The row count is read again on every pass, and an empty item table loads nothing and
			// publishes an empty name list.
			for (int num = 0; num < GetCount2(GetRows3(itemTable)); num++)
			{
				DataRow dataRow = (DataRow)GetRowAt4(GetRows3(itemTable), num);
				string value = GetColumnValue2(dataRow, StringTable.umiMnrVVBZ(12384)).ToString();
				LoadRecord(value, dataRow);
				// Ids are gathered in item-table order and handed to SetItemNames only after every
				// table has been filled.
				list.Add(value);
			}
			DatabaseMigrator.Stores.SetItemNames(list);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool UpdateMatchingRows(string zdz, string barcode)
		{
			DataTable itemTable = (DataTable)ResolveTable(DatabaseMigrator.Stores);
			for (int num = 0; num < GetCount2(GetRows3(itemTable)); num++)
			{
				// Qualifying the id gives the same table name LoadRecord used as its Fill target,
				// which is how the loaded table is found again.
				string text = QualifyTableName(GetColumnValue2(GetRowAt4(GetRows3(itemTable), num), StringTable.umiMnrVVBZ(12384)).ToString());
				DataTable dataTable = (DataTable)GetTableByName4(GetTables2(dataSet), text);
				int rowCount = GetCount2(GetRows3(dataTable));
				for (int i = 0; i < rowCount; i++)
				{
					DataRow dataRow = (DataRow)GetRowAt4(GetRows3(dataTable), i);
					// StringsEqual is ordinal and case-sensitive, and a DBNull cell becomes an
					// empty string through ToString before the comparison.
					if (StringsEqual(zdz, GetColumnValue2(dataRow, StringTable.umiMnrVVBZ(41340)).ToString()))
					{
						// Every matching row in every item table is rewritten, not only the first,
						// and the method returns true whether or not anything matched.
						SetColumnValue2(dataRow, StringTable.umiMnrVVBZ(41330), barcode);
					}
				}
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ReplaceMatchingRows(string zdz, string barcode)
		{
			DataTable itemTable = (DataTable)ResolveTable(DatabaseMigrator.Stores);
			for (int num = 0; num < GetCount2(GetRows3(itemTable)); num++)
			{
				string text = QualifyTableName(GetColumnValue2(GetRowAt4(GetRows3(itemTable), num), StringTable.umiMnrVVBZ(12384)).ToString());
				DataTable dataTable = (DataTable)GetTableByName4(GetTables2(dataSet), text);
				int rowCount = GetCount2(GetRows3(dataTable));
				for (int i = 0; i < rowCount; i++)
				{
					DataRow dataRow = (DataRow)GetRowAt4(GetRows3(dataTable), i);
					// Matches on a different column from UpdateMatchingRows and writes a different
					// column as well.
					if (StringsEqual(zdz, GetColumnValue2(dataRow, StringTable.umiMnrVVBZ(41204)).ToString()))
					{
						SetColumnValue2(dataRow, StringTable.umiMnrVVBZ(41370), barcode);
					}
				}
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ContainsRowValue(string zdz)
		{
			DataTable itemTable = (DataTable)ResolveTable(DatabaseMigrator.Stores);
			for (int num = 0; num < GetCount2(GetRows3(itemTable)); num++)
			{
				string text = QualifyTableName(GetColumnValue2(GetRowAt4(GetRows3(itemTable), num), StringTable.umiMnrVVBZ(12384)).ToString());
				DataTable dataTable = (DataTable)GetTableByName4(GetTables2(dataSet), text);
				int rowCount = GetCount2(GetRows3(dataTable));
				for (int i = 0; i < rowCount; i++)
				{
					DataRow dataRow = (DataRow)GetRowAt4(GetRows3(dataTable), i);
					if (StringsEqual(zdz, GetColumnValue2(dataRow, StringTable.umiMnrVVBZ(41340)).ToString()))
					{
						// Stops at the first matching row across all tables, so later tables are
						// not scanned.
						return true;
					}
				}
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Dictionary<string, int> ExtractCountsFromParams(Dictionary<string, string> sheetJSON)
		{
			// The dictionary indexer throws KeyNotFoundException if this key is absent.
			string text = sheetJSON[StringTable.umiMnrVVBZ(41302)];
			Dictionary<string, int> result = InsertRow(text, sheetJSON);
			// These two keys are dropped from the caller's dictionary before InsertRecord sees it,
			// and Remove on a missing key has no effect.
			sheetJSON.Remove(StringTable.umiMnrVVBZ(41370));
			sheetJSON.Remove(StringTable.umiMnrVVBZ(41330));
			InsertRecord(sheetJSON);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Dictionary<string, int> BuildCountMap(Dictionary<string, string> sheetJSON)
		{
			// UpdateRow receives the key name itself rather than the value stored under it, unlike
			// the ExtractCountsFromParams path.
			Dictionary<string, int> result = UpdateRow(sheetJSON, StringTable.umiMnrVVBZ(41302));
			sheetJSON.Remove(StringTable.umiMnrVVBZ(41370));
			sheetJSON.Remove(StringTable.umiMnrVVBZ(41330));
			UpdateRecord(sheetJSON);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Dictionary<string, int> LoadCounts(string type)
		{
			// DeleteRow's map is taken before DeleteRecord runs and is what the caller gets back.
			Dictionary<string, int> result = DeleteRow(type);
			DeleteRecord(type);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RefreshRecord(string id)
		{
			// Reloads one item's table from the database using that item's row from the hub.
			DataRow obj = (DataRow)LookupTable(DatabaseMigrator.Stores, id);
			LoadRecord(id, obj);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadRecord(string id, DataRow dr)
		{
			// Doubling single quotes lets the id sit inside a quoted SQL literal, so O'Neil
			// becomes O''Neil, while a null id stays null and string.Concat treats it as empty.
			string safeId = (id == null) ? null : id.Replace("'", "''");
			// The first five parts, with tablePrefix used twice, are joined first, and that result
			// is then joined with the escaped id between two further fragments.
			object sql = ConcatFour3(ConcatStrings3(new string[5]
			{
				StringTable.umiMnrVVBZ(114890),
				(string)tablePrefix,
				StringTable.umiMnrVVBZ(115178),
				(string)tablePrefix,
				StringTable.umiMnrVVBZ(115224)
			}), StringTable.umiMnrVVBZ(115332), safeId, StringTable.umiMnrVVBZ(112880));
			string selectCommandText = QualifyTableName(id);
			SQLiteDataAdapter sQLiteDataAdapter = new SQLiteDataAdapter((string)sql, (SQLiteConnection)sqliteConnection);
			// Fill adds the rows under the qualified name, so the table can later be found by
			// GetTableByName4, and its returned row count is not used.
			FillTable(sQLiteDataAdapter, dataSet, selectCommandText);
			DisposeComponent(sQLiteDataAdapter);
			// Tells the base cache, through this instance, that the qualified table now holds
			// data.
			NotifyTableLoaded(this, selectCommandText);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool ShouldProcessRow(DataTable dt, int j)
		{
			// Accepts every row, so nothing is filtered out wherever the base class consults this
			// check.
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Initialize()
		{
			// The parameterless overload does no setup of its own and only releases through the
			// base class.
			Release();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TableSyncer()
		{
			InitializeFromBootstrap();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ResolveTable(object hub)
		{
			return ((StoreHub)hub).GetItemTable();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRows3(object table)
		{
			return ((DataTable)table).Rows;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowAt4(object rows, int index)
		{
			return ((DataRowCollection)rows)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnValue2(object row, object column)
		{
			return ((DataRow)row)[(string)column];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCount2(object collection)
		{
			// DataRowCollection and DataTableCollection both derive from
			// InternalDataCollectionBase, so this one helper counts both rows and tables.
			return ((InternalDataCollectionBase)collection).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTables2(object set)
		{
			return ((DataSet)set).Tables;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableByName4(object tables, object name)
		{
			// The DataTableCollection string indexer returns null for an unknown name, and the
			// callers then fail when they read Rows from it.
			return ((DataTableCollection)tables)[(string)name];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringsEqual(object left, object right)
		{
			// Casting to string makes == an ordinal value comparison rather than a reference
			// check, and two nulls compare equal.
			return (string)left == (string)right;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnValue2(object row, object column, object value)
		{
			((DataRow)row)[(string)column] = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LookupTable(object hub, object id)
		{
			return ((StoreHub)hub).GetItemRow((string)id);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings3(object parts)
		{
			return string.Concat((string[])parts);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatFour3(object first, object second, object third, object fourth)
		{
			return string.Concat((string)first, (string)second, (string)third, (string)fourth);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int FillTable(object adapter, object set, object tableName)
		{
			// The DbDataAdapter opens and closes the connection itself if it is not already open.
			return ((DbDataAdapter)adapter).Fill((DataSet)set, (string)tableName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeComponent(object component)
		{
			((Component)component).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void NotifyTableLoaded(object cache, object tableName)
		{
			((DataSetCache)cache).LoadTable((string)tableName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeFromBootstrap()
		{
			Initializer.Initialize();
		}
	}
}
