/*
 * A dialog that adds or edits one stock entry for a customer and goods code pair. When opType is
 * nonzero, the Load handler fills the controls from the existing row and keeps its old quantity,
 * price and direction in fields. Typing a quantity recomputes the price from a per-item unit
 * price. Saving validates the input and builds a column dictionary, then either adds the row or
 * updates it, and adjusts debits. Finally it reselects the entry in the stock book form and
 * closes.
 */
namespace IxneRen {
    using System;
    using System.Windows.Forms;
public class FormStockIO : FormDialog {
        /// <summary>
        /// Together with fishCode, this is the key used to fetch the existing row in Load and to
        /// reselect it after saving.
        /// </summary>
        private string customerCode;
        private string fishCode;
        /// <summary>
        /// Set only in Load, when the loaded row has a nonempty quantityIn, so it stays false for
        /// new entries.
        /// </summary>
        private bool wasStockIn;
        /// <summary>
        /// Snapshot of the loaded price and quantity, used on save to reverse the entry's earlier
        /// debit effect.
        /// </summary>
        private decimal oldAmount;
        private decimal oldQuantity;

    /// <summary>
    /// The stock entry customerCode of the goods item fishCode.
    /// </summary>
    public FormStockIO(OpType opType, string customerCode, string fishCode) {
        InitializeComponent();
        this.opType = opType;
        this.customerCode = customerCode;
        this.fishCode = fishCode;
    }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOkay;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.RadioButton optOut;
        private System.Windows.Forms.RadioButton optIn;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.TextBox txtQuant;
        private System.Windows.Forms.DateTimePicker dtDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtPrice;
        private System.Windows.Forms.Label label5;

    /// <summary>
    /// The checks run in order: quantity, then price present, then price nonzero; any failure
    /// returns without writing.
    /// </summary>
    private void btnOkay_Click(object sender, System.EventArgs E) {
        if (!FormBase.ValidQuan(this.txtQuant, "数目(&W)"))
            return;
        if (!FormBase.ValidMoneyWithEmptyError(this.txtPrice, "品名(&Q)"))
            return;
        if (decimal.Parse(this.txtPrice.Text) == 0.0M) {
            this.txtPrice.SelectAll();
            this.txtPrice.Focus();
            MessageBox.Show("即将从数据库中永久删除此记录，是否继续？", "确认删除");
            return;
        }
        System.Collections.Generic.Dictionary<string, string> dicDat = new System.Collections.Generic.Dictionary<string, string>();
        dicDat["客户代码"] = this.customerCode;
        dicDat["FISHcode"] = this.fishCode;
        dicDat["日期"] = this.dtDate.Value.ToString(DatabaseUpdater.DatabaseMigrator.DateFormat);
        dicDat["摘要"] = this.txtRemarks.Text.Trim();
        dicDat["bizType"] = "批发";
        if (this.optIn.Checked) {
            dicDat["flag"] = "添加";
            dicDat["quantityIn"] = this.txtQuant.Text.Trim();
        } else {
            dicDat["flag"] = "更改";
            dicDat["quantityOut"] = this.txtQuant.Text.Trim();
        }
        dicDat["price"] = this.txtPrice.Text.Trim();
        // Stores price divided by quantity, e.g. price 50 and quantity 4 give 12.5 in
        // AmountFormat.
        dicDat["数量"] = (decimal.Parse(this.txtPrice.Text.Trim()) / decimal.Parse(this.txtQuant.Text.Trim())).ToString(DatabaseUpdater.DatabaseMigrator.AmountFormat);
        Calculation.AppDataService reporter = (Calculation.AppDataService)DatabaseUpdater.DatabaseMigrator.StockBook;
        // Zero marks a new entry, the same case in which Load only sets today's date.
        if (opType == 0) {
            dicDat["addTime"] = System.DateTime.Now.ToString(DatabaseUpdater.DatabaseMigrator.DateTimeFormat);
            reporter.LoadCountsFrom(dicDat);
            if (this.optIn.Checked) {
                reporter.VoidDebit(this.fishCode, decimal.Parse(this.txtPrice.Text.Trim()), decimal.Parse(this.txtQuant.Text.Trim()));
            }
        } else {
            if (this.optIn.Checked) {
                // Clears the column for the other direction so an edit that switches direction
                // leaves only one quantity set.
                dicDat["quantityOut"] = null;
            } else {
                dicDat["quantityIn"] = null;
            }
            reporter.LoadCountsBetween(dicDat, this.fishCode, this.fishCode);
            // Reverses the old stock-in, then applies the new one. For example, an entry of 10 for
            // 100 edited to 12 for 120 gives RecordDebit(100, 10) and then VoidDebit(120, 12).
            if (this.wasStockIn) {
                reporter.RecordDebit(this.fishCode, this.oldAmount, this.oldQuantity);
                if (this.optIn.Checked) {
                    reporter.VoidDebit(this.fishCode, decimal.Parse(this.txtPrice.Text.Trim()), decimal.Parse(this.txtQuant.Text.Trim()));
                }
            } else if (this.optIn.Checked) {
                reporter.VoidDebit(this.fishCode, decimal.Parse(this.txtPrice.Text.Trim()), decimal.Parse(this.txtQuant.Text.Trim()));
            }
        }
        ((FormChild)MdiWorkspace.WorkspaceLauncher.StockBookForm).SetDetailSelection(this.fishCode, this.customerCode);
        // Both flags are set only after a completed save; the close button sets only
        // customerTriggered.
        acted = true;
        customerTriggered = true;
        this.Close();
    }

