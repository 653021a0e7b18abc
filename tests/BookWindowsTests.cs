using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DatabaseUpdater;
using IxneRen;
using MdiWorkspace;
using StartupMaintenance;
using Xunit;

// The windows and the book are process-wide state, shared with the other test classes.

using static Tests.TestSupport;

namespace Tests
{
	// The four book windows on a small book. Its stores are loaded as DataLayerTests does (their own
	// load queries are hidden strings); tables and columns bear the names that the code reads, "S" +
	// id under the string-table stand-in.
	public class BookWindowsTests : IDisposable
	{
		readonly string root = Path.Combine(Path.GetTempPath(), "books-test-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		readonly DataSet dataSet = new DataSet();
		readonly SQLiteConnection connection;
		readonly Data2.StoreHub hub = new Data2.StoreHub();

		public BookWindowsTests()
		{
			Directory.CreateDirectory(root);
			AppMaintenance.StartupPath = root;
			DatabaseMigrator.AmountFormat = "0.00";
			DatabaseMigrator.DateFormat = "yyyy-MM-dd";
			DatabaseMigrator.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
			var settings = new Dictionary<string, string> {
				{ S(49362), "Shop" }, { S(49402), "0" }, { S(49374), "2" }, { S(42454), "True" }, { S(42636), "True" },
				{ S(49446), "True" }, { S(49426), "True" }, { S(42952), "False" }, { S(42932), "False" }, { S(43460), "False" },
				{ S(44874), "False" }, { S(44886), "7" }, { S(48628), "False" }, { S(48662), "False" }, { S(48714), "False" },
				{ S(48842), S(48862) }, { S(41830), DateTime.Today.ToString("yyyy-MM-dd") } };
			string fee = S(114876);
			Directory.CreateDirectory(root + S(61046));
			settings[S(61086)] = "True";
			string book = root + S(61046) + "/" + S(108342);
			Make(book, settings,
				"create table feeclasses (" + S(12384) + ", " + S(16532) + ", " + S(49648) + ", displayname, amount, " + S(56370) + ", " + S(50128) + ")",
				"insert into feeclasses values ('f1', 'Taxi', 'Travel', 'Travel', '', '', ''), ('f2', 'Lunch', 'Food', 'Food', '', '', '')",
				"create table " + fee + " (" + S(41220) + ", " + S(14154) + ", " + S(41646) + ", " + S(41302) + ", " + S(16660) + ", " + S(20656) + ", " + S(41370) + ", " + S(41330) + ", " + S(41340) + ")",
				string.Format("create table {0} ({1}, ID, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10})", S(117754), S(12384), S(16532), S(16540), S(16600), S(48862), S(61412), S(41762), S(63580), S(63592), S(49648)),
				"insert into " + S(117754) + " values ('g1', 'g1', 'Bolt', 'M6', 'pc', '1', '2', '', '', '', 'Parts'), ('g2', 'g2', 'Nut', 'M6', 'pc', '1', '2', '', '', '', 'Parts')",
				string.Format("create table stock ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15})", S(41220), S(14154), S(41646), S(15508), S(41806), S(41818), S(16660), S(41762), S(63580), S(20656), S(41682), S(41318), S(41886), S(16548), S(41354), S(41794)),
				string.Format("create table {0} ({1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14})", S(112482), S(12384), S(16532), S(49648), S(14098), S(14770), S(56840), S(120232), S(101426), S(102184), S(71082), S(102878), S(71070), S(41926), S(102292)),
				"insert into " + S(112482) + " values ('u1', 'Acme', 'Trade', '', '', '', 'False', 'False', 'AC', '', '', '', '2020-01-01', 'A1'), ('u2', 'Bolt Co', 'Trade', '', '', '', 'False', 'False', '', '', '', '', '2024-01-09', '')",
				// The unit book shows the ledger's S17846 column while the book's cash setting (S42454) is on.
				string.Format("create table ledger ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13})", S(41220), S(14154), S(41646), S(41618), S(41682), S(20656), S(14770), S(56878), S(14098), S(56894), S(56840), S(41580), S(22346), S(17846)),
				// The cash book names its columns in plain text, the stores through the string table.
				string.Format("create table tags ({0}, {1}, {2}, {3}, SumId, Path, Balance, Category)", S(12384), S(16532), S(49648), S(49612)),
				"insert into tags values ('acc', 'Cash', 'Main', '70.00', 'acc', 'Cash', '70', 'Main'), ('bank', 'Bank', 'Main', '0.00', 'bank', 'Bank', '0', 'Main')",
				string.Format("create table {0} ({1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, Id, TheDate, Concerned, OpName, Comment, AmountIn, AmountOut, Fee, RefId)", S(112390), S(41220), S(14154), S(41646), S(41204), S(41238), S(41270), S(54874), S(20656)),
				"insert into " + S(112390) + " values ('IO_1', '2024-01-01', '1', 'acc', '100', '', '', '', 'IO_1', '2024-01-01', '', '', '', '100', '', '', ''), ('IO_2', '2024-01-05', '1', 'acc', '', '30', '', '', 'IO_2', '2024-01-05', '', '', '', '', '30', '', '')");
			Run(book, "insert into stock values (@p0, '2024-01-01', '1', 'g1', '10', '', '50', '', '', '', '', '', '5', '', '', ''), (@p1, '2024-01-05', '1', 'g1', '', '4', '20', '', '', '', '', '', '5', '', '', ''), (@p2, '2024-01-06', '1', 'g2', '3', '', '9', '', '', '', '', '', '3', '', '', '')",
				S(41774) + "s1", S(41774) + "s2", S(41774) + "s3");
			Run(book, "insert into ledger values (@p0, '2024-01-02', '1', 'u1', '', '', '100', '100', '', '', '100', '', 'False', ''), (@p1, '2024-01-09', '1', 'u1', '', '', '', '', '40', '40', '60', '', 'False', ''), (@p2, '2024-01-09', '1', 'u2', '', '', '5', '5', '', '', '5', '', 'False', '')",
				S(54066) + "c1", S(54066) + "c2", S(41538) + "b1");
			Run(book, "insert into " + fee + " values (@p0, '2024-01-02', '1', 'f1', '12.50', '', '', '', ''), (@p1, '2024-01-03', '1', 'f1', '7.50', '', '', '', ''), (@p2, '2024-01-04', '1', 'f2', '8.00', '', '', '', '')",
				S(54114) + "e1", S(54114) + "e2", S(54114) + "e3");
			Make(root + "settings.db", new Dictionary<string, string> {
				{ "cashsplitter", "200" }, { "feesplitter", "200" }, { "unitsplitter", "200" }, { "unitflowheight", "100" }, { "preview", "False" }, { S(66102), "My shop" } });
			AppMaintenance.WxClient = new Integration.WxApi();

			// The main window opens the book as it shows; its load stops at the first hidden query,
			// so the stores are loaded here, then the child windows are opened as the start does.
			WorkspaceLauncher.MdiParentForm = new FormContainer();
			Assert.Throws<SQLiteException>(() => WorkspaceLauncher.MdiParentForm.Show());
			connection = DatabaseMigrator.BookFile.GetConnection();

			DatabaseMigrator.Stores = hub;
			var items = new DataTableCache.SqliteTableEditor();
			items.LoadEntries(connection, dataSet);
			Set(hub, "itemStore", items);
			Set(hub, "newsCategories", new Catalog.Accounting.CategoryStatsTable(connection));
			var importer = new DataAccess.DataImporter();
			importer.Initialize(connection, dataSet, fee);
			foreach (string id in new[] { "f1", "f2" })
			{
				using (var adapter = new SQLiteDataAdapter(Command(connection, "select * from " + fee + " where " + S(41302) + " = @p0 order by " + S(14154), id)))
					adapter.Fill(dataSet, fee + "_" + id);
				importer.LoadTable(fee + "_" + id);
			}
			DatabaseMigrator.FeeBook = importer;
			var goods = new App.TableCache.TableCache2();
			goods.LoadTable(connection, dataSet, S(117754), "select * from " + S(117754));
			Set(hub, "pageStore", goods);
			var service = new Calculation.AppDataService();
			var stock = new QueryStorage.QueryStore();
			Set(service, "queryStore", stock);
			Set(service, "itemList", new Items.ItemList());
			DatabaseMigrator.StockBook = service;
			stock.Initialize(connection, dataSet);
			Set(hub, "pageCategories", Categories(typeof(BookStockCatalog.CategoryTable), S(117754), S(16532), S(63592)));
			var units = new Records.RecordStore();
			units.LoadTable(connection, dataSet, S(112482), "select * from " + S(112482));
			Set(hub, "settingsStore", units);
			Set(units, "idsByPath", new Dictionary<string, string> { { "Acme", "u1" }, { "Bolt Co", "u2" } });
			Set(hub, "siteCategories", Categories(typeof(BookFlow.Categories.CategoryTable), S(112482), S(16532), S(14770), S(14098), S(56840)));
			var ledger = new CreditLedger.LedgerService();
			DatabaseMigrator.FlowLedger = ledger;
			var flows = new CreditLedger.SqliteRecordStore();
			Set(ledger, "recordStore", flows);
			Set(ledger, "reportFiller", new MonthlyReports.MonthlyReportFiller(dataSet, connection));
			flows.ImportTableColumn(connection, dataSet);
			var cash = new Accounting.BalanceCalculator();
			cash.Initialize(connection, dataSet, S(112390));
			// The draft account's entries are loaded too, for the book's draft setting.
			foreach (string id in new[] { "acc", "bank", Tags.TagStore.DefaultTag })
			{
				using (var adapter = new SQLiteDataAdapter(Command(connection, "select * from " + S(112390) + " where " + S(41204) + " = @p0 order by " + S(14154), id)))
					adapter.Fill(dataSet, S(112390) + "_" + id);
				cash.LoadTable(S(112390) + "_" + id);
			}
			DatabaseMigrator.CashBook = cash;
			var tags = new Tags.TagStore();
			tags.LoadFromDatabase(connection, dataSet);
			Set(hub, "tagStore", tags);
			Set(hub, "blogCategories", Categories(typeof(BookCashCategories.CategoryTable), "tags", S(16532), S(49612), "Balance"));
			cash.CommitTables(new Dictionary<string, int> { { "acc", 0 }, { "bank", 0 } });
			hub.SetItemNames(new List<string> { "f1", "f2" });
			// The fee book reads the category totals under the string-table name of the amount.
			((DataTable)hub.GetNewsCategoryBindings().DataSource).Columns.Add(S(50128));
			WorkspaceLauncher.OpenAllForms();
		}

		public void Dispose()
		{
			ProgramState.Reset();
			AppMaintenance.WxClient = null;
			Directory.Delete(root, true);
		}

		static void Make(string path, Dictionary<string, string> settings, params string[] sql)
		{
			using (var c = new SQLiteConnection("Data Source=" + path))
			{
				c.Open();
				Run(c, "create table settings (key text primary key, value text)");
				foreach (var s in settings)
					Run(c, "insert into settings values (@p0, @p1)", s.Key, s.Value);
				foreach (string statement in sql)
					Run(c, statement);
			}
		}

		// A category table of the program, whose own table cannot be built here: its column type
		// is a hidden string. Its counts and rows are filled as its constructor would.
		CatInfo Categories(Type type, string table, params string[] columns)
		{
			var categories = (CatInfo)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type);
			var counts = new Dictionary<string, decimal>();
			using (var command = connection.CreateCommand())
			{
				command.CommandText = "select " + S(49648) + ", count(*) from " + table + " group by " + S(49648);
				using (var reader = command.ExecuteReader())
					while (reader.Read())
						counts[reader.GetString(0)] = reader.GetInt64(1);
			}
			var rows = new DataTable();
			foreach (string column in columns)
				rows.Columns.Add(column);
			foreach (string name in counts.Keys.OrderBy(n => n).Concat(new[] { S(49636) }))
				rows.Rows.Add(new object[] { name }.Concat(columns.Skip(1).Select(c => (object)"0.00")).ToArray());
			Set(categories, "cats", counts);
			Set(categories, "dt", rows);
			Set(categories, "bs", new BindingSource { DataSource = rows });
			return categories;
		}

