using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DatabaseUpdater;
using IxneRen;
using MdiWorkspace;
using StartupMaintenance;
using Xunit;

// The tests share the program's static book and windows, so they run one at a time.

using static Tests.TestSupport;

namespace Tests
{
	// The flow dialogs on a book of one trading unit "u1" (closed up to 2020-01-01) whose ledger
	// holds entries; the stores whose query is hidden are loaded straight from their tables, and
	// the message boxes are closed and kept as they open. Column names are the string table's
	// "S" + id.
	public class FlowDialogsTests : IDisposable
	{
		readonly string root = Path.Combine(Path.GetTempPath(), "flow-test-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		readonly DataSet dataSet = new DataSet();
		readonly SQLiteConnection connection;
		readonly List<string> messages = new List<string>();
		readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };
		readonly List<Form> opened = new List<Form>();

		public FlowDialogsTests()
		{
			Directory.CreateDirectory(root);
			AppMaintenance.StartupPath = root;
			DatabaseMigrator.AmountFormat = "0.00";
			DatabaseMigrator.DateFormat = "yyyy-MM-dd";
			DatabaseMigrator.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
			string path = root + "book.db";
			using (SQLiteConnection create = new SQLiteConnection("Data Source=" + path))
			{
				create.Open();
				Run(create, "create table settings (key text primary key, value text)");
				Run(create, "insert into settings values (@p0, '1'), (@p1, '2'), (@p2, 'False'), (@p3, @p4), (@p5, @p6)", S(49402), S(49374), S(49446), S(48842), S(48862), S(41830), DateTime.Today.ToString("yyyy-MM-dd"));
				Run(create, "create table " + S(112482) + " (" + string.Join(", ", Array.ConvertAll(new[] { 12384, 16532, 41926, 101426, 120232, 14098, 14770, 56840, 49648, 102292, 102184, 71082, 102878, 71070 }, S)) + ")");
				Run(create, "insert into " + S(112482) + " values ('u1', 'u1', '2020-01-01', 'False', 'False', '', '', '', 'Shops', '', '', '', '', '')");
				Run(create, "create table ledger (" + string.Join(", ", Array.ConvertAll(new[] { 41220, 41618, 14154, 41646, 41682, 14098, 14770, 20656, 16660, 41318, 41354, 56840, 56878, 56894, 17846, 17834 }, S)) + ")");
			}
			DatabaseMigrator.BookFile = new Categories.CategoryItem(path);
			DatabaseMigrator.BookFile.Open();
			connection = DatabaseMigrator.BookFile.GetConnection();
			typeof(DatabaseMigrator).GetField("connection", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, connection);
			using (SQLiteConnection create = new SQLiteConnection("Data Source=" + root + "program.db"))
			{
				create.Open();
				Run(create, "create table settings (key text primary key, value text)");
				Run(create, "insert into settings values (@p0, @p1)", S(66102), "My shop");
			}
			AppMaintenance.Worker = new DatabaseAccess.SettingsStore(root + "program.db");
			AppMaintenance.Worker.Open();

			DatabaseMigrator.Stores = new Data2.StoreHub();
			Records.RecordStore units = new Records.RecordStore();
			units.LoadTable(connection, dataSet, S(112482), "select * from " + S(112482));
			Set(DatabaseMigrator.Stores, "settingsStore", units);
			Set(units, "idsByPath", new Dictionary<string, string> { { "u1", "u1" } });
			Set(DatabaseMigrator.Stores, "siteCategories", new Units(connection));
			CreditLedger.SqliteRecordStore ledger = new CreditLedger.SqliteRecordStore();
			ledger.Initialize(connection, dataSet, "ledger");
			ledger.RefreshRecordByKey("u1");
			DatabaseMigrator.FlowLedger = new CreditLedger.LedgerService();
			Set(DatabaseMigrator.FlowLedger, "recordStore", ledger);
			Set(DatabaseMigrator.FlowLedger, "reportFiller", new MonthlyReports.MonthlyReportFiller(dataSet, connection));
			// The flow book reminds of the monthly export unless the book was exported today.
			WorkspaceLauncher.FlowBookForm = new FormBookFlowAll();
			WorkspaceLauncher.CashBookForm = new FormBookCashAll();

			closer.Tick += delegate
			{
				foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
				{
					if (form.GetType().Name.Contains("MessageBox"))
					{
						messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
						form.Close();
					}
				}
			};
			closer.Start();
		}

