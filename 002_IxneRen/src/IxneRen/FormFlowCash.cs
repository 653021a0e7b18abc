/*
 * A dialog for adding or editing a cash-flow entry. The constructor stores the operation type,
 * memo, transaction code and direction. RefreshCashForm then fills the combos from
 * DatabaseMigrator stores and either sets defaults for a new entry or loads an existing one by its
 * memo. For an existing entry it takes the direction from the sign of the stored amount. If that
 * entry has a receipt, it also loads the receipt's details through LoadCashRecord. UpdateFormState
 * sends the entry to SubmitCashEntry or SubmitTransaction, depending on which radio button is
 * checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;
using DatabaseUpdater;
using DatabaseAccess;
using StartupMaintenance;
using StringTable = Resources.StringTable;

namespace IxneRen
{
    public partial class FormFlowCash : FormDialog
    {
        /// <summary>
        /// Key for reading the ledger row and checking for a receipt in edit mode.
        /// </summary>
        private string Memo;
        /// <summary>
        /// Set by the constructor, then replaced by the stored row's code in edit mode; compared by
        /// SameUnitID and used for the print setting.
        /// </summary>
        private string TransactionCode;
        /// <summary>
        /// Comes from the constructor, but edit mode replaces it with the direction derived from
        /// the sign of the stored amount.
        /// </summary>
        private CashType Direction;
        private bool Confirmed;
        /// <summary>
        /// Static, so every instance binds categoryCombo to these same list objects, built once by
        /// the static constructor.
        /// </summary>
        private static List<string> cashInCategories;
        private static List<string> cashOutCategories;
        /// <summary>
        /// Receipt key returned by GetReceipt; used to load the receipt record or its items.
        /// </summary>
        private string ReceiptText;
        private string PendingCode;
        /// <summary>
        /// Receipt attachment bytes, filled by LoadCashRecord before CenterPreview runs.
        /// </summary>
        private byte[] Attachment;
        private bool IsRecurring;
        private IContainer components;
        private Button saveButton;
        private Button confirmButton;
        private Label dateLabel;
        private DateTimePicker DueDatePicker;
        private Label unitLabel;
        private ComboBox DirectionCombo;
        private Label categoryLabel;
        private Label typeLabel;
        private ComboBox categoryCombo;
        private CheckBox printCheckBox;
        private TextBox amountTextBox;
        private Label totalLabel;
        private TextBox AmountTextBox;
        private Label noteLabel;
        private ComboBox paymentMethodCombo;
        private Button browseButton;
        private CheckBox IncludeTaxCheck;
        private CheckBox ConfirmCheck;
        private CheckBox ApplyFeeCheck;
        private CheckBox RepeatCheck;
        private GroupBox optionsGroupBox;
        private RadioButton cashInRadio;
        private RadioButton cashOutRadio;
        private GroupBox detailGroupBox;
        private TextBox ReferenceTextBox;
        private TextBox NameTextBox;
        private Label nameLabel;
        private Label referenceLabel;
        private Label contactLabel;
        private DateTimePicker StartDatePicker;
        private Label timeLabel;
        private Panel buttonPanel;
        private TextBox ContactTextBox;
        private Label currencyLabel;
        private ComboBox ItemCombo;
        private PictureBox logoPictureBox;
        private LinkLabel helpLinkLabel;
        private OpenFileDialog fileDialog;
        protected RadioButton radioButtonHtmlJpeg;
        protected RadioButton radioButtonHtml;
        private Panel optionsPanel;
        private CheckBox PrintReceiptCheck;

        /// <summary>
        /// The categories of each direction: the direction's own title and, last, the caption of
        /// the receipt option, which ResetFormState picks for an entry with a receipt.
        /// </summary>
        static FormFlowCash()
        {
            cashInCategories = new List<string> { StringTable.GetString(86226), StringTable.GetString(87040) };
            cashOutCategories = new List<string> { StringTable.GetString(86234), StringTable.GetString(87040) };
        }

        /// <summary>
        /// Only stores state here; the combos and values are filled later by RefreshCashForm.
        /// </summary>
        public FormFlowCash(OpType opType, string memo, string transactionCode, CashType direction)
        {
            this.opType = opType;
            Memo = memo;
            TransactionCode = transactionCode;
            Direction = direction;
            InitializeComponent();
        }

        /// <summary>
        /// In edit mode, after RefreshCashForm runs, TransactionCode holds the stored record's code
        /// rather than the one passed in.
        /// </summary>
        public bool SameUnitID(string id)
        {
            return id == TransactionCode;
        }

        public void SetContinue()
        {
            RepeatCheck.Checked = true;
        }

        /// <summary>
        /// Event handler that fills the form. Shared setup comes first, then a new-entry branch or
        /// an edit branch, and the print and option checkboxes are set at the end for both
        /// branches.
        /// </summary>
        private void RefreshCashForm(object e, System.EventArgs m)
        {
            // Both radio buttons come from the same IsSelected result, so exactly one of them ends
            // up checked.
            radioButtonHtmlJpeg.Checked = DatabaseMigrator.BookFile.IsSelected();
            radioButtonHtml.Checked = !DatabaseMigrator.BookFile.IsSelected();

            DataTable directions = (DataTable)DatabaseMigrator.Stores.GetDirections();
            DirectionCombo.DataSource = directions;
            // Column names for binding come from the string table.
            DirectionCombo.ValueMember = StringTable.GetString(16532);
            DirectionCombo.DisplayMember = StringTable.GetString(12384);

            paymentMethodCombo.DataSource = DatabaseMigrator.Stores.GetPaymentMethods();
            paymentMethodCombo.ValueMember = StringTable.GetString(10142);
            paymentMethodCombo.DisplayMember = StringTable.GetString(85124);

            // When cash-out is not allowed, the radio is disabled and a suffix is appended to its
            // caption.
            if (!DatabaseMigrator.BookFile.AllowCashOut)
            {
                cashOutRadio.Enabled = false;
                cashOutRadio.Text += StringTable.GetString(86170);
            }

            // New entry: if Direction is neither CASH_IN nor CASH_OUT, the title and category list
            // stay unset.
            if (opType == OpType.新增)
            {
                DirectionCombo.SelectedValue = TransactionCode;
                DueDatePicker.Value = DateTime.Now;
                StartDatePicker.Value = DateTime.Now;

                if (Direction == CashType.CASH_IN)
                {
                    this.Text = StringTable.GetString(86226);
                    categoryCombo.DataSource = cashInCategories;
                }
                else if (Direction == CashType.CASH_OUT)
                {
                    this.Text = StringTable.GetString(86234);
                    categoryCombo.DataSource = cashOutCategories;
                }

                cashInRadio.Checked = true;
                detailGroupBox.Enabled = false;
            }
            else
            {
                // Edit mode. decimal.Parse throws if the stored amount is not numeric.
                DataRow dr = (DataRow)DatabaseMigrator.FlowLedger.ReadRecordByName(Memo);
                decimal amount = decimal.Parse(dr[StringTable.GetString(14098)].ToString());

                // Only a positive amount counts as cash in; zero or a negative amount is treated
                // as cash out. For example, -25.00 gives CASH_OUT and is shown later as 25.00.
                if (amount > 0)
                {
                    this.Text = StringTable.GetString(86226);
                    categoryCombo.DataSource = cashInCategories;
                    this.Direction = CashType.CASH_IN;
                }
                else
                {
                    this.Text = StringTable.GetString(86234);
                    categoryCombo.DataSource = cashOutCategories;
                    this.Direction = CashType.CASH_OUT;
                }

                DirectionCombo.SelectedValue = dr[StringTable.GetString(41618)].ToString();
                // Replaces the constructor's code, so SameUnitID and the print setting below use
                // the stored one.
                TransactionCode = dr[StringTable.GetString(41618)].ToString();
                AmountTextBox.Text = dr[StringTable.GetString(20656)].ToString();
                DueDatePicker.Value = DateTime.Parse(dr[StringTable.GetString(14154)].ToString());

                // Entry with a receipt: direction and payment options are locked, and the receipt
                // details are loaded.
                if (DatabaseMigrator.CashBook.HasReceipt(Memo))
                {
                    cashOutRadio.Checked = true;
                    cashInRadio.Enabled = false;
                    optionsGroupBox.Enabled = false;
                    printCheckBox.Enabled = false;
                    paymentMethodCombo.DataSource = null;
                    // Called after the payment list is cleared and before ReceiptText is fetched.
                    ResetFormState();
                    ReceiptText = (string)DatabaseMigrator.CashBook.GetReceipt(Memo);

                    // Direction here is the one derived from the amount's sign above.
                    if (Direction == CashType.CASH_IN)
                    {
                        DataRow receiptRow = (DataRow)DatabaseMigrator.CashBook.GetRecord(ReceiptText);
                        ItemCombo.Text = receiptRow[StringTable.GetString(41146)].ToString();
                        // Keeps the item code read from the receipt row, the same value shown in
                        // ItemCombo.
                        PendingCode = receiptRow[StringTable.GetString(41146)].ToString();
                        LoadCashRecord(ReceiptText);

                        // A locked receipt keeps its details visible but disables every field that
                        // edits them.
                        if (DatabaseMigrator.CashBook.IsLocked(ReceiptText))
                        {
                            cashOutRadio.Text += StringTable.GetString(86242);
                            ItemCombo.Enabled = false;
                            NameTextBox.Enabled = false;
                            ReferenceTextBox.Enabled = false;
                            ContactTextBox.Enabled = false;
                            helpLinkLabel.Enabled = false;
                            StartDatePicker.Enabled = false;
                        }
                    }
                    else
                    {
                        // For cash out, the item list is bound to the receipt's items and then the
                        // receipt itself is selected.
                        ItemCombo.DataSource = DatabaseMigrator.CashBook.GetItems(ReceiptText);
                        ItemCombo.SelectedValue = ReceiptText;
                    }
                }
                else
                {
                    // No receipt: the amount is shown as an absolute value in AmountFormat, and
                    // only the plain cash-in mode stays available.
                    DataRow dr2 = (DataRow)DatabaseMigrator.CashBook.GetRow(Memo);
                    amountTextBox.Text = Math.Abs(amount).ToString(DatabaseMigrator.AmountFormat);
                    paymentMethodCombo.SelectedValue = dr2[StringTable.GetString(41204)].ToString();
                    cashInRadio.Checked = true;
                    cashOutRadio.Enabled = false;
                    detailGroupBox.Enabled = false;
                }

                // Set after the category DataSource is assigned in either branch; repeating is not
                // offered when editing.
                categoryCombo.Text = dr[StringTable.GetString(41682)].ToString();
                RepeatCheck.Enabled = false;

                // The comparison is <=, so an entry dated exactly on its code's closing date is
                // also locked.
                DateTime closingDate = DatabaseMigrator.Stores.GetClosingDate(dr[StringTable.GetString(41618)].ToString());
                if (DueDatePicker.Value <= closingDate)
                {
                    MessageBox.Show(StringTable.GetString(86274), StringTable.GetString(41568));

                    // Only the form's direct child controls are disabled; anything nested inside
                    // them is disabled through its parent.
                    foreach (Control control in this.Controls)
                    {
                        control.Enabled = false;
                    }

                    // Re-enabled after the loop so the dialog can still be closed.
                    confirmButton.Enabled = true;
                }
            }

            PrintReceiptCheck.Checked = DatabaseMigrator.Stores.IsPrintEnabled(TransactionCode);

            bool confirm;
            bool includeTax;
            bool applyFee;
            bool unused;
            ((SettingsStore)AppMaintenance.Worker).LoadSortState(out confirm, out includeTax, out applyFee, out unused);
            IncludeTaxCheck.Checked = includeTax;
            ApplyFeeCheck.Checked = applyFee;
            ConfirmCheck.Checked = confirm;
        }

        /// <summary>
        /// Fills the receipt fields from the record keyed by e. Convert.ToDateTime throws if the
        /// stored start date cannot be parsed.
        /// </summary>
        private void LoadCashRecord(string e)
        {
            DataRow b = (DataRow)DatabaseMigrator.CashBook.GetRecord(e);
            NameTextBox.Text = b[StringTable.GetString(54794)].ToString();
            ReferenceTextBox.Text = b[StringTable.GetString(54806)].ToString();
            ContactTextBox.Text = b[StringTable.GetString(54866)].ToString();
            StartDatePicker.Value = Convert.ToDateTime(b[StringTable.GetString(54784)].ToString());
            Attachment = (byte[])DatabaseMigrator.CashBook.GetAttachment(e);
            CenterPreview();
        }

        /// <summary>
        /// Cash-in mode submits through SubmitCashEntry; any other state goes to SubmitTransaction.
        /// </summary>
        private void UpdateFormState(object e, System.EventArgs m)
        {
            if (cashInRadio.Checked)
            {
                SubmitCashEntry();
            }
            else
            {
                SubmitTransaction();
            }
        }
    }
}
