/*
 * Shows a modal dialog that adds or edits one fee entry and writes it through the FeeBook
 * importer. On load it binds the fee-type and cash-class lists from the Stores hub. It then either
 * presets a blank entry or fills the controls from the stored row for recordId. The counterparty
 * box has two modes, switched by useListCheckBox: a fixed list bound by id, or free text with
 * catalog suggestions. The load code, the checkbox handler and the catalog button rebind it in
 * matching ways. Saving validates the amount, builds a field dictionary, inserts or updates, and
 * sets the detail selection in the cash-book and fee-book forms before closing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using Data2;
using DatabaseUpdater;
using MdiWorkspace;

namespace IxneRen
{
    public class FormFeeRunning : FormDialog
    {
        private System.ComponentModel.IContainer components = null;
        private Button cancelButton;
        private Button saveButton;
        private Button addCashClassButton;
        private TextBox noteTextBox;
        private TextBox amountTextBox;
        private CheckBox useListCheckBox;
        private ComboBox counterpartyComboBox;
        private ComboBox cashClassComboBox;
        private ComboBox feeTypeComboBox;
        private Label feeTypeLabel;
        private DateTimePicker datePicker;
        private Label counterpartyLabel;
        private Label cashClassLabel;
        private Label noteLabel;
        private Label amountLabel;
        private Label dateLabel;
        private CheckBox rememberCheckBox;
        private Button catalogButton;
        /// <summary>
        /// Fee-type id preselected only when adding; editing takes the type from the stored row
        /// instead.
        /// </summary>
        private string defaultFeeTypeId;
        /// <summary>
        /// Key of the entry being edited, or the id given to a new entry; saving also passes it to
        /// both detail selections.
        /// </summary>
        private string recordId;
        /// <summary>
        /// Stays false until the load handler ends, so that useListCheckBox_CheckedChanged ignores
        /// the Checked change that loading makes itself.
        /// </summary>
        private bool isLoaded;

        /// <summary>
        /// The fee entry recordId; a new one is preset to the fee class defaultFeeTypeId.
        /// </summary>
        public FormFeeRunning(OpType opType, string recordId, string defaultFeeTypeId)
        {
            InitializeComponent();
            this.opType = opType;
            this.recordId = recordId;
            this.defaultFeeTypeId = defaultFeeTypeId;
        }

        private void FormFeeRunning_Load(object sender, EventArgs e)
        {
            StoreHub hub = (StoreHub)DatabaseMigrator.Stores;
            DataTable feeTypes = (DataTable)hub.GetItemTable();
            feeTypeComboBox.DataSource = feeTypes;
            feeTypeComboBox.DisplayMember = Resources.StringTable.GetString(16532);
            feeTypeComboBox.ValueMember = Resources.StringTable.GetString(12384);
            cashClassComboBox.DataSource = hub.CreateTagBindings();
            cashClassComboBox.DisplayMember = Resources.StringTable.GetString(10142);
            cashClassComboBox.ValueMember = Resources.StringTable.GetString(85124);

            // Adding presets today's date and the default fee type. Editing copies each stored
            // field into its control.
            if (opType == OpType.OT_ADD)
            {
                Text = Resources.StringTable.GetString(85138);
                datePicker.Value = DateTime.Today;
                // This works by id only because ValueMember was set just above.
                feeTypeComboBox.SelectedValue = defaultFeeTypeId;
                counterpartyComboBox.DataSource = hub.GetCatalogBindings();
                counterpartyComboBox.Text = "";
            }
            else
            {
                DataRow item = (DataRow)((DataImporter)DatabaseMigrator.FeeBook).GetRow(recordId);
                datePicker.Value = DateTime.Parse(item[Resources.StringTable.GetString(14154)].ToString());
                noteTextBox.Text = item[Resources.StringTable.GetString(20656)].ToString();
                feeTypeComboBox.SelectedValue = item[Resources.StringTable.GetString(41302)].ToString();
                // The cash class is restored by its display text, while the fee type is restored
                // by id.
                cashClassComboBox.Text = item[Resources.StringTable.GetString(41370)].ToString();
                amountTextBox.Text = item[Resources.StringTable.GetString(16660)].ToString();

                // Saving in free-text mode writes the same trimmed text to both counterparty
                // fields. So equal fields mean the entry was typed, and different fields mean it
                // was picked from the list by id.
                if (item[Resources.StringTable.GetString(41330)].ToString() == item[Resources.StringTable.GetString(41340)].ToString())
                {
                    counterpartyComboBox.DataSource = hub.GetCatalogBindings();
                    counterpartyComboBox.DropDownStyle = ComboBoxStyle.DropDown;
                    counterpartyComboBox.Text = item[Resources.StringTable.GetString(41330)].ToString();
                }
                else
                {
                    rememberCheckBox.Visible = false;
                    catalogButton.Visible = false;
                    counterpartyComboBox.DataSource = hub.GetSettingTable();
                    counterpartyComboBox.DisplayMember = Resources.StringTable.GetString(16532);
                    counterpartyComboBox.ValueMember = Resources.StringTable.GetString(12384);
                    counterpartyComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    counterpartyComboBox.SelectedValue = item[Resources.StringTable.GetString(41340)].ToString();
                    // This fires CheckedChanged, but isLoaded is still false, so the handler does
                    // not rebind the list and lose the SelectedValue set just above.
                    useListCheckBox.Checked = true;
                }

                Text = Resources.StringTable.GetString(85150);
            }

            isLoaded = true;
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // Empty or malformed amounts are reported by the helper, so the Parse that follows can
            // assume valid text.
            if (!FormBase.ValidMoneyWithEmptyError(amountTextBox, Resources.StringTable.GetString(16660)))
                return;

            decimal num = decimal.Parse(amountTextBox.Text.Trim());
            // A zero amount such as "0.00" parses to 0 and is refused. The text is selected and
            // focused so the user can retype it.
            if (num == 0.0m)
            {
                amountTextBox.SelectAll();
                amountTextBox.Focus();
                MessageBox.Show(Resources.StringTable.GetString(85162), Resources.StringTable.GetString(41568));
                return;
            }

            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary[Resources.StringTable.GetString(41220)] = recordId;
            dictionary[Resources.StringTable.GetString(14154)] = datePicker.Value.ToString(DatabaseMigrator.DateFormat);
            dictionary[Resources.StringTable.GetString(41302)] = feeTypeComboBox.SelectedValue.ToString();
            dictionary[Resources.StringTable.GetString(41290)] = feeTypeComboBox.Text.Trim();
            dictionary[Resources.StringTable.GetString(16660)] = num.ToString(DatabaseMigrator.AmountFormat);
            dictionary[Resources.StringTable.GetString(41204)] = cashClassComboBox.SelectedValue.ToString();
            dictionary[Resources.StringTable.GetString(41370)] = cashClassComboBox.Text;
            dictionary[Resources.StringTable.GetString(20656)] = noteTextBox.Text.Trim();

            // In list mode the id is stored only when some text is shown; otherwise that key is
            // left out of the dictionary. Free-text mode stores the typed name in both fields,
            // which is what the load check relies on.
            if (useListCheckBox.Checked)
            {
                if (counterpartyComboBox.Text.Trim().Length != 0)
                    dictionary[Resources.StringTable.GetString(41340)] = counterpartyComboBox.SelectedValue.ToString();
                dictionary[Resources.StringTable.GetString(41330)] = counterpartyComboBox.Text;
            }
            else
            {
                dictionary[Resources.StringTable.GetString(41340)] = counterpartyComboBox.Text.Trim();
                dictionary[Resources.StringTable.GetString(41330)] = counterpartyComboBox.Text.Trim();
            }

            DataImporter importer = (DataImporter)DatabaseMigrator.FeeBook;
            // Only an insert gets the creation timestamp key; an update sends the dictionary
            // without it.
            if (opType == OpType.OT_ADD)
            {
                dictionary[Resources.StringTable.GetString(41646)] = DateTime.Now.ToString(DatabaseMigrator.DateTimeFormat);
                importer.Insert(dictionary);
            }
            else
            {
                importer.Update(dictionary);
            }

            string counterparty = counterpartyComboBox.Text.Trim();
            // This runs only for typed counterparties, and only when the remember box is checked.
            if (!useListCheckBox.Checked && rememberCheckBox.Checked)
                DatabaseMigrator.Stores.CatalogContains(counterparty);

            ((FormChild)WorkspaceLauncher.CashBookForm).SetDetailSelection(cashClassComboBox.SelectedValue.ToString(), recordId);
            ((FormChild)WorkspaceLauncher.FeeBookForm).SetDetailSelection(feeTypeComboBox.SelectedValue.ToString(), recordId);
            // Both flags are set before Close, and the cancel path sets only the second.
            acted = true;
            customerTriggered = true;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            customerTriggered = true;
            Close();
        }

        private void addCashClassButton_Click(object sender, EventArgs e)
        {
            // The new cash class gets a fresh GUID as its id. After a successful dialog, the combo
            // box selects the id reported by that form.
            string newId = Guid.NewGuid().ToString();
            FormCashClass formCashClass = new FormCashClass(OpType.OT_ADD, newId);
            formCashClass.UncheckContinueBox();
            formCashClass.ShowDialog();
            if (formCashClass.Acted)
                cashClassComboBox.SelectedValue = formCashClass.GetCreatedID();
        }

        private void useListCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // During load this returns early; after load it rebinds the counterparty box to match
            // the checkbox.
            if (!isLoaded)
                return;

            StoreHub hub = (StoreHub)DatabaseMigrator.Stores;
            if (useListCheckBox.Checked)
            {
                rememberCheckBox.Visible = false;
                catalogButton.Visible = false;
                counterpartyComboBox.DataSource = hub.GetSettingTable();
                counterpartyComboBox.DisplayMember = Resources.StringTable.GetString(16532);
                counterpartyComboBox.ValueMember = Resources.StringTable.GetString(12384);
                counterpartyComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            else
            {
                rememberCheckBox.Visible = true;
                catalogButton.Visible = true;
                counterpartyComboBox.DataSource = hub.GetCatalogBindings();
                counterpartyComboBox.DropDownStyle = ComboBoxStyle.DropDown;
                // Clearing the text keeps a previously selected list item from carrying over as a
                // typed name.
                counterpartyComboBox.Text = "";
            }
        }

        private void catalogButton_Click(object sender, EventArgs e)
        {
            string text = counterpartyComboBox.Text.Trim();
            // When CatalogMatches returns true, the list is unbound and then rebuilt through the
            // checkbox handler. The catalog button shows only in free-text mode, so this takes the
            // catalog branch and empties the text.
            if (DatabaseMigrator.Stores.CatalogMatches(text))
            {
                counterpartyComboBox.DataSource = null;
                useListCheckBox_CheckedChanged(null, null);
            }
        }

        private void amountTextBox_TextChanged(object sender, EventArgs e)
        {
            // The "empty OK" check runs on every keystroke, so a blank box is allowed while
            // typing; only Save rejects it.
            FormBase.ValidMoneyWithEmptyOK(amountTextBox, Resources.StringTable.GetString(16660));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Tab order starts at the amount box (0), then cash class, the add button, the
        /// counterparty controls, note, Save and Cancel. The date and fee type come last (10, 11).
        /// The remember box starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            cancelButton = new Button();
            saveButton = new Button();
            addCashClassButton = new Button();
            noteTextBox = new TextBox();
            amountTextBox = new TextBox();
            useListCheckBox = new CheckBox();
            counterpartyComboBox = new ComboBox();
            cashClassComboBox = new ComboBox();
            feeTypeComboBox = new ComboBox();
            feeTypeLabel = new Label();
            datePicker = new DateTimePicker();
            counterpartyLabel = new Label();
            cashClassLabel = new Label();
            noteLabel = new Label();
            amountLabel = new Label();
            dateLabel = new Label();
            rememberCheckBox = new CheckBox();
            catalogButton = new Button();
            SuspendLayout();

            cancelButton.Location = new Point(325, 230);
            cancelButton.Name = Resources.StringTable.GetString(8414);
            cancelButton.Size = new Size(75, 23);
            cancelButton.TabIndex = 9;
            cancelButton.Text = Resources.StringTable.GetString(50442);
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new EventHandler(cancelButton_Click);

            saveButton.Location = new Point(112, 230);
            saveButton.Name = Resources.StringTable.GetString(50450);
            saveButton.Size = new Size(75, 23);
            saveButton.TabIndex = 8;
            saveButton.Text = Resources.StringTable.GetString(50470);
            saveButton.UseVisualStyleBackColor = true;
            saveButton.Click += new EventHandler(saveButton_Click);

            addCashClassButton.Location = new Point(440, 63);
            addCashClassButton.Name = Resources.StringTable.GetString(85182);
            addCashClassButton.Size = new Size(15, 23);
            addCashClassButton.TabIndex = 2;
            addCashClassButton.Text = Resources.StringTable.GetString(85222);
            addCashClassButton.UseVisualStyleBackColor = true;
            addCashClassButton.Click += new EventHandler(addCashClassButton_Click);

            noteTextBox.Location = new Point(97, 179);
            noteTextBox.Name = Resources.StringTable.GetString(65314);
            noteTextBox.Size = new Size(358, 20);
            noteTextBox.TabIndex = 7;

            amountTextBox.ImeMode = ImeMode.Disable;
            amountTextBox.Location = new Point(97, 64);
            amountTextBox.Name = Resources.StringTable.GetString(65338);
            amountTextBox.Size = new Size(130, 20);
            amountTextBox.TabIndex = 0;
            amountTextBox.TextChanged += new EventHandler(amountTextBox_TextChanged);

            useListCheckBox.AutoSize = true;
            useListCheckBox.Location = new Point(99, 141);
            useListCheckBox.Name = Resources.StringTable.GetString(85228);
            useListCheckBox.Size = new Size(110, 17);
            useListCheckBox.TabIndex = 4;
            useListCheckBox.Text = Resources.StringTable.GetString(85262);
            useListCheckBox.UseVisualStyleBackColor = true;
            useListCheckBox.CheckedChanged += new EventHandler(useListCheckBox_CheckedChanged);

            counterpartyComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            counterpartyComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            counterpartyComboBox.FormattingEnabled = true;
            counterpartyComboBox.Location = new Point(99, 114);
            counterpartyComboBox.Name = Resources.StringTable.GetString(85280);
            counterpartyComboBox.Size = new Size(253, 21);
            counterpartyComboBox.TabIndex = 3;

            cashClassComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            cashClassComboBox.FormattingEnabled = true;
            cashClassComboBox.Location = new Point(313, 64);
            cashClassComboBox.Name = Resources.StringTable.GetString(85316);
            cashClassComboBox.Size = new Size(121, 21);
            cashClassComboBox.TabIndex = 1;

            feeTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            feeTypeComboBox.FormattingEnabled = true;
            feeTypeComboBox.Location = new Point(313, 24);
            feeTypeComboBox.Name = Resources.StringTable.GetString(85354);
            feeTypeComboBox.Size = new Size(142, 21);
            feeTypeComboBox.TabIndex = 11;

            feeTypeLabel.AutoSize = true;
            feeTypeLabel.Location = new Point(252, 27);
            feeTypeLabel.Name = Resources.StringTable.GetString(8344);
            feeTypeLabel.Size = new Size(55, 13);
            feeTypeLabel.TabIndex = 46;
            feeTypeLabel.Text = Resources.StringTable.GetString(41290);

            datePicker.CustomFormat = Resources.StringTable.GetString(50504);
            datePicker.Format = DateTimePickerFormat.Custom;
            datePicker.Location = new Point(97, 23);
            datePicker.Name = Resources.StringTable.GetString(53482);
            datePicker.Size = new Size(130, 20);
            datePicker.TabIndex = 10;

            counterpartyLabel.AutoSize = true;
            counterpartyLabel.Location = new Point(36, 117);
            counterpartyLabel.Name = Resources.StringTable.GetString(8530);
            counterpartyLabel.Size = new Size(43, 13);
            counterpartyLabel.TabIndex = 40;
            counterpartyLabel.Text = Resources.StringTable.GetString(41330);

            cashClassLabel.AutoSize = true;
            cashClassLabel.Location = new Point(252, 68);
            cashClassLabel.Name = Resources.StringTable.GetString(50710);
            cashClassLabel.Size = new Size(55, 13);
            cashClassLabel.TabIndex = 39;
            cashClassLabel.Text = Resources.StringTable.GetString(41370);

            noteLabel.AutoSize = true;
            noteLabel.Location = new Point(36, 182);
            noteLabel.Name = Resources.StringTable.GetString(50650);
            noteLabel.Size = new Size(31, 13);
            noteLabel.TabIndex = 41;
            noteLabel.Text = Resources.StringTable.GetString(20656);

            amountLabel.AutoSize = true;
            amountLabel.Location = new Point(36, 67);
            amountLabel.Name = Resources.StringTable.GetString(8458);
            amountLabel.Size = new Size(31, 13);
            amountLabel.TabIndex = 43;
            amountLabel.Text = Resources.StringTable.GetString(16660);

            dateLabel.AutoSize = true;
            dateLabel.Location = new Point(36, 27);
            dateLabel.Name = Resources.StringTable.GetString(8288);
            dateLabel.Size = new Size(31, 13);
            dateLabel.TabIndex = 42;
            dateLabel.Text = Resources.StringTable.GetString(14154);

            rememberCheckBox.AutoSize = true;
            rememberCheckBox.Checked = true;
            rememberCheckBox.CheckState = CheckState.Checked;
            rememberCheckBox.Location = new Point(255, 141);
            rememberCheckBox.Name = Resources.StringTable.GetString(85390);
            rememberCheckBox.Size = new Size(98, 17);
            rememberCheckBox.TabIndex = 5;
            rememberCheckBox.Text = Resources.StringTable.GetString(85422);
            rememberCheckBox.UseVisualStyleBackColor = true;

            catalogButton.Location = new Point(359, 112);
            catalogButton.Name = Resources.StringTable.GetString(85438);
            catalogButton.Size = new Size(96, 23);
            catalogButton.TabIndex = 6;
            catalogButton.Text = Resources.StringTable.GetString(85476);
            catalogButton.UseVisualStyleBackColor = true;
            catalogButton.Click += new EventHandler(catalogButton_Click);

            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(492, 278);
            Controls.Add(catalogButton);
            Controls.Add(addCashClassButton);
            Controls.Add(noteTextBox);
            Controls.Add(amountTextBox);
            Controls.Add(rememberCheckBox);
            Controls.Add(useListCheckBox);
            Controls.Add(counterpartyComboBox);
            Controls.Add(cashClassComboBox);
            Controls.Add(feeTypeComboBox);
            Controls.Add(feeTypeLabel);
            Controls.Add(datePicker);
            Controls.Add(counterpartyLabel);
            Controls.Add(cashClassLabel);
            Controls.Add(noteLabel);
            Controls.Add(amountLabel);
            Controls.Add(dateLabel);
            Controls.Add(cancelButton);
            Controls.Add(saveButton);
            Name = Resources.StringTable.GetString(85492);
            Text = Resources.StringTable.GetString(85492);
            Load += new EventHandler(FormFeeRunning_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