		// The units' category table names its column type through the string table, so it cannot
		// be built here; this one counts the categories and totals nothing.
		class Units : CatInfo
		{
			public Units(SQLiteConnection connection) : base(connection, S(112482), S(49648)) { }
			protected override void InitTable() { dt = new DataTable(); }
			protected override void AddDR(string name) { }
			protected override void RmDR(string name) { }
			public override void CalcStat() { }
			public override bool RenameDR(string oldName, string newName) { return true; }
		}

		public void Dispose()
		{
			closer.Dispose();
			foreach (Form form in opened)
				form.Dispose();
			ProgramState.Reset();
			Directory.Delete(root, true);
		}

		object Scalar(string sql, params object[] values)
		{
			using (SQLiteCommand command = Command(connection, sql, values))
				return command.ExecuteScalar();
		}

		// Shows the dialog as its caller would and waits for its Load to run.
		T Open<T>(T form) where T : Form
		{
			opened.Add(form);
			form.Show();
			Application.DoEvents();
			return form;
		}

		// Clicks a button of the dialog and lets the message boxes that it opens close.
		void Click(Form form, string button)
		{
			Get<Button>(form, button).PerformClick();
			Application.DoEvents();
		}

		// Adds a ledger entry of the unit and loads the unit's entries again.
		void Entry(string id, string date, string column, string amount, string note)
		{
			Run(connection, "insert into ledger (" + S(41220) + ", " + S(41618) + ", " + S(14154) + ", " + S(41646) + ", " + column + ", " + S(20656) + ") values (@p0, 'u1', @p1, '1', @p2, @p3)", id, date, amount, note);
			Get<CreditLedger.SqliteRecordStore>(DatabaseMigrator.FlowLedger, "recordStore").RefreshRecordByKey("u1");
		}

		string Stored(string id, int column)
		{
			return Scalar("select " + S(column) + " from ledger where " + S(41220) + " = @p0", id).ToString();
		}

		[Fact]
		public void FlowIO_StoresTheAmountSignedByTheRadioAndSelectsIt()
		{
			FormFlowIO form = Open(new FormFlowIO(OpType.OT_ADD, S(41600) + "new", "u1"));
			Get<TextBox>(form, "moneyTextBox").Text = "25";
			Get<RadioButton>(form, "radioButton1").Checked = true;

			Click(form, "submitButton");

			Assert.True(form.Acted);
			Assert.Equal("-25.00", Stored(S(41600) + "new", 14770));
			Assert.Equal(S(41914), Stored(S(41600) + "new", 41682));
		}

		[Fact]
		public void UnitBalance_AfterThreeEntriesIsTheirRunningSum()
		{
			foreach (string amount in new[] { "100", "30", "5" })
			{
				FormFlowIO form = Open(new FormFlowIO(OpType.OT_ADD, S(41600) + amount, "u1"));
				Get<TextBox>(form, "moneyTextBox").Text = amount;
				Get<RadioButton>(form, amount == "30" ? "radioButton1" : "radioButton2").Checked = true;
				Click(form, "submitButton");
			}
			Entry("e1", DateTime.Today.ToString("yyyy-MM-dd"), S(14098), "20.00", "");
			DatabaseMigrator.Stores.SetSettingsNames(new List<string> { "u1" });

			DataRow unit = DatabaseMigrator.Stores.GetSettingRow("u1");
			Assert.Equal(new object[] { "75.00", "20.00", "55.00" }, new[] { unit[S(14770)], unit[S(14098)], unit[S(56840)] });
			Assert.Equal("75.00", DatabaseMigrator.FlowLedger.ReadRecordByName(S(41600) + "5")[S(56878)]);
		}

