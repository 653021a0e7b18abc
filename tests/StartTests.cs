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

// The windows and the book live in static fields, so the tests run one at a time.

using static Tests.TestSupport;

namespace Tests
{
	// The start and the main window's menu. A book in the books folder stops loading at its first
	// hidden query, as a real one does; the tests go on from there. A timer answers each message
	// box and dialog in turn, as the user would, and notes its caption.
	public class StartTests : IDisposable
	{
		readonly string root = Path.Combine(Path.GetTempPath(), "start-test-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		readonly ModalAnswers dialogs = new ModalAnswers(150);
		string book;
		FormContainer container;

		public StartTests()
		{
			Directory.CreateDirectory(root + S(61046));
			AppMaintenance.StartupPath = root;
			book = root + S(61046) + "/" + S(108342);
			using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + book))
			{
				connection.Open();
				Run(connection, "create table settings (key text primary key, value text)");
				Run(connection, "insert into settings values (@p0, 'True'), (@p1, 'Shop'), (@p2, 'secret'), (@p3, 'False')", S(61086), S(49362), S(61074), S(49446));
			}
			// The program's settings file as it ships beside the program.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.db"), root + "settings.db");
		}

		public void Dispose()
		{
			dialogs.Dispose();
			container?.Dispose();
			ProgramState.Reset();
			Directory.Delete(root, true);
		}

		static readonly Action<Form> Ok = f => f.DialogResult = DialogResult.OK;
		static readonly Action<Form> Cancel = f => f.DialogResult = DialogResult.Cancel;

		static Action<Form> Type(string box, string text)
		{
			return f =>
			{
				f.Controls.Find(box, true)[0].Text = text;
				((Button)f.Controls.Find("buttonOK", true)[0]).PerformClick();
			};
		}

		// The start as Main runs it, up to the book's first hidden query.
		void Start()
		{
			container = new FormContainer();
			WorkspaceLauncher.MdiParentForm = container;
			SQLiteException e = Assert.Throws<SQLiteException>(() => container.Show());
			Assert.Contains("S117768", e.Message);
		}

		ToolStrip Strip(string name)
		{
			return (ToolStrip)container.Controls.Find(name, true)[0];
		}

		void Click(string menu, string item)
		{
			((ToolStripMenuItem)((ToolStripMenuItem)Strip("menuStrip").Items[menu]).DropDownItems[item]).PerformClick();
		}

		[Fact]
		public void Start_OpensTheBookThenTheMainWindowShowsItsChildWindows()
		{
			Start();

			Assert.Equal(14, ((ToolStripProgressBar)Strip("statusStrip").Items["progressBar"]).Value);
			Assert.Equal("Shop", DatabaseMigrator.GetSourcePath());
			Assert.Equal(root + "settings.db", AppMaintenance.Worker.GetDatabasePath());
			Assert.Equal(286, AppMaintenance.Worker.GetWaitInterval());
			Assert.Null(WorkspaceLauncher.OpenForms);
			Assert.True(container.IsMdiContainer);
			Assert.Same(Strip("menuStrip"), container.MainMenuStrip);
			Assert.Equal(10, Strip("toolStrip").Items.Count);
			Assert.Equal(Strip("toolStrip").Height, container.GetToolStripHeight());

			// What the hidden query keeps the start from reaching.
			WorkspaceLauncher.OpenAllForms();
			Assert.Equal(10, WorkspaceLauncher.OpenForms.Count);
			Assert.All(WorkspaceLauncher.OpenForms, child => Assert.Same(container, child.MdiParent));

			Strip("toolStrip").Items["toolMainBook"].PerformClick();
			FormBookMain main = (FormBookMain)WorkspaceLauncher.MainBookForm;
			Assert.True(main.Visible);
			Assert.Equal("Shop", main.Controls["labelBook"].Text);

			// Closing a child window only hides it; its button shows it again. (The book windows
			// load from the stores that the hidden query keeps from loading: BookWindowsTests.)
			main.Close();
			Assert.False(main.IsDisposed);
			Assert.False(main.Visible);
			Strip("toolStrip").Items["toolMainBook"].PerformClick();
			Assert.True(main.Visible);
		}

		[Fact]
		public void Start_WithoutTheBooksFolderStopsAtItsHiddenName()
		{
			Directory.Delete(root + S(61046), true);
			container = new FormContainer();
			WorkspaceLauncher.MdiParentForm = container;

			DirectoryNotFoundException e = Assert.Throws<DirectoryNotFoundException>(() => container.Show());

			Assert.Contains(S(61046), e.Message);
			Assert.Null(DatabaseMigrator.BookFile);
		}

		[Fact]
		public void Close_ClosesTheChildWindowsAndTheBookAndKeepsTheDaysBackup()
		{
			Start();
			// The load stopped inside the store hub, which has nothing to release.
			DatabaseMigrator.Stores = null;
			WorkspaceLauncher.OpenAllForms();
			Form cash = WorkspaceLauncher.CashBookForm;

			container.Close();

			Assert.True(cash.IsDisposed);
			Assert.Null(WorkspaceLauncher.OpenForms);
			Assert.Null(DatabaseMigrator.BookFile);
			Assert.Null(AppMaintenance.Worker.GetConnection());
			string backup = root + S(66364) + S(23830) + "Shop" + S(105714) + DateTime.Today.Day + S(105730);
			Assert.Equal(File.ReadAllBytes(book), File.ReadAllBytes(backup));
		}

