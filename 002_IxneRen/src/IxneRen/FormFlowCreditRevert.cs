/*
 * Sets up a dialog for a credit flow entry whose credit type is the opposite of the entry it is
 * based on. On load it embeds a FormFlowCreditShrink for primaryReference inside DetailPanel,
 * reads that form's detail rows, and flips its credit type. A new entry is prefilled from today
 * and from the embedded entry. An existing one is read back through secondaryReference from the
 * flow ledger and cash book. If a relevant date falls on or before the stored closing date, most
 * inputs are disabled; output check boxes are then restored from saved settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DataHelper;
using DatabaseAccess;
using DatabaseUpdater;
using StartupMaintenance;

namespace IxneRen
{
    public partial class FormFlowCreditRevert : FormDialog
    {
        /// <summary>
        /// primaryReference opens the embedded entry, while secondaryReference is looked up in
        /// FlowLedger and CashBook only when opType is not OT_NEW.
        /// </summary>
        string primaryReference;
        string secondaryReference;


        /// <summary>
        /// Created in LoadForm; its detail, credit type, date, cash class and unit id are all read
        /// after it is embedded, so it must exist before those reads.
        /// </summary>
        private FormFlowCreditShrink shrinkForm;


        /// <summary>
        /// Filled by two separate GetDetail calls on the embedded form in LoadForm.
        /// </summary>
        private Dictionary<string, DataRow> detailRowsByKey;
        private Dictionary<string, DataRow> pendingDetailRows;

        DataTable detailTable;

        Dictionary<string, DataRow> editedRowsByKey;


        /// <summary>
        /// Always the opposite of the embedded entry's credit type, set in LoadForm.
        /// </summary>
        CreditType creditType;
        /// <summary>
        /// Chooses which lock message is shown when only the embedded entry's date, not this
        /// dialog's date, is on or before the closing date.
        /// </summary>
        bool same;

        private System.ComponentModel.IContainer Components;
        private System.Windows.Forms.Button ConfirmButton;
        private new System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Panel DetailPanel;
        private System.Windows.Forms.TableLayoutPanel LayoutPanel;
        private System.Windows.Forms.Panel LogisticsPanel;
        protected System.Windows.Forms.Label label7;
        protected System.Windows.Forms.DateTimePicker dateTimePicker1;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.GroupBox groupBox1;
        protected System.Windows.Forms.Button buttonAddCashClass;
        protected System.Windows.Forms.ComboBox comboBoxCashClass;
        protected System.Windows.Forms.Label label12;
        protected System.Windows.Forms.Label label5;
        protected System.Windows.Forms.TextBox textBoxCash;
        protected System.Windows.Forms.TextBox textBoxSubstract;
        protected System.Windows.Forms.Label label6;
        protected System.Windows.Forms.TextBox textBoxCredit;
        protected System.Windows.Forms.Label label11;
        protected System.Windows.Forms.TextBox textBoxAbs;
        protected System.Windows.Forms.GroupBox groupBoxLogistics;
        protected System.Windows.Forms.ComboBox comboBoxExpress;
        protected System.Windows.Forms.Label label8;
        protected System.Windows.Forms.Label label3;
        protected System.Windows.Forms.TextBox textBoxExpress;
        protected System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        protected System.Windows.Forms.ToolStripMenuItem AddToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem ModifyToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem RmToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ViewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearInputToolStripMenuItem;
        protected System.Windows.Forms.CheckBox checkBoxEmail;
        protected System.Windows.Forms.CheckBox checkBoxPrint;
        protected System.Windows.Forms.CheckBox checkBoxGenerate;
        protected DataHelper.DataGridViewSummary.DataGridViewSummary dataGridViewDetail;
        private System.Windows.Forms.CheckBox CheckBoxAdjust;
        protected System.Windows.Forms.RadioButton radioButtonHtmlJpeg;
        protected System.Windows.Forms.RadioButton radioButtonHtml;
        private System.Windows.Forms.CheckBox checkBoxSendCopy;


        private void LoadForm(object sender, EventArgs e)
        {
            // The form is opened with OT_UP and made non-top-level before it is added to
            // DetailPanel, because WinForms refuses to add a top-level form as a child control.
            shrinkForm = new FormFlowCreditShrink(OpType.OT_UP, primaryReference, "", CreditType.CREDIT_UNKNOWN);
            SetFormTopLevel(shrinkForm, false);
            AddControlToCollection(GetChildControls(DetailPanel), shrinkForm);
            ShowControl(shrinkForm);

            detailRowsByKey = shrinkForm.GetDetail();
            pendingDetailRows = shrinkForm.GetDetail();

            // Both radios take opposite values of the same flag, so exactly one of them ends up
            // checked.
            SetRadioChecked(radioButtonHtmlJpeg, HasPendingFlag(DatabaseMigrator.BookFile));
            SetRadioChecked(radioButtonHtml, !HasPendingFlag(DatabaseMigrator.BookFile));


            // CREDIT_IN maps to CREDIT_OUT, and every other value, including CREDIT_UNKNOWN, maps
            // to CREDIT_IN.
            if (GetCreditTypeOf(shrinkForm) == CreditType.CREDIT_IN)
                creditType = CreditType.CREDIT_OUT;
            else
                creditType = CreditType.CREDIT_IN;

            // The data source is bound first, then the display and value members, so the
            // selected-value lookups below match against the Stores items.
            SetComboDataSource(comboBoxCashClass, GetItemSource(DatabaseMigrator.Stores));
            SetComboDisplayMember(comboBoxCashClass, global::Resources.StringTable.Get(10142));
            SetComboValueMember(comboBoxCashClass, global::Resources.StringTable.Get(85124));

            LoadDetail();
            // The title is the embedded form's text with a fixed resource suffix appended.
            SetControlText(this, ConcatText(GetOriginalText(shrinkForm), global::Resources.StringTable.Get(89840)));

            if (opType == OpType.OT_NEW)
            {
                // New entries default to today, take the embedded entry's cash class, and build
                // the summary text by placing the embedded entry's date, formatted with
                // DateFormat, between two resource strings.
                SetPickerValue(dateTimePicker1, GetToday());
                SetSelectedValue(comboBoxCashClass, GetCashClassValue(shrinkForm));
                SetControlText(textBoxAbs, ConcatThreeTexts(global::Resources.StringTable.Get(89852), GetDateValue(shrinkForm).ToString(DatabaseMigrator.DateFormat), global::Resources.StringTable.Get(16566)));
                // This check only shows a message; loading carries on whatever the user answers.
                if (TextEquals(GetRowField(ResolveByName(DatabaseMigrator.FlowLedger, primaryReference), global::Resources.StringTable.Get(17846)).ToString(), global::Resources.StringTable.Get(41894)))
                {
                    ShowMessage(global::Resources.StringTable.Get(89868), global::Resources.StringTable.Get(41568));
                }
            }
            else
            {
                // Existing entries take their date, summary and express fields directly from the
                // ledger row named by secondaryReference.
                DataRow flowRow = (DataRow)ResolveByName(DatabaseMigrator.FlowLedger, secondaryReference);
                SetPickerValue(dateTimePicker1, ParseDate(GetRowField(flowRow, global::Resources.StringTable.Get(14154)).ToString()));
                SetControlText(textBoxAbs, GetRowField(flowRow, global::Resources.StringTable.Get(20656)).ToString());
                SetControlText(comboBoxExpress, GetRowField(flowRow, global::Resources.StringTable.Get(17846)).ToString());
                SetControlText(textBoxExpress, GetRowField(flowRow, global::Resources.StringTable.Get(17834)).ToString());

                decimal _creditPrice = ParseDecimal(GetRowField(flowRow, global::Resources.StringTable.Get(14770)).ToString());
                decimal _cashPrice = 0.0m;
                // Only the cash amount is guarded, so an empty or malformed cash field reads as
                // zero, while a malformed credit field throws out of LoadForm.
                try
                {
                    _cashPrice = ParseDecimal(GetRowField(flowRow, global::Resources.StringTable.Get(14098)).ToString());
                }
                catch
                {
                    _cashPrice = 0.0m;
                }
                // Both amounts are shown without sign; for example, a stored credit of -250
                // appears as 250 in AmountFormat.
                SetControlText(textBoxCredit, AbsDecimal(_creditPrice).ToString(DatabaseMigrator.AmountFormat));
                SetControlText(textBoxCash, AbsDecimal(_cashPrice).ToString(DatabaseMigrator.AmountFormat));

                // The cash book row is read only for a nonzero cash amount; with a cash amount of
                // 0 the combo keeps the selection it already has.
                if (IsGreaterDecimal(AbsDecimal(_cashPrice), decimal.Zero))
                {
                    DataRow cashRow = (DataRow)FindByKey(DatabaseMigrator.CashBook, secondaryReference);
                    SetSelectedValue(comboBoxCashClass, GetRowField(cashRow, global::Resources.StringTable.Get(41204)).ToString());
                }

                // The closing date comes from the Stores record named by a field of the ledger
                // row.
                DateTime closingDate = ParseStoredDate(DatabaseMigrator.Stores, GetRowField(flowRow, global::Resources.StringTable.Get(41618)).ToString());
                bool locked = false;
                // Both comparisons are inclusive, so a date equal to the closing date locks the
                // dialog, and this dialog's own date is checked before the embedded entry's date.
                if (IsDateOnOrBefore(GetPickerValue(dateTimePicker1), closingDate))
                {
                    locked = true;
                    ShowMessage(global::Resources.StringTable.Get(86274), global::Resources.StringTable.Get(41568));
                }
                else if (IsDateOnOrBefore(GetDateValue(shrinkForm), closingDate))
                {
                    locked = true;
                    if (same)
                    {
                        ShowMessage(global::Resources.StringTable.Get(86274), global::Resources.StringTable.Get(41568));
                    }
                    else
                    {
                        ShowMessage(global::Resources.StringTable.Get(89940), global::Resources.StringTable.Get(41568));
                    }
                }

                // Everything is disabled first, then LayoutPanel and LogisticsPanel are re-enabled
                // only to disable their children, and ConfirmButton is enabled last. Running the
                // broad disables after that would switch ConfirmButton off again.
                if (locked)
                {
                    foreach (Control control in (IEnumerable)GetControlCollection(this))
                    {
                        SetControlEnabled(control, false);
                    }
                    SetControlEnabled(LayoutPanel, true);

                    foreach (Control control in (IEnumerable)GetTableControls(LayoutPanel))
                    {
                        SetControlEnabled(control, false);
                    }
                    SetControlEnabled(LogisticsPanel, true);

                    foreach (Control control in (IEnumerable)GetChildControls(LogisticsPanel))
                    {
                        SetControlEnabled(control, false);
                    }
                    SetControlEnabled(ConfirmButton, true);
                }
            }

            // Send-copy starts checked only when the embedded entry's unit id is found among the
            // Stores items.
            SetCheckBoxChecked(checkBoxSendCopy, CheckItemExists(DatabaseMigrator.Stores, GetUnitId(shrinkForm)));

            // The generate, print and email boxes are restored from saved settings after the lock
            // step, so a locked dialog still has its check states set.
            bool generate, print, email, other;
            ((SettingsStore)AppMaintenance.Worker).LoadFilterState(out generate, out print, out email, out other);
            SetCheckBoxChecked(checkBoxGenerate, generate);
            SetCheckBoxChecked(checkBoxPrint, print);
            SetCheckBoxChecked(checkBoxEmail, email);
        }
    }
}
