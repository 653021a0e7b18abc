/*
 * Validates a cash entry from the dialog, posts it, and keeps the dialog's controls consistent as
 * the user switches direction or mode. Both submit paths run the same checks: money text,
 * non-empty category, a positive amount and a valid date for the selected unit. They then negate
 * the amount for cash-out, build a string-keyed dictionary of fields for the FlowLedger, and set
 * acted and customerTriggered before closing. SubmitCashEntry also refreshes two workspace views
 * and queues bill work, while SubmitTransaction writes ledger and receipt rows inside one nested
 * SQLite transaction. The event handlers flip Direction, enable or clear dependent controls, and
 * call ResetFormState so the category and item lists match the current choice.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DatabaseUpdater;
using StartupMaintenance;
using MdiWorkspace;

namespace IxneRen
{
    public partial class FormFlowCash : FormDialog
    {
        /// <summary>
        /// Posts an entry that moves an account. A new entry is saved with SaveTransfer; an edit
        /// deletes the existing report, then saves with SaveAdjustment. It then unbinds
        /// TransactionCode and the unit, refreshes both book views, queues bill work and closes.
        /// Any failed check returns early with nothing written and the dialog still open.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SubmitCashEntry()
        {
            decimal amount;
            Dictionary<string, string> dictionary;
            bool generateBill;
            bool printBill;
            bool emailBill;
            bool attachBill;

            // Each check returns on failure, so later steps run only on input the earlier ones
            // accepted.
            if (!FormBase.ValidMoneyWithEmptyError(amountTextBox, global::Resources.StringTable.umiMnrVVBZ(16660)))
                return;
            if (!FormBase.TrimNotEmpty(categoryCombo, global::Resources.StringTable.umiMnrVVBZ(41682)))
                return;

            // Safe to parse only because ValidMoneyWithEmptyError has already accepted this text;
            // moving the parse above that check lets malformed input throw.
            amount = decimal.Parse(amountTextBox.Text.Trim());
            // Zero is rejected along with negatives, because the user types a magnitude and
            // Direction supplies the sign. Selecting and focusing the text before the message lets
            // the user retype at once.
            if (amount <= 0.0m)
            {
                amountTextBox.SelectAll();
                amountTextBox.Focus();
                MessageBox.Show(global::Resources.StringTable.umiMnrVVBZ(85162), global::Resources.StringTable.umiMnrVVBZ(41568));
                return;
            }

            // DirectionCombo.SelectedValue is dereferenced here and below without a null check, so
            // a unit must already be selected.
            if (!FormBase.ValidDate(DirectionCombo.SelectedValue.ToString(), DueDatePicker.Value))
                return;

            // Example: 250 typed with Direction CASH_OUT is stored as -250, while CASH_IN keeps
            // 250. The sign is applied after the positivity check, so that check sees the typed
            // value.
            if (Direction == CashType.CASH_OUT)
                amount = amount * -1.0m;

            dictionary = new Dictionary<string, string>();
            dictionary[global::Resources.StringTable.umiMnrVVBZ(41220)] = Memo;
            // Dates and amounts are stored as text in the formats DatabaseMigrator defines, so
            // anything reading these rows must parse with the same formats.
            dictionary[global::Resources.StringTable.umiMnrVVBZ(14154)] = DueDatePicker.Value.ToString(DatabaseMigrator.DateFormat);
            dictionary[global::Resources.StringTable.umiMnrVVBZ(41318)] = DirectionCombo.Text;
            dictionary[global::Resources.StringTable.umiMnrVVBZ(41354)] = DirectionCombo.SelectedValue.ToString();
            dictionary[global::Resources.StringTable.umiMnrVVBZ(41682)] = categoryCombo.Text.Trim();
            // The signed, formatted amount goes here, and the trimmed text of AmountTextBox goes
            // under a separate key on the next line.
            dictionary[global::Resources.StringTable.umiMnrVVBZ(16660)] = amount.ToString(DatabaseMigrator.AmountFormat);
            dictionary[global::Resources.StringTable.umiMnrVVBZ(20656)] = AmountTextBox.Text.Trim();
            dictionary[global::Resources.StringTable.umiMnrVVBZ(41204)] = paymentMethodCombo.SelectedValue.ToString();
            // The same SelectedValue is written under a second key, as it also is two lines above.
            dictionary[global::Resources.StringTable.umiMnrVVBZ(41618)] = DirectionCombo.SelectedValue.ToString();
            // Confirmed is cleared before saving; UpdateEmailFieldSafely copies the unit into the
            // email label only while it is true.
            Confirmed = false;

            // Any opType other than OT_ADD is treated as an edit. Only the add path writes the
            // creation-timestamp key.
            if (opType != OpType.OT_ADD)
            {
                // GetRow(TransactionCode) is indexed directly, so an edit needs the stored row for
                // this code to exist.
                ReportExport.ReportBuilder.DeleteExistingReport(DatabaseMigrator.Stores.GetRow(TransactionCode)[global::Resources.StringTable.umiMnrVVBZ(16532)].ToString(), Memo);
                DatabaseMigrator.FlowLedger.SaveAdjustment(dictionary);
            }
            else
            {
                dictionary[global::Resources.StringTable.umiMnrVVBZ(41646)] = DateTime.Now.ToString(DatabaseMigrator.DateTimeFormat);
                DatabaseMigrator.FlowLedger.SaveTransfer(dictionary);
            }

            // This runs only after the save returned. The order is save, remove both bindings,
            // then refresh the cash-book view by payment method and the flow-book view by unit.
            DatabaseMigrator.FlowLedger.RemoveBinding(TransactionCode);
            DatabaseMigrator.FlowLedger.RemoveBinding(DirectionCombo.SelectedValue.ToString());
            WorkspaceLauncher.CashBookForm.RefreshView(paymentMethodCombo.SelectedValue.ToString(), Memo);
            WorkspaceLauncher.FlowBookForm.RefreshView(DirectionCombo.SelectedValue.ToString(), Memo);

            // The three checkboxes feed QueueBill directly as generate, print and email flags, and
            // attachBill is always false. After OnOptionsChanged runs with ConfirmCheck off, the
            // print and email boxes are cleared and disabled, so they stay false while generate is
            // false.
            generateBill = ConfirmCheck.Checked;
            printBill = IncludeTaxCheck.Checked;
            emailBill = ApplyFeeCheck.Checked;
            attachBill = false;
            AppMaintenance.Worker.QueueBill(generateBill, printBill, emailBill, attachBill);
            DatabaseMigrator.Stores.SetReceipt(TransactionCode, PrintReceiptCheck.Checked);

            // The format choice is saved only while the radio is enabled, which OnOptionsChanged
            // ties to ConfirmCheck. Otherwise the stored selection is left as it was.
            if (radioButtonHtmlJpeg.Enabled)
                DatabaseMigrator.BookFile.SetSelected(radioButtonHtmlJpeg.Checked);

            // again takes RepeatCheck, and acted and customerTriggered are set just before Close
            // so they can be read once the dialog has closed.
            again = RepeatCheck.Checked;
            acted = true;
            customerTriggered = true;
            Close();
        }

        /// <summary>
        /// The receipt path: the entry moves no cash account, only the unit's ledger. A cash-in
        /// entry files its receipt (item, name, reference, contact, date and picture); a cash-out
        /// entry returns the open receipt picked in the list.
        /// </summary>
        private void SubmitTransaction()
        {
            // These are the same checks as in SubmitCashEntry, except that ItemCombo must also be
            // non-empty, since the receipt is keyed or named from it.
            if (!FormBase.ValidMoneyWithEmptyError(amountTextBox, global::Resources.StringTable.umiMnrVVBZ(16660)))
                return;
            if (!FormBase.TrimNotEmpty(new Control[] { categoryCombo, ItemCombo }, new[] { global::Resources.StringTable.umiMnrVVBZ(41682), global::Resources.StringTable.umiMnrVVBZ(87362) }))
                return;
            decimal amount = decimal.Parse(amountTextBox.Text.Trim());
            if (amount <= 0.0m)
            {
                amountTextBox.SelectAll();
                amountTextBox.Focus();
                MessageBox.Show(global::Resources.StringTable.umiMnrVVBZ(85162), global::Resources.StringTable.umiMnrVVBZ(41568));
                return;
            }
            if (!FormBase.ValidDate(DirectionCombo.SelectedValue.ToString(), DueDatePicker.Value))
                return;
            if (Direction == CashType.CASH_OUT)
                amount = amount * -1.0m;

            Dictionary<string, string> entry = new Dictionary<string, string>();
            entry[global::Resources.StringTable.umiMnrVVBZ(41220)] = Memo;
            entry[global::Resources.StringTable.umiMnrVVBZ(14154)] = DueDatePicker.Value.ToString(DatabaseMigrator.DateFormat);
            entry[global::Resources.StringTable.umiMnrVVBZ(41618)] = DirectionCombo.SelectedValue.ToString();
            entry[global::Resources.StringTable.umiMnrVVBZ(41318)] = DirectionCombo.Text;
            entry[global::Resources.StringTable.umiMnrVVBZ(41354)] = DirectionCombo.SelectedValue.ToString();
            entry[global::Resources.StringTable.umiMnrVVBZ(41682)] = categoryCombo.Text.Trim();
            // The signed amount goes under a different key than in SubmitCashEntry, and no
            // payment-method key is written.
            entry[global::Resources.StringTable.umiMnrVVBZ(14098)] = amount.ToString(DatabaseMigrator.AmountFormat);
            entry[global::Resources.StringTable.umiMnrVVBZ(20656)] = AmountTextBox.Text.Trim();
            // receipts is DatabaseMigrator.CashBook under a local name, and every receipt write
            // below goes through it.
            Accounting.BalanceCalculator receipts = DatabaseMigrator.CashBook;
            // The ledger post and the receipt write share one nested transaction, committed only
            // at the end. If any call throws, the using block disposes it without reaching
            // CommitNestedTransaction.
            using (System.Data.SQLite.SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                // A new entry gets a creation timestamp and goes to PostAccounts; an edit goes to
                // PostCredits without one.
                if (opType == OpType.OT_ADD)
                {
                    entry[global::Resources.StringTable.umiMnrVVBZ(41646)] = DateTime.Now.ToString(DatabaseMigrator.DateTimeFormat);
                    DatabaseMigrator.FlowLedger.PostAccounts(entry);
                }
                else
                    DatabaseMigrator.FlowLedger.PostCredits(entry);
                Dictionary<string, string> receipt = new Dictionary<string, string>();
                if (Direction == CashType.CASH_IN)
                {
                    // An existing receipt keeps ReceiptText as its key. When there is none, a new
                    // GUID becomes the key, and SaveReceipt receives true exactly when the key was
                    // newly generated.
                    receipt[global::Resources.StringTable.umiMnrVVBZ(12384)] = ReceiptText ?? Guid.NewGuid().ToString();
                    receipt[global::Resources.StringTable.umiMnrVVBZ(54952)] = Memo;
                    receipt[global::Resources.StringTable.umiMnrVVBZ(41146)] = ItemCombo.Text.Trim();
                    receipt[global::Resources.StringTable.umiMnrVVBZ(54794)] = NameTextBox.Text.Trim();
                    receipt[global::Resources.StringTable.umiMnrVVBZ(54806)] = ReferenceTextBox.Text.Trim();
                    receipt[global::Resources.StringTable.umiMnrVVBZ(54866)] = ContactTextBox.Text.Trim();
                    receipt[global::Resources.StringTable.umiMnrVVBZ(54784)] = StartDatePicker.Value.ToString(DatabaseMigrator.DateFormat);
                    // The key is read back before saving so SetAttachment targets the same row,
                    // including a freshly generated GUID.
                    string id = receipt[global::Resources.StringTable.umiMnrVVBZ(12384)];
                    receipts.SaveReceipt(receipt, ReceiptText == null);
                    // The attachment is stored only when IsRecurring is true.
                    if (IsRecurring)
                        receipts.SetAttachment(id, Attachment);
                }
                else
                {
                    // For cash-out the key is the selected item's value, so an item must be
                    // selected; ResetFormState warns when the list is empty.
                    receipt[global::Resources.StringTable.umiMnrVVBZ(12384)] = ItemCombo.SelectedValue.ToString();
                    receipt[global::Resources.StringTable.umiMnrVVBZ(54770)] = Memo;
                    receipts.ReturnReceipt(receipt);
                }
                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
            // Only the unit binding is removed here, and the flow-book view is asked to select the
            // entry. No bill is queued and the cash-book view is not refreshed.
            DatabaseMigrator.FlowLedger.RemoveBinding(DirectionCombo.SelectedValue.ToString());
            WorkspaceLauncher.FlowBookForm.SetDetailSelection(DirectionCombo.SelectedValue.ToString(), Memo);
            acted = true;
            customerTriggered = true;
            Close();
        }

        /// <summary>
        /// Lists the cash classes again and selects the one just added.
        /// </summary>
        private void ReloadAndSelect(ComboBox combo, object id)
        {
            // Rebinding DataSource replaces the list before SelectedValue is set, so id is matched
            // against the freshly loaded payment methods.
            combo.DataSource = DatabaseMigrator.Stores.GetPaymentMethods();
            combo.SelectedValue = id;
        }

        /// <summary>
        /// Passes the fee checkbox and TransactionCode to FormBase.CheckEmail each time the box
        /// changes.
        /// </summary>
        private void ApplyFeeCheck_CheckedChanged(object sender, EventArgs e)
        {
            FormBase.CheckEmail(ApplyFeeCheck, TransactionCode);
        }

        /// <summary>
        /// Sets customerTriggered and closes without saving and without setting acted.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCustomerChanged(object sender, EventArgs e)
        {
            customerTriggered = true;
            Close();
        }

        /// <summary>
        /// Flips Direction between the two values and swaps the title and category list to match.
        /// Any other Direction value is left unchanged, but ResetFormState still runs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCashTypeChanged(object sender, EventArgs e)
        {
            if (Direction == CashType.CASH_OUT)
            {
                Direction = CashType.CASH_IN;
                Text = global::Resources.StringTable.umiMnrVVBZ(86226);
                categoryCombo.DataSource = cashInCategories;
            }
            else if (Direction == CashType.CASH_IN)
            {
                Direction = CashType.CASH_OUT;
                Text = global::Resources.StringTable.umiMnrVVBZ(86234);
                categoryCombo.DataSource = cashOutCategories;
            }
            // This must follow the DataSource swap, because ResetFormState selects by index in the
            // new category list.
            ResetFormState();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnAmountValidated(object sender, EventArgs e)
        {
            // Runs FormBase.RealTimeCheckMoney on the amount text whenever the box is validated.
            FormBase.RealTimeCheckMoney(amountTextBox, global::Resources.StringTable.umiMnrVVBZ(16660));
        }

        /// <summary>
        /// Opens a modal class editor with a fresh GUID as its id, and when it acted, reloads the
        /// payment methods and selects the new one. Acted and NewId are read after Dispose, so they
        /// must stay readable on a disposed form.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnAddNewClicked(object sender, EventArgs e)
        {
            Guid guid = Guid.NewGuid();
            string empId = guid.ToString();
            FormCashClass formCashClass = new FormCashClass(OpType.OT_ADD, empId);
            formCashClass.ShowDialog();
            formCashClass.Dispose();
            if (!formCashClass.Acted)
                return;
            ReloadAndSelect(paymentMethodCombo, formCashClass.NewId);
        }

        /// <summary>
        /// Enables the dependent options only while ConfirmCheck is checked. Unchecking it also
        /// clears the print, email and receipt boxes. The two radios are disabled but keep their
        /// checked state, which is why SubmitCashEntry saves the format only while the radio is
        /// enabled.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnOptionsChanged(object sender, EventArgs e)
        {
            if (ConfirmCheck.Checked)
            {
                IncludeTaxCheck.Enabled = true;
                ApplyFeeCheck.Enabled = true;
                radioButtonHtmlJpeg.Enabled = true;
                radioButtonHtml.Enabled = true;
                PrintReceiptCheck.Enabled = true;
            }
            else
            {
                IncludeTaxCheck.Enabled = false;
                IncludeTaxCheck.Checked = false;
                ApplyFeeCheck.Enabled = false;
                ApplyFeeCheck.Checked = false;
                radioButtonHtmlJpeg.Enabled = false;
                radioButtonHtml.Enabled = false;
                PrintReceiptCheck.Enabled = false;
                PrintReceiptCheck.Checked = false;
            }
        }

        /// <summary>
        /// Public query for callers. PrintBill and EmailBill below also require ConfirmCheck, so
        /// both are false whenever this returns false.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GenerateBill()
        {
            return ConfirmCheck.Checked;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool PrintBill()
        {
            return IncludeTaxCheck.Checked && ConfirmCheck.Checked;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool EmailBill()
        {
            return ApplyFeeCheck.Checked && ConfirmCheck.Checked;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateEmailField(object sender, EventArgs e)
        {
            // With no unit selected the label keeps its text, as in UpdateEmailFieldSafely.
            if (DirectionCombo.SelectedValue != null)
                ApplyFeeCheck.Text = DirectionCombo.SelectedValue.ToString();
        }

        /// <summary>
        /// Copies the unit into the label only while Confirmed is true. Any exception, such as one
        /// from a null SelectedValue, is swallowed and leaves the label unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateEmailFieldSafely(object sender, EventArgs e)
        {
            try
            {
                if (Confirmed)
                {
                    ApplyFeeCheck.Text = DirectionCombo.SelectedValue.ToString();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// cashInRadio decides which group box is usable: options when checked, details otherwise.
        /// ResetFormState then re-seeds the category and item controls for the new mode.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnRadioSelectionChanged(object sender, EventArgs e)
        {
            if (cashInRadio.Checked)
            {
                optionsGroupBox.Enabled = true;
                detailGroupBox.Enabled = false;
            }
            else
            {
                optionsGroupBox.Enabled = false;
                detailGroupBox.Enabled = true;
            }
            ResetFormState();
        }

        /// <summary>
        /// Sets the category and item controls for the current mode. With cashInRadio checked it
        /// selects the first category and stops. Otherwise it selects the last category and, by
        /// Direction, either binds a read-only item list for picking an open receipt or clears and
        /// enables the fields for a new one.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResetFormState()
        {
            if (cashInRadio.Checked)
            {
                // This index assumes the category list has at least one item.
                categoryCombo.SelectedIndex = 0;
                return;
            }

            // Example: with four categories this selects index 3; with none, Count - 1 is -1,
            // which leaves nothing selected.
            categoryCombo.SelectedIndex = categoryCombo.Items.Count - 1;

            if (Direction == CashType.CASH_OUT)
            {
                ItemCombo.DataSource = DatabaseMigrator.CashBook.GetItems();
                ItemCombo.DisplayMember = global::Resources.StringTable.umiMnrVVBZ(85124);
                ItemCombo.ValueMember = global::Resources.StringTable.umiMnrVVBZ(10142);
                ItemCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                // OnComboSelectionChanged is invoked directly with null sender and args, after
                // DisplayMember and ValueMember are set, so it must not use its arguments.
                OnComboSelectionChanged(null, null);
                NameTextBox.Enabled = false;
                ReferenceTextBox.Enabled = false;
                ContactTextBox.Enabled = false;
                helpLinkLabel.Enabled = false;
                StartDatePicker.Enabled = false;
                // An empty item list leaves nothing to pick, so the user is warned here; the
                // cash-out path of SubmitTransaction reads ItemCombo.SelectedValue.
                if (ItemCombo.SelectedItem == null)
                {
                    MessageBox.Show(global::Resources.StringTable.umiMnrVVBZ(86534), global::Resources.StringTable.umiMnrVVBZ(41568));
                }
            }
            else
            {
                // Simple style with no DataSource lets the user type a new item name. The fields
                // are cleared so nothing from an earlier selection carries into a new receipt.
                ItemCombo.DropDownStyle = ComboBoxStyle.Simple;
                ItemCombo.DataSource = null;
                NameTextBox.Text = "";
                ReferenceTextBox.Text = "";
                ContactTextBox.Text = "";
                StartDatePicker.Value = DateTime.Now;
                logoPictureBox.Image = null;
                NameTextBox.Enabled = true;
                ReferenceTextBox.Enabled = true;
                ContactTextBox.Enabled = true;
                helpLinkLabel.Enabled = true;
                StartDatePicker.Enabled = true;
                ItemCombo.Focus();
            }
        }
    }
}