		[Fact]
		public void FlowIO_RefusesZeroAndEditsOnlyAfterTheClosingDate()
		{
			Entry("io1", "2019-06-01", S(14770), "-8.00", "old");
			FormFlowIO closed = Open(new FormFlowIO(OpType.OT_UP, "io1", ""));
			Assert.Equal(new List<string> { S(86274) }, messages);
			Assert.False(Get<Button>(closed, "submitButton").Enabled);
			Assert.Equal("8.00", Get<TextBox>(closed, "moneyTextBox").Text);

			messages.Clear();
			FormFlowIO form = Open(new FormFlowIO(OpType.OT_ADD, "io2", "u1"));
			Get<TextBox>(form, "moneyTextBox").Text = "0";
			Click(form, "submitButton");
			Assert.Equal(new List<string> { S(85162) }, messages);
			Assert.False(form.Acted);
		}

		// The dialog names the discount's fields in plain text, the ledger through the string table,
		// so a save stops at the ledger's first field and an edit at the dialog's first one.
		[Fact]
		public void SellDiscount_StopsWhereTheLedgerNamesItsFieldsOtherwise()
		{
			FormFlowSellDiscount form = Open(new FormFlowSellDiscount(OpType.OT_ADD, S(22826) + "d1", "u1"));
			Get<TextBox>(form, "txtAmount").Text = "150";
			Get<TextBox>(form, "txtCustomer").Text = "spring";
			KeyNotFoundException e = Assert.Throws<KeyNotFoundException>(() => Click(form, "btnOk"));
			Assert.Contains(S(14154), e.Message);
			Assert.False(form.Acted);

			Entry(S(22826) + "d1", "2024-01-10", S(14770), "-150.00", "spring");
			Exception load = LoadFailure(new FormFlowSellDiscount(OpType.OT_UP, S(22826) + "d1", ""));
			Assert.True(load is ArgumentException, load.ToString());
			Assert.Contains("ssalesdiscountDate", load.Message);
		}

		[Fact]
		public void Bill_ShowsTheMonthsEntryAndStopsAtTheUnitsHiddenUpdate()
		{
			Entry("e1", "2024-01-10", S(14098), "5.00", "");
			AppMaintenance.Worker.SaveWindowState(true, true, false, false);
			FormFlowBill form = Open(new FormFlowBill("u1", S(41538) + "b1"));
			Assert.True(form.PrintBill());
			Assert.False(form.EmailBill());

			Get<DateTimePicker>(form, "dtpBillDate").Value = new DateTime(2023, 12, 31);
			Click(form, "btnConfirm");
			Assert.Equal(new List<string> { "-流程回转-" }, messages);

			Get<DateTimePicker>(form, "dtpBillDate").Value = new DateTime(2024, 1, 31);
			Assert.Equal("-5.00", Get<TextBox>(form, "txtPrintFocus").Text);
			SQLiteException e = Assert.Throws<SQLiteException>(() => Click(form, "btnConfirm"));
			Assert.Contains("S108556", e.Message);
		}

		[Fact]
		public void Statement_SavesTheFormatAndStopsAtTheUnitsHiddenUpdate()
		{
			Entry("e1", DateTime.Today.ToString("yyyy-MM-dd"), S(14098), "5.00", "");
			FormFlowStatement form = new FormFlowStatement("u1");
			// The range that the load sets; under Mono the range button that then takes the focus
			// is checked and sets its own.
			DateTime start = DateTime.MinValue;
			form.Load += delegate { start = Get<DateTimePicker>(form, "dateTimePickerStart").Value; };
			Open(form);
			Assert.Equal(new DateTime(DateTime.Today.Year, 1, 1), start);
			Get<RadioButton>(form, "radioButtonHtmlJpeg").Checked = true;

			SQLiteException e = Assert.Throws<SQLiteException>(() => Click(form, "buttonOK"));

			Assert.Contains("S108556", e.Message);
			Assert.True(DatabaseMigrator.BookFile.IsSelected());
		}