		// Runs the action and answers the message boxes and dialogs that it opens, in turn, with
		// the given results (Cancel once they run out); returns their kinds.
		static List<string> Answer(Action action, params DialogResult[] answers)
		{
			var shown = new List<string>();
			using (var timer = new Timer { Interval = 50 })
			{
				timer.Tick += (s, e) =>
				{
					foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
					{
						shown.Add(form.GetType().Name);
						form.DialogResult = shown.Count <= answers.Length ? answers[shown.Count - 1] : DialogResult.Cancel;
					}
				};
				timer.Start();
				action();
			}
			return shown;
		}

		// A click on the main window's tool strip button.
		static void OpenFromMainWindow(string button)
		{
			ToolStrip strip = WorkspaceLauncher.MdiParentForm.Controls.OfType<ToolStrip>().First(t => t.Items.ContainsKey(button));
			strip.Items[button].PerformClick();
			Application.DoEvents();
		}

		[Fact]
		public void FeeBook_OpensFromTheMainWindowAndShowsTheEntriesOfTheSelectedClass()
		{
			OpenFromMainWindow("toolFeeBook");
			FormBookFeeAll book = WorkspaceLauncher.FeeBookForm;
			DataGridView classes = Get<DataGridView>(book, "dgvFunda"), entries = Get<DataGridView>(book, "dgvDetail");

			Assert.True(book.Visible);
			Assert.Equal(2, classes.Rows.Count);
			Assert.Equal(2, entries.Rows.Count);
			Assert.Equal("Shop" + S(56354), book.Text);

			FormChild.DoFundaSelectWithID(classes, "f2");
			Assert.Equal(1, entries.Rows.Count);
			Assert.Equal("8.00", entries.Rows[0].Cells[S(16660)].Value);
		}
	