		[Fact]
		public void BookTransfer_RefusesAWrongPasswordThenCopiesTheBook()
		{
			Start();
			string folder = root + "usb";
			Directory.CreateDirectory(folder);
			dialogs.Add(Ok, Type("textBoxPassword", "wrong"), Ok, Type("textBoxPassword", "secret"), Type("textBoxFolder", folder), Ok);

			Click("menuBook", "menuBookTransfer");

			Assert.Equal(new List<string> { S(41568), "验证密码", "提示", "验证密码", "账簿转移", "提示" }, dialogs.Captions);
			Assert.Equal(File.ReadAllBytes(book), File.ReadAllBytes(Path.Combine(folder, S(108342))));
		}

		[Fact]
		public void ResetData_BacksUpTheBookThenStopsAtTheHiddenResetScript()
		{
			Start();
			dialogs.Add(Ok, Type("textBoxPassword", "secret"), Ok, Ok);

			SQLiteException e = Assert.Throws<SQLiteException>(() => Click("menuBook", "menuResetData"));

			Assert.Contains("S105744", e.Message);
			Assert.Equal(new List<string> { S(41568), "验证密码", S(67558), S(66756) }, dialogs.Captions);
			string backup = root + S(67698) + "Shop" + S(67718) + "S66332" + S(61062);
			Assert.Equal(File.ReadAllBytes(book), File.ReadAllBytes(backup));
		}

		// Cancelling the password or either confirmation leaves the book as it was.
		[Theory]
		[InlineData(1)]
		[InlineData(2)]
		[InlineData(3)]
		public void ResetData_StopsAtARefusal(int refused)
		{
			Start();
			List<Action<Form>> steps = new List<Action<Form>> { Ok, Type("textBoxPassword", "secret"), Ok, Ok };
			steps[refused] = Cancel;
			dialogs.Add(steps.Take(refused + 1).ToArray());

			Click("menuBook", "menuResetData");

			Assert.Equal(refused + 1, dialogs.Captions.Count);
			Assert.Equal(new[] { root + "settings.db" }, Directory.GetFiles(root));
		}

		[Fact]
		public void Reminders_ListTheBooksReminderEvents()
		{
			string path = root + "reminders.db";
			using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + path))
			{
				connection.Open();
				Run(connection, "create table settings (key text primary key, value text)");
				Run(connection, "create table events (" + S(12384) + ", " + S(40942) + ")");
				Run(connection, "insert into events values ('ev1', ''), ('ev2', '')");
				Run(connection, string.Format("create table occurrences ({0}, {1}, {2}, {3}, {4}, {5})", S(12384), S(40912), S(40922), S(40962), S(14154), S(41018)));
			}
			DatabaseMigrator.BookFile = new Categories.CategoryItem(path);
			DatabaseMigrator.BookFile.Open();
			DatabaseMigrator.EventStore = new RecurringEventStorage.RecurringEventStore(DatabaseMigrator.BookFile.GetConnection(), new DataSet());

			using (FormBizReminder reminders = new FormBizReminder())
			{
				reminders.Show();
				DataGridView events = (DataGridView)reminders.Controls.Find("gridEvents", true)[0];
				Assert.Equal(2, events.Rows.Count);

				// The chosen event's dates are filtered by a hidden expression.
				EvaluateException e = Assert.Throws<EvaluateException>(() => events.CurrentCell = events.Rows[1].Cells[0]);
				Assert.Contains(S(41132) + "ev2" + S(986), e.Message);
			}
		}

		[Fact]
		public void Validators_RejectAmountsAndCorrectPricesToTheBooksDecimals()
		{
			DatabaseMigrator.BookFile = new Categories.CategoryItem(book);
			DatabaseMigrator.BookFile.Open();
			DatabaseMigrator.BookFile.GetSettings()[S(49374)] = "2";
			TextBox box = new TextBox();
			dialogs.Add(Ok, Ok, Ok, Ok);

			box.Text = "";
			Assert.True(FormBase.ValidMoneyWithEmptyOK(box, "Amount"));
			Assert.False(FormBase.ValidMoneyWithEmptyError(box, "Amount"));
			box.Text = "12.5";
			Assert.False(FormBase.ValidMoneyWithEmptyOK(box, "Amount"));
			box.Text = "-3";
			Assert.False(FormBase.ValidMoneyWithEmptyOK(box, "Amount"));
			box.Text = "3.456";
			Assert.False(FormBase.ValidPrice(box, "Price"));
			Assert.Equal("3.46", box.Text);
			Assert.True(FormBase.ValidPrice(box, "Price"));
			Assert.Equal(new List<string> { "提示", "提示", "提示", "格式调整" }, dialogs.Captions);
		}
	}
}
