/*
 * Loads report rows from SQLite for a date range and a list of item names, optionally fills a
 * computed amount column on each row, and pivots those rows into monthly, quarterly or yearly
 * tables. LoadReport must run first. It queries into sourceTable, stores startDate, endDate and
 * itemNames, clears the three cached period tables and wraps sourceTable in a BindingSource for
 * filtering. Each Build*Table call lays out item rows plus a trailing totals row through
 * BuildTableLayout. It then sends each source row through AddToMonth, AddToQuarter or AddToYear,
 * which compute a column offset from startDate and add four amounts into both the item row and the
 * totals row. Built tables are cached until the next LoadReport or ClearData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace Reporting {
	internal partial class ReportLoader {
		/// <summary>
		/// Origin for every period column offset in AddToMonth, AddToQuarter and AddToYear, and the
		/// first period in the label lists; set by LoadReport.
		/// </summary>
		DateTime startDate;

		/// <summary>
		/// Inclusive upper bound for label generation: a period gets a label when its first day is
		/// on or before this value.
		/// </summary>
		DateTime endDate;

		/// <summary>
		/// Sets the order and set of item rows in every period table; each source row's item column
		/// must match one of these names, or the rowsByItem lookup throws KeyNotFoundException.
		/// </summary>
		List<string> itemNames;

		/// <summary>
		/// Held as object and cast at each use. For the three period tables, null means not yet
		/// built for the current load; sourceTable holds the query result and bindingSource wraps
		/// it.
		/// </summary>
		object bindingSource, connection, monthlyTable, quarterlyTable, yearlyTable, sourceTable;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ReportLoader(SQLiteConnection sqlConnection) {
			ReleaseResources();
			InitializeBase(this);
			// Stored as given and not opened here; DbDataAdapter.Fill opens a closed connection
			// for the duration of the fill and closes it again.
			connection = sqlConnection;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void LoadReport(DateTime start, DateTime end, List<string> names, bool calculate, ProgressBar progress) {
			// The query text is assembled from fixed fragments, with both dates formatted by the
			// shared DateFormat and each item name passed through EscapeSqlText before it is
			// spliced in.
			string sql = Resources.StringTable.umiMnrVVBZ(116062);

			sql += Resources.StringTable.umiMnrVVBZ(116296);

			// names[0] is read unconditionally, so names needs at least one entry; an empty list
			// throws ArgumentOutOfRangeException here before any query runs.
			sql = string.Concat(new string[]{sql, Resources.StringTable.umiMnrVVBZ(111792), start.ToString(DatabaseUpdater.DatabaseMigrator.DateFormat), Resources.StringTable.umiMnrVVBZ(111820), end.ToString(DatabaseUpdater.DatabaseMigrator.DateFormat), Resources.StringTable.umiMnrVVBZ(116372), EscapeSqlText(names[0]), Resources.StringTable.umiMnrVVBZ(110648)});

			// The remaining names use a different leading fragment than the first, so three names
			// give one first-name segment and two follow-on segments.
			for (int i = 1; i < names.Count; i++) {
				sql = string.Concat(sql, Resources.StringTable.umiMnrVVBZ(116406), EscapeSqlText(names[i]), Resources.StringTable.umiMnrVVBZ(110648));
			}

			sql += Resources.StringTable.umiMnrVVBZ(116434);

			sql += Resources.StringTable.umiMnrVVBZ(116510);

			// A fresh table on each load, so earlier source rows are replaced rather than merged.
			sourceTable = new DataTable();

			// Only the filled table is kept, which is why the adapter can be disposed right after
			// Fill.
			SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, (SQLiteConnection)connection);

			((System.Data.Common.DbDataAdapter)adapter).Fill((DataTable)sourceTable);

			((System.ComponentModel.Component)adapter).Dispose();

			// Clearing the caches makes the next Build*Table call rebuild from the new rows and
			// range instead of returning tables from the previous load.
			monthlyTable = quarterlyTable = yearlyTable = null;

			// Range, names and cache reset are set only after Fill returns; if the query throws,
			// they keep their old values, although sourceTable already points at the new empty
			// table.
			startDate = start;

			endDate = end;

			itemNames = names;

			// The BindingSource sits over sourceTable so that FilterBindingSource can narrow the
			// view without changing the table itself.
			bindingSource = new BindingSource();

			((BindingSource)bindingSource).DataSource = sourceTable;

			// Calculation runs last because it reads and rewrites sourceTable rows in place.
			if (calculate) {
				CalculateAmounts(progress);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void CalculateAmounts(ProgressBar progress) {
			// Progress starts at 10, and this method never hides the bar, unlike the Build*Table
			// methods.
			SetProgressValue(progress, 10);

			SetControlVisible(progress, true);

			// Progress for row i is 10 + 90 / count * i; with 4 rows it shows 10, 32, 55 and 77,
			// then 100 after the loop. With zero rows the loop body never runs, so 90 / count is
			// never used.
			int count = GetCount(GetRows(sourceTable));

			for (int i = 0; i < count; i++) {
				SetProgressValue(progress, (int)(10d + 90d / count * i));

				// The row's code picks one of three branches by prefix; IndexOfText returning 0
				// means the code starts with that fragment. Codes matching no prefix keep their
				// existing amount cell.
				string code = GetCellByName(GetRowAt(GetRows(sourceTable), i), Resources.StringTable.umiMnrVVBZ(41220)).ToString();

				// The ledger entry found by this code supplies the signed value that the branches
				// below test or copy.
				DataRow entry = (DataRow)LookupEntry(DatabaseUpdater.DatabaseMigrator.FlowLedger, code);

				if (IndexOfText(code, Resources.StringTable.umiMnrVVBZ(54088)) == 0) {
					// For the first prefix, the summed amount is written only when the ledger
					// value is above zero; at zero or below, the row keeps its current amount.
					if (IsGreaterThan(ParseDecimal(GetCellByName(entry, Resources.StringTable.umiMnrVVBZ(14770)).ToString()), decimal.Zero)) {
						decimal amount = SumAmounts(code);

						// Written as text in AmountFormat; the Build*Table methods later parse it
						// back with ParseDecimal.
						SetCellValue(GetRowAt(GetRows(sourceTable), i), Resources.StringTable.umiMnrVVBZ(87946), amount.ToString(DatabaseUpdater.DatabaseMigrator.AmountFormat));
					}
				} else if (IndexOfText(code, Resources.StringTable.umiMnrVVBZ(21024)) == 0) {
					// For the second prefix, only a negative ledger value triggers recalculation,
					// and SumNegatedAmounts returns the negated total; for example, parts 5 and 3
					// give -8.
					if (IsLessThan(ParseDecimal(GetCellByName(entry, Resources.StringTable.umiMnrVVBZ(14770)).ToString()), decimal.Zero)) {
						decimal amount = SumNegatedAmounts(code);

						SetCellValue(GetRowAt(GetRows(sourceTable), i), Resources.StringTable.umiMnrVVBZ(87946), amount.ToString(DatabaseUpdater.DatabaseMigrator.AmountFormat));
					}
				} else if (IndexOfText(code, Resources.StringTable.umiMnrVVBZ(116550)) == 0) {
					// The third prefix copies the ledger value itself, reformatted, with no sign
					// test.
					decimal value = ParseDecimal(GetCellByName(entry, Resources.StringTable.umiMnrVVBZ(14770)).ToString());

					SetCellValue(GetRowAt(GetRows(sourceTable), i), Resources.StringTable.umiMnrVVBZ(87946), value.ToString(DatabaseUpdater.DatabaseMigrator.AmountFormat));
				}
			}

			SetProgressValue(progress, 100);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		decimal SumAmounts(string code) {
			// Zero with scale 1, i.e. 0.0. Decimal addition keeps the larger scale, so adding 12
			// and 3.25 gives 15.25, and adding 12 alone gives 12.0.
			decimal total = new decimal(0, 0, 0, false, 1);

			DataTable rows = new DataTable();

			// One query per code, built from fixed fragments around the escaped code. Each result
			// row carries a name and two values, which ComputePageAmount turns into one amount.
			SQLiteDataAdapter adapter = new SQLiteDataAdapter((string)JoinText(Resources.StringTable.umiMnrVVBZ(116586), EscapeSqlText(code), Resources.StringTable.umiMnrVVBZ(43434)), (SQLiteConnection)connection);

			FillTable(adapter, rows);

			DisposeComponent(adapter);

			// An empty result returns 0.0. The table is not changed inside the loop, so rereading
			// the count on each pass gives the same bound.
			for (int i = 0; i < GetCount(GetRows(rows)); i++) {
				object row = GetRowAt(GetRows(rows), i);

				string name = GetCellByName(row, Resources.StringTable.umiMnrVVBZ(15508)).ToString();

				decimal first = ParseDecimal(GetCellByName(row, Resources.StringTable.umiMnrVVBZ(16652)).ToString());

				decimal second = ParseDecimal(GetCellByName(row, Resources.StringTable.umiMnrVVBZ(16660)).ToString());

				total = AddDecimals(total, CalculateAmount(DatabaseUpdater.DatabaseMigrator.Stores, name, first, second));
			}

			return total;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		decimal SumNegatedAmounts(string code) {
			// Same query and per-row computation as SumAmounts, but each amount is subtracted from
			// 0.0, so the result is the sum with its sign flipped.
			decimal total = new decimal(0, 0, 0, false, 1);

			DataTable rows = new DataTable();

			SQLiteDataAdapter adapter = new SQLiteDataAdapter((string)JoinText(Resources.StringTable.umiMnrVVBZ(116586), EscapeSqlText(code), Resources.StringTable.umiMnrVVBZ(43434)), (SQLiteConnection)connection);

			FillTable(adapter, rows);

			DisposeComponent(adapter);

			for (int i = 0; i < GetCount(GetRows(rows)); i++) {
				object row = GetRowAt(GetRows(rows), i);

				string name = GetCellByName(row, Resources.StringTable.umiMnrVVBZ(15508)).ToString();

				decimal first = ParseDecimal(GetCellByName(row, Resources.StringTable.umiMnrVVBZ(16652)).ToString());

				decimal second = ParseDecimal(GetCellByName(row, Resources.StringTable.umiMnrVVBZ(16660)).ToString());

				total = SubtractDecimals(total, CalculateAmount(DatabaseUpdater.DatabaseMigrator.Stores, name, first, second));
			}

			return total;
		}

		/// <summary>
		/// Doubles each single quote, so text like it's becomes it''s inside a quoted SQL literal.
		/// Null returns null, which string.Concat then treats as empty text.
		/// </summary>
		static string EscapeSqlText(string value) {
			return value == null ? null : value.Replace("'", "''");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BindingSource FilterBindingSource(string filter) {
			// Sets BindingSource.Filter, a DataView row-filter expression applied over
			// sourceTable. bindingSource is null before LoadReport and after ClearData, so calling
			// this then throws NullReferenceException.
			SetFilter(bindingSource, filter);

			return (BindingSource)bindingSource;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void BuildTableLayout(DataTable table, Dictionary<string, DataRow> rowsByItem, List<string> periodLabels) {
			// Layout is two leading text columns, four columns per period label, then four
			// grand-total columns. values is one reusable row template sized to match; for
			// example, 3 labels give 3 * 4 + 2 + 4 = 18 cells.
			string[] values = new
string[
periodLabels.Count * 4 + 2 + 4];

			table.Columns.Add(Resources.StringTable.umiMnrVVBZ(49648));

			table.Columns.Add(Resources.StringTable.umiMnrVVBZ(98402));

			int column = 2;

			foreach (string label in periodLabels) {
				// Each period gets four columns named by its label plus a fixed suffix, matching
				// the four amounts that AddToColumns adds in order.
				table.Columns.Add(string.Concat(label, Resources.StringTable.umiMnrVVBZ(116724)), Type.GetType(Resources.StringTable.umiMnrVVBZ(112270)));

				table.Columns.Add(string.Concat(label, Resources.StringTable.umiMnrVVBZ(116738)), Type.GetType(Resources.StringTable.umiMnrVVBZ(112270)));

				table.Columns.Add(string.Concat(label, Resources.StringTable.umiMnrVVBZ(116752)), Type.GetType(Resources.StringTable.umiMnrVVBZ(112270)));

				table.Columns.Add(string.Concat(label, Resources.StringTable.umiMnrVVBZ(116766)), Type.GetType(Resources.StringTable.umiMnrVVBZ(112270)));

				// Numeric cells start as a fixed text that AddToColumns later reads with
				// ParseDecimal, so that text has to parse as a decimal.
				values[column] = values[column + 1] = values[column + 2] = values[column + 3] = Resources.StringTable.umiMnrVVBZ(112324);

				column += 4;
			}

			// These final four columns are the grand totals, found in the AddTo* methods as
			// Columns.Count - 4.
			table.Columns.Add(Resources.StringTable.umiMnrVVBZ(116780), Type.GetType(Resources.StringTable.umiMnrVVBZ(112270)));

			table.Columns.Add(Resources.StringTable.umiMnrVVBZ(116802), Type.GetType(Resources.StringTable.umiMnrVVBZ(112270)));

			table.Columns.Add(Resources.StringTable.umiMnrVVBZ(116824), Type.GetType(Resources.StringTable.umiMnrVVBZ(112270)));

			table.Columns.Add(Resources.StringTable.umiMnrVVBZ(116846), Type.GetType(Resources.StringTable.umiMnrVVBZ(112270)));

			values[column] = values[column + 1] = values[column + 2] = values[column + 3] = Resources.StringTable.umiMnrVVBZ(112324);

			// One row per item, in itemNames order, with the two leading cells taken from the
			// store's setting row. A duplicate name adds a second row, but the dictionary keeps
			// only the later one, so only that row receives amounts.
			for (int i = 0; i < itemNames.Count; i++) {
				DataRow setting = DatabaseUpdater.DatabaseMigrator.Stores.GetSettingRow(itemNames[i]);

				values[0] = setting[Resources.StringTable.umiMnrVVBZ(49648)].ToString();

				values[1] = setting[Resources.StringTable.umiMnrVVBZ(16532)].ToString();

				// Rows.Add copies the array's values into the new row, so overwriting values[0]
				// and values[1] for the next item leaves earlier rows intact.
				DataRow row = table.Rows.Add((object[])values);

				rowsByItem[itemNames[i]] = row;
			}

			// The totals row is added last. The AddTo* methods locate it as the final row, so no
			// row may be added after it.
			values[0] = values[1] = Resources.StringTable.umiMnrVVBZ(98476);

			table.Rows.Add((object[])values);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataTable BuildQuarterlyTable(ProgressBar progress) {
			// When a table is cached, it is returned as is and the progress bar is not touched.
			if (quarterlyTable != null) {
				return (DataTable)quarterlyTable;
			}

			SetProgressValue(progress, 5);

			SetControlVisible(progress, true);

			List<string> labels = GetQuarterLabels();

			// The cache field is assigned before filling, so the table is built only once per
			// load.
			quarterlyTable = new DataTable();

			Dictionary<string, DataRow> rowsByItem = new Dictionary<string, DataRow>();

			BuildTableLayout((DataTable)quarterlyTable, rowsByItem, labels);

			SetProgressValue(progress, 10);

			// Progress for row i is 10 + (int)(90 * i / count); with 3 rows it shows 10, 40 and
			// 70, then 100.
			for (int i = 0; i < GetCount(GetRows(sourceTable)); i++) {
				SetProgressValue(progress, 10 + (int)(90d * i / GetCount(GetRows(sourceTable))));

				object source = GetRowAt(GetRows(sourceTable), i);

				// The source row's item column picks the target row; an item missing from
				// itemNames throws KeyNotFoundException.
				DataRow row = rowsByItem[GetCellByName(source, Resources.StringTable.umiMnrVVBZ(41618)).ToString()];

				string date = GetCellByName(source, Resources.StringTable.umiMnrVVBZ(14154)).ToString();

				string firstText = GetCellByName(source, Resources.StringTable.umiMnrVVBZ(14770)).ToString();

				string secondText = GetCellByName(source, Resources.StringTable.umiMnrVVBZ(14098)).ToString();

				string thirdText = GetCellByName(source, Resources.StringTable.umiMnrVVBZ(56840)).ToString();

				string fourthText = GetCellByName(source, Resources.StringTable.umiMnrVVBZ(87946)).ToString();

				// Blank cells count as 0.0; non-blank text is parsed in the current culture.
				decimal first = new decimal(0, 0, 0, false, 1);

				decimal second = new decimal(0, 0, 0, false, 1);

				decimal third = new decimal(0, 0, 0, false, 1);

				decimal fourth = new decimal(0, 0, 0, false, 1);

				if (GetLength(firstText) != 0) {
					first = ParseDecimal(firstText);
				}

				if (GetLength(secondText) != 0) {
					second = ParseDecimal(secondText);
				}

				if (GetLength(thirdText) != 0) {
					third = ParseDecimal(thirdText);
				}

				if (GetLength(fourthText) != 0) {
					fourth = ParseDecimal(fourthText);
				}

				AddToQuarter(row, date, first, second, third, fourth);
			}

			SetProgressValue(progress, 100);

			// The bar is hidden only after a full build; an early return from the cache leaves it
			// as it was.
			SetControlVisible(progress, false);

			return (DataTable)quarterlyTable;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataTable BuildMonthlyTable(ProgressBar progress) {
			// Same caching rule as the quarterly table: a second call returns the first result
			// until LoadReport or ClearData resets it.
			if (monthlyTable != null) {
				return (DataTable)monthlyTable;
			}

			SetProgressValue(progress, 5);

			SetControlVisible(progress, true);

			List<string> labels = GetMonthLabels();

			monthlyTable = new DataTable();

			Dictionary<string, DataRow> rowsByItem = new Dictionary<string, DataRow>();

			BuildTableLayout((DataTable)monthlyTable, rowsByItem, labels);

			SetProgressValue(progress, 10);

			for (int i = 0; i < GetCount(GetRows(sourceTable)); i++) {
				SetProgressValue(progress, 10 + (int)(90d * i / GetCount(GetRows(sourceTable))));

				// Pumps the UI message queue for each row so the window stays responsive. Because
				// monthlyTable is already assigned, a BuildMonthlyTable call handled during this
				// pumping returns the table as filled so far.
				ProcessPendingEvents();

				object source = GetRowAt(GetRows(sourceTable), i);

				DataRow row = rowsByItem[GetCellByName(source, Resources.StringTable.umiMnrVVBZ(41618)).ToString()];

				string date = GetCellByName(source, Resources.StringTable.umiMnrVVBZ(14154)).ToString();

				string firstText = GetCellByName(source, Resources.StringTable.umiMnrVVBZ(14770)).ToString();

				string secondText = GetCellByName(source, Resources.StringTable.umiMnrVVBZ(14098)).ToString();

				string thirdText = GetCellByName(source, Resources.StringTable.umiMnrVVBZ(56840)).ToString();

				string fourthText = GetCellByName(source, Resources.StringTable.umiMnrVVBZ(87946)).ToString();

				decimal first = new decimal(0, 0, 0, false, 1);

				decimal second = new decimal(0, 0, 0, false, 1);

				decimal third = new decimal(0, 0, 0, false, 1);

				decimal fourth = new decimal(0, 0, 0, false, 1);

				if (GetLength(firstText) != 0) {
					first = ParseDecimal(firstText);
				}

				if (GetLength(secondText) != 0) {
					second = ParseDecimal(secondText);
				}

				if (GetLength(thirdText) != 0) {
					third = ParseDecimal(thirdText);
				}

				if (GetLength(fourthText) != 0) {
					fourth = ParseDecimal(fourthText);
				}

				AddToMonth(row, date, first, second, third, fourth);
			}

			SetProgressValue(progress, 100);

			SetControlVisible(progress, false);

			return (DataTable)monthlyTable;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataTable BuildYearlyTable(ProgressBar progress) {
			// Cached like the other period tables, keyed only on the field being non-null.
			if (yearlyTable != null) {
				return (DataTable)yearlyTable;
			}

			SetProgressValue(progress, 5);

			SetControlVisible(progress, true);

			List<string> labels = GetYearLabels();

			yearlyTable = new DataTable();

			Dictionary<string, DataRow> rowsByItem = new Dictionary<string, DataRow>();

			BuildTableLayout((DataTable)yearlyTable, rowsByItem, labels);

			SetProgressValue(progress, 10);

			for (int i = 0; i < GetCount(GetRows(sourceTable)); i++) {
				SetProgressValue(progress, 10 + (int)(90d * i / GetCount(GetRows(sourceTable))));

				object source = GetRowAt(GetRows(sourceTable), i);

				DataRow row = rowsByItem[GetCellByName(source, Resources.StringTable.umiMnrVVBZ(41618)).ToString()];

				string date = GetCellByName(source, Resources.StringTable.umiMnrVVBZ(14154)).ToString();

				string firstText = GetCellByName(source, Resources.StringTable.umiMnrVVBZ(14770)).ToString();

				string secondText = GetCellByName(source, Resources.StringTable.umiMnrVVBZ(14098)).ToString();

				string thirdText = GetCellByName(source, Resources.StringTable.umiMnrVVBZ(56840)).ToString();

				string fourthText = GetCellByName(source, Resources.StringTable.umiMnrVVBZ(87946)).ToString();

				decimal first = new decimal(0, 0, 0, false, 1);

				decimal second = new decimal(0, 0, 0, false, 1);

				decimal third = new decimal(0, 0, 0, false, 1);

				decimal fourth = new decimal(0, 0, 0, false, 1);

				if (GetLength(firstText) != 0) {
					first = ParseDecimal(firstText);
				}

				if (GetLength(secondText) != 0) {
					second = ParseDecimal(secondText);
				}

				if (GetLength(thirdText) != 0) {
					third = ParseDecimal(thirdText);
				}

				if (GetLength(fourthText) != 0) {
					fourth = ParseDecimal(fourthText);
				}

				AddToYear(row, date, first, second, third, fourth);
			}

			SetProgressValue(progress, 100);

			SetControlVisible(progress, false);

			return (DataTable)yearlyTable;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void AddToMonth(DataRow row, string date, decimal first, decimal second, decimal third, decimal fourth) {
			DateTime day = ParseDate(date);

			// Month offset from startDate times four, plus the two leading columns. For a start in
			// March 2020 and a date in January 2021: (24253 - 24243) * 4 + 2 = 42, the eleventh
			// month's first column.
			int column = (day.Year * 12 + day.Month - startDate.Year * 12 - startDate.Month) * 4 + 2;

			// The last row is the totals row added by BuildTableLayout.
			DataRow totalRow = (DataRow)GetRowAt(GetRows(monthlyTable), GetCount(GetRows(monthlyTable)) - 1);

			AddToColumns(row, column, first, second, third, fourth);

			AddToColumns(totalRow, column, first, second, third, fourth);

			// After the period columns, the same amounts also go into the four grand-total columns
			// of both rows.
			column = GetCount(GetColumns(monthlyTable)) - 4;

			AddToColumns(row, column, first, second, third, fourth);

			AddToColumns(totalRow, column, first, second, third, fourth);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void AddToQuarter(DataRow row, string date, decimal first, decimal second, decimal third, decimal fourth) {
			DateTime day = ParseDate(date);

			// Months 1-3 map to 1, 4-6 to 2, 7-9 to 3 and 10-12 to 4.
			int quarter = (day.Month - 1) / 3 + 1;

			int startQuarter = (startDate.Month - 1) / 3 + 1;

			// For a start in May 2020 (quarter 2) and a date in February 2021 (quarter 1): (8085 -
			// 8082) * 4 + 2 = 14, the fourth quarter label, counting from April 2020.
			int column = (day.Year * 4 + quarter - startDate.Year * 4 - startQuarter) * 4 + 2;

			DataRow totalRow = (DataRow)GetRowAt(GetRows(quarterlyTable), GetCount(GetRows(quarterlyTable)) - 1);

			AddToColumns(row, column, first, second, third, fourth);

			AddToColumns(totalRow, column, first, second, third, fourth);

			column = GetCount(GetColumns(quarterlyTable)) - 4;

			AddToColumns(row, column, first, second, third, fourth);

			AddToColumns(totalRow, column, first, second, third, fourth);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void AddToYear(DataRow row, string date, decimal first, decimal second, decimal third, decimal fourth) {
			DateTime day = ParseDate(date);

			// For a start in 2019 and a date in 2021: 2 * 4 + 2 = 10, the third year's first
			// column.
			int column = (day.Year - startDate.Year) * 4 + 2;

			DataRow totalRow = (DataRow)GetRowAt(GetRows(yearlyTable), GetCount(GetRows(yearlyTable)) - 1);

			AddToColumns(row, column, first, second, third, fourth);

			AddToColumns(totalRow, column, first, second, third, fourth);

			column = GetCount(GetColumns(yearlyTable)) - 4;

			AddToColumns(row, column, first, second, third, fourth);

			AddToColumns(totalRow, column, first, second, third, fourth);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void AddToColumns(DataRow row, int column, decimal first, decimal second, decimal third, decimal fourth) {
			// Reads four cells as text, adds the new amounts and writes the results back as text.
			// Both ParseDecimal and decimal.ToString use the current culture, so the round trip
			// stays consistent within one run.
			decimal firstTotal = ParseDecimal(GetCellByIndex(row, column).ToString());

			decimal secondTotal = ParseDecimal(GetCellByIndex(row, column + 1).ToString());

			decimal thirdTotal = ParseDecimal(GetCellByIndex(row, column + 2).ToString());

			decimal fourthTotal = ParseDecimal(GetCellByIndex(row, column + 3).ToString());

			SetCellByIndex(row, column, AddDecimals(firstTotal, first).ToString());

			SetCellByIndex(row, column + 1, AddDecimals(secondTotal, second).ToString());

			SetCellByIndex(row, column + 2, AddDecimals(thirdTotal, third).ToString());

			SetCellByIndex(row, column + 3, AddDecimals(fourthTotal, fourth).ToString());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		List<string> GetMonthLabels() {
			List<string> labels = new List<string>();

			int year = startDate.Year; int month = startDate.Month;

			// Starts on the first of the start month, so a start of 15 March and an end of 10 May
			// give three labels: March, April and May.
			for (DateTime day = new DateTime(year, month, 1); day <= endDate; day = day.AddMonths(1)) {
				labels.Add(day.ToString(Resources.StringTable.umiMnrVVBZ(111130)));
			}

			return labels;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		List<string> GetQuarterLabels() {
			List<string> labels = new List<string>();

			int year = startDate.Year; int month = startDate.Month;

			string[] quarterNames = new string[]{ Resources.StringTable.umiMnrVVBZ(70946), Resources.StringTable.umiMnrVVBZ(70870), Resources.StringTable.umiMnrVVBZ(70876), Resources.StringTable.umiMnrVVBZ(70882) };

			// (month - 1) / 3 * 3 + 1 rounds down to the quarter's first month; May gives (4 / 3)
			// * 3 + 1 = 4, i.e. April.
			for (DateTime day = new DateTime(year, (month - 1) / 3 * 3 + 1, 1); day <= endDate; day = day.AddMonths(3)) {
				// day.Month is always 1, 4, 7 or 10 here, so day.Month / 3 yields index 0, 1, 2 or
				// 3.
				labels.Add(day.ToString(Resources.StringTable.umiMnrVVBZ(111150)) + quarterNames[day.Month / 3] + Resources.StringTable.umiMnrVVBZ(111164));
			}

			return labels;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		List<string> GetYearLabels() {
			List<string> labels = new List<string>();

			int year = startDate.Year;

			// Steps from 1 January of the start year, one label per year whose first day is on or
			// before endDate.
			for (DateTime day = new DateTime(year, 1, 1); day <= endDate; day = day.AddMonths(12)) {
				labels.Add(day.ToString(Resources.StringTable.umiMnrVVBZ(111150)));
			}

			return labels;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ClearData() {
			// Drops every cached table and the source data; a later Build*Table call would hit a
			// null sourceTable unless LoadReport runs again.
			yearlyTable = null;

			quarterlyTable = null;

			monthlyTable = null;

			bindingSource = null;

			sourceTable = null;

			// With connection null, LoadReport has no connection to query through on this
			// instance.
			connection = null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ReleaseResources() {
			App.Startup.Initializer.Initialize();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetProgressValue(object progress, int value) { ((ProgressBar)progress).Value = value; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlVisible(object control, bool visible) { ((Control)control).Visible = visible; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetRows(object table) { return ((DataTable)table).Rows; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetCount(object collection) { return ((InternalDataCollectionBase)collection).Count; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetRowAt(object rows, int index) { return ((DataRowCollection)rows)[index]; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCellByName(object row, object column) { return ((DataRow)row)[(string)column]; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object LookupEntry(object service, object name) { return ((CreditLedger.LedgerService)service).ReadRecordByName((string)name); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int IndexOfText(object text, object value) { return ((string)text).IndexOf((string)value); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static decimal ParseDecimal(object text) { return decimal.Parse((string)text); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsGreaterThan(decimal left, decimal right) { return left > right; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCellValue(object row, object column, object value) { ((DataRow)row)[(string)column] = value; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsLessThan(decimal left, decimal right) { return left < right; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object JoinText(object first, object second, object third) { return (string)first + (string)second + (string)third; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int FillTable(object adapter, object table) { return ((System.Data.Common.DbDataAdapter)adapter).Fill((DataTable)table); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisposeComponent(object component) { ((System.ComponentModel.Component)component).Dispose(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static decimal CalculateAmount(object hub, object name, decimal first, decimal second) { return ((Data2.StoreHub)hub).ComputePageAmount((string)name, first, second); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static decimal AddDecimals(decimal left, decimal right) { return left + right; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static decimal SubtractDecimals(decimal left, decimal right) { return left - right; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFilter(object source, object filter) { ((BindingSource)source).Filter = (string)filter; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetLength(object text) { return ((string)text).Length; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ProcessPendingEvents() { Application.DoEvents(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static DateTime ParseDate(object text) { return DateTime.Parse((string)text); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetColumns(object table) { return ((DataTable)table).Columns; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCellByIndex(object row, int index) { return ((DataRow)row)[index]; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCellByIndex(object row, int index, object value) { ((DataRow)row)[index] = value; }

	}
}