		[Fact]
		public void Statement_RefusesAnOverlapThatIsCancelledAReversedRangeAndAnEmptyOne()
		{
			FormFlowStatement form = Open(new FormFlowStatement("u1"));
			DateTimePicker start = Get<DateTimePicker>(form, "dateTimePickerStart");
			DateTimePicker end = Get<DateTimePicker>(form, "dateTimePickerEnd");
			start.Value = new DateTime(2019, 5, 1);
			Click(form, "buttonOK");
			Assert.Equal(new DateTime(2019, 5, 1), start.Value);

			start.Value = new DateTime(2024, 5, 1);
			end.Value = new DateTime(2024, 4, 1);
			Click(form, "buttonOK");
			end.Value = new DateTime(2024, 6, 1);
			Click(form, "buttonOK");

			Assert.Equal(S(101264), messages[1]);
			Assert.Equal(S(101316), messages[2]);
			Assert.False(DatabaseMigrator.BookFile.IsSelected());
		}

		[Fact]
		public void RevertDetail_PicksALineAndRefusesMoreThanItsQuantity()
		{
			DataTable lines = new DataTable();
			foreach (string column in new[] { "日期", "客户", "产品", "单价", "数量", "总价", "LeftKey", "Quantity", "Quan", "Total", "QuanLeft" })
				lines.Columns.Add(column);
			lines.Rows.Add("2024-01-10", "Unit one", "Bolt", "2.50", "10", "25.00");
			lines.Rows.Add("2024-01-11", "Unit one", "Bolt", "3.00", "10", "30.00");
			DataRow picked = lines.NewRow();
			FormFlowCreditRevertDetail form = Open(new FormFlowCreditRevertDetail(new Dictionary<string, DataRow> { { "k1", lines.Rows[0] }, { "k2", lines.Rows[1] } }, picked));
			ListView list = Get<ListView>(form, "listViewDetail");
			Get<TextBox>(form, "textBoxQuany").Text = "4";
			list.Items[0].Selected = false;
			list.Items[1].Selected = true;
			Assert.Equal("12.00", Get<TextBox>(form, "textBoxRevertTotal").Text);
			list.Items[1].Selected = false;
			list.Items[0].Selected = true;

			Get<TextBox>(form, "textBoxQuany").Text = "11";
			Click(form, "buttonYes");
			Assert.Equal(new List<string> { "数量最大不得超过原数量。" }, messages);

			Get<TextBox>(form, "textBoxQuany").Text = "4";
			Click(form, "buttonYes");

			Assert.True(form.Acted);
			Assert.Equal(new object[] { "k1", "10", "4", "10.00", "6.0" }, new[] { picked["LeftKey"], picked["Quantity"], picked["Quan"], picked["Total"], picked["QuanLeft"] });
			FormFlowCreditRevertDetail edit = Open(new FormFlowCreditRevertDetail(picked));
			Assert.Equal("25.00", Get<TextBox>(edit, "textBoxTotal").Text);
		}

