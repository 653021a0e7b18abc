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

// The window tests share the program's static state (the open book, its stores, the book windows).

using static Tests.TestSupport;

namespace Tests
{
	// The entry dialogs, each built through the constructor that its caller uses and shown modally
	// as the caller shows it. The book is opened as the program opens it; its load stops at the
	// first hidden query, so the stores that a dialog needs are then loaded from tables that carry
	// the string-table names ("S" + id), as in DataLayerTests.
	public class EntryDialogsTests : IDisposable
	{
		readonly string root = Path.Combine(Path.GetTempPath(), "entry-test-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		readonly DataSet dataSet = new DataSet();
		SQLiteConnection connection;

		public EntryDialogsTests()
		{
			Directory.CreateDirectory(root);
			AppMaintenance.StartupPath = root;
			DatabaseMigrator.AmountFormat = "0.00";
			DatabaseMigrator.DateFormat = "yyyy-MM-dd";
			DatabaseMigrator.DateTimeFormat = "yyyyMMddHHmmssfff";
			WorkspaceLauncher.CashBookForm = new FormBookCashAll();
			WorkspaceLauncher.FeeBookForm = new FormBookFeeAll();
			WorkspaceLauncher.StockBookForm = new FormBookStockAll();
		}

		public void Dispose()
		{
			ProgramState.Reset();
			Directory.Delete(root, true);
		}

		// Opens a book with these tables as the program does: two decimals, every category setting
		// off.
		void OpenBook(params string[] sql)
		{
			string path = root + "book.db";
			using (SQLiteConnection file = new SQLiteConnection("Data Source=" + path))
			{
				file.Open();
				Run(file, "create table settings (key, value)");
				Run(file, "insert into settings values (@p0, '2'), (@p1, '2')", S(49402), S(49374));
				foreach (int key in new[] { 42636, 42454, 49446, 49426, 43460 })
					Run(file, "insert into settings values (@p0, 'False')", S(key));
				foreach (string statement in sql)
					Run(file, statement);
			}
			Assert.Throws<SQLiteException>(() => DatabaseMigrator.RunSynchronization(path, new ProgressBar(), 70));
			connection = DatabaseMigrator.Connection();
		}

		// Clicks the button as the user does, whether or not the window has the focus yet.
		static void Click(Form form, string button)
		{
			MethodInfo onClick = typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
			((Action<EventArgs>)Delegate.CreateDelegate(typeof(Action<EventArgs>), Get<Button>(form, button), onClick))(EventArgs.Empty);
		}

		// Shows the dialog modally. Once it is up, act fills it in and presses its buttons; each
		// message box that opens meanwhile is answered with answer and its text kept. A dialog that
		// is still open afterwards is closed.
		static List<string> Show(Form dialog, Action act, DialogResult answer = DialogResult.OK)
		{
			List<string> messages = new List<string>();
			Exception failure = null;
			Timer boxes = new Timer { Interval = 20 };
			Timer run = new Timer { Interval = 20 };
			boxes.Tick += (s, e) =>
			{
				foreach (Form open in Application.OpenForms)
				{
					if (open.GetType().Name != "MessageBoxForm")
						continue;
					messages.Add((string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open));
					open.DialogResult = answer;
					return;
				}
			};
			run.Tick += (s, e) =>
			{
				if (!dialog.Visible)
					return;
				run.Stop();
				try { act(); }
				catch (Exception x) { failure = x; }
				if (!dialog.IsDisposed && dialog.Visible)
					dialog.Close();
			};
			boxes.Start();
			run.Start();
			dialog.ShowDialog();
			boxes.Dispose();
			run.Dispose();
			if (failure != null)
				throw failure;
			return messages;
		}

		// The cash accounts' category totals: their table's column type is a hidden string, so the
		// program cannot build it here; this one only counts.
		class CashCategories : CatInfo
		{
			public CashCategories(SQLiteConnection connection) : base(connection, "tags", S(49648)) { }
			protected override void InitTable() { }
			protected override void AddDR(string name) { }
			protected override void RmDR(string name) { }
			public override void CalcStat() { }
			public override bool RenameDR(string oldName, string newName) { return true; }
		}

		const string CashColumns = "({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10})";

		// Two cash accounts, Cash (acc) and Bank (bank), and their entries, loaded as the balance
		// calculator loads them.
		Accounting.BalanceCalculator CashBook(params string[] sql)
		{
			List<string> statements = new List<string> {
				string.Format("create table tags ({0}, {1}, {2}, {3})", S(12384), S(16532), S(49648), S(49612)),
				"insert into tags values ('acc', 'Cash', 'Main', '0.00'), ('bank', 'Bank', 'Main', '0.00')",
				"create table " + S(112390) + " " + string.Format(CashColumns, S(41220), S(14154), S(41646), S(41204), S(41238), S(41270), S(54874), S(20656), S(41158), S(41170), S(41190)) };
			statements.AddRange(sql);
			OpenBook(statements.ToArray());
			Tags.TagStore tags = new Tags.TagStore();
			tags.LoadFromDatabase(connection, dataSet);
			Set(DatabaseMigrator.Stores, "tagStore", tags);
			Set(DatabaseMigrator.Stores, "blogCategories", new CashCategories(connection));
			Accounting.BalanceCalculator calculator = new Accounting.BalanceCalculator();
			calculator.Initialize(connection, dataSet, S(112390));
			foreach (string account in new[] { "acc", "bank" })
			{
				string query = "select * from " + S(112390) + " where " + S(41204) + " = @p0 order by " + S(14154);
				using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(Command(connection, query, account)))
					adapter.Fill(dataSet, S(112390) + "_" + account);
				calculator.LoadTable(S(112390) + "_" + account);
			}
			DatabaseMigrator.CashBook = calculator;
			return calculator;
		}