		[Fact]
		public void StockBook_OpensFromTheMainWindowAndShowsTheMovementsOfTheSelectedGoods()
		{
			OpenFromMainWindow("toolStockBook");
			FormBookStockAll book = WorkspaceLauncher.StockBookForm;
			DataGridView goods = Get<DataGridView>(book, "dataGridViewCat"), movements = Get<DataGridView>(book, "dataGridViewDetail");

			Assert.Equal(2, goods.Rows.Count);
			Assert.Equal("6", goods.Rows[0].Cells[S(41762)].Value);
			Assert.Equal(2, movements.Rows.Count);

			FormChild.DoFundaSelectWithID(goods, "g2");
			Assert.Equal(1, movements.Rows.Count);
			Assert.Equal(S(41774) + "s3", movements.Rows[0].Cells[S(41220)].Value);
		}
	
		[Fact]
		public void StockBook_PricesAGoodsItemFromItsPurchases()
		{
			var service = (Calculation.AppDataService)DatabaseMigrator.StockBook;
			service.LoadCountsFrom(new Dictionary<string, string> {
				{ S(41220), S(41774) + "s4" }, { S(14154), "2024-01-08" }, { S(41646), "1" }, { S(15508), "g2" }, { S(41806), "2" }, { S(16660), "11" } });
			var prices = new Ledger.BalanceBook();
			Set(service, "ledger", prices);

			prices.LoadBalances();

			Assert.Equal("4.00", hub.GetPageRow("g2")[S(48862)]);
		}

