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
			}
			timer.Tick += Answer;
		}

		public void Dispose()
		{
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
			answers.Dequeue()(top);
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
			((Button)form.Controls.Find(button, true)[0]).PerformClick();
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
			TreeNode root = null;
			Answers(f =>
			{
				input = (FormQueryInputCash)f;
				TriStateTreeView tree = (TriStateTreeView)f.Controls.Find("triStateTreeViewUnit", true)[0];
				root = tree.Nodes[0];
				root.Nodes[1].Checked = false;
				Assert.Equal(CheckState.Indeterminate, tree.GetCheckState(root));
				ClickCatching("buttonSelect", thrown)(f);
			});

			Menu("menuQueryCash");

			SQLiteException e = Assert.IsType<SQLiteException>(Assert.Single(thrown));
			Assert.Contains("S111526", e.Message);
			Assert.True(root.Checked);
			Assert.Equal(new Dictionary<string, string> { { "acc", "Cash" } }, input.GetSelectedItems());
			Assert.False(input.Acted);
			Assert.False(((Form)WorkspaceLauncher.CashResultForm).Visible);
		}
	}
}
