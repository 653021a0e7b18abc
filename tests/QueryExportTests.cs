using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DatabaseUpdater;
using IxneRen;
using MdiWorkspace;
using DataGridViewAutoFilter;
using DataHelper.DataGridViewSummary;
using My.Examples.UserControls;
using StartupMaintenance;
using Xunit;

// The windows and the book live in static fields, so the tests run one at a time.

using static Tests.TestSupport;

namespace Tests
{
	// The queries from the main window and the exports from the grids of the book windows. The book
	// stops loading at its first hidden query, as a real one does; the tests then load the stores
	// that the queries read straight from tables named as the string table names them ("S" + id),
	// and a timer answers each dialog and message box in turn, as the user would.
	public class QueryExportTests : IDisposable
	{
		readonly string root = Path.Combine(Path.GetTempPath(), "query-test-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		readonly ModalAnswers dialogs = new ModalAnswers(100);
		readonly DataSet dataSet = new DataSet();
		FormContainer container;
		string suggested;
		SQLiteConnection connection;

		public QueryExportTests()
		{
			Directory.CreateDirectory(root + S(61046));
			AppMaintenance.StartupPath = root;
			DatabaseMigrator.DateFormat = "yyyy-MM-dd";
			DatabaseMigrator.AmountFormat = "0.00";
			using (SQLiteConnection book = new SQLiteConnection("Data Source=" + root + S(61046) + "/" + S(108342)))
			{
				book.Open();
				// The flow book reminds of the monthly export unless the book was exported today.
				Run(book, "create table settings (key text primary key, value text)");
				Run(book, "insert into settings values (@p0, 'True'), (@p1, 'Shop'), (@p2, 'False'), (@p3, 'False'), (@p4, 'False'), (@p5, 'False'), (@p6, 'My shop'), (@p7, @p8)",
					S(61086), S(49362), S(42454), S(42636), S(49446), S(49426), S(66102), S(41830), DateTime.Today.ToString("yyyy-MM-dd"));
				Run(book, "create table tags (" + S(12384) + ", " + S(16532) + ", " + S(49648) + ", " + S(49612) + ", code, screenName, name)");
				Run(book, "insert into tags values ('acc', 'Cash', 'Main', '', 'acc', 'Cash', 'Main'), ('bank', 'Bank', 'Main', '', 'bank', 'Bank', 'Main')");
				Run(book, "create table feeclasses (" + S(12384) + ", user_name, user_id)");
				Run(book, "insert into feeclasses values ('f1', 'Travel', 'f1'), ('f2', 'Food', 'f2')");
				Run(book, "create table chaxun (操作日期, 料号, 库存b)");
				Run(book, "insert into chaxun values ('2024-01-05', 'g1', '12'), ('2023-12-31', 'g1', '9'), ('2024-01-07', 'g2', '4')");
				Run(book, "create table units (" + S(12384) + ", " + S(16532) + ", " + S(49648) + ")");
				Run(book, "insert into units values ('u1', 'Acme', 'Trade'), ('u2', 'Bolt Co', 'Trade')");
				Run(book, "create table accumulated_base (code, amount, is_monthly)");
				Run(book, "insert into accumulated_base values ('g1', '3', 'True'), ('g2', '1', 'True')");
			}
		}

		public void Dispose()
		{
			dialogs.Dispose();
			container?.Dispose();
			ProgramState.Reset();
			Directory.Delete(root, true);
		}

		static readonly Action<Form> Ok = f => f.DialogResult = DialogResult.OK;

		static void Click(Form form, string button)
		{
			Get<Button>(form, button).PerformClick();
		}

		// Clicks the button and notes what it throws, then closes the dialog that it left open.
		static Action<Form> ClickCatching(string button, List<Exception> thrown)
		{
			return f =>
			{
				try { Click(f, button); }
				catch (Exception e) { thrown.Add(e); f.Close(); }
			};
		}

		// The start as Main runs it, up to the book's first hidden query, then the child windows.
		void Start()
		{
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.db"), root + "settings.db");
			container = new FormContainer();
			WorkspaceLauncher.MdiParentForm = container;
			Assert.Throws<SQLiteException>(() => container.Show());
			connection = DatabaseMigrator.BookFile.GetConnection();
			Tags.TagStore tags = new Tags.TagStore();
			tags.LoadFromDatabase(connection, dataSet);
			Set(DatabaseMigrator.Stores, "tagStore", tags);
			DataTableCache.SqliteTableEditor items = new DataTableCache.SqliteTableEditor();
			items.LoadEntries(connection, dataSet);
			Set(DatabaseMigrator.Stores, "itemStore", items);
			WorkspaceLauncher.OpenAllForms();
		}

		void Menu(string item)
		{
			ToolStrip strip = (ToolStrip)container.Controls.Find("menuStrip", true)[0];
			((ToolStripMenuItem)((ToolStripMenuItem)strip.Items["menuQuery"]).DropDownItems[item]).PerformClick();
		}

		[Fact]
		public void QueryCash_FromTheMenuTicksOneAccountAndStopsAtItsHiddenQuery()
		{
			Start();
			DatabaseMigrator.CashBook = new Accounting.BalanceCalculator();
			Set(DatabaseMigrator.CashBook, "report", new Reporting2.ReportBuilder(connection));
			List<Exception> thrown = new List<Exception>();
			FormQueryInputCash input = null;
			TriStateTreeView tree = null;
			dialogs.Add(f =>
			{
				input = (FormQueryInputCash)f;
				tree = Get<TriStateTreeView>(f, "triStateTreeViewUnit");
				tree.Nodes[0].Nodes[1].Checked = false;
				ClickCatching("buttonSelect", thrown)(f);
			});

			Menu("menuQueryCash");

			SQLiteException e = Assert.IsType<SQLiteException>(Assert.Single(thrown));
			Assert.Contains("S111526", e.Message);
			Assert.True(tree.Nodes[0].Checked);
			Assert.Equal(CheckState.Indeterminate, tree.GetCheckState(tree.Nodes[0]));
			Assert.Equal(new Dictionary<string, string> { { "acc", "Cash" } }, input.GetSelectedItems());
			Assert.False(input.Acted);
			Assert.False(((Form)WorkspaceLauncher.CashResultForm).Visible);
		}

		[Fact]
		public void QueryFee_FromTheMenuStopsAtItsHiddenQuery()
		{
			Start();
			DatabaseMigrator.FeeBook = new DataAccess.DataImporter();
			Set(DatabaseMigrator.FeeBook, "report", new SqliteReports.ReportBuilder(connection));
			List<Exception> thrown = new List<Exception>();
			FormQueryInputFee input = null;
			dialogs.Add(f => { input = (FormQueryInputFee)f; ClickCatching("buttonSelect", thrown)(f); });

			Menu("menuQueryFee");

			Assert.Contains("S104066", Assert.IsType<SQLiteException>(Assert.Single(thrown)).Message);
			Assert.Equal(new Dictionary<string, string> { { "f1", "Travel" }, { "f2", "Food" } }, input.GetSelectedItems());
		}

		// The cash query's result window on the period table and the entry list that its hidden
		// query would give: accounts acc and bank in January, then the total over the range.
		FormQueryResultCash CashResult()
		{
			Start();
			DatabaseMigrator.CashBook = new Accounting.BalanceCalculator();
			Reporting2.ReportBuilder report = new Reporting2.ReportBuilder(connection);
			Set(DatabaseMigrator.CashBook, "report", report);
			DataTable periods = new DataTable(), list = new DataTable();
			foreach (string column in new[] { S(49648), S(41204), S(16532), "2024-01 in", "2024-01 out", "2024-01 net", "in", "out", "net" })
				periods.Columns.Add(column);
			periods.Rows.Add("Main", "acc", "Cash", "100", "30", "0", "100", "30", "0");
			periods.Rows.Add("Main", "bank", "Bank", "5", "0", "0", "5", "0", "0");
			Set(report, "MonthTable", periods);
			foreach (int id in new[] { 49648, 14154, 16532, 41318, 41246, 41238, 41270, 20656, 41370 })
				list.Columns.Add(S(id));
			list.Rows.Add("Main", "2024-01-02", "Cash", "", "", "100", "", "", "acc");
			list.Rows.Add("Main", "2024-01-05", "Cash", "", "", "", "30", "", "acc");
			list.Rows.Add("Main", "2024-01-09", "Bank", "", "", "5", "", "", "bank");
			Set(report, "BindingSource", new BindingSource(list, null));
			FormQueryResultCash result = (FormQueryResultCash)WorkspaceLauncher.CashResultForm;
			result.SetOptionRange(new DateTime(2024, 1, 1), new DateTime(2024, 1, 31), new Dictionary<string, string> { { "acc", "Cash" }, { "bank", "Bank" } });
			result.Show();
			return result;
		}

		[Fact]
		public void QueryCashWindow_FiltersItsListByTheAccountOfAPeriodCellUpToTheFiltersHiddenBrackets()
		{
			FormQueryResultCash result = CashResult();
			Get<RadioButton>(result, "radioButtonMonthly").Checked = true;
			RowMergeView periods = Get<RowMergeView>(result, "rowMergeViewStat");

			// The filter, the bank's entries (S41370 = 'bank'), is bracketed by hidden text.
			Exception e = Record.Exception(() => periods.CurrentCell = periods.Rows[1].Cells[6]);

			Assert.IsType<SyntaxErrorException>(e);
			Assert.Contains("'" + S(22332) + "'", e.Message);
		}

		[Fact]
		public void QueryCashWindow_ShowsItsTotalsRowUnderTheListAcrossItsWidth()
		{
			DataGridViewSummary list = Get<DataGridViewSummary>(CashResult(), "dataGridViewSummaryDetail");
			Panel totals = list.Controls.OfType<Panel>().Single();

			Assert.Equal(new System.Drawing.Rectangle(0, list.ClientSize.Height - totals.Height, list.ClientSize.Width, totals.Height), totals.Bounds);
		}

		// The goods index that the book's hidden goods query would build: Bolt, page 3, place A2 is g1.
		void LoadGoodsIndex()
		{
			App.TableCache.TableCache2 goods = new App.TableCache.TableCache2();
			// Nut has no models yet, so its node has no children.
			Set(goods, "childrenByParent", new Dictionary<string, List<string>> { { "Bolt", new List<string> { "3" } }, { "Nut", new List<string>() } });
			Set(goods, "keysByParentChild", new Dictionary<KeyValuePair<string, string>, Dictionary<string, string>>
				{ { new KeyValuePair<string, string>("Bolt", "3"), new Dictionary<string, string> { { "A2", "g1" } } } });
			Set(DatabaseMigrator.Stores, "pageStore", goods);
			DatabaseMigrator.StockBook = new Calculation.AppDataService();
			Set(DatabaseMigrator.StockBook, "reportBuilder", new TimeSeriesReporting.ReportBuilder(connection));
		}

		[Fact]
		public void QueryStock_FromTheMenuLoadsTheGoodsInTheRangeAndShowsThemUpToTheHiddenColumns()
		{
			Start();
			LoadGoodsIndex();
			List<Exception> thrown = new List<Exception>();
			dialogs.Add(f =>
			{
				Get<DateTimePicker>(f, "dateTimePickerStart").Value = new DateTime(2024, 1, 1);
				Get<DateTimePicker>(f, "dateTimePickerEnd").Value = new DateTime(2024, 1, 31);
				ClickCatching("buttonSelect", thrown)(f);
			});

			// The result window's detail columns are hidden names that the goods query does not give,
			// so the window fails as it loads and is closed.
			Assert.Throws<ObjectDisposedException>(() => Menu("menuQueryStock"));

			Assert.Empty(thrown);
			FormQueryResultStock result = (FormQueryResultStock)WorkspaceLauncher.StockResultForm;
			Assert.True(result.IsDisposed);
			Assert.StartsWith("查询条件：2024年1月1日 至 2024年1月31日", Get<Label>(result, "labelQuery").Text);
			Assert.EndsWith("Bolt.3.A2" + S(41124), Get<Label>(result, "labelQuery").Text);
			BindingSource rows = DatabaseMigrator.StockBook.GetBindingSource("");
			Assert.Single(rows);
			Assert.Equal("12", ((DataRowView)rows[0])["库存前"]);
		}

		[Fact]
		public void QueryInput_RefusesAReversedRangeAndAnEmptySelection()
		{
			Start();
			FormQueryInputCash input = null;
			bool keptOpen = false;
			dialogs.Add(f =>
			{
				input = (FormQueryInputCash)f;
				Get<DateTimePicker>(f, "dateTimePickerStart").Value = DateTime.Today.AddDays(1);
				Click(f, "buttonSelect");
			}, Ok, f =>
			{
				Get<DateTimePicker>(f, "dateTimePickerStart").Value = DateTime.Today;
				Get<TriStateTreeView>(f, "triStateTreeViewUnit").Nodes[0].Checked = false;
				Click(f, "buttonSelect");
				keptOpen = f.Visible;
				Click(f, "buttonConfirm");
			}, Ok);

			Menu("menuQueryCash");

			Assert.Equal(new[] { input.Text, "STR_WARNING", input.Text, "STR_WARNING" }, dialogs.Captions);
			Assert.True(keptOpen);
			Assert.False(input.Acted);
			Assert.Empty(input.GetSelectedItems());
			Assert.False(((Form)WorkspaceLauncher.CashResultForm).Visible);
		}

		[Fact]
		public void QueryFlow_FromTheToolStripStopsAtItsHiddenQuery()
		{
			Start();
			DatabaseMigrator.FlowLedger = new CreditLedger.LedgerService();
			Set(DatabaseMigrator.FlowLedger, "reportLoader", new Reporting.ReportLoader(connection));
			Records.RecordStore units = new Records.RecordStore();
			units.LoadTable(connection, dataSet, "units", "select * from units");
			Set(DatabaseMigrator.Stores, "settingsStore", units);
			List<Exception> thrown = new List<Exception>();
			dialogs.Add(ClickCatching("queryButton", thrown));

			((ToolStrip)container.Controls.Find("toolStrip", true)[0]).Items["toolFlowQuery"].PerformClick();

			Assert.Contains("S116062", Assert.IsType<SQLiteException>(Assert.Single(thrown)).Message);
			Assert.False(((Form)WorkspaceLauncher.FlowQueryForm).Visible);
		}

		static IEnumerable<Control> All(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				yield return child;
				foreach (Control grandChild in All(child))
					yield return grandChild;
			}
		}