		[Fact]
		public void StockBook_OpensWithoutItsSplitterInTheSettingsAndKeepsItOnceMoved()
		{
			OpenFromMainWindow("toolStockBook");
			SplitContainer split = Get<SplitContainer>(WorkspaceLauncher.StockBookForm, "splitContainer1");

			split.SplitterDistance = 150;

			Assert.True(WorkspaceLauncher.StockBookForm.Visible);
			Assert.Equal("150", AppMaintenance.Worker.GetValues()[S(63604)]);
		}
	
		[Fact]
		public void UnitBook_OpensFromTheMainWindowAndShowsTheFlowsOfTheSelectedUnit()
		{
			OpenFromMainWindow("toolFlowBook");
			FormBookFlowAll book = WorkspaceLauncher.FlowBookForm;
			DataGridView units = Get<DataGridView>(book, "DetailGrid"), flows = Get<DataGridView>(book, "SummaryGrid");

			Assert.Equal(2, units.Rows.Count);
			Assert.Equal("60.00", units.Rows[0].Cells[S(56840)].Value);
			Assert.Equal(2, flows.Rows.Count);
			Assert.Same(Get<ContextMenuStrip>(book, "gridContextMenu"), flows.ContextMenuStrip);

			FormChild.DoFundaSelectWithName(units, "Bolt Co");
			Assert.Equal(1, flows.Rows.Count);
		}
	
