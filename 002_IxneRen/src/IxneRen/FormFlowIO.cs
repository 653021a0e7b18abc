/*
 * Dialog for creating or editing one flow ledger entry: a date, an unsigned amount with its sign
 * chosen by two radio buttons, and a remark. On load, an opType of 0 only presets today's date;
 * any other value reads the record for identityId, fills the controls and replaces ioType with the
 * record's own value. Submit validates the input, builds a dictionary using the same StringTable
 * keys the load reads, and passes it to FlowLedger before refreshing the detail form's selection.
 */
using CreditLedger;
using Data2;
using DatabaseUpdater;
using MdiWorkspace;
using Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
namespace IxneRen
{
	public class FormFlowIO : FormDialog
	{
		private string identityId;
		private string ioType;
		private IContainer components;
		private Button cancelButton;
		private Button submitButton;
		private TextBox moneyTextBox;
		private TextBox remarkTextBox;
		private DateTimePicker dateTimePicker1;
		private Label label3;
		private Label label2;
		private Label label1;
		private RadioButton radioButton1;
		private RadioButton radioButton2;

		/// <summary>
		/// The fields are stored before InitializeComponent so that FormFlowIO_Load can use them.
		/// </summary>
		public FormFlowIO(OpType opType, string identityId, string ioType)
		{
			this.opType = opType;
			this.identityId = identityId;
			this.ioType = ioType;
			InitializeComponent();
		}

		private void FormFlowIO_Load(object sender, EventArgs e)
		{
			if (opType == 0)
			{
				dateTimePicker1.Value = DateTime.Today;
				return;
			}
			DataRow dataRow = (DataRow)((LedgerService)DatabaseMigrator.FlowLedger).ReadRecordByName(identityId);
			decimal money = decimal.Parse(dataRow[StringTable.Get(14770)].ToString());
			// A positive amount checks radioButton2; zero or negative checks radioButton1. For
			// example, -25 shows as 25 with radioButton1, and submit negates it back to -25.
			if (money > decimal.Zero)
			{
				radioButton2.Checked = true;
			}
			else
			{
				radioButton1.Checked = true;
			}
			moneyTextBox.Text = Math.Abs(money).ToString(DatabaseMigrator.AmountFormat);
			remarkTextBox.Text = dataRow[StringTable.Get(20656)].ToString();
			dateTimePicker1.Value = DateTime.Parse(dataRow[StringTable.Get(14154)].ToString());
			// ioType is taken from the record before the closed-date check, so the setting date
			// and the later submit both use the record's type.
			ioType = dataRow[StringTable.Get(41618)].ToString();
			DateTime closedDate = DatabaseMigrator.Stores.GetSettingDate(ioType);
			// A date on or before the setting date disables every control except cancel, which
			// blocks submit.
			if (dateTimePicker1.Value <= closedDate)
			{
				MessageBox.Show(StringTable.Get(86274), StringTable.Get(41568));
				foreach (Control control in Controls)
				{
					control.Enabled = false;
				}
				cancelButton.Enabled = true;
			}
		}

