/*
 * Runs a dialog that adds a flow credit entry for a unit, or edits a stored one, and shows that
 * entry's detail rows in a summing grid. The constructor only records the operation, ids and
 * credit type. The real setup happens on form load. There the combo boxes are bound and
 * LoadDetailRows fills detailTable. In edit mode the stored ledger row then overwrites creditType
 * and creditNumber. ConfigureDetailColumns runs last, because it depends on the final creditType
 * and on grid columns that exist only after binding.
 */
using DataHelper.DataGridViewSummary;
using DatabaseAccess;
using DatabaseUpdater;
using StartupMaintenance;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using StringTable = Resources.StringTable;

namespace IxneRen
{
    public partial class FormFlowCredit : FormDialog
    {
        /// <summary>
        /// Key of the stored entry; used to look up the ledger row, the cash-book code and the
        /// detail rows.
        /// </summary>
        private string creditId;
        /// <summary>
        /// Unit id the entry belongs to; in edit mode it is replaced on load by the unit stored in
        /// the ledger row.
        /// </summary>
        private string creditNumber;
        protected CreditType creditType;
        /// <summary>
        /// Snapshot of creditType taken only in edit mode, after the type has been derived from the
        /// stored balance sign.
        /// </summary>
        private CreditType currentCreditType;
        private bool emailSyncPending;
        private bool isFinalized;
        /// <summary>
        /// Set to true by the constructor; when true, loading an entry dated on or before the
        /// unit's balance date locks the form.
        /// </summary>
        protected bool checkBalanceDate;
        private static List<string> FirstOptionList;
        private static List<string> SecondOptionList;
        protected DataTable detailTable;
        /// <summary>
        /// Maps the hidden key column of each detail row to its row; a duplicate key keeps the last
        /// row read.
        /// </summary>
        private Dictionary<string, DataRow> detailRowsByKey;
        private IContainer components;
        protected Button buttonCancle;
        protected Button buttonOK;
        protected CheckBox checkBoxInOut;
        protected ComboBox comboBoxBizType;
        protected ComboBox comboBoxUnit;
        protected Label label2;
        protected DateTimePicker dateTimePicker1;
        protected Label label4;
        protected Label label1;
        protected Label label7;
        protected GroupBox groupBoxLogistics;
        protected GroupBox groupBox3;
        protected Label label3;
        protected TextBox textBoxSubstract;
        protected Label label6;
        protected TextBox textBoxCredit;
        protected ComboBox comboBoxExpress;
        protected Label label8;
        protected TextBox textBoxExpress;
        protected Label label9;
        protected TextBox textBoxCash;
        protected TextBox textBoxAbs;
        protected Label label11;
        protected ContextMenuStrip contextMenuStrip1;
        protected ToolStripMenuItem AddToolStripMenuItem;
        protected ToolStripMenuItem ModifyToolStripMenuItem;
        protected ToolStripMenuItem RmToolStripMenuItem;
        protected GroupBox groupBox1;
        protected Label label5;
        protected ComboBox comboBoxCashClass;
        protected Label label12;
        protected Button buttonAddCashClass;
        protected CheckBox checkBoxPrint;
        protected CheckBox checkBoxGenerate;
        protected CheckBox checkBoxEmail;
        protected DataGridViewSummary dataGridViewDetail;
        protected Panel panel1;
        private CheckBox checkBoxOption;
        protected RadioButton radioButtonHtml;
        protected RadioButton radioButtonHtmlJpeg;
        private CheckBox checkBoxCashAdjust;

        /// <summary>
        /// A new entry (OT_ADD) of the unit in creditNumber, or the stored entry creditId.
        /// </summary>
        public FormFlowCredit(OpType opType, string creditId, string creditNumber, CreditType creditType)
        {
            // The constructor only stores values, so any ledger lookup is left to HandleFormLoad.
            this.opType = opType;
            this.creditId = creditId;
            this.creditNumber = creditNumber;
            this.creditType = creditType;
            detailRowsByKey = new Dictionary<string, DataRow>();
            checkBalanceDate = true;
            InitializeComponent();
        }

        /// <summary>
        /// True when id matches creditNumber, which in edit mode is the unit from the ledger row
        /// only once the form has loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SameUnitID(string id)
        {
            return AreStringsEqual(id, creditNumber);
        }