    private void btnClose_Click(object sender, System.EventArgs E) {
        customerTriggered = true;
        this.Close();
    }

    private void FormStockIO_Load(object sender, System.EventArgs E) {
        if (opType == 0) {
            this.dtDate.Value = System.DateTime.Today;
            return;
        }
        // Edit mode: loads the row for this key pair into the controls.
        System.Data.DataRow row = (System.Data.DataRow)((Calculation.AppDataService)DatabaseUpdater.DatabaseMigrator.StockBook).GetRowByKeys(this.customerCode, this.fishCode);
        // An empty quantityIn is read as a stock-out row.
        if (row["quantityIn"].ToString().Length > 0) {
            this.optIn.Checked = true;
            this.txtQuant.Text = row["quantityIn"].ToString();
            this.wasStockIn = true;
        } else {
            this.optOut.Checked = true;
            this.txtQuant.Text = row["quantityOut"].ToString();
        }
        this.txtPrice.Text = row["price"].ToString();
        this.dtDate.Value = System.DateTime.Parse(row["日期"].ToString());
        this.txtRemarks.Text = row["摘要"].ToString();
        // Parses the control text just filled from the row, so non-numeric stored values throw
        // here.
        this.oldAmount = decimal.Parse(this.txtPrice.Text);
        this.oldQuantity = decimal.Parse(this.txtQuant.Text);
    }

    /// <summary>
    /// Keeps the price in step with the quantity: quantity times the unit price for this goods
    /// code.
    /// </summary>
    private void txtQuant_TextChanged(object sender, System.EventArgs E) {
        try {
            decimal quantity = decimal.Parse(this.txtQuant.Text);
            // A negative quantity clears the price. Unparsable text, such as an empty box, is
            // caught and also clears it.
            if (quantity < 0.0M) {
                this.txtPrice.Text = "";
            } else {
                decimal unitPrice = DatabaseUpdater.DatabaseMigrator.Stores.GetPageAmount(this.fishCode);
                this.txtPrice.Text = (quantity * unitPrice).ToString(DatabaseUpdater.DatabaseMigrator.AmountFormat);
            }
        } catch {
            this.txtPrice.Text = "";
        }
    }