		private void SubmitButton_Click(object sender, EventArgs e)
		{
			if (!FormBase.ValidMoneyWithEmptyError(moneyTextBox, StringTable.Get(16660)))
			{
				return;
			}
			decimal value = decimal.Parse(moneyTextBox.Text);
			// A zero amount is refused, so a stored amount is never zero.
			if (value == 0.0m)
			{
				moneyTextBox.SelectAll();
				moneyTextBox.Focus();
				MessageBox.Show(StringTable.Get(85162), StringTable.Get(41568));
				return;
			}
			if (!FormBase.ValidDate(ioType, dateTimePicker1.Value))
			{
				return;
			}
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary[StringTable.Get(41618)] = ioType;
			dictionary[StringTable.Get(41220)] = identityId;
			dictionary[StringTable.Get(14154)] = dateTimePicker1.Value.ToString(DatabaseMigrator.DateFormat);
			dictionary[StringTable.Get(20656)] = remarkTextBox.Text.Trim();
			if (radioButton1.Checked)
			{
				value *= -1.0m;
			}
			dictionary[StringTable.Get(14770)] = value.ToString(DatabaseMigrator.AmountFormat);
			// An opType of 0 goes to StampRecordAsClosed; any other value goes to ComputeBalances.
			if (opType == 0)
			{
				DatabaseMigrator.FlowLedger.StampRecordAsClosed(dictionary);
			}
			else
			{
				DatabaseMigrator.FlowLedger.ComputeBalances(dictionary);
			}
			DatabaseMigrator.FlowLedger.RemoveBinding(ioType);
			((FormChild)WorkspaceLauncher.DetailForm).SetDetailSelection(ioType, identityId);
			// Only a successful submit sets acted; cancel sets only customerTriggered.
			acted = true;
			customerTriggered = true;
			Close();
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			customerTriggered = true;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// radioButton2 starts checked, so a new entry defaults to a positive amount. The tab order
		/// runs from amount to the sign buttons, remark, submit, cancel and then the date.
		/// </summary>
		private void InitializeComponent()
		{
			cancelButton = new Button();
			submitButton = new Button();
			remarkTextBox = new TextBox();
			moneyTextBox = new TextBox();
			dateTimePicker1 = new DateTimePicker();
			label3 = new Label();
			label2 = new Label();
			label1 = new Label();
			radioButton1 = new RadioButton();
			radioButton2 = new RadioButton();
			SuspendLayout();
			cancelButton.Location = new Point(227, 163);
			cancelButton.Name = StringTable.Get(85042);
			cancelButton.Size = new Size(75, 23);
			cancelButton.TabIndex = 5;
			cancelButton.Text = StringTable.Get(50442);
			cancelButton.UseVisualStyleBackColor = true;
			cancelButton.Click += new EventHandler(CancelButton_Click);
			submitButton.Location = new Point(77, 163);
			submitButton.Name = StringTable.Get(50450);
			submitButton.Size = new Size(75, 23);
			submitButton.TabIndex = 4;
			submitButton.Text = StringTable.Get(50470);
			submitButton.UseVisualStyleBackColor = true;
			submitButton.Click += new EventHandler(SubmitButton_Click);
			remarkTextBox.Location = new Point(99, 111);
			remarkTextBox.Name = StringTable.Get(65314);
			remarkTextBox.Size = new Size(231, 20);
			remarkTextBox.TabIndex = 3;
			moneyTextBox.ImeMode = ImeMode.Disable;
			moneyTextBox.Location = new Point(99, 63);
			moneyTextBox.Name = StringTable.Get(88440);
			moneyTextBox.Size = new Size(130, 20);
			moneyTextBox.TabIndex = 0;
			dateTimePicker1.CustomFormat = StringTable.Get(50504);
			dateTimePicker1.Format = DateTimePickerFormat.Custom;
			dateTimePicker1.Location = new Point(99, 22);
			dateTimePicker1.Name = StringTable.Get(53482);
			dateTimePicker1.Size = new Size(130, 20);
			dateTimePicker1.TabIndex = 6;
			label3.AutoSize = true;
			label3.Location = new Point(48, 114);
			label3.Name = StringTable.Get(50650);
			label3.Size = new Size(31, 13);
			label3.TabIndex = 11;
			label3.Text = StringTable.Get(20656);
			label2.AutoSize = true;
			label2.Location = new Point(48, 66);
			label2.Name = StringTable.Get(8458);
			label2.Size = new Size(31, 13);
			label2.TabIndex = 10;
			label2.Text = StringTable.Get(16660);
			label1.AutoSize = true;
			label1.Location = new Point(48, 26);
			label1.Name = StringTable.Get(8288);
			label1.Size = new Size(31, 13);
			label1.TabIndex = 12;
			label1.Text = StringTable.Get(14154);
			radioButton1.AutoSize = true;
			radioButton1.Location = new Point(245, 64);
			radioButton1.Name = StringTable.Get(65394);
			radioButton1.Size = new Size(73, 17);
			radioButton1.TabIndex = 2;
			radioButton1.Text = StringTable.Get(95530);
			radioButton1.UseVisualStyleBackColor = true;
			radioButton2.AutoSize = true;
			radioButton2.Checked = true;
			radioButton2.Location = new Point(245, 26);
			radioButton2.Name = StringTable.Get(65364);
			radioButton2.Size = new Size(73, 17);
			radioButton2.TabIndex = 1;
			radioButton2.TabStop = true;
			radioButton2.Text = StringTable.Get(95542);
			radioButton2.UseVisualStyleBackColor = true;
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new Size(385, 212);
			Controls.Add(radioButton2);
			Controls.Add(radioButton1);
			Controls.Add(remarkTextBox);
			Controls.Add(moneyTextBox);
			Controls.Add(dateTimePicker1);
			Controls.Add(label3);
			Controls.Add(label2);
			Controls.Add(label1);
			Controls.Add(cancelButton);
			Controls.Add(submitButton);
			Name = StringTable.Get(95554);
			Text = StringTable.Get(59726);
			Load += new EventHandler(FormFlowIO_Load);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