		static string Balance(string account)
		{
			return DatabaseMigrator.Stores.GetTagRow(account)[S(49612)].ToString();
		}

		[Fact]
		public void CashEntry_IsBookedAndEditedFromTheCashBook()
		{
			Accounting.BalanceCalculator calculator = CashBook();
			FormCashIO add = new FormCashIO(OpType.OT_ADD, "IO_1", "acc");
			Show(add, () =>
			{
				Get<TextBox>(add, "tbMoney").Text = "100";
				Get<DateTimePicker>(add, "dtpDate").Value = new DateTime(2024, 1, 2);
				Click(add, "BOK");
			});

			Assert.True(add.Acted);
			Assert.Equal("100", calculator.GetRow("IO_1")[S(41238)]);
			Assert.Equal("100.00", Balance("acc"));

			FormCashIO edit = new FormCashIO(OpType.OT_UP, "IO_1", "acc");
			Show(edit, () =>
			{
				Assert.Equal("100", Get<TextBox>(edit, "tbMoney").Text);
				Get<RadioButton>(edit, "rbOut").Checked = true;
				Get<TextBox>(edit, "tbMoney").Text = "40";
				Click(edit, "BOK");
			});

			Assert.True(edit.Acted);
			Assert.Equal("", calculator.GetRow("IO_1")[S(41238)].ToString());
			Assert.Equal("-40.00", Balance("acc"));
			using (SQLiteCommand command = new SQLiteCommand("select " + S(41270) + " from " + S(112390), connection))
				Assert.Equal("40", command.ExecuteScalar());
		}

		[Fact]
		public void CashEntry_WithoutAnAmountIsRefused()
		{
			Accounting.BalanceCalculator calculator = CashBook();
			FormCashIO add = new FormCashIO(OpType.OT_ADD, "IO_1", "acc");

			List<string> messages = Show(add, () => Click(add, "BOK"));

			Assert.Single(messages);
			Assert.False(add.Acted);
			Assert.Empty(calculator.GetTable("acc").Rows);
		}
		[Fact]
		public void Transfer_BooksBothAccountsAndIsEditedFromEitherSide()
		{
			Accounting.BalanceCalculator calculator = CashBook();
			string id = "TR_" + Guid.NewGuid();
			FormCashTransfer add = new FormCashTransfer(OpType.OT_ADD, id, "acc");
			Show(add, () =>
			{
				Assert.Equal("Bank", Get<ComboBox>(add, "cmbCAccount").Text);
				Get<TextBox>(add, "txtAmt").Text = "30";
				Click(add, "btnCreateTask");
			});

			Assert.True(add.Acted);
			Assert.Equal(new[] { "-30.00", "30.00" }, new[] { Balance("acc"), Balance("bank") });
			string other = calculator.GetRow(id)[S(41190)].ToString();
			Assert.Equal("bank", calculator.GetRow(other)[S(41204)]);

			FormCashTransfer edit = new FormCashTransfer(OpType.OT_UP, other, "bank");
			Show(edit, () =>
			{
				Assert.Equal("Cash", Get<ComboBox>(edit, "cmbCAccount").Text);
				Assert.True(Get<RadioButton>(edit, "rdoFeeType2").Checked);
				Get<TextBox>(edit, "txtAmt").Text = "50";
				Click(edit, "btnCreateTask");
			});

			Assert.Equal(new[] { "-50.00", "50.00" }, new[] { Balance("acc"), Balance("bank") });
		}

