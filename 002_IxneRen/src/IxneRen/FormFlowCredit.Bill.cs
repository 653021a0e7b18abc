/*
 * Keeps the dialog's bill and payment controls in step. Whenever the inputs change, credit minus
 * cash is recomputed into textBoxSubstract. The bill options are enabled or cleared together with
 * checkBoxGenerate, and the email checkbox text follows the selected unit. GenerateBill, PrintBill
 * and EmailBill expose the final choices, and print and email count only while generation is
 * checked. Double-clicking below the last grid row adds a detail row, and a new cash class can be
 * created and selected from here.
 */
using System;
using System.Windows.Forms;

namespace IxneRen
{
    public partial class FormFlowCredit : FormDialog
    {
        private void OnCreditOrCashChanged(object sender, EventArgs e)
        {
            try
            {
                // Any parse failure, such as an empty or non-numeric box, is swallowed by the
                // empty catch, so the previously shown difference stays. Example: credit 100 and
                // cash 30 give 70.
                decimal credit = Convert.ToDecimal(textBoxCredit.Text);
                decimal cash = Convert.ToDecimal(textBoxCash.Text);

                decimal substact = credit - cash;
                textBoxSubstract.Text = substact.ToString(DatabaseUpdater.DatabaseMigrator.AmountFormat);
            }
            catch
            {
            }
        }

        private void RecalculateSubstract(object sender, EventArgs e)
        {
            decimal substact = 0;

            // The difference is written only when IsValidMoneyOrEmpty returns true. A blank cash
            // box counts as zero, so credit 50 with blank cash gives 50.
            if (IsValidMoneyOrEmpty(textBoxCash, Resources.StringTable.umiMnrVVBZ(87980)))
            {
                decimal credit = Convert.ToDecimal(textBoxCredit.Text);
                decimal cost = 0.0M;
                if (textBoxCash.Text.Trim().Length > 0)
                    cost = Convert.ToDecimal(textBoxCash.Text);
                substact = credit - cost;

                textBoxSubstract.Text = substact.ToString(DatabaseUpdater.DatabaseMigrator.AmountFormat);
            }
        }

        private void AddCashClass(object sender, EventArgs e)
        {
            FormCashClass form = null;

            // A fresh id is handed to the add dialog so that, when IsActionTaken reports success,
            // the created item's id can be selected in comboBoxCashClass.
            Guid newId = CreateNewGuid();
            string idNew = newId.ToString();
            form = new FormCashClass(OpType.OT_ADD, idNew);
            UncheckContinueOption(form);

            form.ShowDialog();
            if (IsActionTaken(form))
            {
                comboBoxCashClass.SelectedValue = GetCreatedId(form);
            }
        }

        private void cbCheckChanged(object sender, EventArgs e)
        {
            if (checkBoxGenerate.Checked)
            {
                checkBoxPrint.Enabled = true;
                checkBoxEmail.Enabled = true;
                radioButtonHtmlJpeg.Enabled = true;
                radioButtonHtml.Enabled = true;
                checkBoxCashAdjust.Enabled = true;
            }
            else
            {
                checkBoxPrint.Enabled = false;
                checkBoxPrint.Checked = false;
                checkBoxEmail.Enabled = false;
                checkBoxEmail.Checked = false;
                radioButtonHtml.Enabled = false;
                radioButtonHtmlJpeg.Enabled = false;
                checkBoxCashAdjust.Enabled = false;
                checkBoxCashAdjust.Checked = false;
            }
        }

        public bool GenerateBill()
        {
            return checkBoxGenerate.Checked;
        }

        public bool PrintBill()
        {
            // Both boxes must be checked, so the result holds even if a dependent box was checked
            // while generation was off.
            return checkBoxPrint.Checked && checkBoxGenerate.Checked;
        }

        public bool EmailBill()
        {
            return checkBoxEmail.Checked && checkBoxGenerate.Checked;
        }

        private void UpdateEmailFromUnit(object sender, EventArgs e)
        {
            // With no unit selected the label keeps its text, as in UpdateEmailIfPending.
            if (comboBoxUnit.SelectedValue != null)
                checkBoxEmail.Text = comboBoxUnit.SelectedValue.ToString();
        }

        private void UpdateEmailIfPending(object sender, EventArgs e)
        {
            try
            {
                // Only while emailSyncPending is set does a unit change rewrite the email text; a
                // null selection throws and is ignored by the empty catch.
                if (emailSyncPending)
                {
                    checkBoxEmail.Text = comboBoxUnit.SelectedValue.ToString();
                }
            }
            catch
            {
            }
        }

        protected void dataGridViewDetail_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Header height plus every row height gives the bottom edge of the last row. With a
            // header of 20 and three rows of 22 that is 86, so a double-click at Y 90 adds a row,
            // while one inside the rows does nothing.
            int height = dataGridViewDetail.ColumnHeadersHeight;
            for (int i = 0; i < dataGridViewDetail.Rows.Count; i++)
            {
                height += dataGridViewDetail.Rows[i].Height;
            }

            if (e.Y > height)
            {
                AddDetailRow(null, null);
            }

        }

        private void CopyCreditToCash(object sender, EventArgs e)
        {
            // The cash box mirrors credit only while checkBoxOption is checked; otherwise it is
            // left as typed.
            if (checkBoxOption.Checked == true)
            {
                textBoxCash.Text = textBoxCredit.Text;
            }

        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, before the base class
            // disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }


}
