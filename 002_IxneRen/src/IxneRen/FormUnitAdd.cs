/*
 * A dialog that adds a new trading unit or edits an existing one, keyed by the owner name given to
 * the constructor. On load it fills the unit combo and, for an edit, the fields from the stored
 * row. The OK handler validates the input, builds a dictionary of column values and passes it to
 * the store's add or update call. After a successful add, a positive opening balance is written to
 * the flow ledger as one closed record, negated when the second radio option is picked. Both
 * buttons set customerTriggered before closing, but only a saved add or update also sets acted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CreditLedger;
using Data2;
using DatabaseUpdater;
using Resources;
using Categories;

namespace IxneRen
{
	public class FormUnitAdd : FormDialog
	{
		/// <summary>
		/// Key of the unit being added or edited. It is written into the saved record, passed to
		/// the ledger calls and used to look up the row on load.
		/// </summary>
		private string ownerName;
		private IContainer components;
		private CheckBox checkBoxAgain;
		private Button buttonC;
		private Button btnOK;
		private GroupBox groupBoxEtp;
		private TableLayoutPanel tableLayoutPanel1;
		private Label labelN;
		private Label labelAbbr;
		private Label labelLinkman;
		private TextBox textBoxN;
		private TextBox textBoxAbbr;
		private TextBox textBoxLinkman;
		private GroupBox groupBoxBalance;
		private DateTimePicker dateTimePickerEnd;
		private TextBox textBoxAmt;
		private Label labelDate;
		private Label labelAmt;
		private RadioButton radioButtonDirect;
		private Label labelBalanceHint;
		private RadioButton radioButtonImport;
		private Label labelCode;
		private TextBox textBoxCode;
		private Label labelUnit;
		private Panel panel2;
		private ComboBox comboBoxUnit;
		private Label labelUnitTip;
		private Label labelUnitNote;

		/// <summary>
		/// Adds the trading unit with this id.
		/// </summary>
		public FormUnitAdd(string ownerName)
		{
			this.InitializeComponent();
			this.ownerName = ownerName;
		}

		/// <summary>
		/// Adds (OT_ADD) or edits (OT_UP) the trading unit with this id.
		/// </summary>
		public FormUnitAdd(OpType opType, string ownerName) : this(ownerName)
		{
			this.opType = opType;
		}

		/// <summary>
		/// Validates the input, then saves. Any failed check returns early and leaves the dialog
		/// open. Name and abbreviation must be non-empty, and the unit category rules apply only
		/// when the book file can be edited.
		/// </summary>
		private void btnOK0_Click(object sender, EventArgs e)
		{
			Control[] controls = new Control[]
			{
				this.textBoxN,
				this.textBoxAbbr
			};
			string[] captions = new string[] { StringTable.GetString(66102), StringTable.GetString(102184) };
			if (!FormBase.TrimNotEmpty(controls, captions))
			{
				return;
			}
			if (DatabaseMigrator.BookFile.CanEdit())
			{
				if (!FormBase.TrimNotEmpty(this.comboBoxUnit, StringTable.GetString(49648)))
				{
					MessageBox.Show(StringTable.GetString(102198), StringTable.GetString(41568));
					return;
				}
				List<string> names = DatabaseMigrator.Stores.GetSiteCategoryNames();
				string unitName = this.comboBoxUnit.Text.Trim();
				// Typing a category that is not in the list creates a new one, so the user must
				// confirm it.
				if (!names.Contains(unitName))
				{
					if (MessageBox.Show(StringTable.GetString(13338) + unitName + StringTable.GetString(64292), StringTable.GetString(64376), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
					{
						this.comboBoxUnit.Focus();
						this.comboBoxUnit.Select();
						return;
					}
					// With 9 or more existing categories a new one is refused. With 4 to 8, a
					// second confirmation is needed. With 3 or fewer, the first confirmation is
					// enough.
					if (names.Count > 8)
					{
						MessageBox.Show(StringTable.GetString(64390), StringTable.GetString(64250));
						this.comboBoxUnit.Focus();
						this.comboBoxUnit.Select();
						return;
					}
					if (names.Count > 3 && MessageBox.Show(StringTable.GetString(64422), StringTable.GetString(41568), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
					{
						this.comboBoxUnit.Focus();
						this.comboBoxUnit.Select();
						return;
					}
				}
			}
			// An edit has no opening balance to check.
			if (this.opType == OpType.OT_ADD && !FormBase.ValidMoneyWithEmptyOK(this.textBoxAmt, StringTable.GetString(85742)))
			{
				return;
			}
			// FormUnitAdd_Load reads the stored row back with the same StringTable keys, so the
			// keys used here must stay in step with those.
			Dictionary<string, string> dictionary_ = new Dictionary<string, string>();
			dictionary_[StringTable.GetString(12384)] = this.ownerName;
			dictionary_[StringTable.GetString(16532)] = this.textBoxN.Text.Trim();
			dictionary_[StringTable.GetString(102292)] = this.textBoxCode.Text.Trim();
			dictionary_[StringTable.GetString(102184)] = this.textBoxAbbr.Text.Trim();
			dictionary_[StringTable.GetString(71082)] = this.textBoxLinkman.Text.Trim();
			// An edit keeps the unit's date and flags.
			if (this.opType == OpType.OT_ADD)
			{
				dictionary_[StringTable.GetString(41926)] = StringTable.GetString(102304);
				dictionary_[StringTable.GetString(101426)] = StringTable.GetString(102328);
				dictionary_[StringTable.GetString(102340)] = "";
			}
			// When editing is not allowed the combo is hidden, so a fixed category string is
			// stored instead of its text.
			if (DatabaseMigrator.BookFile.CanEdit())
			{
				dictionary_[StringTable.GetString(49648)] = this.comboBoxUnit.Text.Trim();
			}
			else
			{
				dictionary_[StringTable.GetString(49648)] = StringTable.GetString(64556);
			}
			if (this.opType == OpType.OT_UP)
			{
				// A refused update (a name that another unit has) leaves the dialog open.
				if (DatabaseMigrator.Stores.UpdateSiteCategory(dictionary_))
				{
					this.acted = true;
					this.customerTriggered = true;
					this.Close();
				}
				return;
			}
			// Ledger calls run only after the unit is stored, so a refused add changes nothing
			// else and keeps the dialog open.
			if (!DatabaseMigrator.Stores.AddSiteCategory(dictionary_))
			{
				return;
			}
			DatabaseMigrator.FlowLedger.RegisterName(this.ownerName);
			decimal amount = 0m;
			// Empty text means no balance. Only adds reach this point, and for adds the text was
			// already validated above, so Parse gets checked input.
			if (this.textBoxAmt.Text.Trim().Length > 0)
			{
				amount = decimal.Parse(this.textBoxAmt.Text);
			}
			// A zero amount writes no ledger record. For example, 250 with radioButtonDirect is
			// stored as 250, and with radioButtonImport it becomes -250.
			if (amount > 0m)
			{
				Dictionary<string, string> entry = new Dictionary<string, string>();
				entry[StringTable.GetString(41618)] = this.ownerName;
				// A fresh Guid after the fixed prefix gives each record its own identifier.
				entry[StringTable.GetString(41220)] = StringTable.GetString(41600) + Guid.NewGuid().ToString();
				entry[StringTable.GetString(14154)] = this.dateTimePickerEnd.Value.ToString(DatabaseMigrator.DateFormat);
				entry[StringTable.GetString(20656)] = StringTable.GetString(102352);
				if (this.radioButtonDirect.Checked)
				{
					entry[StringTable.GetString(20656)] = entry[StringTable.GetString(20656)] + StringTable.GetString(102372);
				}
				else
				{
					entry[StringTable.GetString(20656)] = entry[StringTable.GetString(20656)] + StringTable.GetString(102388);
					amount = amount * -1.0m;
				}
				entry[StringTable.GetString(14770)] = amount.ToString(DatabaseMigrator.AmountFormat);
				DatabaseMigrator.FlowLedger.StampRecordAsClosed(entry);
				DatabaseMigrator.FlowLedger.RemoveBinding(this.ownerName);
			}
			// The "again" choice is taken only on a successful add, because edits hide the
			// checkbox.
			this.again = this.checkBoxAgain.Checked;
			this.acted = true;
			this.customerTriggered = true;
			this.Close();
		}

		/// <summary>
		/// Closes without setting acted, so nothing is reported as saved.
		/// </summary>
		private void buttonC_Click(object sender, EventArgs e)
		{
			this.customerTriggered = true;
			this.Close();
		}

		/// <summary>
		/// The combo's list and the matching labels depend on whether the book file can be edited.
		/// </summary>
		private void FormUnitAdd_Load(object sender, EventArgs e)
		{
			this.dateTimePickerEnd.Value = DateTime.Today;
			if (DatabaseMigrator.BookFile.CanEdit())
			{
				this.labelUnit.Text = this.labelUnit.Text + StringTable.GetString(49660);
				this.labelUnitTip.Visible = false;
				this.comboBoxUnit.DataSource = DatabaseMigrator.Stores.GetSiteCategoryNames();
			}
			else
			{
				this.comboBoxUnit.Visible = false;
				this.labelUnitNote.Visible = false;
			}
			// An edit shows the stored values and hides the opening-balance group and the repeat
			// checkbox, since the OK handler uses neither for updates.
			if (this.opType == OpType.OT_UP)
			{
				DataRow row = DatabaseMigrator.Stores.GetSettingRow(this.ownerName);
				this.textBoxN.Text = row[StringTable.GetString(16532)].ToString();
				this.textBoxCode.Text = row[StringTable.GetString(102292)].ToString();
				this.textBoxAbbr.Text = row[StringTable.GetString(102184)].ToString();
				this.textBoxLinkman.Text = row[StringTable.GetString(71082)].ToString();
				this.comboBoxUnit.Text = row[StringTable.GetString(49648)].ToString();
				this.groupBoxBalance.Visible = false;
				this.checkBoxAgain.Visible = false;
			}
		}

		/// <summary>
		/// Validates on every change; the result is ignored here, and the OK handler checks again
		/// before saving.
		/// </summary>
		private void textBoxAmt_TextChanged(object sender, EventArgs e)
		{
			FormBase.ValidMoneyWithEmptyOK(this.textBoxAmt, StringTable.GetString(85742));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout and wires the Click, TextChanged and Load handlers. By default
		/// checkBoxAgain and radioButtonDirect start checked, and btnOK is the AcceptButton, so
		/// Enter triggers the save path.
		/// </summary>
		private void InitializeComponent()
		{
			this.checkBoxAgain = new CheckBox();
			this.buttonC = new Button();
			this.btnOK = new Button();
			this.groupBoxEtp = new GroupBox();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.labelN = new Label();
			this.textBoxN = new TextBox();
			this.textBoxLinkman = new TextBox();
			this.labelLinkman = new Label();
			this.labelCode = new Label();
			this.textBoxCode = new TextBox();
			this.labelAbbr = new Label();
			this.textBoxAbbr = new TextBox();
			this.panel2 = new Panel();
			this.labelUnitNote = new Label();
			this.comboBoxUnit = new ComboBox();
			this.labelUnitTip = new Label();
			this.labelUnit = new Label();
			this.groupBoxBalance = new GroupBox();
			this.dateTimePickerEnd = new DateTimePicker();
			this.textBoxAmt = new TextBox();
			this.labelDate = new Label();
			this.labelAmt = new Label();
			this.radioButtonDirect = new RadioButton();
			this.labelBalanceHint = new Label();
			this.radioButtonImport = new RadioButton();
			this.groupBoxEtp.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.groupBoxBalance.SuspendLayout();
			this.SuspendLayout();
			this.checkBoxAgain.AutoSize = true;
			this.checkBoxAgain.Checked = true;
			this.checkBoxAgain.CheckState = CheckState.Checked;
			this.checkBoxAgain.Location = new Point(52, 327);
			this.checkBoxAgain.Name = StringTable.GetString(102404);
			this.checkBoxAgain.Size = new Size(74, 17);
			this.checkBoxAgain.TabIndex = 3;
			this.checkBoxAgain.Text = StringTable.GetString(64648);
			this.checkBoxAgain.UseVisualStyleBackColor = true;
			this.buttonC.Location = new Point(352, 327);
			this.buttonC.Name = StringTable.GetString(8414);
			this.buttonC.Size = new Size(75, 23);
			this.buttonC.TabIndex = 5;
			this.buttonC.Text = StringTable.GetString(50442);
			this.buttonC.UseVisualStyleBackColor = true;
			this.buttonC.Click += new EventHandler(this.buttonC_Click);
			this.btnOK.Location = new Point(186, 327);
			this.btnOK.Name = StringTable.GetString(50450);
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = StringTable.GetString(50470);
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK0_Click);
			this.groupBoxEtp.Controls.Add(this.tableLayoutPanel1);
			this.groupBoxEtp.Location = new Point(34, 12);
			this.groupBoxEtp.Name = StringTable.GetString(62748);
			this.groupBoxEtp.Size = new Size(425, 178);
			this.groupBoxEtp.TabIndex = 0;
			this.groupBoxEtp.TabStop = false;
			this.groupBoxEtp.Text = StringTable.GetString(71296);
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25f));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 75f));
			this.tableLayoutPanel1.Controls.Add(this.labelN, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.textBoxN, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.textBoxLinkman, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.labelLinkman, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.labelCode, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.textBoxCode, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelAbbr, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.textBoxAbbr, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.labelUnit, 0, 4);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new Point(3, 16);
			this.tableLayoutPanel1.Name = StringTable.GetString(52362);
			this.tableLayoutPanel1.RowCount = 5;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 19.9992f));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 19.9992f));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 19.9992f));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 19.9992f));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 20.0032f));
			this.tableLayoutPanel1.Size = new Size(419, 159);
			this.tableLayoutPanel1.TabIndex = 1;
			this.labelN.Anchor = AnchorStyles.Right;
			this.labelN.AutoSize = true;
			this.labelN.Location = new Point(12, 9);
			this.labelN.Name = StringTable.GetString(8288);
			this.labelN.Size = new Size(89, 13);
			this.labelN.TabIndex = 0;
			this.labelN.Text = StringTable.GetString(102426);
			this.textBoxN.Anchor = AnchorStyles.None;
			this.textBoxN.Location = new Point(116, 5);
			this.textBoxN.Name = StringTable.GetString(50478);
			this.textBoxN.Size = new Size(291, 20);
			this.textBoxN.TabIndex = 1;
			this.textBoxLinkman.Anchor = AnchorStyles.None;
			this.textBoxLinkman.Location = new Point(116, 98);
			this.textBoxLinkman.Name = StringTable.GetString(71482);
			this.textBoxLinkman.Size = new Size(291, 20);
			this.textBoxLinkman.TabIndex = 4;
			this.labelLinkman.Anchor = AnchorStyles.Right;
			this.labelLinkman.AutoSize = true;
			this.labelLinkman.Location = new Point(43, 102);
			this.labelLinkman.Name = StringTable.GetString(8530);
			this.labelLinkman.Size = new Size(58, 13);
			this.labelLinkman.TabIndex = 0;
			this.labelLinkman.Text = StringTable.GetString(102448);
			this.labelCode.Anchor = AnchorStyles.Right;
			this.labelCode.AutoSize = true;
			this.labelCode.Location = new Point(46, 40);
			this.labelCode.Name = StringTable.GetString(8344);
			this.labelCode.Size = new Size(55, 13);
			this.labelCode.TabIndex = 0;
			this.labelCode.Text = StringTable.GetString(102292);
			this.textBoxCode.Anchor = AnchorStyles.None;
			this.textBoxCode.Location = new Point(116, 36);
			this.textBoxCode.Name = StringTable.GetString(71622);
			this.textBoxCode.Size = new Size(291, 20);
			this.textBoxCode.TabIndex = 3;
			this.labelAbbr.Anchor = AnchorStyles.Right;
			this.labelAbbr.AutoSize = true;
			this.labelAbbr.Location = new Point(30, 71);
			this.labelAbbr.Name = StringTable.GetString(8458);
			this.labelAbbr.Size = new Size(71, 13);
			this.labelAbbr.TabIndex = 0;
			this.labelAbbr.Text = StringTable.GetString(102462);
			this.textBoxAbbr.Anchor = AnchorStyles.None;
			this.textBoxAbbr.Location = new Point(116, 67);
			this.textBoxAbbr.Name = StringTable.GetString(102478);
			this.textBoxAbbr.Size = new Size(291, 20);
			this.textBoxAbbr.TabIndex = 3;
			this.panel2.Controls.Add(this.labelUnitNote);
			this.panel2.Controls.Add(this.comboBoxUnit);
			this.panel2.Controls.Add(this.labelUnitTip);
			this.panel2.Dock = DockStyle.Fill;
			this.panel2.Location = new Point(107, 127);
			this.panel2.Name = StringTable.GetString(97016);
			this.panel2.Size = new Size(309, 29);
			this.panel2.TabIndex = 5;
			this.labelUnitNote.AutoSize = true;
			this.labelUnitNote.Location = new Point(107, 6);
			this.labelUnitNote.Name = StringTable.GetString(50650);
			this.labelUnitNote.Size = new Size(208, 13);
			this.labelUnitNote.TabIndex = 1;
			this.labelUnitNote.Text = StringTable.GetString(102508);
			this.comboBoxUnit.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			this.comboBoxUnit.AutoCompleteSource = AutoCompleteSource.ListItems;
			this.comboBoxUnit.FormattingEnabled = true;
			this.comboBoxUnit.Location = new Point(9, 3);
			this.comboBoxUnit.Name = StringTable.GetString(64698);
			this.comboBoxUnit.Size = new Size(99, 21);
			this.comboBoxUnit.TabIndex = 0;
			this.labelUnitTip.Anchor = AnchorStyles.Right;
			this.labelUnitTip.AutoSize = true;
			this.labelUnitTip.Location = new Point(6, 8);
			this.labelUnitTip.Name = StringTable.GetString(64724);
			this.labelUnitTip.Size = new Size(293, 13);
			this.labelUnitTip.TabIndex = 0;
			this.labelUnitTip.Text = StringTable.GetString(64758);
			this.labelUnit.Anchor = AnchorStyles.Right;
			this.labelUnit.AutoSize = true;
			this.labelUnit.Location = new Point(46, 135);
			this.labelUnit.Name = StringTable.GetString(96996);
			this.labelUnit.Size = new Size(55, 13);
			this.labelUnit.TabIndex = 0;
			this.labelUnit.Text = StringTable.GetString(49648);
			this.groupBoxBalance.Controls.Add(this.dateTimePickerEnd);
			this.groupBoxBalance.Controls.Add(this.textBoxAmt);
			this.groupBoxBalance.Controls.Add(this.labelDate);
			this.groupBoxBalance.Controls.Add(this.labelAmt);
			this.groupBoxBalance.Controls.Add(this.radioButtonDirect);
			this.groupBoxBalance.Controls.Add(this.labelBalanceHint);
			this.groupBoxBalance.Controls.Add(this.radioButtonImport);
			this.groupBoxBalance.Location = new Point(34, 215);
			this.groupBoxBalance.Name = StringTable.GetString(102552);
			this.groupBoxBalance.Size = new Size(422, 96);
			this.groupBoxBalance.TabIndex = 2;
			this.groupBoxBalance.TabStop = false;
			this.groupBoxBalance.Text = StringTable.GetString(102586);
			this.dateTimePickerEnd.CustomFormat = StringTable.GetString(50504);
			this.dateTimePickerEnd.Format = DateTimePickerFormat.Custom;
			this.dateTimePickerEnd.ImeMode = ImeMode.Disable;
			this.dateTimePickerEnd.Location = new Point(88, 29);
			this.dateTimePickerEnd.Name = StringTable.GetString(102658);
			this.dateTimePickerEnd.Size = new Size(130, 20);
			this.dateTimePickerEnd.TabIndex = 0;
			this.textBoxAmt.ImeMode = ImeMode.Disable;
			this.textBoxAmt.Location = new Point(302, 30);
			this.textBoxAmt.Name = StringTable.GetString(102704);
			this.textBoxAmt.Size = new Size(78, 20);
			this.textBoxAmt.TabIndex = 1;
			this.textBoxAmt.Text = StringTable.GetString(49624);
			this.textBoxAmt.TextChanged += new EventHandler(this.textBoxAmt_TextChanged);
			this.labelDate.AutoSize = true;
			this.labelDate.Location = new Point(12, 33);
			this.labelDate.Name = StringTable.GetString(62942);
			this.labelDate.Size = new Size(55, 13);
			this.labelDate.TabIndex = 3;
			this.labelDate.Text = StringTable.GetString(41926);
			this.labelAmt.AutoSize = true;
			this.labelAmt.Location = new Point(241, 33);
			this.labelAmt.Name = StringTable.GetString(62908);
			this.labelAmt.Size = new Size(55, 13);
			this.labelAmt.TabIndex = 3;
			this.labelAmt.Text = StringTable.GetString(85742);
			this.radioButtonDirect.AutoSize = true;
			this.radioButtonDirect.Checked = true;
			this.radioButtonDirect.Location = new Point(286, 64);
			this.radioButtonDirect.Name = StringTable.GetString(102736);
			this.radioButtonDirect.Size = new Size(49, 17);
			this.radioButtonDirect.TabIndex = 2;
			this.radioButtonDirect.TabStop = true;
			this.radioButtonDirect.Text = StringTable.GetString(102760);
			this.radioButtonDirect.UseVisualStyleBackColor = true;
			this.labelBalanceHint.AutoSize = true;
			this.labelBalanceHint.Location = new Point(12, 64);
			this.labelBalanceHint.Name = StringTable.GetString(72132);
			this.labelBalanceHint.Size = new Size(251, 13);
			this.labelBalanceHint.TabIndex = 3;
			this.labelBalanceHint.Text = StringTable.GetString(102768);
			this.radioButtonImport.AutoSize = true;
			this.radioButtonImport.Location = new Point(341, 64);
			this.radioButtonImport.Name = StringTable.GetString(102818);
			this.radioButtonImport.Size = new Size(49, 17);
			this.radioButtonImport.TabIndex = 3;
			this.radioButtonImport.TabStop = true;
			this.radioButtonImport.Text = StringTable.GetString(102844);
			this.radioButtonImport.UseVisualStyleBackColor = true;
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(496, 368);
			this.Controls.Add(this.groupBoxBalance);
			this.Controls.Add(this.groupBoxEtp);
			this.Controls.Add(this.checkBoxAgain);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.buttonC);
			this.Margin = new Padding(3, 2, 3, 2);
			this.Name = StringTable.GetString(102852);
			this.Text = StringTable.GetString(58346);
			this.Load += new EventHandler(this.FormUnitAdd_Load);
			this.groupBoxEtp.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.groupBoxBalance.ResumeLayout(false);
			this.groupBoxBalance.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
