using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DatabaseUpdater;
using IxneRen;
using MdiWorkspace;
using StartupMaintenance;
using Xunit;

// The windows and the book are static state of the program, so the tests run one at a time.

using static Tests.TestSupport;

namespace Tests
{
	// A book whose load stops at its first hidden query, as every book here does, with the reminder
	// store opened on it: event ev1 (two days' lead) with a pending date due today (o1) and a
	// finished one (o2). The reminder writes run hidden SQL, so each of them stops there, after the
	// store changed its rows in memory.
	public class RemindersTests : IDisposable
	{
		readonly string root = Path.Combine(Path.GetTempPath(), "reminders-test-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		readonly string today = DateTime.Today.ToString("yyyy-MM-dd");
		readonly FormBizReminder list;

		public RemindersTests()
		{
			Directory.CreateDirectory(root);
			AppMaintenance.StartupPath = root;
			DatabaseMigrator.DateFormat = "yyyy-MM-dd";
			DatabaseMigrator.DateTimeFormat = "yyyy-MM-dd HH:mm";
			DatabaseMigrator.AmountFormat = "0.00";
			string book = root + "book.db";
			Run(book, "create table settings (key, value)");
			Run(book, "insert into settings values (@p0, 'Shop')", S(49362));
			Run(book, "create table events (" + S(12384) + ", " + S(41018) + ", " + S(40974) + ")");
			Run(book, "insert into events values ('ev1', 'Rent', '2')");
			Run(book, string.Format("create table occurrences ({0}, {1}, {2}, {3}, {4}, {5}, content, memo, remark, 等待后续流程)", S(12384), S(40912), S(40922), S(40962), S(14154), S(41018)));
			Run(book, "insert into occurrences values ('o1', 'ev1', @p0, @p2, @p2, 'Rent 1', 'Pay', 'the', 'rent', ''), "
				+ "('o2', 'ev1', @p1, '2024-01-01', '2024-01-03', 'Rent 2', '', '', '', '')", S(40936), S(40956), today);
			Assert.Throws<SQLiteException>(() => DatabaseMigrator.RunSynchronization(book, new ProgressBar(), 70));
			DatabaseMigrator.EventStore = new RecurringEventStorage.RecurringEventStore(DatabaseMigrator.Connection(), new DataSet());
			WorkspaceLauncher.MdiParentForm = new FormContainer();
			list = new FormBizReminder();
			list.Show();
		}

		public void Dispose()
		{
			foreach (Form form in new List<Form>(Forms()))
				form.Dispose();
			ProgramState.Reset();
			Directory.Delete(root, true);
		}

		internal static IEnumerable<Form> Forms()
		{
			foreach (Form form in Application.OpenForms)
				yield return form;
		}

		// Acts on the first shown window that matches, once a modal loop runs.
		internal static void WhenShown(Func<Form, bool> match, Action<Form> act)
		{
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (sender, e) =>
			{
				foreach (Form form in Forms())
				{
					if (form.Visible && match(form))
					{
						timer.Dispose();
						act(form);
						return;
					}
				}
			};
			timer.Start();
		}

		internal static void WhenShown<T>(Action<T> act) where T : Form
		{
			WhenShown(form => form is T, form => act((T)form));
		}

		internal static bool IsMessage(Form form)
		{
			return form.GetType().Name.Contains("MessageBox");
		}

		internal static void Click(Form form, string button)
		{
			Get<Button>(form, button).PerformClick();
		}

		// Clicks a dialog's button inside its modal loop; a write that stops at its hidden SQL
		// throws, and the dialog is closed so that the loop ends as it would for the user.
		internal static SQLiteException ClickToHiddenSql(Form dialog, string button)
		{
			SQLiteException e = Assert.Throws<SQLiteException>(() => Click(dialog, button));
			dialog.Close();
			return e;
		}

		DataRow Occurrence(string id)
		{
			foreach (DataRow row in Get<DataTable>(DatabaseMigrator.EventStore, "occurrenceTable").Rows)
				if (row[S(12384)].ToString() == id)
					return row;
			return null;
		}

		// The list's dates follow a filter of hidden text, so it shows none here; the event list
		// and its add button need no hidden text. The date dialog names its fields in plain text,
		// the store through the string table, so a save stops at the store's first field.
		[Fact]
		public void ReminderList_AddsADateWithATitleToTheChosenEvent()
		{
			Assert.Equal(1, Get<DataGridView>(list, "gridEvents").Rows.Count);
			string title = null;
			bool refused = false;
			KeyNotFoundException e = null;
			WhenShown<FormExpandAffairInfo>(dialog =>
			{
				title = dialog.Text;
				WhenShown(IsMessage, message => { refused = true; message.Close(); });
				Click(dialog, "btnNext");
				Get<TextBox>(dialog, "txtTitle").Text = "Audit";
				e = Assert.Throws<KeyNotFoundException>(() => Click(dialog, "btnNext"));
				dialog.Close();
			});

			Get<ToolStrip>(list, "toolStrip").Items["toolAdd"].PerformClick();

			Assert.Equal("新增事项", title);
			Assert.True(refused);
			Assert.Contains(S(40912), e.Message);
			Assert.Equal(2, Get<DataTable>(DatabaseMigrator.EventStore, "occurrenceTable").Rows.Count);
		}

		// An edit stops in the same way at the first field that the dialog reads.
		[Fact]
		public void EditDate_StopsAtTheFirstFieldThatItReads()
		{
			Exception e = null;
			System.Threading.ThreadExceptionEventHandler caught = (sender, args) => e = args.Exception;
			Application.ThreadException += caught;
			FormExpandAffairInfo pending = new FormExpandAffairInfo(OpType.OT_UP, "ev1", "o1");
			pending.Show();
			Application.ThreadException -= caught;

			Assert.Equal("修改事项", pending.Text);
			Assert.True(e is ArgumentException, "" + e);
			Assert.Contains("标题", e.Message);
		}

		// The cash book: account acc is 100 short, and plan's periodic payment from acc comes due
		// within its 60 days' warning; later's payment, listed first, is not yet in its warning.
		void CashBook()
		{
			string book = DatabaseMigrator.BookFile.GetDatabasePath();
			Run(book, string.Format("create table {0} ({1}, {2}, {3}, {4}, {5}, {6}, {7}, {8})", S(112390), S(41220), S(14154), S(41646), S(41204), S(41238), S(41270), S(54874), S(20656)));
			Run(book, "insert into " + S(112390) + " values ('e1', '2020-01-01', '1', 'acc', '', '100', '', '')");
			Run(book, "create table tags (" + S(12384) + ", " + S(16532) + ", " + S(49810) + ", t_befstrikein, t_isvariable, t_fromdate, t_periodicday, t_periodicperiod, t_periodicfixmonth)");
			Run(book, "insert into tags values ('acc', 'Cash', '', '', '', '', '', '', ''), ('later', 'Lease', @p0, '0', 'True', 'acc', '1', '40', ''), ('plan', 'Rent', @p0, '60', 'True', 'acc', '1', '40', '')", S(49822));
			SQLiteConnection connection = DatabaseMigrator.Connection();
			DataSet dataSet = new DataSet();
			Tags.TagStore tags = new Tags.TagStore();
			tags.LoadFromDatabase(connection, dataSet);
			DatabaseMigrator.Stores = new Data2.StoreHub();
			typeof(Data2.StoreHub).GetField("tagStore", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(DatabaseMigrator.Stores, tags);
			Accounting.BalanceCalculator calculator = new Accounting.BalanceCalculator();
			calculator.Initialize(connection, dataSet, S(112390));
			foreach (string account in new[] { "acc", "later", "plan" })
			{
				using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(Command(connection, "select * from " + S(112390) + " where " + S(41204) + " = @p0", account)))
					adapter.Fill(dataSet, S(112390) + "_" + account);
				calculator.LoadTable(S(112390) + "_" + account);
			}
			calculator.CommitTables(new Dictionary<string, int> { { "acc", 0 }, { "later", 0 }, { "plan", 0 } });
			DatabaseMigrator.CashBook = calculator;
		}

		FormWarningMsg Warnings()
		{
			CashBook();
			Calculation.AppDataService stock = new Calculation.AppDataService();
			Items.ItemList warnings = new Items.ItemList();
			Get<Dictionary<string, string>>(warnings, "warnings")["g1"] = "[Bolt-3-A2] 12 > 10";
			typeof(Calculation.AppDataService).GetField("itemList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(stock, warnings);
			DatabaseMigrator.StockBook = stock;
			FormWarningMsg window = new FormWarningMsg();
			window.Show();
			return window;
		}

		[Fact]
		public void WarningWindow_ListsTheWarningsAndTheDueDates()
		{
			FormWarningMsg window = Warnings();
			ListBox items = Get<ListBox>(window, "sndWarmsgFailedItems");
			ListBox due = Get<ListBox>(window, "sndWarmsgReminders");

			Assert.Equal(5, items.Items.Count);
			Assert.Equal(new object[] { "[Bolt-3-A2] 12 > 10", "", "", "Cash -100.00" }, new[] { items.Items[0], items.Items[1], items.Items[3], items.Items[4] });
			Assert.StartsWith("Rent" + S(49868), (string)items.Items[2]);
			Assert.Equal(today + S(41124) + "Rent 1", due.Text);
			Assert.Equal("o1", due.SelectedValue);
		}

		[Fact]
		public void WarningWindow_FinishesTheChosenDate()
		{
			FormWarningMsg window = Warnings();
			string memo = null;
			SQLiteException e = null;
			WhenShown<FormFinishBizReminder>(dialog =>
			{
				memo = dialog.Text + ":" + Get<TextBox>(dialog, "txtMemo").Text + ":" + Get<NumericUpDown>(dialog, "nudDelayDays").Visible;
				e = ClickToHiddenSql(dialog, "btnOk");
			});

			Click(window, "cylanexBtnFinishTask");

			Assert.Equal("完成(&O):Pay\r\ntherent:False", memo);
			Assert.Contains("S108556", e.Message);
			Assert.Equal(S(40956), Occurrence("o1")[S(40922)]);
		}

		[Fact]
		public void WarningWindow_DelaysTheChosenDateFromToday()
		{
			FormWarningMsg window = Warnings();
			string title = null;
			WhenShown<FormFinishBizReminder>(dialog =>
			{
				title = dialog.Text;
				Get<NumericUpDown>(dialog, "nudDelayDays").Value = 3;
				ClickToHiddenSql(dialog, "btnOk");
			});

			Click(window, "cylanexBtnDelayTask");

			Assert.Equal("确定(&O)", title);
			Assert.Equal(DateTime.Today.AddDays(3).ToString("yyyy-MM-dd"), Occurrence("o1")[S(40962)]);
		}
	}
}