		[Fact]
		public void Transfer_WithinOneAccountIsRefused()
		{
			Accounting.BalanceCalculator calculator = CashBook();
			FormCashTransfer add = new FormCashTransfer(OpType.OT_ADD, "TR_" + Guid.NewGuid(), "acc");

			List<string> messages = Show(add, () =>
			{
				Get<ComboBox>(add, "cmbCAccount").Text = "Cash";
				Get<TextBox>(add, "txtAmt").Text = "30";
				Click(add, "btnCreateTask");
			});

			Assert.Equal(S(65550), messages[messages.Count - 1]);
			Assert.False(add.Acted);
			Assert.Empty(calculator.GetTable("acc").Rows);
		}
		[Fact]
		public void CashAccount_ReachesTheAccountStoreAndStopsAtItsHiddenInsert()
		{
			CashBook();
			FormCashClass add = new FormCashClass(OpType.OT_ADD, "wallet");
			add.UncheckContinueBox();

			SQLiteException e = Assert.Throws<SQLiteException>(() => Show(add, () =>
			{
				Get<TextBox>(add, "nameBox").Text = "Wallet";
				Click(add, "okButton");
			}));

			Assert.Contains("S108464", e.Message);
			Assert.Contains("Wallet", DatabaseMigrator.Stores.GetTagNames());
			Assert.False(add.Acted);
		}

		[Fact]
		public void FeeClass_WithoutANameIsRefused()
		{
			OpenBook();
			FormFeeClass add = new FormFeeClass(OpType.OT_ADD, "f1");

			List<string> messages = Show(add, () => Click(add, "okButton"));

			Assert.Contains(S(16532), Assert.Single(messages));
			Assert.False(add.Acted);
		}

		[Fact]
		public void FeePayment_OfNothingIsRefused()
		{
			CashBook("create table feeclasses (" + S(12384) + ", " + S(16532) + ")", "insert into feeclasses values ('f1', 'Taxi')");
			DataTableCache.SqliteTableEditor classes = new DataTableCache.SqliteTableEditor();
			classes.LoadEntries(connection, dataSet);
			Set(DatabaseMigrator.Stores, "itemStore", classes);
			SqliteDataSetBinding.DataSetBinder counterparties = new SqliteDataSetBinding.DataSetBinder();
			Set(counterparties, "bindingSource", new BindingSource(new List<string>(), null));
			Set(DatabaseMigrator.Stores, "catalog", counterparties);
			FormFeeRunning add = new FormFeeRunning(OpType.OT_ADD, "FE_1", "f1");

			List<string> messages = Show(add, () =>
			{
				Assert.Equal("Taxi", Get<ComboBox>(add, "feeTypeComboBox").Text);
				Get<TextBox>(add, "amountTextBox").Text = "0";
				Click(add, "saveButton");
			});

			Assert.Equal(new List<string> { S(85162) }, messages);
			Assert.False(add.Acted);
		}

		// The fee store of one class, Taxi (f1), beside the cash book.
		DataAccess.DataImporter FeeStore()
		{
			CashBook("create table feeclasses (" + S(12384) + ", " + S(16532) + ", displayname, amount)",
				"insert into feeclasses values ('f1', 'Taxi', 'Travel', '')",
				string.Format("create table {0} ({1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11})", S(114876),
					S(41220), S(14154), S(41646), S(41302), S(41290), S(16660), S(41204), S(41370), S(20656), S(41340), S(41330)));
			DataTableCache.SqliteTableEditor classes = new DataTableCache.SqliteTableEditor();
			classes.LoadEntries(connection, dataSet);
			Set(DatabaseMigrator.Stores, "itemStore", classes);
			Set(DatabaseMigrator.Stores, "newsCategories", new Catalog.Accounting.CategoryStatsTable(connection));
			DataAccess.DataImporter fees = new DataAccess.DataImporter();
			fees.Initialize(connection, dataSet, S(114876));
			using (SQLiteDataAdapter adapter = new SQLiteDataAdapter("select * from " + S(114876), connection))
				adapter.Fill(dataSet, S(114876) + "_f1");
			fees.LoadTable(S(114876) + "_f1");
			DatabaseMigrator.FeeBook = fees;
			return fees;
		}

		// A fee payment as FormFeeRunning hands it to the fee store (its cash account box binds the
		// accounts by hidden member names, so the dialog's own save stops short of the store here).
		static Dictionary<string, string> Payment()
		{
			return new Dictionary<string, string> {
				{ S(41220), "FE_1" }, { S(14154), "2024-01-02" }, { S(41302), "f1" }, { S(41290), "Taxi" }, { S(16660), "12.50" },
				{ S(41204), "acc" }, { S(41370), "Cash" }, { S(20656), "" }, { S(41340), "" }, { S(41330), "" }, { S(41646), "1" } };
		}

