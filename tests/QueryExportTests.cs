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
using My.Examples.UserControls;
using StartupMaintenance;
using Xunit;

// The windows and the book live in static fields, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	// The queries from the main window and the exports from the grids of the book windows. The book
	// stops loading at its first hidden query, as a real one does; the tests then load the stores
	// that the queries read straight from tables named as the string table names them ("S" + id),
	// and a timer answers each dialog and message box in turn, as the user would.
	public class QueryExportTests : IDisposable
	{
		readonly string root = Path.Combine(Path.GetTempPath(), "query-test-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		readonly List<string> captions = new List<string>();
		readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
		readonly Timer timer = new Timer { Interval = 100 };
		readonly DataSet dataSet = new DataSet();
		FormContainer container;
		SQLiteConnection connection;

		public QueryExportTests()
		{
			Directory.CreateDirectory(root + S(61046));
			AppMaintenance.StartupPath = root;
			DatabaseMigrator.TitleText = "yyyy-MM-dd";
			DatabaseMigrator.FileNameText = "0.00";
			using (SQLiteConnection book = new SQLiteConnection("Data Source=" + root + S(61046) + "/" + S(108342)))
			{
				book.Open();
				Run(book, "create table settings (key text primary key, value text)");
				Run(book, "insert into settings values ('" + S(61086) + "', 'True'), ('" + S(49362) + "', 'Shop'), ('" + S(42454) + "', 'False'), ('"
					+ S(42636) + "', 'False'), ('" + S(49446) + "', 'False'), ('" + S(49426) + "', 'False'), ('" + S(66102) + "', 'My shop')");
				Run(book, "create table tags (" + S(12384) + ", " + S(16532) + ", " + S(49648) + ", " + S(49612) + ", code, screenName, name)");
				Run(book, "insert into tags values ('acc', 'Cash', 'Main', '', 'acc', 'Cash', 'Main'), ('bank', 'Bank', 'Main', '', 'bank', 'Bank', 'Main')");
				Run(book, "create table feeclasses (" + S(12384) + ", user_name, user_id)");
				Run(book, "insert into feeclasses values ('f1', 'f1', 'Travel'), ('f2', 'f2', 'Food')");
				Run(book, "create table chaxun (操作日期, 料号, 库存b)");
				Run(book, "insert into chaxun values ('2024-01-05', 'g1', '12'), ('2023-12-31', 'g1', '9'), ('2024-01-07', 'g2', '4')");
				Run(book, "create table units (" + S(12384) + ", " + S(16532) + ", " + S(49648) + ")");
				Run(book, "insert into units values ('u1', 'Acme', 'Trade'), ('u2', 'Bolt Co', 'Trade')");
				Run(book, "create table accumulated_base (code, amount, is_monthly)");
				Run(book, "insert into accumulated_base values ('g1', '3', 'True'), ('g2', '1', 'True')");
			}
			timer.Tick += Answer;
		}

		public void Dispose()
		{
			// Lets a window that failed as it loaded finish closing.
			Application.DoEvents();
			timer.Dispose();
			WorkspaceLauncher.CloseAllForms();
			if (container != null)
				container.Dispose();
			WorkspaceLauncher.MdiParentForm = null;
			if (DatabaseMigrator.PackageSource != null)
				DatabaseMigrator.PackageSource.Close();
			DatabaseMigrator.PackageSource = null;
			DatabaseMigrator.DataLoader = null;
			DatabaseMigrator.DataValidator = null;
			DatabaseMigrator.DataImporter = null;
			DatabaseMigrator.DataReporter = null;
			DatabaseMigrator.DataCleaner = null;
			SQLiteConnection.ClearAllPools();
			Directory.Delete(root, true);
		}

		static string S(int id)
		{
			return Resources.StringTable.Get(id);
		}

		static void Run(SQLiteConnection connection, string sql)
		{
			using (SQLiteCommand command = connection.CreateCommand())
			{
				command.CommandText = sql;
				command.ExecuteNonQuery();
			}
		}

		static void Set(object target, string field, object value)
		{
			Type type = target.GetType();
			while (type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance) == null)
				type = type.BaseType;
			type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
		}

		static T Get<T>(object target, string field)
		{
			Type type = target.GetType();
			while (type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance) == null)
				type = type.BaseType;
			return (T)type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
		}

		// Answers the top modal window with the next answer.
		void Answer(object sender, EventArgs e)
		{
			Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
			if (top == null || answers.Count == 0)
				return;
			captions.Add(top.Text);
			// Runs after the tick, so that a dialog that the answer opens gets its own answers.
			top.BeginInvoke(answers.Dequeue(), top);
		}

		void Answers(params Action<Form>[] steps)
		{
			foreach (Action<Form> step in steps)
				answers.Enqueue(step);
			timer.Start();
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
			container = new FormContainer();
			WorkspaceLauncher.MdiParentForm = container;
			Assert.Throws<SQLiteException>(() => container.Show());
			connection = DatabaseMigrator.PackageSource.GetConnection();
			FavPiT9fuSxIEWy8EQh.TagStore tags = new FavPiT9fuSxIEWy8EQh.TagStore();
			tags.LoadFromDatabase(connection, dataSet);
			Set(DatabaseMigrator.DataLoader, "tagStore", tags);
			DataTableCache.SqliteTableEditor items = new DataTableCache.SqliteTableEditor();
			items.LoadEntries(connection, dataSet);
			Set(DatabaseMigrator.DataLoader, "itemStore", items);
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
			DatabaseMigrator.DataValidator = new fa5Qk6evcSpY168Dn7.BalanceCalculator();
			Set(DatabaseMigrator.DataValidator, "report", new Reporting2.ReportBuilder(connection));
			List<Exception> thrown = new List<Exception>();
			FormQueryInputCash input = null;
			TriStateTreeView tree = null;
			Answers(f =>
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
			DatabaseMigrator.DataImporter = new DataAccess.DataImporter();
			Set(DatabaseMigrator.DataImporter, "report", new SqliteReports.ReportBuilder(connection));
			List<Exception> thrown = new List<Exception>();
			FormQueryInputFee input = null;
			Answers(f => { input = (FormQueryInputFee)f; ClickCatching("buttonSelect", thrown)(f); });

			Menu("menuQueryFee");

			Assert.Contains("S104066", Assert.IsType<SQLiteException>(Assert.Single(thrown)).Message);
			Assert.Equal(new Dictionary<string, string> { { "f1", "Travel" }, { "f2", "Food" } }, input.GetSelectedItems());
		}

		// The goods index that the book's hidden goods query would build: Bolt, page 3, place A2 is g1.
		void LoadGoodsIndex()
		{
			App.TableCache.TableCache2 goods = new App.TableCache.TableCache2();
			Set(goods, "childrenByParent", new Dictionary<string, List<string>> { { "Bolt", new List<string> { "3" } } });
			Set(goods, "keysByParentChild", new Dictionary<KeyValuePair<string, string>, Dictionary<string, string>>
				{ { new KeyValuePair<string, string>("Bolt", "3"), new Dictionary<string, string> { { "A2", "g1" } } } });
			Set(DatabaseMigrator.DataLoader, "pageStore", goods);
			DatabaseMigrator.DataReporter = new Calculation.AppDataService();
			Set(DatabaseMigrator.DataReporter, "reportBuilder", new TimeSeriesReporting.ReportBuilder(connection));
		}

		[Fact]
		public void QueryStock_FromTheMenuLoadsTheGoodsInTheRangeAndShowsThemUpToTheHiddenColumns()
		{
			Start();
			LoadGoodsIndex();
			Answers(f =>
			{
				Get<DateTimePicker>(f, "dateTimePickerStart").Value = new DateTime(2024, 1, 1);
				Get<DateTimePicker>(f, "dateTimePickerEnd").Value = new DateTime(2024, 1, 31);
				Click(f, "buttonSelect");
			});

			// The result window's detail columns are hidden names that the goods query does not give,
			// so the window fails as it loads and is closed.
			Assert.Throws<ObjectDisposedException>(() => Menu("menuQueryStock"));

			FormQueryResultStock result = (FormQueryResultStock)WorkspaceLauncher.StockResultForm;
			Assert.True(result.IsDisposed);
			Assert.StartsWith("查询条件：2024年1月1日 至 2024年1月31日", Get<Label>(result, "labelQuery").Text);
			Assert.EndsWith("Bolt.3.A2" + S(41124), Get<Label>(result, "labelQuery").Text);
			BindingSource rows = DatabaseMigrator.DataReporter.GetBindingSource("");
			Assert.Single(rows);
			Assert.Equal("12", ((DataRowView)rows[0])["库存前"]);
		}

		[Fact]
		public void QueryInput_RefusesAReversedRangeAndAnEmptySelection()
		{
			Start();
			FormQueryInputCash input = null;
			Answers(f =>
			{
				input = (FormQueryInputCash)f;
				Get<DateTimePicker>(f, "dateTimePickerStart").Value = DateTime.Today.AddDays(1);
				Click(f, "buttonSelect");
			}, Ok, f =>
			{
				Get<DateTimePicker>(f, "dateTimePickerStart").Value = DateTime.Today;
				Get<TriStateTreeView>(f, "triStateTreeViewUnit").Nodes[0].Checked = false;
				Click(f, "buttonSelect");
			}, Ok);

			Menu("menuQueryCash");

			Assert.Equal(new[] { input.Text, "STR_WARNING", input.Text, "STR_WARNING" }, captions);
			Assert.False(input.Acted);
			Assert.Empty(input.GetSelectedItems());
			Assert.False(((Form)WorkspaceLauncher.CashResultForm).Visible);
		}

		[Fact]
		public void QueryFlow_FromTheToolStripStopsAtItsHiddenQuery()
		{
			Start();
			DatabaseMigrator.DataCleaner = new CreditLedger.LedgerService();
			Set(DatabaseMigrator.DataCleaner, "reportLoader", new Reporting.ReportLoader(connection));
			Records.RecordStore units = new Records.RecordStore();
			units.LoadTable(connection, dataSet, "units", "select * from units");
			Set(DatabaseMigrator.DataLoader, "settingsStore", units);
			List<Exception> thrown = new List<Exception>();
			Answers(ClickCatching("queryButton", thrown));

			((ToolStrip)container.Controls.Find("toolStrip", true)[0]).Items["toolFlowQuery"].PerformClick();

			Assert.Contains("S116062", Assert.IsType<SQLiteException>(Assert.Single(thrown)).Message);
			Assert.False(((Form)WorkspaceLauncher.FlowQueryForm).Visible);
		}
	}
}
