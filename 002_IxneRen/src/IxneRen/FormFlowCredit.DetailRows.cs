/*
 * Manages the detail rows of a credit dialog and submits the credit. Adding, editing and deleting
 * rows keep three things in step: detailTable, the detailRowsByKey dictionary keyed by one column
 * of each row, and the running total in textBoxCredit. Each of these paths then calls
 * CopyCreditToCash. SubmitCredit validates the inputs and builds a string dictionary of header
 * fields. It posts that dictionary with detailTable to DatabaseMigrator.FlowLedger, either as a
 * new record or as a change depending on opType, then updates the related book forms and closes.
 * Deleting and editing look rows up by the key in the selected grid row, so the dictionary must
 * always match the live rows in detailTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DatabaseUpdater;
using MdiWorkspace;
using StartupMaintenance;
using StringTable = Resources.StringTable;

namespace IxneRen
{
    public partial class FormFlowCredit : FormDialog
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SubmitCredit(object sender, EventArgs e)
        {
            // Checks run in this order and stop at the first failure, so an empty grid is refused
            // before the money and date checks run.
            if (!IsTextNotEmpty(comboBoxBizType, StringTable.Get(41682))) return;
            if (dataGridViewDetail.Rows.Count == 0)
            {
                MessageBox.Show(StringTable.Get(87958), StringTable.Get(41568));
                return;
            }
            if (!IsValidMoneyOrEmpty(textBoxCash, StringTable.Get(87980))) return;
            // A negative value in textBoxSubstract does not block submission on its own; OK
            // continues and Cancel stops.
            if (ParseDecimal(textBoxSubstract.Text) < 0.0m &&
                MessageBox.Show(StringTable.Get(87992), StringTable.Get(88044), MessageBoxButtons.OKCancel) == DialogResult.Cancel) return;
            if (!IsValidDate(comboBoxUnit.SelectedValue.ToString(), dateTimePicker1.Value)) return;

            decimal credit = ParseDecimal(textBoxCredit.Text);
            decimal cash = 0.0m;
            // An empty cash box leaves cash at zero, so the cash entry is left out of d and no
            // cash-book row is selected below.
            if (textBoxCash.Text.Trim().Length > 0)
                cash = ParseDecimal(textBoxCash.Text);
            // Outgoing credits are stored negated; for example, credit 150.00 and cash 100.00
            // become -150.00 and -100.00 before formatting.
            if (creditType == CreditType.CREDIT_OUT)
            {
                cash = cash * -1.0m;
                credit = credit * -1.0m;
            }

            Dictionary<string, string> d = new Dictionary<string, string>();
            d[StringTable.Get(41220)] = creditId;
            d[StringTable.Get(14154)] = dateTimePicker1.Value.ToString(DatabaseMigrator.DateFormat);
            d[StringTable.Get(41318)] = comboBoxUnit.Text;
            d[StringTable.Get(41354)] = comboBoxUnit.SelectedValue.ToString();
            d[StringTable.Get(41618)] = comboBoxUnit.SelectedValue.ToString();
            d[StringTable.Get(41682)] = comboBoxBizType.Text.Trim();
            d[StringTable.Get(14770)] = credit.ToString(DatabaseMigrator.AmountFormat);
            if (cash != 0.0m)
                d[StringTable.Get(14098)] = cash.ToString(DatabaseMigrator.AmountFormat);
            d[StringTable.Get(41204)] = comboBoxCashClass.SelectedValue.ToString();
            d[StringTable.Get(17846)] = comboBoxExpress.Text.Trim();
            d[StringTable.Get(17834)] = textBoxExpress.Text.Trim();
            d[StringTable.Get(20656)] = textBoxAbs.Text.Trim();
            // emailSyncPending is cleared before either posting path runs.
            emailSyncPending = false;

            // A new record is stamped with the current time and posted with PostReturnRows;
            // otherwise the stored value is bound to creditId and the record is updated through
            // PostCreditChanges using currentCreditType.
            if (opType == OpType.OT_ADD)
            {
                d[StringTable.Get(41646)] = DateTime.Now.ToString(DatabaseMigrator.DateTimeFormat);
                DatabaseMigrator.FlowLedger.PostReturnRows(d, detailTable);
            }
            else
            {
                BindValue(GetRowValue(GetStoredValue(DatabaseMigrator.Stores, creditNumber), StringTable.Get(16532)).ToString(), creditId);
                DatabaseMigrator.FlowLedger.PostCreditChanges(d, detailTable, currentCreditType);
            }

            SetCurrentKey(DatabaseMigrator.FlowLedger, creditNumber);
            SetCurrentKey(DatabaseMigrator.FlowLedger, comboBoxUnit.SelectedValue.ToString());
            if (cash != 0.0m)
                SelectDetailRow(WorkspaceLauncher.CashBookForm, comboBoxCashClass.SelectedValue.ToString(), creditId);
            SelectDetailRow(WorkspaceLauncher.UnitBookForm, comboBoxUnit.SelectedValue.ToString(), creditId);
            // Rows deleted in this session remain in detailTable with RowState Deleted, and
            // reading their current column values throws, so they are skipped.
            foreach (DataRow row in detailTable.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                SelectDetailRow(WorkspaceLauncher.StockBookForm, row[StringTable.Get(15508)].ToString(), creditId);
            }

            bool generate = checkBoxGenerate.Checked;
            bool print = checkBoxPrint.Checked;
            bool email = checkBoxEmail.Checked;
            // other is always passed as false from here.
            bool other = false;
            SetAccessFlags(AppMaintenance.Worker, generate, print, email, other);
            SetValueLocked(DatabaseMigrator.Stores, creditNumber, checkBoxCashAdjust.Checked);
            // The HTML/JPEG choice is written only while its radio button is enabled.
            if (radioButtonHtmlJpeg.Enabled)
                SetStateFlag(DatabaseMigrator.BookFile, radioButtonHtmlJpeg.Checked);

            // acted and customerTriggered are set only on this successful path, just before the
            // dialog closes.
            acted = true;
            customerTriggered = true;
            Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void AddDetailRow(object sender, EventArgs e)
        {
            FormFlowCreditDetail form;
            DataRow dr;
            decimal de;
            // Lets the user enter several rows in a row: each pass creates a fresh row, adds it
            // only when the dialog reports an action, and repeats while IsAgainRequested(form)
            // holds.
            do
            {
                dr = detailTable.NewRow();
                // The dialog receives a copy of the keys already in use, taken before this row is
                // added.
                form = new FormFlowCreditDetail(OpType.OT_ADD, comboBoxUnit.SelectedValue.ToString(), new List<string>(detailRowsByKey.Keys), dr, creditType);
                form.ShowDialog();
                if (IsActionTaken(form))
                {
                    detailTable.Rows.Add(dr);
                    // The indexer is used, so a repeated key replaces the earlier mapping instead
                    // of throwing.
                    detailRowsByKey[dr[StringTable.Get(15508)].ToString()] = dr;
                    dataGridViewDetail.CurrentCell = dataGridViewDetail.Rows[dataGridViewDetail.Rows.Count - 1].Cells[StringTable.Get(16532)];

                    // The total is updated incrementally; for example, 200.00 plus a new amount of
                    // 50.00 gives 250.00, formatted with AmountFormat.
                    de = ParseDecimal(textBoxCredit.Text);
                    de = de + ParseDecimal(dr[StringTable.Get(16660)].ToString());
                    textBoxCredit.Text = de.ToString(DatabaseMigrator.AmountFormat);
                    CopyCreditToCash(null, null);
                }
            }
            while (IsAgainRequested(form));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void DeleteDetailRow(object sender, EventArgs e)
        {
            if (dataGridViewDetail.Rows.Count == 0) return;
            if (dataGridViewDetail.SelectedRows.Count == 0) return;
            if (MessageBox.Show(StringTable.Get(88056), StringTable.Get(52256), MessageBoxButtons.OKCancel) == DialogResult.Cancel) return;

            // The key comes from the first selected grid row; if it is absent from
            // detailRowsByKey, the indexer throws KeyNotFoundException.
            string key = dataGridViewDetail.SelectedRows[0].Cells[StringTable.Get(15508)].Value.ToString();
            DataRow dr = detailRowsByKey[key];

            // The amount is subtracted before Delete, because a deleted row's current values can
            // no longer be read.
            decimal de = ParseDecimal(textBoxCredit.Text);
            de = de - ParseDecimal(dr[StringTable.Get(16660)].ToString());
            textBoxCredit.Text = de.ToString(DatabaseMigrator.AmountFormat);

            // Delete removes a row that was added in this session outright; other rows are kept
            // and marked Deleted for the later post.
            dr.Delete();
            detailRowsByKey.Remove(key);

            CopyCreditToCash(null, null);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void EditDetailRow(object sender, EventArgs e)
        {
            if (dataGridViewDetail.Rows.Count == 0 || dataGridViewDetail.SelectedRows.Count == 0) return;
            string key = dataGridViewDetail.SelectedRows[0].Cells[StringTable.Get(15508)].Value.ToString();
            DataRow dr = detailRowsByKey[key];

            // The old amount is captured before the dialog opens, because the dialog edits the
            // same DataRow in place.
            decimal oldAmount = ParseDecimal(dr[StringTable.Get(16660)].ToString());

            FormFlowCreditDetail form = new FormFlowCreditDetail(OpType.OT_UP, comboBoxUnit.SelectedValue.ToString(), new List<string>(detailRowsByKey.Keys), dr, creditType);
            form.ShowDialog();
            if (!IsActionTaken(form)) return;

            // If the key column was changed, the mapping is moved so later lookups use the new
            // key.
            if (key != dr[StringTable.Get(15508)].ToString())
            {
                detailRowsByKey.Remove(key);
                detailRowsByKey[dr[StringTable.Get(15508)].ToString()] = dr;
            }

            // For example, a total of 250.00 with an old amount of 50.00 and a new one of 80.00
            // becomes 280.00.
            decimal de = ParseDecimal(textBoxCredit.Text);
            de = de - oldAmount;
            de = de + ParseDecimal(dr[StringTable.Get(16660)].ToString());
            textBoxCredit.Text = de.ToString(DatabaseMigrator.AmountFormat);

            RefreshGridSummary(dataGridViewDetail);
            CopyCreditToCash(null, null);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void InitializeForCreditType(object sender, EventArgs e)
        {
            // Toggles between CREDIT_OUT and CREDIT_IN, swapping the title and business-type list;
            // any other value leaves all three unchanged, but the columns are still reconfigured.
            if (creditType == CreditType.CREDIT_OUT)
            {
                creditType = CreditType.CREDIT_IN;
                Text = StringTable.Get(87554);
                comboBoxBizType.DataSource = FirstOptionList;
            }
            else if (creditType == CreditType.CREDIT_IN)
            {
                creditType = CreditType.CREDIT_OUT;
                Text = StringTable.Get(87562);
                comboBoxBizType.DataSource = SecondOptionList;
            }
            ConfigureDetailColumns();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void dataGridViewDetail_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A negative row index means the header was clicked, which does not open the editor.
            if (e.RowIndex < 0) return;
            EditDetailRow(null, null);
        }
    }
}