    /// <summary>
    /// Disposes the designer container before the base form.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && this.components != null) {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: optIn starts checked, and AcceptButton makes Enter trigger the save
    /// handler.
    /// </summary>
    private void InitializeComponent() {
        this.btnClose = new System.Windows.Forms.Button();
        this.btnOkay = new System.Windows.Forms.Button();
        this.optIn = new System.Windows.Forms.RadioButton();
        this.optOut = new System.Windows.Forms.RadioButton();
        this.txtRemarks = new System.Windows.Forms.TextBox();
        this.label2 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.dtDate = new System.Windows.Forms.DateTimePicker();
        this.label1 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.txtQuant = new System.Windows.Forms.TextBox();
        this.label5 = new System.Windows.Forms.Label();
        this.txtPrice = new System.Windows.Forms.TextBox();
        base.SuspendLayout();
        this.btnClose.Location = new System.Drawing.Point(0xdd, 0xc4);
        this.btnClose.Name = "btnClose";
        this.btnClose.Size = new System.Drawing.Size(0x4b, 0x17);
        this.btnClose.TabIndex = 6;
        this.btnClose.Text = "退出";
        this.btnClose.UseVisualStyleBackColor = true;
        this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
        this.btnOkay.Location = new System.Drawing.Point(0x44, 0xc4);
        this.btnOkay.Name = "btnOkay";
        this.btnOkay.Size = new System.Drawing.Size(0x4b, 0x17);
        this.btnOkay.TabIndex = 5;
        this.btnOkay.Text = "保存";
        this.btnOkay.UseVisualStyleBackColor = true;
        this.btnOkay.Click += new System.EventHandler(this.btnOkay_Click);
        this.optIn.AutoSize = true;
        this.optIn.Checked = true;
        this.optIn.Location = new System.Drawing.Point(0xfb, 0x1a);
        this.optIn.Name = "optIn";
        this.optIn.Size = new System.Drawing.Size(0x49, 0x11);
        this.optIn.TabIndex = 1;
        this.optIn.TabStop = true;
        this.optIn.Text = "添加";
        this.optIn.UseVisualStyleBackColor = true;
        this.optOut.AutoSize = true;
        this.optOut.Location = new System.Drawing.Point(0xfb, 0x42);
        this.optOut.Name = "optOut";
        this.optOut.Size = new System.Drawing.Size(0x49, 0x11);
        this.optOut.TabIndex = 2;
        this.optOut.Text = "更改";
        this.optOut.UseVisualStyleBackColor = true;
        this.txtRemarks.Location = new System.Drawing.Point(0x69, 0x93);
        this.txtRemarks.Name = "txtRemarks";
        this.txtRemarks.Size = new System.Drawing.Size(0xe7, 20);
        this.txtRemarks.TabIndex = 4;
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(0x36, 0x1c);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(0x1f, 13);
        this.label2.TabIndex = 20;
        this.label2.Text = "日期";
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(0x12, 0x6a);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(0x43, 13);
        this.label3.TabIndex = 18;
        this.label3.Text = "品名(&Q)";
        this.dtDate.CustomFormat = "yyyy-M-d";
        this.dtDate.Format = DateTimePickerFormat.Custom;
        this.dtDate.Location = new System.Drawing.Point(0x69, 0x18);
        this.dtDate.Name = "dtDate";
        this.dtDate.Size = new System.Drawing.Size(130, 20);
        this.dtDate.TabIndex = 7;
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(0x36, 0x96);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(0x1f, 13);
        this.label1.TabIndex = 19;
        this.label1.Text = "摘要";
        this.label4.AutoSize = true;
        this.label4.Location = new System.Drawing.Point(0x1e, 0x44);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(0x37, 13);
        this.label4.TabIndex = 18;
        this.label4.Text = "数目(&W)";
        this.txtQuant.ImeMode = ImeMode.Disable;
        this.txtQuant.Location = new System.Drawing.Point(0x69, 0x41);
        this.txtQuant.Name = "txtQuant";
        this.txtQuant.Size = new System.Drawing.Size(130, 20);
        this.txtQuant.TabIndex = 0;
        this.txtQuant.TextChanged += new System.EventHandler(this.txtQuant_TextChanged);
        this.label5.AutoSize = true;
        this.label5.Location = new System.Drawing.Point(0xf0, 0x6a);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(0x6d, 13);
        this.label5.TabIndex = 18;
        this.label5.Text = "单价(&E)";
        this.txtPrice.ImeMode = ImeMode.Disable;
        this.txtPrice.Location = new System.Drawing.Point(0x69, 0x67);
        this.txtPrice.Name = "txtPrice";
        this.txtPrice.Size = new System.Drawing.Size(130, 20);
        this.txtPrice.TabIndex = 3;
        base.AcceptButton = this.btnOkay;
        base.AutoScaleMode = AutoScaleMode.None;
        base.ClientSize = new System.Drawing.Size(0x170, 0xf4);
        base.Controls.Add(this.optIn);
        base.Controls.Add(this.optOut);
        base.Controls.Add(this.txtRemarks);
        base.Controls.Add(this.txtPrice);
        base.Controls.Add(this.txtQuant);
        base.Controls.Add(this.dtDate);
        base.Controls.Add(this.label1);
        base.Controls.Add(this.label5);
        base.Controls.Add(this.label3);
        base.Controls.Add(this.label4);
        base.Controls.Add(this.label2);
        base.Controls.Add(this.btnClose);
        base.Controls.Add(this.btnOkay);
        base.Name = "FormStockIO";
        this.Text = "记录(销售)";
        base.Load += new System.EventHandler(this.FormStockIO_Load);
        base.ResumeLayout(false);
        base.PerformLayout();
    }
 }
}