		[Fact]
		public void CashBook_OpensFromTheMainWindowAndShowsTheFlowsOfTheSelectedAccount()
		{
			OpenFromMainWindow("toolCashBook");
			FormBookCashAll book = WorkspaceLauncher.CashBookForm;
			DataGridView accounts = Get<DataGridView>(book, "dataGridViewSummary"), flows = Get<DataGridView>(book, "dataGridView1");

			Assert.Equal(2, accounts.Rows.Count);
			Assert.Equal(2, flows.Rows.Count);
			Assert.Equal("70.00", flows.Rows[1].Cells[S(54874)].Value);
			Assert.True(flows.Columns["AmountIn"].Visible);
			Assert.False(flows.Columns[S(54874)].Visible);

			FormChild.DoFundaSelectWithID(accounts, "bank");
			Assert.Equal(0, flows.Rows.Count);
		}

		[Fact]
		public void CashBook_OpensWithTheDraftSettingOnAndShowsTheDraftAccountsFlows()
		{
			// The draft account that the setting adds (the store's insert is a hidden query).
			string draft = Tags.TagStore.DefaultTag;
			hub.GetTagTable().Rows.Add(draft, draft, draft, "0.00", draft, draft, "0", draft);

			OpenFromMainWindow("toolCashBook");
			DataGridView accounts = Get<DataGridView>(WorkspaceLauncher.CashBookForm, "dataGridViewSummary"), flows = Get<DataGridView>(WorkspaceLauncher.CashBookForm, "dataGridView1");
			FormChild.DoFundaSelectWithID(accounts, Tags.TagStore.DefaultTag);

			Assert.Equal(0, flows.Rows.Count);
			Assert.True(flows.Columns["AmountIn"].Visible);
		}
	
		[Fact]
		public void Books_SelectTheEntryADialogSavedElseTheRowLastChosenForTheCategory()
		{
			OpenFromMainWindow("toolFeeBook");
			FormBookFeeAll book = WorkspaceLauncher.FeeBookForm;
			DataGridView classes = Get<DataGridView>(book, "dgvFunda"), entries = Get<DataGridView>(book, "dgvDetail");
			Assert.Equal(1, entries.SelectedRows[0].Index);

			entries.CurrentCell = entries.Rows[0].Cells[S(14154)];
			FormChild.DoFundaSelectWithID(classes, "f2");
			FormChild.DoFundaSelectWithID(classes, "f1");
			Assert.Equal(0, entries.SelectedRows[0].Index);

			((FormChild)book).SetDetailSelection("f1", S(54114) + "e2");
			FormChild.DoFundaSelectWithID(classes, "f2");
			FormChild.DoFundaSelectWithID(classes, "f1");
			Assert.Equal(S(54114) + "e2", entries.SelectedRows[0].Cells[S(41220)].Value);
		}

		[Fact]
		public void FeeBook_DeletesAnEntryAfterBothConfirmationsAndUpdatesTheClassTotal()
		{
			OpenFromMainWindow("toolFeeBook");
			FormBookFeeAll book = WorkspaceLauncher.FeeBookForm;
			DataGridView entries = Get<DataGridView>(book, "dgvDetail");
			ToolStripItem delete = Get<ToolStripMenuItem>(book, "menuDeleteRunning");

			Assert.Equal(2, Answer(delete.PerformClick, DialogResult.OK, DialogResult.Cancel).Count);
			Assert.Equal(2, entries.Rows.Count);

			Answer(delete.PerformClick, DialogResult.OK, DialogResult.OK);
			Assert.Equal(1, entries.Rows.Count);
			Assert.Equal("12.50", hub.GetItemRow("f1")["amount"]);
			using (var command = connection.CreateCommand())
			{
				command.CommandText = "select count(*) from " + S(114876);
				Assert.Equal(2L, command.ExecuteScalar());
			}
		}