		// The cash account "acc" and its entries, as the cash book loads them, and the receipts
		// that cash flows may carry.
		void CashAccounts()
		{
			Run(connection, "create table tags (" + S(12384) + ", " + S(16532) + ", " + S(49648) + ", " + S(49612) + ")");
			Run(connection, "insert into tags values ('acc', 'Cash', 'Main', '')");
			Run(connection, "create table " + S(112390) + " (" + string.Join(", ", Array.ConvertAll(new[] { 41220, 14154, 41646, 41204, 41238, 41270, 54874, 20656, 41246, 41318, 41354, 41618 }, S)) + ")");
			Tags.TagStore tags = new Tags.TagStore();
			tags.LoadFromDatabase(connection, dataSet);
			Set(DatabaseMigrator.Stores, "tagStore", tags);
			Set(DatabaseMigrator.Stores, "blogCategories", new Units(connection));
			Accounting.BalanceCalculator calculator = new Accounting.BalanceCalculator();
			calculator.Initialize(connection, dataSet, S(112390));
			using (SQLiteDataAdapter adapter = new SQLiteDataAdapter("select * from " + S(112390), connection))
				adapter.Fill(dataSet, S(112390) + "_acc");
			calculator.LoadTable(S(112390) + "_acc");
			DatabaseMigrator.CashBook = calculator;
			Run(connection, "create table receipts (" + string.Join(", ", Array.ConvertAll(new[] { 12384, 54952, 54770, 54842, 54854, 41146, 54794, 54806, 54866, 54784 }, S)) + ")");
			SqliteRowCache.RowCacheStore receipts = new SqliteRowCache.RowCacheStore();
			receipts.LoadTable(connection, dataSet, "receipts", "select * from receipts");
			Set(receipts, "rowsByCode", new Dictionary<string, DataRow>());
			Set(receipts, "nameMap", new Dictionary<string, string>());
			Set(receipts, "keyList", new List<string>());
			Set(calculator, "receipts", receipts);
		}

		[Fact]
		public void CashFlow_BooksTheAccountAndTheLedgerStopsAtTheUnitsHiddenUpdateAndEditsAndShowsItsBill()
		{
			CashAccounts();
			FormFlowCash form = Open(new FormFlowCash(OpType.OT_ADD, S(54066) + "c1", "u1", CashType.CASH_OUT));
			Assert.Equal(S(86234), form.Text);
			Get<TextBox>(form, "amountTextBox").Text = "0";
			Click(form, "saveButton");
			Assert.Equal(new List<string> { S(85162) }, messages);

			// The cash account list binds its pairs by the string table's names of Key and Value.
			ComboBox accounts = Get<ComboBox>(form, "paymentMethodCombo");
			accounts.DisplayMember = "Value";
			accounts.ValueMember = "Key";
			accounts.SelectedValue = "acc";
			Get<TextBox>(form, "amountTextBox").Text = "30";
			SQLiteException e = Assert.Throws<SQLiteException>(() => Click(form, "saveButton"));

			Assert.Contains("S108556", e.Message);
			Assert.Equal("-30.00", Stored(S(54066) + "c1", 14098));
			Assert.Equal("30.00", Scalar("select " + S(41270) + " from " + S(112390) + " where " + S(41220) + " = @p0", S(54066) + "c1"));

			// Its edit screen shows it as it was saved, up to choosing its account in the list
			// whose member names are hidden strings; its bill, the receipt, is built and then
			// opened, which needs a viewer that this machine lacks.
			FormFlowCash edit = new FormFlowCash(OpType.OT_UP, S(54066) + "c1", "u1", CashType.CASH_IN);
			Assert.IsType<NullReferenceException>(LoadFailure(edit));
			Assert.Equal(S(86234), edit.Text);
			Assert.Equal("30.00", Get<TextBox>(edit, "amountTextBox").Text);
			Assert.Throws<System.ComponentModel.Win32Exception>(() => FormChild.ShowBill(S(54066) + "c1"));
			Assert.True(File.Exists(root + S(23814) + "u1" + S(23830) + DateTime.Today.ToString("yyyy-MM-dd") + S(8944) + S(14132) + S(8944) + S(54066) + "c1" + S(14162)));
		}

		// Shows the dialog and returns what its Load threw.
		Exception LoadFailure(Form form)
		{
			opened.Add(form);
			Exception e = null;
			ThreadExceptionEventHandler caught = (sender, args) => e = args.Exception;
			Application.ThreadException += caught;
			form.Show();
			Application.DoEvents();
			Application.ThreadException -= caught;
			return e;
		}

