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
[assembly: CollectionBehavior(DisableTestParallelization = true)]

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

		static string S(int id) { return Resources.StringTable.Get(id); }

		public BookWindowsTests()
		{
			Directory.CreateDirectory(root);
			AppMaintenance.StartupPath = root;
			DatabaseMigrator.FileNameText = "0.00";
			DatabaseMigrator.TitleText = "yyyy-MM-dd";
			DatabaseMigrator.FooterText = "yyyy-MM-dd HH:mm:ss";
			var settings = new Dictionary<string, string> {
				{ S(49362), "Shop" }, { S(49402), "0" }, { S(49374), "2" }, { S(42454), "True" }, { S(42636), "True" },
				{ S(49446), "True" }, { S(49426), "True" }, { S(42952), "False" }, { S(42932), "False" }, { S(43460), "False" },
				{ S(44874), "False" }, { S(44886), "7" }, { S(48628), "False" }, { S(48662), "False" }, { S(48714), "False" },
				{ S(48842), S(48862) }, { "exporttime", DateTime.Today.ToString("yyyy-MM-dd") } };
			string fee = S(114876);
			Directory.CreateDirectory(root + S(61046));
			settings[S(61086)] = "True";
			Make(root + S(61046) + "/" + S(108342), settings,
				"create table feeclasses (" + S(12384) + ", " + S(16532) + ", " + S(49648) + ", displayname, amount, " + S(56370) + ", " + S(50128) + ")",
				"insert into feeclasses values ('f1', 'Taxi', 'Travel', 'Travel', '', '', ''), ('f2', 'Lunch', 'Food', 'Food', '', '', '')",
				"create table " + fee + " (" + S(41220) + ", " + S(14154) + ", " + S(41646) + ", " + S(41302) + ", " + S(16660) + ", " + S(20656) + ", " + S(41370) + ", " + S(41330) + ", " + S(41340) + ")",
				"insert into " + fee + " values ('" + S(54114) + "e1', '2024-01-02', '1', 'f1', '12.50', '', '', '', ''), ('" + S(54114) + "e2', '2024-01-03', '1', 'f1', '7.50', '', '', '', ''), ('" + S(54114) + "e3', '2024-01-04', '1', 'f2', '8.00', '', '', '', '')");
			Make(root + "settings.db", new Dictionary<string, string> {
				{ "cashsplitter", "200" }, { "feesplitter", "200" }, { S(63604), "200" }, { "unitsplitter", "200" }, { "unitflowheight", "100" }, { "preview", "False" } });
			AppMaintenance.Worker = new DatabaseAccess.SettingsStore(root + "settings.db");
			AppMaintenance.Worker.Open();

			// The main window opens the book as it shows; its load stops at the first hidden query,
			// so the stores are loaded here, then the child windows are opened as the start does.
			WorkspaceLauncher.MdiParentForm = new FormContainer();
			Assert.Throws<SQLiteException>(() => WorkspaceLauncher.MdiParentForm.Show());
			connection = DatabaseMigrator.PackageSource.GetConnection();

			DatabaseMigrator.DataLoader = hub;
			var items = new DataTableCache.SqliteTableEditor();
			items.LoadEntries(connection, dataSet);
			Set(hub, "itemStore", items);
			Set(hub, "newsCategories", new Catalog.Accounting.CategoryStatsTable(connection));
			var importer = new DataAccess.DataImporter();
			importer.Initialize(connection, dataSet, fee);
			foreach (string id in new[] { "f1", "f2" })
			{
				using (var adapter = new SQLiteDataAdapter("select * from " + fee + " where " + S(41302) + " = '" + id + "' order by " + S(14154), connection))
					adapter.Fill(dataSet, fee + "_" + id);
				importer.LoadTable(fee + "_" + id);
			}
			DatabaseMigrator.DataImporter = importer;
			hub.SetItemNames(new List<string> { "f1", "f2" });
			// The fee book reads the category totals under the string-table name of the amount.
			((DataTable)hub.GetNewsCategoryBindings().DataSource).Columns.Add(S(50128));
			WorkspaceLauncher.OpenAllForms();
		}

		public void Dispose()
		{
			WorkspaceLauncher.CloseAllForms();
			if (WorkspaceLauncher.MdiParentForm != null)
				WorkspaceLauncher.MdiParentForm.Dispose();
			WorkspaceLauncher.MdiParentForm = null;
			DatabaseMigrator.PackageSource.Close();
			AppMaintenance.Worker.Close();
			DatabaseMigrator.PackageSource = null;
			DatabaseMigrator.DataLoader = null;
			DatabaseMigrator.DataImporter = null;
			AppMaintenance.Worker = null;
			SQLiteConnection.ClearAllPools();
			Directory.Delete(root, true);
		}

		static void Make(string path, Dictionary<string, string> settings, params string[] sql)
		{
			using (var c = new SQLiteConnection("Data Source=" + path))
			{
				c.Open();
				Run(c, "create table settings (key text primary key, value text)");
				foreach (var s in settings)
					Run(c, "insert into settings values ('" + s.Key + "', '" + s.Value + "')");
				foreach (string statement in sql)
					Run(c, statement);
			}
		}

		static void Run(SQLiteConnection c, string sql)
		{
			using (var command = c.CreateCommand())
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
	}
}