		[Fact]
		public void UnitBook_DeletesACashFlowAfterBothConfirmationsAndUpdatesTheUnitBalance()
		{
			OpenFromMainWindow("toolFlowBook");
			FormBookFlowAll book = WorkspaceLauncher.FlowBookForm;
			DataGridView units = Get<DataGridView>(book, "DetailGrid"), flows = Get<DataGridView>(book, "SummaryGrid");
			ToolStripItem delete = Get<ToolStripMenuItem>(book, "exportMenuItem");
			flows.CurrentCell = flows.Rows[1].Cells[S(14154)];

			Answer(delete.PerformClick, DialogResult.OK, DialogResult.OK);

			Assert.Equal(1, flows.Rows.Count);
			Assert.Equal(S(54066) + "c1", flows.Rows[0].Cells[S(41220)].Value);
			Assert.Equal("100.00", units.Rows[0].Cells[S(56840)].Value);
		}

		[Fact]
		public void UnitBook_DeletesTheSelectedBillBackToTheUnitsBillBeforeAndStopsAtTheUnitsHiddenUpdate()
		{
			Run(connection, "insert into ledger (" + S(41220) + ", " + S(14154) + ", " + S(41646) + ", " + S(41618) + ", " + S(22346) + ") values (@p0, '2024-01-03', '1', 'u2', 'False')", S(41538) + "b0");
			DatabaseMigrator.FlowLedger.RegisterName("u2");
			OpenFromMainWindow("toolFlowBook");
			FormBookFlowAll book = WorkspaceLauncher.FlowBookForm;
			DataGridView flows = Get<DataGridView>(book, "SummaryGrid");
			FormChild.DoFundaSelectWithName(Get<DataGridView>(book, "DetailGrid"), "Bolt Co");
			flows.CurrentCell = flows.Rows[1].Cells[S(14154)];
			ToolStripItem delete = Get<ToolStripMenuItem>(book, "editDetailMenuItem");

			SQLiteException e = null;
			Answer(() => e = Assert.Throws<SQLiteException>(() => delete.PerformClick()), DialogResult.OK);

			Assert.Contains("S108556", e.Message);
			Assert.Equal(S(41538) + "b0", Assert.Single(flows.Rows.Cast<DataGridViewRow>()).Cells[S(41220)].Value);
			Assert.Equal("2024-01-03", hub.GetSettingRow("u2")[S(41926)]);
		}

		[Fact]
		public void UnitBook_KindChoiceIsWrittenOnTheSelectedCreditAndTypesItsGoods()
		{
			string credit = S(54088) + "r1";
			Run(connection, "insert into ledger (" + S(41220) + ", " + S(14154) + ", " + S(41646) + ", " + S(41618) + ", " + S(14770) + ", " + S(22346) + ") values (@p0, '2024-01-10', '1', 'u1', '8', 'False')", credit);
			Run(connection, "insert into stock (" + S(41220) + ", " + S(14154) + ", " + S(41646) + ", " + S(15508) + ", " + S(41818) + ", " + S(16660) + ") values (@p0, '2024-01-10', '1', 'g2', '1', '3')", credit);
			Get<QueryStorage.QueryStore>(DatabaseMigrator.StockBook, "queryStore").MarkItemMissing("g2");
			DatabaseMigrator.FlowLedger.RegisterName("u1");
			OpenFromMainWindow("toolFlowBook");
			FormBookFlowAll book = WorkspaceLauncher.FlowBookForm;
			DataGridView flows = Get<DataGridView>(book, "SummaryGrid");
			flows.CurrentCell = flows.Rows[2].Cells[S(14154)];

			Get<ToolStripMenuItem>(book, "firstMenuItem").PerformClick();

			Assert.Equal(S(41894), flows.Rows[2].Cells[S(17846)].Value);
			using (var command = connection.CreateCommand())
			{
				command.CommandText = "select l." + S(17846) + ", s." + S(41794) + " from ledger l, stock s where l." + S(41220) + " = @id and s." + S(41220) + " = @id";
				command.Parameters.AddWithValue("@id", credit);
				using (var reader = command.ExecuteReader())
				{
					Assert.True(reader.Read());
					Assert.Equal(new[] { S(41894), S(176) }, new[] { reader.GetString(0), reader.GetString(1) });
				}
			}
		}

