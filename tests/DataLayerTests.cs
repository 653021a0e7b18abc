using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DatabaseUpdater;
using StartupMaintenance;
using Xunit;

using static Tests.TestSupport;

namespace Tests
{
	// The book's SQL, column names and formats come from the string table, whose text is not in
	// these sources: each id n reads "S" + n. The tests name tables and columns the same way, load
	// the stores whose query is hidden straight from such tables, and give the number and date
	// formats that the program would read from the table.
	public class DataLayerTests : IDisposable
	{
		readonly string root = Path.Combine(Path.GetTempPath(), "book-test-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		readonly List<SQLiteConnection> connections = new List<SQLiteConnection>();

		public DataLayerTests()
		{
			Directory.CreateDirectory(root);
			AppMaintenance.StartupPath = root;
			DatabaseMigrator.AmountFormat = "0.00";
			DatabaseMigrator.DateFormat = "yyyy-MM-dd";
		}

		public void Dispose()
		{
			ProgramState.Reset();
			foreach (SQLiteConnection connection in connections)
				connection.Dispose();
			Directory.Delete(root, true);
		}

		// A book file: its settings, then any other tables.
		string MakeBook(string path, Dictionary<string, string> settings, params string[] sql)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + path))
			{
				connection.Open();
				Run(connection, "create table settings (key text primary key, value text)");
				foreach (KeyValuePair<string, string> setting in settings)
					Run(connection, "insert into settings values (@p0, @p1)", setting.Key, setting.Value);
				foreach (string statement in sql)
					Run(connection, statement);
			}
			return path;
		}

		static long Count(SQLiteConnection connection, string table)
		{
			using (SQLiteCommand command = connection.CreateCommand())
			{
				command.CommandText = "select count(*) from " + table;
				return (long)command.ExecuteScalar();
			}
		}

		// Opens a book as the program does and hands out its connection.
		SQLiteConnection OpenBook(Dictionary<string, string> settings, params string[] sql)
		{
			string path = MakeBook(root + "book.db", settings, sql);
			DatabaseMigrator.BookFile = new Categories.CategoryItem(path);
			DatabaseMigrator.BookFile.Open();
			return DatabaseMigrator.BookFile.GetConnection();
		}

		// Fills a per-key table of a DataSetCache store as its hidden load query would.
		static void Fill(SQLiteConnection connection, DataSet dataSet, string table, string column, string key, string name)
		{
			using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(Command(connection, "select * from " + table + " where " + column + " = @p0 order by " + S(14154) + ", " + S(41646), key)))
				adapter.Fill(dataSet, name);
		}

		Data2.StoreHub Hub()
		{
			DatabaseMigrator.Stores = new Data2.StoreHub();
			return DatabaseMigrator.Stores;
		}

		[Fact]
		public void OpenBook_ReadsTheSettingsAndStopsAtTheFirstHiddenQuery()
		{
			string path = MakeBook(root + "book.db", new Dictionary<string, string> { { S(49362), "Shop" } });
			ProgressBar bar = new ProgressBar();

			SQLiteException e = Assert.Throws<SQLiteException>(() => DatabaseMigrator.RunSynchronization(path, bar, 70));

			Assert.Contains("S117768", e.Message);
			Assert.Equal(10, bar.Value);
			Assert.Equal("Shop", DatabaseMigrator.GetSourcePath());
			Assert.Equal(ConnectionState.Open, DatabaseMigrator.Connection().State);
		}

		[Fact]
		public void CloseBook_ClosesItAndKeepsTheDaysBackup()
		{
			OpenBook(new Dictionary<string, string> { { S(49362), "Shop" } });

			DatabaseMigrator.ReleaseResources();

			Assert.Null(DatabaseMigrator.BookFile);
			Assert.True(Directory.Exists(root + S(66364)));
			string backup = root + S(66364) + S(23830) + "Shop" + S(105714) + DateTime.Today.Day + S(105730);
			Assert.Equal(File.ReadAllBytes(root + "book.db"), File.ReadAllBytes(backup));
		}

		[Fact]
		public void Backup_ReplacesTheSameDayOfAnEarlierMonthAndAFileInTheFoldersPlace()
		{
			File.WriteAllText(root + S(66364), "not a folder");
			string backup = root + S(66364) + S(23830) + "Shop" + S(105714) + DateTime.Today.Day + S(105730);
			File.WriteAllText(backup, "last month");
			OpenBook(new Dictionary<string, string> { { S(49362), "Shop" } });

			DatabaseMigrator.ReleaseResources();

			Assert.True(Directory.Exists(root + S(66364)));
			Assert.Equal(File.ReadAllBytes(root + "book.db"), File.ReadAllBytes(backup));
		}

		[Fact]
		public void ListBooks_IndexesEachEnabledBookByItsName()
		{
			string path = MakeBook(root + S(61046) + "/" + S(108342), new Dictionary<string, string> { { S(61086), "True" }, { S(49362), "Shop" } });
			SettingsLoader.SettingsStore books = new SettingsLoader.SettingsStore();

			books.LoadFiles();

			Assert.Equal(new List<string> { "Shop" }, books.GetKeys());
			Assert.Equal(path, books.GetValue("Shop"));
			books.RenameKey("Shop", "Main");
			Assert.Equal(path, books.GetValue("Main"));
		}

		[Theory]
		[InlineData("False")]
		[InlineData(null)]
		public void ListBooks_LeavesOutDisabledAndUnreadableFiles(string enabled)
		{
			string path = root + S(61046) + "/" + S(108342);
			if (enabled == null)
			{
				Directory.CreateDirectory(root + S(61046));
				File.WriteAllText(path, "no database");
			}
			else
				MakeBook(path, new Dictionary<string, string> { { S(61086), enabled }, { S(49362), "Shop" } });
			SettingsLoader.SettingsStore books = new SettingsLoader.SettingsStore();

			books.LoadFiles();

			Assert.Empty(books.GetKeys());
		}

		[Fact]
		public void NestedTransactions_OnlyTheOutermostCommitsOrRollsBack()
		{
			string path = MakeBook(root + "book.db", new Dictionary<string, string> { { S(49362), "Shop" } }, "create table t (x)");
			Assert.Throws<SQLiteException>(() => DatabaseMigrator.RunSynchronization(path, new ProgressBar(), 70));
			SQLiteConnection connection = DatabaseMigrator.Connection();

			SQLiteTransaction outer = DatabaseMigrator.BeginNestedTransaction();
			SQLiteTransaction inner = DatabaseMigrator.BeginNestedTransaction();
			Run(connection, "insert into t values (1)");
			DatabaseMigrator.CommitNestedTransaction(inner);
			DatabaseMigrator.RollbackNestedTransaction(outer);

			Assert.NotNull(outer);
			Assert.Null(inner);
			Assert.Equal(0, Count(connection, "t"));

			SQLiteTransaction again = DatabaseMigrator.BeginNestedTransaction();
			Run(connection, "insert into t values (1)");
			DatabaseMigrator.CommitNestedTransaction(again);
			Assert.NotNull(again);
			Assert.Equal(1, Count(connection, "t"));

			// A failed update script gives its transaction back, so the next one is real again.
			Assert.Throws<SQLiteException>(() => DatabaseMigrator.ExecuteUpdateScripts());
			SQLiteTransaction afterScript = DatabaseMigrator.BeginNestedTransaction();
			DatabaseMigrator.CommitNestedTransaction(afterScript);
			Assert.NotNull(afterScript);
		}

		SQLiteConnection FeeBook(DataSet dataSet)
		{
			SQLiteConnection connection = OpenBook(new Dictionary<string, string>(),
				"create table feeclasses (" + S(12384) + ", displayname, amount, 科目, 名称)",
				"insert into feeclasses values ('f1', 'Travel', '', 'T', 'Taxi'), ('f2', 'Travel', '', 'T', 'Train'), ('f3', 'Food', '', 'F', 'Lunch')",
				"create table " + S(114876) + " (" + S(41220) + ", " + S(14154) + ", " + S(41646) + ", " + S(41302) + ", " + S(16660) + ", " + S(41340) + ")",
				"insert into " + S(114876) + " values ('e1', '2024-01-02', '1', 'f1', '12.50', 'c1'), ('e2', '2024-01-03', '1', 'f1', '17.50', ''), ('e3', '2024-01-03', '1', 'f3', '8.00', '')");
			DataTableCache.SqliteTableEditor items = new DataTableCache.SqliteTableEditor();
			items.LoadEntries(connection, dataSet);
			Set(Hub(), "itemStore", items);
			return connection;
		}

		[Fact]
		public void FeeEntries_AddUpIntoClassAndCategoryTotals()
		{
			DataSet dataSet = new DataSet();
			SQLiteConnection connection = FeeBook(dataSet);
			Set(DatabaseMigrator.Stores, "newsCategories", new Catalog.Accounting.CategoryStatsTable(connection));
			DataAccess.DataImporter importer = new DataAccess.DataImporter();
			importer.Initialize(connection, dataSet, S(114876));
			foreach (string id in new[] { "f1", "f2", "f3" })
			{
				Fill(connection, dataSet, S(114876), S(41302), id, S(114876) + "_" + id);
				importer.LoadTable(S(114876) + "_" + id);
			}
			DatabaseMigrator.FeeBook = importer;

			DatabaseMigrator.Stores.SetItemNames(new List<string> { "f1", "f2", "f3" });

			Assert.Equal("30.00", DatabaseMigrator.Stores.GetItemRow("f1")["amount"]);
			Assert.Equal("0.00", DatabaseMigrator.Stores.GetItemRow("f2")["amount"]);
			Assert.Equal(new List<string> { "Food", "Travel" }, DatabaseMigrator.Stores.GetNewsCategoryNames());
			DataTable totals = (DataTable)DatabaseMigrator.Stores.GetNewsCategoryBindings().DataSource;
			Assert.Equal(new[] { "Food", "8.00", "Travel", "30.00", "总金额", "38.00" },
				new[] { totals.Rows[0][0], totals.Rows[0][1], totals.Rows[1][0], totals.Rows[1][1], totals.Rows[2][0], totals.Rows[2][1] });
			Assert.True(importer.IsInUse("c1"));
			Assert.False(importer.IsInUse("c2"));
		}

		[Fact]
		public void Categories_ListACategoryWhileItHoldsEntries()
		{
			SQLiteConnection connection = FeeBook(new DataSet());
			MdiWorkspace.WorkspaceLauncher.FeeBookForm = new IxneRen.FormBookFeeAll();
			IxneRen.CatInfo categories = new Catalog.Accounting.CategoryStatsTable(connection);
			DataTable table = (DataTable)categories.GetBS().DataSource;

			categories.Add("Office");
			Assert.Equal("Office", table.Rows[0]["displayname"]);
			Assert.True(categories.Rm("Food"));
			Assert.True(categories.Rm("Travel"));
			Assert.False(categories.Rm("Rent"));
			categories.Change("Travel", "Office");

			Assert.Equal(new List<string> { "Office" }, categories.GetSortedCats());
			Assert.Equal(new[] { "Office", "总金额" }, new[] { table.Rows[0]["displayname"], table.Rows[1]["displayname"] });
			Assert.False(categories.Rename("Food", "Meals"));
		}

		Accounting.BalanceCalculator CashBook(SQLiteConnection connection, DataSet dataSet)
		{
			Accounting.BalanceCalculator calculator = new Accounting.BalanceCalculator();
			calculator.Initialize(connection, dataSet, S(112390));
			Fill(connection, dataSet, S(112390), S(41204), "acc", S(112390) + "_acc");
			calculator.LoadTable(S(112390) + "_acc");
			calculator.CommitTables(new Dictionary<string, int> { { "acc", 0 } });
			DatabaseMigrator.CashBook = calculator;
			return calculator;
		}

		static string[] Balances(DataTable table)
		{
			List<string> balances = new List<string>();
			foreach (DataRow row in table.Rows)
				balances.Add(row[S(54874)].ToString());
			return balances.ToArray();
		}

		const string CashTables = "create table {0} ({1}, {2}, {3}, {4}, {5}, {6}, {7}, {8})";

		[Fact]
		public void CashEntries_KeepARunningBalanceInDateOrder()
		{
			DataSet dataSet = new DataSet();
			SQLiteConnection connection = OpenBook(new Dictionary<string, string>(),
				string.Format(CashTables, S(112390), S(41220), S(14154), S(41646), S(41204), S(41238), S(41270), S(54874), S(20656)),
				"insert into " + S(112390) + " values ('e1', '2024-01-01', '1', 'acc', '100', '', '', ''), ('e2', '2024-01-05', '1', 'acc', '', '30', '', '')");
			Accounting.BalanceCalculator calculator = CashBook(connection, dataSet);
			DataTable table = calculator.GetTable("acc");
			Assert.Equal(new[] { "100.00", "70.00" }, Balances(table));

			Dictionary<string, int> changes = calculator.ReadEntries(new Dictionary<string, string> {
				{ S(41220), "e3" }, { S(14154), "2024-01-03" }, { S(41646), "2" }, { S(41204), "acc" }, { S(41238), "50" } });
			calculator.CommitTables(changes);

			Assert.Equal(new[] { "100.00", "150.00", "120.00" }, Balances(table));
			Assert.Equal(150m, calculator.GetBalanceAsOf("acc", new DateTime(2024, 1, 4)));
			Assert.Equal(50m, calculator.SumAmountsSince("acc", new DateTime(2024, 1, 2)));

			calculator.CommitTables(calculator.LoadEntryCounts("e1"));
			Assert.Equal(new[] { "50.00", "20.00" }, Balances(table));
			Assert.Equal(2, Count(connection, S(112390)));
		}

		[Fact]
		public void CashAccounts_ShowTheirBalanceAndAreFoundByName()
		{
			DataSet dataSet = new DataSet();
			SQLiteConnection connection = OpenBook(new Dictionary<string, string>(),
				string.Format(CashTables, S(112390), S(41220), S(14154), S(41646), S(41204), S(41238), S(41270), S(54874), S(20656)),
				"insert into " + S(112390) + " values ('e1', '2024-01-01', '1', 'acc', '100', '', '', ''), ('e2', '2024-01-05', '1', 'acc', '', '30', '', '')",
				"create table tags (" + S(12384) + ", " + S(16532) + ", " + S(49648) + ", " + S(49612) + ")",
				"insert into tags values ('acc', 'Cash', 'Main', ''), ('bank', 'Bank', 'Main', '')");
			CashBook(connection, dataSet);
			Tags.TagStore tags = new Tags.TagStore();
			tags.LoadFromDatabase(connection, dataSet);
			Set(Hub(), "tagStore", tags);

			tags.RecalculateTotals(new List<string> { "acc" });

			Assert.Equal("70.00", DatabaseMigrator.Stores.GetTagRow("acc")[S(49612)]);
			Assert.Equal(new List<string> { "Cash", "Bank" }, DatabaseMigrator.Stores.GetTagNames());
			Assert.Equal("bank", DatabaseMigrator.Stores.GetTagValue("Bank"));
			Assert.Equal(2, DatabaseMigrator.Stores.GetPaymentMethods().Count);
		}

		const string Goods = "create table {0} ({1}, ProdID, ProdName, ProdPageNo, ProdPosition, ProdStock, UseMaxStock, MaxStock, UseMinStock, MinStock, {2}, {3})";

		[Fact]
		public void StockWarnings_ListGoodsOutsideTheirLimits()
		{
			DataSet dataSet = new DataSet();
			SQLiteConnection connection = OpenBook(new Dictionary<string, string> { { S(43460), "True" } },
				string.Format(Goods, S(117754), S(12384), S(41762), S(63580)),
				"insert into " + S(117754) + " values ('g1', 'g1', 'Bolt', '3', 'A2', '12', 'True', '10', 'False', '', '', ''), "
					+ "('g2', 'g2', 'Nut', '1', 'B1', '2', '', '', 'True', '5', '', ''), ('g3', 'g3', 'Pin', '1', 'B2', '5', 'True', '9', 'True', '1', '', '')");
			App.TableCache.TableCache2 goods = new App.TableCache.TableCache2();
			goods.LoadTable(connection, dataSet, S(117754), "select * from " + S(117754));
			Set(Hub(), "pageStore", goods);
			MdiWorkspace.WorkspaceLauncher.StockBookForm = new IxneRen.FormBookStockAll();
			MdiWorkspace.WorkspaceLauncher.MdiParentForm = new IxneRen.FormContainer();
			Items.ItemList warnings = new Items.ItemList();

			warnings.Clear();
			Assert.Equal(new List<string> { "g1", "g2" }, warnings.GetNames());
			Assert.Equal(new List<string> { "[Bolt-3-A2] 12 > 10", "[Nut-1-B1] 2 < 5" }, warnings.GetCodes());

			goods.GetRow("g1")["ProdStock"] = "8";
			warnings.SetFilter("g1");
			Assert.Equal(new List<string> { "g2" }, warnings.GetNames());

			DatabaseMigrator.BookFile.GetSettings()[S(43460)] = "False";
			warnings.Clear();
			Assert.Empty(warnings.GetNames());
		}

		[Fact]
		public void StockEntries_KeepTheRunningStockOfTheirGoods()
		{
			DataSet dataSet = new DataSet();
			SQLiteConnection connection = OpenBook(new Dictionary<string, string> { { S(49402), "1" } },
				"create table " + S(117754) + " (" + S(12384) + ", " + S(41762) + ", " + S(63580) + ")",
				"insert into " + S(117754) + " values ('g1', '', ''), ('g2', '', '')",
				string.Format("create table stock ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9})", S(41220), S(14154), S(41646), S(15508), S(41806), S(41818), S(16660), S(41762), S(63580), S(20656)),
				"insert into stock values ('s1', '2024-01-01', '1', 'g1', '10', '', '50', '', '', ''), ('s2', '2024-01-05', '1', 'g1', '', '4', '20', '', '', '')");
			App.TableCache.TableCache2 goods = new App.TableCache.TableCache2();
			goods.LoadTable(connection, dataSet, S(117754), "select * from " + S(117754));
			Set(Hub(), "pageStore", goods);
			Calculation.AppDataService service = new Calculation.AppDataService();
			QueryStorage.QueryStore store = new QueryStorage.QueryStore();
			Set(service, "queryStore", store);
			DatabaseMigrator.StockBook = service;

			store.Initialize(connection, dataSet);
			Assert.Equal(new[] { "6.0", "30.0" }, new[] { goods.GetRow("g1")[S(41762)], goods.GetRow("g1")[S(63580)] });
			Assert.Null(service.GetRow("g2"));

			service.LoadCountsFrom(new Dictionary<string, string> {
				{ S(41220), "s3" }, { S(14154), "2024-01-03" }, { S(41646), "2" }, { S(15508), "g1" }, { S(41806), "5" }, { S(16660), "25" } });
			Assert.Equal(new[] { "11.0", "55.0" }, new[] { goods.GetRow("g1")[S(41762)], goods.GetRow("g1")[S(63580)] });
			Assert.Equal("s3", service.GetRowByKeys("s3", "g1")[S(41220)]);

			service.LoadCountsRange("s1", "g1");
			Assert.Equal(new[] { "1.0", "5.0" }, new[] { goods.GetRow("g1")[S(41762)], goods.GetRow("g1")[S(63580)] });
			Assert.Equal(2, Count(connection, "stock"));
		}

		[Fact]
		public void StockReport_PutsEachCodesLatestStockInItsQuarterAndYear()
		{
			SQLiteConnection connection = FeeBook(new DataSet());
			Run(connection, "create table chaxun (操作日期, 料号, 库存b)");
			Run(connection, "insert into chaxun values ('2024-02-10', 'f1', 7), ('2024-05-20', 'f3', 4), ('2025-01-02', 'f3', 9)");
			Run(connection, "create table accumulated_base (code, amount, is_monthly)");
			Run(connection, "insert into accumulated_base values ('f1', 0, 0), ('f3', 0, 0)");
			TimeSeriesReporting.ReportBuilder report = new TimeSeriesReporting.ReportBuilder(connection);
			ProgressBar bar = new ProgressBar();

			report.LoadSourceData(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), new List<string> { "f1", "f3" }, bar);
			DataTable quarters = report.BuildQuarterTable(bar);
			DataTable years = report.BuildYearTable(bar);

			Assert.Equal(8, quarters.Columns.Count);
			Assert.Equal(new object[] { "T", "f1", "Taxi", 7m, 0m, 0m, 0m, 7m }, quarters.Rows[0].ItemArray);
			Assert.Equal(new object[] { "F", "f3", "Lunch", 0m, 4m, 0m, 0m, 4m }, quarters.Rows[1].ItemArray);
			Assert.Equal(new object[] { 7m, 4m, 0m, 0m, 11m }, new ArraySegment<object>(quarters.Rows[2].ItemArray, 3, 5));
			Assert.Equal(new object[] { 11m, 11m }, new ArraySegment<object>(years.Rows[2].ItemArray, 3, 2));
			Assert.Single(report.ApplyFilter("料号 = 'f3'"));
		}

		[Fact]
		public void Ledger_SumsAUnitsEntriesWithinADateRangeAndThoseABillCovers()
		{
			DataSet dataSet = new DataSet();
			SQLiteConnection connection = OpenBook(new Dictionary<string, string>(),
				string.Format("create table ledger ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9})", S(41220), S(14154), S(41646), S(41618), S(14098), S(14770), S(20656), S(56840), S(56878), S(56894)));
			Run(connection, "insert into ledger values ('l1', '2024-01-01', '1', 'u1', '100', '', '', '', '', ''), (@p0, '2024-01-05', '1', 'u1', '', '', '', '', '', ''), ('l2', '2024-01-10', '1', 'u1', '', '40', '', '', '', ''), (@p1, '2024-01-31', '1', 'u1', '', '', '', '', '', ''), ('l3', '2024-02-01', '1', 'u1', '15', '', '', '', '', '')",
				S(41538) + "b0", S(41538) + "b1");
			CreditLedger.SqliteRecordStore store = new CreditLedger.SqliteRecordStore();
			store.Initialize(connection, dataSet, "ledger");
			store.RefreshRecordByKey("u1");
			CreditLedger.LedgerService ledger = new CreditLedger.LedgerService();
			Set(ledger, "recordStore", store);
			decimal debit = 0m, credit = 0m;
			List<string> keys;

			string balance = ledger.GetPeriodSummary("u1", new DateTime(2024, 1, 1), new DateTime(2024, 1, 31), ref debit, ref credit, out keys);

			Assert.Equal("-60.00", balance);
			Assert.Equal(new[] { 100m, 40m }, new[] { debit, credit });
			Assert.Equal(new List<string> { "l1", S(41538) + "b0", "l2", S(41538) + "b1" }, keys);
			Assert.Equal("l2", ledger.GetRowForDate("u1", new DateTime(2024, 1, 30))[S(41220)]);
			Assert.Null(ledger.GetRowForDate("u1", new DateTime(2023, 12, 31)));
			Assert.True(ledger.HasEntriesInRange("u1", new DateTime(2024, 1, 15), new DateTime(2024, 2, 15)));
			Assert.False(ledger.HasEntriesInRange("u1", new DateTime(2024, 3, 1), new DateTime(2024, 3, 31)));
			Assert.Equal("l3", ledger.ReadRecordByCode("u1")[S(41220)]);
			// A bill covers its unit's entries after the bill before it.
			Assert.Equal("40.00", ledger.GetCashSummary(S(41538) + "b1", ref debit, ref credit, out keys));
			Assert.Equal(new List<string> { "l2" }, keys);
			Assert.Equal("-100.00", ledger.GetCashSummary(S(41538) + "b0", ref debit, ref credit, out keys));
			Assert.Equal(new List<string> { "l1" }, keys);
		}

		[Fact]
		public void Reminders_ListPendingOccurrencesDueByToday()
		{
			string today = DateTime.Today.ToString("yyyy-MM-dd");
			string nextWeek = DateTime.Today.AddDays(7).ToString("yyyy-MM-dd");
			SQLiteConnection connection = OpenBook(new Dictionary<string, string>(),
				"create table events (" + S(12384) + ", " + S(40942) + ")",
				"insert into events values ('ev1', '')",
				string.Format("create table occurrences ({0}, {1}, {2}, {3}, {4}, {5})", S(12384), S(40912), S(40922), S(40962), S(14154), S(41018)));
			Run(connection, "insert into occurrences values ('o1', 'ev1', @p0, '2024-01-01', '2024-01-03', 'Rent'), ('o2', 'ev1', @p0, @p2, @p2, 'Rent'), "
				+ "('o3', 'ev1', @p1, @p3, @p3, 'Rent'), ('o4', 'ev1', @p0, @p3, @p3, 'Tax')", S(40936), S(40956), nextWeek, today);

			RecurringEventStorage.RecurringEventStore reminders = new RecurringEventStorage.RecurringEventStore(connection, new DataSet());

			Assert.Equal(2, reminders.GetDueEventCount());
			Assert.Equal(2, reminders.CreateDueEventsBindingSource().Count);
			Assert.Equal("o4", reminders.GetOccurrenceRow("o4")[S(12384)]);
		}
	}
}
