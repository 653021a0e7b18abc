/*
 * Handles part of a credit-revert dialog. A click below the detail grid's last row adds a pending
 * detail row, and edits to the credit or cash boxes keep the difference box current. The
 * bill-generation checkbox turns the print, email, format and copy options on or off. Three query
 * methods report the chosen outputs, and print or email count only while generation is on.
 */
using DataHelper.DataGridViewSummary;
using System;
using System.Data;
using System.Windows.Forms;

namespace IxneRen
{
  public partial class FormFlowCreditRevert : FormDialog
  {
    private void dataGridViewDetail_MouseDown(object sender, MouseEventArgs e)
    {
      // Adds the header height and every row height to find where the rows end; only a click below
      // that point, with pending rows waiting, runs the add-detail handler.
      int height = this.dataGridViewDetail.ColumnHeadersHeight;
      for (int index = 0; index < this.dataGridViewDetail.Rows.Count; ++index)
        height += this.dataGridViewDetail.Rows[index].Height;
      if (e.Y <= height || this.pendingDetailRows.Count <= 0)
        return;
      this.OnAddDetailClick(null, null);
    }

    private void AddCashClass(object sender, EventArgs e)
    {
      // A fresh GUID string is passed to the add form as its name.
      string summaryName = Guid.NewGuid().ToString();
      FormCashClass formCashClass = new FormCashClass(OpType.OT_ADD, summaryName);
      formCashClass.ClearContinueCheck();
      formCashClass.ShowDialog();
      // The new class is selected only when the form reports it acted.
      if (!formCashClass.Acted)
        return;
      this.comboBoxCashClass.SelectedValue = formCashClass.CreatedId;
    }

    private void textBoxCash_TextChanged(object sender, EventArgs e)
    {
      // The difference is recomputed only when the cash text is valid money or empty.
      if (!IsValidMoneyOrEmpty(this.textBoxCash, ResourceStrings.StringTable.GetString(87980)))
        return;
      this.RecalculateSubtract();
    }

    private void textBoxCredit_TextChanged(object sender, EventArgs e)
    {
      this.RecalculateSubtract();
    }

    private void RecalculateSubtract()
    {
      try
      {
        decimal result1 = 0.0M;
        decimal result2 = 0.0M;
        // Unparsable text leaves zero, so credit "100" with cash "abc" shows 100.00.
        decimal.TryParse(this.textBoxCredit.Text, out result1);
        decimal.TryParse(this.textBoxCash.Text, out result2);
        TextBox textBoxSubstract = this.textBoxSubstract;
        decimal num = result1 - result2;
        string str = num.ToString("F2");
        textBoxSubstract.Text = str;
      }
      catch
      {
      }
    }

    private void ApplyOutputOptions(object sender, EventArgs e)
    {
      if (this.checkBoxGenerate.Checked)
      {
        this.checkBoxPrint.Enabled = true;
        this.checkBoxEmail.Enabled = true;
        this.radioButtonHtmlJpeg.Enabled = true;
        this.radioButtonHtml.Enabled = true;
        this.checkBoxSendCopy.Enabled = true;
      }
      else
      {
        // Turning generation off also clears the print, email and send-copy choices.
        this.checkBoxPrint.Enabled = false;
        this.checkBoxPrint.Checked = false;
        this.checkBoxEmail.Enabled = false;
        this.checkBoxEmail.Checked = false;
        this.radioButtonHtmlJpeg.Enabled = false;
        this.radioButtonHtml.Enabled = false;
        this.checkBoxSendCopy.Enabled = false;
        this.checkBoxSendCopy.Checked = false;
      }
    }

    public bool GenerateBill()
    {
      return this.checkBoxGenerate.Checked;
    }

    public bool PrintBill()
    {
      // Print counts only if generation is also checked.
      if (this.checkBoxPrint.Checked)
        return this.checkBoxGenerate.Checked;
      return false;
    }

    public bool EmailBill()
    {
      if (this.checkBoxEmail.Checked)
        return this.checkBoxGenerate.Checked;
      return false;
    }

    private void OnUseCreditChecked(object sender, EventArgs e)
    {
      // When adjust is checked, the credit amount is copied into the cash box.
      if (!this.CheckBoxAdjust.Checked)
        return;
      this.textBoxCash.Text = this.textBoxCredit.Text;
    }

    protected override void Dispose(bool disposing)
    {
      // Owned components are released only on explicit disposal.
      if (disposing && this.Components != null)
        this.Components.Dispose();
      base.Dispose(disposing);
    }
  }
}