		[Fact]
		public void Credit_OpensOnTheUnitAndStopsAtTheHiddenQueryOfItsLines()
		{
			CashAccounts();
			FormFlowCredit form = new FormFlowCredit(OpType.OT_ADD, S(54088) + "r1", "u1", CreditType.CREDIT_IN);

			Exception e = LoadFailure(form);

			Assert.True(e is SQLiteException, e.ToString());
			Assert.Contains("S87570", e.Message);
			Assert.Equal("u1", Get<ComboBox>(form, "comboBoxUnit").SelectedValue);
		}

		[Fact]
		public void Credit_SavesItsEntryUnderItsUnitAndStopsAtTheUnitsHiddenUpdate()
		{
			CashAccounts();
			FormFlowCredit form = new FormFlowCredit(OpType.OT_ADD, S(54088) + "r1", "u1", CreditType.CREDIT_IN);
			Assert.Contains("S87570", LoadFailure(form).Message);
			// Its lines come from the hidden query: one line stands in the grid, none is booked.
			DataGridView lines = Get<DataGridView>(form, "dataGridViewDetail");
			lines.Columns.Add("line", "line");
			lines.Rows.Add("1");
			Get<ComboBox>(form, "comboBoxBizType").Text = "Sale";
			ComboBox accounts = Get<ComboBox>(form, "comboBoxCashClass");
			accounts.DisplayMember = "Value";
			accounts.ValueMember = "Key";
			accounts.SelectedValue = "acc";
			Get<TextBox>(form, "textBoxCredit").Text = "100";
			Get<TextBox>(form, "textBoxCash").Text = "0";

			SQLiteException e = Assert.Throws<SQLiteException>(() => Click(form, "buttonOK"));

			Assert.Contains("S108556", e.Message);
			Assert.Equal("u1", Stored(S(54088) + "r1", 41618));
			Assert.Equal("100.00", DatabaseMigrator.Stores.GetSettingRow("u1")[S(56840)]);
		}

		[Fact]
		public void Revert_EmbedsTheCreditOfItsPairAndStopsAtTheHiddenQueryOfItsLines()
		{
			CashAccounts();
			// A revert's id is its credit's with the pair mark at index 13 turned over.
			FormFlowCreditRevert form = new FormFlowCreditRevert(OpType.OT_UP, S(21024) + "abcde90190");
			Assert.Equal(S(21024) + "abcde90090", Get<string>(form, "primaryReference"));

			Exception e = LoadFailure(form);

			Assert.True(e is SQLiteException, e.ToString());
			Assert.Contains("S90238", e.Message);
			Assert.Equal(S(21024) + "abcde90090", Get<string>(Get<FormFlowCreditShrink>(form, "shrinkForm"), "creditId"));
		}

		[Fact]
		public void CashFlowWithReceipt_FilesTheReceiptInTheLedgersTransactionAndStopsAtItsHiddenInsert()
		{
			CashAccounts();
			FormFlowCash form = Open(new FormFlowCash(OpType.OT_ADD, S(54066) + "c2", "u1", CashType.CASH_IN));
			Get<RadioButton>(form, "cashOutRadio").Checked = true;
			Assert.Equal(S(87040), Get<ComboBox>(form, "categoryCombo").Text);
			Get<TextBox>(form, "amountTextBox").Text = "50";
			Click(form, "saveButton");
			Assert.Equal(new List<string> { I18N.I18NFormBaseTitle + S(87362) + I18N.I18NFormBaseTrimNotEmpty2 }, messages);

			Get<ComboBox>(form, "ItemCombo").Text = "Deposit";
			SQLiteException e = Assert.Throws<SQLiteException>(() => Click(form, "saveButton"));

			Assert.Contains("S108464", e.Message);
			Assert.True(DatabaseMigrator.CashBook.HasReceipt(S(54066) + "c2"));
			Assert.Equal(0L, Scalar("select count(*) from ledger where " + S(41220) + " = @p0", S(54066) + "c2"));
		}
	}
}