        /// <summary>
        /// Binds the lookup sources, then fills the controls from the stored ledger row or from
        /// defaults for a new entry, and finally restores the generate, print and email choices.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleFormLoad(object sender, EventArgs e)
        {
            bool generate;
            bool print;
            bool email;
            bool reserved;
            // Once finalized, a reload leaves every control as it is.
            if (isFinalized)
            {
                return;
            }
            radioButtonHtmlJpeg.Checked = IsStateFlagSet(DatabaseMigrator.BookFile);
            // The two radio buttons always take opposite states from the same flag.
            radioButtonHtml.Checked = !IsStateFlagSet(DatabaseMigrator.BookFile);
            DataTable unitTable = (DataTable)GetCurrentValue(DatabaseMigrator.Stores);
            comboBoxUnit.DataSource = unitTable;
            comboBoxUnit.DisplayMember = StringTable.Translate(16532);
            comboBoxUnit.ValueMember = StringTable.Translate(12384);
            comboBoxCashClass.DataSource = GetSourceData(DatabaseMigrator.Stores);
            comboBoxCashClass.DisplayMember = StringTable.Translate(10142);
            comboBoxCashClass.ValueMember = StringTable.Translate(85124);
            // Detail rows must be loaded before ConfigureDetailColumns can toggle a column of the
            // bound grid.
            LoadDetailRows();
            if (opType != OpType.OT_ADD)
            {
                DataRow row = (DataRow)FindItemByKey(DatabaseMigrator.FlowLedger, creditId);
                decimal balance = ParseDecimal(row[StringTable.Translate(14770)].ToString());
                // The stored balance sign decides the direction: for example 25 gives CREDIT_IN,
                // while -25 or 0 gives CREDIT_OUT. This overrides the type passed to the
                // constructor.
                if (IsGreaterThan(balance, decimal.Zero))
                {
                    Text = StringTable.Translate(87554);
                    comboBoxBizType.DataSource = FirstOptionList;
                    creditType = CreditType.CREDIT_IN;
                }
                else
                {
                    Text = StringTable.Translate(87562);
                    comboBoxBizType.DataSource = SecondOptionList;
                    creditType = CreditType.CREDIT_OUT;
                }
                currentCreditType = creditType;
                decimal amt = 0.0m;
                // An amount that cannot be parsed counts as zero, so no cash class is looked up
                // for it.
                try
                {
                    amt = ParseDecimal(row[StringTable.Translate(14098)].ToString());
                }
                catch
                {
                    amt = 0.0m;
                }
                comboBoxUnit.SelectedValue = row[StringTable.Translate(41618)].ToString();
                creditNumber = row[StringTable.Translate(41618)].ToString();
                textBoxAbs.Text = row[StringTable.Translate(20656)].ToString();
                comboBoxExpress.Text = row[StringTable.Translate(17846)].ToString();
                textBoxExpress.Text = row[StringTable.Translate(17834)].ToString();
                // Both boxes show the value from GetAbsoluteAmount, because the direction is
                // already carried by the title and the type list.
                textBoxCredit.Text = GetAbsoluteAmount(balance).ToString(DatabaseMigrator.AmountFormat);
                textBoxCash.Text = GetAbsoluteAmount(amt).ToString(DatabaseMigrator.AmountFormat);
                dateTimePicker1.Value = ParseDate(row[StringTable.Translate(14154)].ToString());
                comboBoxBizType.Text = row[StringTable.Translate(41682)].ToString();
                // A cash-book code is read only when the cash amount is above zero.
                if (IsGreaterThan(GetAbsoluteAmount(amt), decimal.Zero))
                {
                    DataRow codeRow = (DataRow)LookupCode(DatabaseMigrator.CashBook, creditId);
                    comboBoxCashClass.SelectedValue = codeRow[StringTable.Translate(41204)].ToString();
                }
                if (checkBalanceDate)
                {
                    DateTime balanceDate = GetDateByKey(DatabaseMigrator.Stores, row[StringTable.Translate(41618)].ToString());
                    // Entries dated on or before the unit's balance date are read-only.
                    if (IsOnOrBefore(dateTimePicker1.Value, balanceDate))
                    {
                        ShowMessage(StringTable.Translate(86274), StringTable.Translate(41568));
                        // This disables only the form's direct child controls. Cancel is
                        // re-enabled afterwards so the dialog can still be closed.
                        foreach (Control control in Controls)
                        {
                            SetControlEnabled(control, false);
                        }
                        SetControlEnabled(buttonCancle, true);
                    }
                }
            }
            else
            {
                comboBoxUnit.SelectedValue = creditNumber;
                dateTimePicker1.Value = GetToday();
                textBoxCredit.Text = StringTable.Translate(49624);
                // If the type is neither CREDIT_IN nor CREDIT_OUT, the title and the business type
                // list stay unset.
                if (creditType == CreditType.CREDIT_IN)
                {
                    Text = StringTable.Translate(87554);
                    comboBoxBizType.DataSource = FirstOptionList;
                }
                else if (creditType == CreditType.CREDIT_OUT)
                {
                    Text = StringTable.Translate(87562);
                    comboBoxBizType.DataSource = SecondOptionList;
                }
            }
            // This runs after both branches, because edit mode may have changed creditType.
            ConfigureDetailColumns();
            // Checked when the unit's key is present in the Stores data.
            checkBoxCashAdjust.Checked = HasKey(DatabaseMigrator.Stores, creditNumber);
            ((SettingsStore)AppMaintenance.Worker).LoadLayoutState(out generate, out print, out email, out reserved);
            checkBoxGenerate.Checked = generate;
            checkBoxPrint.Checked = print;
            checkBoxEmail.Checked = email;
        }