		[Fact]
		public void UnitBook_EditsTheSelectedUnitRefusingAnEmptyNameAndStopsAtTheUnitsHiddenUpdate()
		{
			OpenFromMainWindow("toolFlowBook");
			FormBookFlowAll book = WorkspaceLauncher.FlowBookForm;
			var shown = new List<string>();
			Exception e = null;
			using (var dialogs = new ModalAnswers(50))
			{
				dialogs.Add(
					form =>
					{
						foreach (string box in new[] { "textBoxN", "textBoxCode", "textBoxAbbr" })
							shown.Add(Get<TextBox>(form, box).Text);
						shown.Add(Get<ComboBox>(form, "comboBoxUnit").Text);
						Assert.False(Get<GroupBox>(form, "groupBoxBalance").Visible);
						Get<TextBox>(form, "textBoxN").Text = " ";
						Get<Button>(form, "btnOK").PerformClick();
					},
					refusal => refusal.Close(),
					form =>
					{
						Get<TextBox>(form, "textBoxN").Text = "Acme Ltd";
						e = Record.Exception(() => Get<Button>(form, "btnOK").PerformClick());
						form.Close();
					});
				Get<ToolStripMenuItem>(book, "detailSecondMenuItem").PerformClick();
				Assert.Equal(3, dialogs.Captions.Count);
			}

			Assert.Equal(new List<string> { "Acme", "A1", "AC", "Trade" }, shown);
			Assert.Contains("S108556", e.Message);
			Assert.Equal("Acme Ltd", hub.GetSettingRow("u1")[S(16532)]);
		}