		[Fact]
		public void FeePayment_IsBookedInItsClassAndPaidOutOfItsCashAccount()
		{
			DataAccess.DataImporter fees = FeeStore();
			Dictionary<string, string> payment = Payment();

			fees.Insert(new Dictionary<string, string>(payment));

			Assert.Equal("12.50", DatabaseMigrator.Stores.GetItemRow("f1")["amount"]);
			Assert.Equal("-12.50", Balance("acc"));

			payment.Remove(S(41646));
			payment[S(16660)] = "20.00";
			fees.Update(payment);

			Assert.Equal("20.00", DatabaseMigrator.Stores.GetItemRow("f1")["amount"]);
			Assert.Equal("-20.00", Balance("acc"));
			using (SQLiteCommand command = new SQLiteCommand("select " + S(16660) + " from " + S(114876), connection))
				Assert.Equal("20.00", command.ExecuteScalar());
		}

		[Fact]
		public void FeePayment_DeletedTakesItsPaymentOutOfItsCashAccountWithIt()
		{
			DataAccess.DataImporter fees = FeeStore();
			fees.Insert(Payment());

			Assert.True(fees.DeleteRecord("FE_1"));

			Assert.Equal("0.00", DatabaseMigrator.Stores.GetItemRow("f1")["amount"]);
			Assert.Equal("0.00", Balance("acc"));
			using (SQLiteCommand command = new SQLiteCommand("select count(*) from " + S(112390), connection))
				Assert.Equal(0L, command.ExecuteScalar());
		}

		[Fact]
		public void StockEntry_OfNoValueIsRefused()
		{
			OpenBook();
			FormStockIO add = new FormStockIO(OpType.OT_ADD, "IO_1", "g1");

			List<string> messages = Show(add, () =>
			{
				Get<TextBox>(add, "txtQuant").Text = "3";
				Get<TextBox>(add, "txtPrice").Text = "0";
				Click(add, "btnOkay");
			});

			Assert.Single(messages);
			Assert.False(add.Acted);
		}

		[Fact]
		public void TradingUnit_WithoutAnAbbreviationIsRefused()
		{
			OpenBook();
			FormUnitAdd add = new FormUnitAdd("u1");

			List<string> messages = Show(add, () =>
			{
				Get<TextBox>(add, "textBoxN").Text = "Acme";
				Click(add, "btnOK");
			});

			Assert.Contains(S(102184), Assert.Single(messages));
			Assert.False(add.Acted);
		}

		// The end user's settings file, with the four settings that the dialog requires.
		string EndUserSettings()
		{
			string path = root + "settings.db";
			using (SQLiteConnection file = new SQLiteConnection("Data Source=" + path))
			{
				file.Open();
				Run(file, "create table settings (key, value)");
				foreach (int key in new[] { 66102, 66914, 71082, 71058 })
					Run(file, "insert into settings values (@p0, 'old')", S(key));
			}
			DatabaseAccess.SettingsStore settings = new DatabaseAccess.SettingsStore(path);
			settings.Open();
			AppMaintenance.Worker = settings;
			return path;
		}

		[Fact]
		public void EndUser_DetailsAreSavedAndStayOpenToEditInAnUnlicensedCopy()
		{
			string path = EndUserSettings();
			FormEndUser form = new FormEndUser();

			Show(form, () =>
			{
				Assert.True(Get<TextBox>(form, "edtEndUserName").Enabled);
				Assert.EndsWith(S(71186), form.Text);
				Assert.Equal("old", Get<TextBox>(form, "edtEndUserZip").Text);
				Get<TextBox>(form, "edtEndUserName").Text = " Li Wei ";
				Click(form, "btnConfirm");
			});

			Assert.True(form.Acted);
			AppMaintenance.Worker.Close();
			DatabaseAccess.SettingsStore saved = new DatabaseAccess.SettingsStore(path);
			saved.Open();
			Assert.Equal("Li Wei", saved.GetValues()[S(66102)]);
			saved.Close();
		}

		[Fact]
		public void EndUser_WithoutAZipIsRefused()
		{
			EndUserSettings();
			FormEndUser form = new FormEndUser();

			List<string> messages = Show(form, () =>
			{
				Get<TextBox>(form, "edtEndUserZip").Text = " ";
				Click(form, "btnConfirm");
			});

			Assert.Contains(S(66914), Assert.Single(messages));
			Assert.False(form.Acted);
			Assert.Equal("old", AppMaintenance.Worker.GetValues()[S(66914)]);
			AppMaintenance.Worker.Close();
		}
	}
}