        /// <summary>
        /// Reads the detail rows of creditId into detailTable, indexes them by key, fills a
        /// computed amount per row, then binds and formats the grid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadDetailRows()
        {
            ApplyFullGridFormat(dataGridViewDetail);
            detailTable = new DataTable();
            // Single quotes are doubled before creditId goes into the query text. A null id is
            // treated as empty.
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(StringTable.Translate(87570) + (creditId ?? string.Empty).Replace("'", "''") + StringTable.Translate(15206), (SQLiteConnection)GetNewCode());
            adapter.Fill(detailTable);
            // The adapter is disposed right after the fill; the rows stay in detailTable.
            adapter.Dispose();
            for (int i = 0; i < detailTable.Rows.Count; i++)
            {
                DataRow row = detailTable.Rows[i];
                string key = row[StringTable.Translate(15508)].ToString();
                detailRowsByKey[key] = row;
                decimal amount = ParseDecimal(row[StringTable.Translate(16660)].ToString());
                decimal quantity = ParseDecimal(row[StringTable.Translate(16652)].ToString());
                // The computed column comes from the row's key, quantity and amount, formatted
                // with AmountFormat.
                row[StringTable.Translate(87946)] = CalculateAmount(DatabaseMigrator.Stores, key, quantity, amount).ToString(DatabaseMigrator.AmountFormat);
            }
            // Summary columns are declared before the table is bound, and they cover the amount
            // and the computed column.
            SetSummaryColumns(dataGridViewDetail, new string[]
            {
                StringTable.Translate(16660),
                StringTable.Translate(87946)
            });
            dataGridViewDetail.DataSource = detailTable;
            // The key column stays in the table for lookups but is hidden from the user.
            dataGridViewDetail.Columns[StringTable.Translate(15508)].Visible = false;
            ApplyMoneyColumnFormat(dataGridViewDetail.Columns[StringTable.Translate(16660)]);
            ApplyMoneyColumnFormat(dataGridViewDetail.Columns[StringTable.Translate(87946)]);
            ApplyQuantityColumnFormat(dataGridViewDetail.Columns[StringTable.Translate(16652)]);
            ApplyPriceColumnFormat(dataGridViewDetail.Columns[StringTable.Translate(16624)]);
        }

        /// <summary>
        /// The computed column is shown only for CREDIT_IN entries when the secondary BookFile flag
        /// is set; in every other case it is hidden.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConfigureDetailColumns()
        {
            if (creditType == CreditType.CREDIT_IN && IsSecondaryFlagSet(DatabaseMigrator.BookFile))
            {
                dataGridViewDetail.Columns[StringTable.Translate(87946)].Visible = true;
            }
            else
            {
                dataGridViewDetail.Columns[StringTable.Translate(87946)].Visible = false;
            }
        }

        /// <summary>
        /// Marks the close as triggered by a customer selection before closing the dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCustomerSelected(object sender, EventArgs e)
        {
            customerTriggered = true;
            Close();
        }
    }
}