		[Fact]
		public void UnitBook_ExportReminderReadsTheDayOfTheLastPeriodClose()
		{
			OpenFromMainWindow("toolFlowBook");
			MethodInfo tick = typeof(FormBookFlowAll).GetMethod("UpdataTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance);
			Action remind = () => tick.Invoke(WorkspaceLauncher.FlowBookForm, new object[] { null, null });

			Assert.Empty(Answer(remind));
			((Configuration.ConfigDictionaryProvider)DatabaseMigrator.BookFile).SetValue(S(41830), DateTime.Today.AddDays(-40).ToString("yyyy-MM-dd"));
			Assert.NotEmpty(Answer(remind));
		}

		[Fact]
		public void CategoryRename_RefusesANameThatIsTakenAndTheDraftCategory()
		{
			var fees = new FormCatRename(hub.GetNewsCategories(), "Food");
			fees.Show();
			Get<TextBox>(fees, "textBoxName").Text = "Travel";
			Assert.Single(Answer(Get<Button>(fees, "buttonOk").PerformClick));
			Assert.False(fees.Acted);
			Assert.Equal(new List<string> { "Food", "Travel" }, hub.GetNewsCategories().GetSortedCats());

			var cash = new FormCatRename(hub.GetBlogCategories(), "Main");
			cash.SetCashClassInUsing();
			cash.Show();
			Get<TextBox>(cash, "textBoxName").Text = Tags.TagStore.DefaultTag;
			Assert.Single(Answer(Get<Button>(cash, "buttonOk").PerformClick));
			Assert.False(cash.Acted);
			fees.Dispose();
			cash.Dispose();
		}

		[Fact]
		public void CategoryRename_ActsOnlyWhenTheStoreRenamedTheCategory()
		{
			// A category that its last entry has left meanwhile.
			var fees = new FormCatRename(hub.GetNewsCategories(), "Rent");
			Get<TextBox>(fees, "textBoxName").Text = "Office";

			typeof(FormCatRename).GetMethod("buttonOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fees, new object[] { null, null });

			Assert.False(fees.Acted);
			Assert.Equal(new List<string> { "Food", "Travel" }, hub.GetNewsCategories().GetSortedCats());
		}

		[Fact]
		public void CategoryRename_RenamesTheCategoryAndStopsAtTheHiddenUpdateOfItsEntries()
		{
			var fees = new FormCatRename(hub.GetNewsCategories(), "Food");
			Get<TextBox>(fees, "textBoxName").Text = "Meals";

			var e = Assert.Throws<TargetInvocationException>(() => typeof(FormCatRename).GetMethod("buttonOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fees, new object[] { null, null }));

			Assert.Contains("S108556", e.InnerException.Message);
			Assert.Equal(new List<string> { "Meals", "Travel" }, hub.GetNewsCategories().GetSortedCats());
			Assert.Equal("Meals", hub.GetItemRow("f2")[S(49648)]);
		}

		[Fact]
		public void BookSettings_AreCheckedSavedAndShownByTheBooks()
		{
			DatabaseMigrator.BookFile.GetSettings()[S(42636)] = "False";
			OpenFromMainWindow("toolFeeBook");
			var settings = new FormBookParams();
			settings.Show();
			Get<CheckBox>(settings, "checkBoxFeeCategory").Checked = true;
			Get<TextBox>(settings, "textBoxName").Text = " ";
			Button ok = Get<Button>(settings, "buttonOk");

			Assert.Single(Answer(ok.PerformClick));
			Assert.Equal("False", DatabaseMigrator.BookFile.GetSettings()[S(42636)]);

			Get<TextBox>(settings, "textBoxName").Text = "Shop";
			ok.PerformClick();
			Assert.Equal("True", DatabaseMigrator.BookFile.GetSettings()[S(42636)]);
			Assert.Equal(new[] { "Food", "Travel" }, Get<ToolStripMenuItem>(WorkspaceLauncher.FeeBookForm, "menuChangeCat").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
			Assert.False(settings.Visible);
		}
	
		[Fact]
		public void UnitBook_OpensABillUnlessTheNewestFlowIsOneAndTheUnitsStatement()
		{
			OpenFromMainWindow("toolFlowBook");
			FormBookFlowAll book = WorkspaceLauncher.FlowBookForm;
			ToolStripItem bill = Get<ToolStripMenuItem>(book, "openBillMenuItem"), statement = Get<ToolStripMenuItem>(book, "queryMenuItem");

			Assert.Equal(new[] { "FormFlowBill" }, Answer(bill.PerformClick));
			Assert.Equal(new[] { "FormFlowStatement" }, Answer(statement.PerformClick));
			// With no unit selected there is no statement to open.
			Get<DataGridView>(book, "DetailGrid").ClearSelection();
			Assert.Empty(Answer(statement.PerformClick));

			FormChild.DoFundaSelectWithName(Get<DataGridView>(book, "DetailGrid"), "Bolt Co");
			List<string> refused = Answer(bill.PerformClick);
			Assert.Single(refused);
			Assert.NotEqual("FormFlowBill", refused[0]);
		}
	
		[Fact]
		public void UnitBook_ViewBillBuildsTheReportOfTheFlowsKindInTheUnitsFolder()
		{
			OpenFromMainWindow("toolFlowBook");
			FormBookFlowAll book = WorkspaceLauncher.FlowBookForm;
			DataGridView flows = Get<DataGridView>(book, "SummaryGrid");
			ToolStripItem view = Get<ToolStripMenuItem>(book, "viewBillMenuItem");
			flows.CurrentCell = flows.Rows[1].Cells[S(14154)];

			// The bill is opened last, which needs a viewer that this machine lacks.
			Assert.Throws<System.ComponentModel.Win32Exception>(() => view.PerformClick());
			FormChild.DoFundaSelectWithName(Get<DataGridView>(book, "DetailGrid"), "Bolt Co");
			Assert.Throws<System.ComponentModel.Win32Exception>(() => view.PerformClick());

			// A cash flow's bill is its receipt (the detail report), a bill's the account listing.
			string receipt = root + S(23814) + "Acme" + S(23830) + "2024-01-09" + S(8944) + S(14110) + S(8944) + S(54066) + "c2" + S(14162);
			Assert.Equal("S37594", File.ReadAllText(receipt).Trim());
			string listing = root + S(23814) + "Bolt Co" + S(23830) + "2024-01-09" + S(20624) + S(41538) + "b1" + S(14162);
			Assert.Equal("S24880", File.ReadAllText(listing).Trim());
		}
	}
}