		// Saves under the path in the save dialog and notes the name that the export suggested.
		Action<Form> SaveAs(string path)
		{
			return f =>
			{
				ComboBox name = All(f).OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox));
				suggested = name.Text;
				name.Text = path;
				All(f).OfType<Button>().First(b => b.Text == "Save").PerformClick();
			};
		}

		static DataGridView Grid(string columns, params string[] rows)
		{
			DataTable table = new DataTable();
			foreach (string column in columns.Split(','))
				table.Columns.Add(column);
			foreach (string row in rows)
				table.Rows.Add(row.Split(','));
			return new DataGridView { AllowUserToAddRows = false, BindingContext = new BindingContext(), DataSource = table };
		}

		[Fact]
		public void QueryFlowWindow_FiltersItsListAndTotalsWhatItShows()
		{
			Start();
			DatabaseMigrator.FlowLedger = new CreditLedger.LedgerService();
			Reporting.ReportLoader report = new Reporting.ReportLoader(connection);
			Set(DatabaseMigrator.FlowLedger, "reportLoader", report);
			DataTable list = new DataTable();
			foreach (int id in new[] { 49648, 14154, 98402, 41682, 20656, 14770, 14098, 56840, 87946 })
				list.Columns.Add(S(id), Array.IndexOf(new[] { 14770, 14098, 56840, 87946 }, id) >= 0 ? typeof(decimal) : typeof(string));
			list.Rows.Add("Trade", "2024-01-05", "Acme", "Sale", "", 100m, 40m, 60m, 0m);
			list.Rows.Add("Trade", "2024-01-09", "Bolt Co", "Sale", "", 30m, 30m, 0m, 0m);
			list.Rows.Add("Trade", "2024-02-01", "Acme", "Sale", "", 20m, 5m, 15m, 0m);
			Set(report, "bindingSource", new BindingSource(list, null));
			FormQueryFlow flow = (FormQueryFlow)WorkspaceLauncher.FlowQueryForm;
			flow.SetOptionRange(new DateTime(2024, 1, 1), new DateTime(2024, 2, 29), new Dictionary<string, string> { { "u1", "Acme" }, { "u2", "Bolt Co" } }, false);

			flow.Show();

			DataGridViewSummary summary = Get<DataGridViewSummary>(flow, "summaryGridView");
			// The total of a column over the rows that the window shows.
			Func<int, decimal> shown = id => summary.Rows.Cast<DataGridViewRow>().Where(row => row.Visible).Sum(row => (decimal)row.Cells[S(id)].Value);
			Assert.Equal(150m, shown(14770));
			Assert.False(summary.Columns[S(87946)].Visible);
			((DataGridViewAutoFilterColumnHeaderCell)summary.Columns[S(98402)].HeaderCell).ApplyFilter("Acme");
			Assert.Equal(2, summary.Rows.Count);
			Assert.Equal(120m, shown(14770));
			Assert.Equal(75m, shown(56840));
			// The export's file types are hidden text, which the save dialog refuses.
			Assert.Throws<ArgumentException>(() => Get<ToolStripMenuItem>(flow, "exportSummaryMenuItem").PerformClick());
		}

		// The program's settings, which give the shop's name to the exports' titles.
		void OpenSettings()
		{
			string path = root + "settings.db";
			using (SQLiteConnection settings = new SQLiteConnection("Data Source=" + path))
			{
				settings.Open();
				Run(settings, "create table settings (key text primary key, value text)");
				Run(settings, "insert into settings values (@p0, 'My shop')", S(66102));
			}
			AppMaintenance.Worker = new DatabaseAccess.SettingsStore(path);
			AppMaintenance.Worker.Open();
		}

		// Runs the export dialog with the answers; the export ends by opening the written file,
		// which needs a viewer that this machine lacks.
		List<Exception> Export(Form export, params Action<Form>[] steps)
		{
			List<Exception> thrown = new List<Exception>();
			dialogs.Add(steps.Select(step => step ?? ClickCatching("buttonOK", thrown)).ToArray());
			export.ShowDialog();
			return thrown;
		}

		static Action<Form> Range(DateTime start, DateTime end)
		{
			return f =>
			{
				Get<DateTimePicker>(f, "dateTimePickerStart").Value = start;
				Get<DateTimePicker>(f, "dateTimePickerEnd").Value = end;
			};
		}

		[Fact]
		public void ExportCash_WritesTheCashBooksEntriesOfTheRangeAsTabSeparatedText()
		{
			DataGridView grid = Grid("TheDate,Concerned,OpName,Comment,AmountIn,AmountOut,Fee",
				"2024-01-05,Ann,T1,M1,0.9,8,10", "2024-02-10,Bob,T2,M2,1,9,12", "2024-03-01,Cid,T3,M3,1,9,5");
			string file = root + "cash.csv";

			List<Exception> thrown = Export(new FormExportCash(grid, "Main"), Range(new DateTime(2024, 1, 1), new DateTime(2024, 2, 29)), null, SaveAs(file));

			Assert.IsType<Win32Exception>(Assert.Single(thrown));
			Assert.Equal("(流水表)Main_20240101_20240229.csv", suggested);
			Assert.Equal(new[] { "Main　　　　20240101-20240229", "TheDate\tConcerned\tOpName\tComment\tAmountIn\tAmountOut\tFee",
				"2024-01-05\tAnn\tT1\tM1\t0.9\t8\t10", "2024-02-10\tBob\tT2\tM2\t1\t9\t12", "" }, File.ReadAllLines(file));
		}

		[Fact]
		public void ExportFee_RefusesAReversedRangeThenWritesTheRangeAsCommaSeparatedText()
		{
			DataGridView grid = Grid("出水日期," + S(20656) + "," + S(16660) + "," + S(41370) + "," + S(41330),
				"2024-01-05,Taxi,12.50,c1,", "2024-03-01,Lunch,8.00,,");
			string file = root + "fee.csv";
			Action<Form> reversed = f => { Range(new DateTime(2024, 2, 1), new DateTime(2024, 1, 1))(f); Click(f, "buttonOK"); };

			List<Exception> thrown = Export(new FormExportFee(grid, "Travel"), reversed, Ok, Range(new DateTime(2024, 1, 1), new DateTime(2024, 1, 31)), null, SaveAs(file));

			Assert.IsType<Win32Exception>(Assert.Single(thrown));
			Assert.Equal(S(52160), dialogs.Captions[1]);
			Assert.Equal(new[] { "Travel" + S(66892) + S(75536) + "2024/01/01到: 2024/01/31" + S(34) + "出水日期," + S(20656) + "," + S(16660) + "," + S(41370) + "," + S(41330),
				"2024-01-05,Taxi,12.50,c1,", "" }, File.ReadAllLines(file));
		}

		[Fact]
		public void ExportStock_RefusesARangeWithoutEntriesAndStopsAtItsHiddenFileTypes()
		{
			DataGridView grid = Grid(S(14154) + "," + S(16660), "2024-01-05,3");
			List<Exception> thrown = new List<Exception>();
			Action<Form> empty = f => { Range(new DateTime(2024, 2, 1), new DateTime(2024, 2, 2))(f); Click(f, "buttonOK"); };

			Export(new FormExportStock(grid, "Bolt"), empty, Ok, Range(new DateTime(2024, 1, 1), new DateTime(2024, 1, 31)), ClickCatching("buttonOK", thrown), f => f.Close());

			Assert.Equal(S(52160), dialogs.Captions[1]);
			Assert.IsType<ArgumentException>(Assert.Single(thrown));
		}

		[Fact]
		public void ExportFundaGoods_WritesTheTickedColumnsAndRefusesNone()
		{
			DataGridView grid = Grid(S(16532) + "," + S(49612) + ",code", "Bolt,12,g1", "Nut,3,g2");
			grid.Columns["code"].Visible = false;
			string file = root + "goods.htm";
			Action<Form> none = f =>
			{
				CheckBox all = Get<CheckBox>(f, "checkBoxSelectAll");
				all.Checked = true;
				all.Checked = false;
				Click(f, "buttonOK");
			};
			Action<Form> one = f =>
			{
				Get<FlowLayoutPanel>(f, "flowLayoutPanel1").Controls.Cast<CheckBox>().First(c => c.Text == S(49612)).Checked = true;
				Get<RadioButton>(f, "radioButtonHTM").Checked = true;
			};

			List<Exception> thrown = Export(new FormExportFundaGoods(grid), none, Ok, one, null, SaveAs(file));

			Assert.Equal(S(41568), dialogs.Captions[1]);
			Assert.IsType<Win32Exception>(Assert.Single(thrown));
			Assert.Equal("导出资源.htm", suggested);
			string page = File.ReadAllText(file);
			Assert.Contains("<table border='1' class='excelTable'><tr><td>" + S(49612) + "</td></tr><tr><td>12</td></tr><tr bgcolor='#B8CCEC'><td>3</td></tr></table>", page);
			Assert.EndsWith("</body></html>\r\n", page);
		}

		void OpenBook()
		{
			DatabaseMigrator.BookFile = new Categories.CategoryItem(root + S(61046) + "/" + S(108342));
			DatabaseMigrator.BookFile.Open();
		}

		static readonly Action<Form> Html = f => Get<RadioButton>(f, "radioButtonHTM").Checked = true;

		[Fact]
		public void ExportCash_AsAPageTitlesItWithTheShopAndKeepsAPictureOfTheScreen()
		{
			OpenSettings();
			DataGridView grid = Grid("TheDate,Concerned,OpName,Comment,AmountIn,AmountOut,Fee", "2024-01-05,Ann,T1,M1,0.9,8,10");
			grid.Columns["Fee"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			string file = root + "cash.xls";

			Export(new FormExportCash(grid, "Main"), f => { Html(f); Range(new DateTime(2024, 1, 1), new DateTime(2024, 1, 31))(f); }, null, SaveAs(file));

			string page = File.ReadAllText(file);
			Assert.Contains("<p>My shop　　Main　　20240101-20240131</p>" + S(23978), page);
			Assert.Contains("<tr class=\"even\">\n<td>2024-01-05</td>", page);
			Assert.Contains("<td align=right>10</td>\n</tr>\n</table>", page);
			Assert.True(File.Exists(root + S(23836)));
		}

		[Fact]
		public void ExportFundaCash_WritesTheAccountsThenTheirTotalRow()
		{
			OpenBook();
			DataGridView accounts = Grid(S(16532) + "," + S(49612), "Cash,70", "Bank,30");
			DataGridView totals = Grid(S(16532) + "," + S(49612), "Main,100", "Total,100");
			string file = root + "accounts.csv";

			Export(new FormExportFundaCash(accounts, totals), null, SaveAs(file));

			// The row drops its last separator, one character in the real string table and the last
			// character of the stand-in's text.
			Assert.Equal(S(81766) + "\r\n" + S(16532) + "," + S(49612) + "\r\nCash,70\r\nBank,30\r\n" + S(66892) + "Total" + S(42) + "100" + S(42).TrimEnd('2') + S(66892),
				File.ReadAllText(file));
		}

		[Fact]
		public void ExportFundaFee_WritesTheClassesThenTheirTotalRowAsATable()
		{
			OpenBook();
			DataGridView classes = Grid(S(16532) + "," + S(50128), "Travel,30", "Food,8");
			DataGridView totals = Grid(S(16532) + "," + S(50128), "Total,38");
			string file = root + "fees.htm";

			Export(new FormExportFundaFee(classes, totals), Html, null, SaveAs(file));

			string page = File.ReadAllText(file);
			Assert.Contains("<tr><td>Travel</td><td>30</td></tr><tr bgcolor='#B8CCEC'><td>Food</td><td>8</td></tr></table>", page);
			Assert.Contains(S(74474) + S(74424) + "Total" + S(74440) + S(74424) + "38" + S(74440) + S(74456), page);
		}

		[Fact]
		public void ExportFundaUnit_WritesTheUnitsThenTheirTotalRow()
		{
			OpenBook();
			DataGridView units = Grid("ID,ReportGuid,Type,CreateTime", "u1,g1,Sale,2024-01-05", "u2,g2,Buy,2024-01-07");
			DataGridView totals = Grid("ID,ReportGuid,Type,CreateTime", "Total,,,");
			string file = root + "units.htm";

			Export(new FormExportFundaUnit(units, totals), Html, null, SaveAs(file));

			Assert.Contains("<table border='1' class='excelTable'><tr><td colspan='4'></td></tr><tr><td>Total</td><td></td><td></td><td></td></tr></body></html>", File.ReadAllText(file));
		}
	}
}
