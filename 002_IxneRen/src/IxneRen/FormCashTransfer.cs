/*
 * Shows a dialog that adds or edits a cash transfer between two stores, kept as a pair of cash
 * book entries. The constructor fixes both entry ids and the source store tag. Load fills both
 * store lists and, on an edit, refills the fields from the stored rows, then sets isProgram so the
 * remark is only rebuilt after loading. Changes to either store list or to the fee-type radios
 * rebuild the remark. Confirm checks the input, writes one field dictionary as an insert or an
 * update, selects both entries in the cash book form and closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DatabaseUpdater;
using MdiWorkspace;
using StringTable = Resources.StringTable;

namespace IxneRen
{
    public class FormCashTransfer : FormDialog
    {
        /// <summary>
        /// Id of the entry for the source side; it is the id passed to the constructor.
        /// </summary>
        private string srcCust = "";
        /// <summary>
        /// Id of the entry for the other side: freshly built on an add, read from the source
        /// entry's row on an edit.
        /// </summary>
        private string tarCust = "";
        /// <summary>
        /// Store tag passed as sumId; Load looks it up to preselect the source store list.
        /// </summary>
        private string ccy = "";
        /// <summary>
        /// Stays false until Load ends, so the field setting done during loading cannot overwrite
        /// the stored remark through txtFeePayerSACTimer_Tick.
        /// </summary>
        private bool isProgram = false;

        private IContainer components;
        private Button btnExit;
        private Button btnCreateTask;
        private DateTimePicker dtValueDate;
        private Label lblValueDate;
        private RadioButton rdoFeeType2;
        private RadioButton rdoFeeType1;
        private Label lblArrow;
        private GroupBox grpCcy;
        private ComboBox cmbCcy;
        private GroupBox grpCAccount;
        private ComboBox cmbCAccount;
        private Label lblAmt;
        private TextBox txtAmt;
        private TextBox txtRemark;
        private Label lblRemark;

        /// <summary>
        /// The transfer entry id of the cash account sumId. The other account's side is a second
        /// entry: a new one on an add, keyed like id (a prefix and a Guid) with a Guid of its own,
        /// and on an edit the one that the stored entry names.
        /// </summary>
        public FormCashTransfer(OpType opType, string id, string sumId)
        {
            InitializeComponent();
            this.opType = opType;
            srcCust = id;
            ccy = sumId;
            // The last 36 characters (the length of a hyphenated Guid string) are dropped and
            // replaced with a new Guid, so an id of "P" followed by a Guid becomes "P" followed by
            // another Guid. Substring throws if id is shorter than 36 characters.
            if (opType == OpType.OT_ADD)
                tarCust = id.Substring(0, id.Length - 36) + Guid.NewGuid().ToString();
            else
                tarCust = DatabaseMigrator.CashBook.GetRow(id)[StringTable.umiMnrVVBZ(41190)].ToString();
        }

        private void FormImport_Load(object sender, EventArgs m)
        {
            // The source list is bound to the tag names, and the target list gets a copy of each
            // name so the two selections stay independent.
            List<string> dsAllCcy;
            dsAllCcy = DatabaseMigrator.Stores.GetTagNames();
            cmbCcy.DataSource = dsAllCcy;
            DataRow srcCustInfo;
            srcCustInfo = DatabaseMigrator.Stores.GetTagRow(ccy);
            cmbCcy.Text = srcCustInfo[StringTable.umiMnrVVBZ(16532)].ToString();
            foreach (string name in dsAllCcy)
            {
                cmbCAccount.Items.Add(name);
            }
            cmbCAccount.Text = "";
            if (opType == OpType.OT_ADD)
            {
                dtValueDate.Value = DateTime.Today;
                // With exactly two stores, the target is preset to the one not chosen as source:
                // for names [A, B] with source B, the target becomes A.
                if (dsAllCcy.Count == 2)
                {
                    if (cmbCcy.Text == dsAllCcy[0])
                    {
                        cmbCAccount.Text = dsAllCcy[1];
                    }
                    else
                    {
                        cmbCAccount.Text = dsAllCcy[0];
                    }
                }
            }
            else
            {
                DataRow dr = DatabaseMigrator.CashBook.GetRow(srcCust);
                // Which of the two amount columns is non-empty decides which fee-type radio is
                // checked and where the amount comes from.
                if (dr[StringTable.umiMnrVVBZ(41238)].ToString().Length > 0)
                {
                    rdoFeeType2.Checked = true;
                    txtAmt.Text = dr[StringTable.umiMnrVVBZ(41238)].ToString();
                }
                else
                {
                    rdoFeeType1.Checked = true;
                    txtAmt.Text = dr[StringTable.umiMnrVVBZ(41270)].ToString();
                }
                // DateTime.Parse uses the current culture and throws if the stored text does not
                // parse.
                dtValueDate.Value = DateTime.Parse(dr[StringTable.umiMnrVVBZ(14154)].ToString());
                txtRemark.Text = dr[StringTable.umiMnrVVBZ(20656)].ToString();
                DataRow tarCustInfo;
                tarCustInfo = DatabaseMigrator.CashBook.GetRow(tarCust);
                // The target store name comes from the tag that the target entry's row stores.
                DataRow tarCatInfo = DatabaseMigrator.Stores.GetTagRow(tarCustInfo[StringTable.umiMnrVVBZ(41204)].ToString());
                cmbCAccount.Text = tarCatInfo[StringTable.umiMnrVVBZ(16532)].ToString();
            }
            isProgram = true;
        }

        /// <summary>
        /// Rebuilds the remark from both store names, with middle text that depends on the checked
        /// radio. It does nothing before Load ends, when both stores match or when no target is
        /// chosen. Any remark typed by the user is replaced.
        /// </summary>
        private void txtFeePayerSACTimer_Tick()
        {
            if (!isProgram)
            {
                return;
            }
            if (cmbCAccount.Text == cmbCcy.Text)
            {
                return;
            }
            if (cmbCAccount.Text.Length == 0)
            {
                return;
            }
            if (rdoFeeType2.Checked)
            {
                txtRemark.Text = string.Concat(StringTable.umiMnrVVBZ(65484), cmbCcy.Text, StringTable.umiMnrVVBZ(65490), cmbCAccount.Text, StringTable.umiMnrVVBZ(746));
            }
            else
            {
                txtRemark.Text = string.Concat(StringTable.umiMnrVVBZ(65484), cmbCcy.Text, StringTable.umiMnrVVBZ(65510), cmbCAccount.Text, StringTable.umiMnrVVBZ(746));
            }
        }

        /// <summary>
        /// Checks run in order: a target is chosen, the two stores differ, then the amount is valid
        /// money. A failed check returns and leaves the dialog open.
        /// </summary>
        private void BtnCreateTask_Click(object sender, EventArgs m)
        {
            if (cmbCAccount.Text.Trim().Length == 0)
            {
                cmbCAccount.SelectAll();
                cmbCAccount.Focus();
                MessageBox.Show(StringTable.umiMnrVVBZ(65530), StringTable.umiMnrVVBZ(50282));
                return;
            }
            if (cmbCcy.Text == cmbCAccount.Text)
            {
                cmbCAccount.SelectAll();
                cmbCAccount.Focus();
                MessageBox.Show(StringTable.umiMnrVVBZ(65550), StringTable.umiMnrVVBZ(50282));
                return;
            }
            if (!FormBase.ValidMoneyWithEmptyError(txtAmt, StringTable.umiMnrVVBZ(65606)))
            {
                return;
            }
            // Store names are turned back into tag values before they are stored.
            string srcCat = DatabaseMigrator.Stores.GetTagValue(cmbCcy.Text);
            string tarCat = DatabaseMigrator.Stores.GetTagValue(cmbCAccount.Text);
            Dictionary<string, string> values = new Dictionary<string, string>();
            values[StringTable.umiMnrVVBZ(41220)] = srcCust;
            values[StringTable.umiMnrVVBZ(41204)] = srcCat;
            values[StringTable.umiMnrVVBZ(14154)] = dtValueDate.Value.ToString(DatabaseMigrator.DateFormat);
            values[StringTable.umiMnrVVBZ(20656)] = txtRemark.Text.Trim();
            values[StringTable.umiMnrVVBZ(16660)] = txtAmt.Text;
            values[StringTable.umiMnrVVBZ(41170)] = tarCat;
            values[StringTable.umiMnrVVBZ(41190)] = tarCust;
            if (rdoFeeType2.Checked)
            {
                values[StringTable.umiMnrVVBZ(41158)] = StringTable.umiMnrVVBZ(41230);
            }
            else
            {
                values[StringTable.umiMnrVVBZ(41158)] = StringTable.umiMnrVVBZ(65618);
            }
            if (opType == OpType.OT_ADD)
            {
                // Only an add sets the creation timestamp; an update leaves it out of the
                // dictionary.
                values[StringTable.umiMnrVVBZ(41646)] = DateTime.Now.ToString(DatabaseMigrator.DateTimeFormat);
                DatabaseMigrator.CashBook.InsertEntry(values);
            }
            else
            {
                DatabaseMigrator.CashBook.UpdateEntry(values);
            }
            // Both sides are selected in the cash book form, each under its own store.
            WorkspaceLauncher.CashBookForm.SetDetailSelection(srcCat, srcCust);
            WorkspaceLauncher.CashBookForm.SetDetailSelection(tarCat, tarCust);
            acted = true;
            customerTriggered = true;
            this.Close();
        }

        private void btnExit_Click(object sender, EventArgs m)
        {
            customerTriggered = true;
            this.Close();
        }

        /// <summary>
        /// Only rdoFeeType1 has this handler. The two radios share a container, so checking
        /// rdoFeeType2 unchecks rdoFeeType1 and the handler still runs.
        /// </summary>
        private void RdoFeeType1_CheckedChanged(object sender, EventArgs m)
        {
            if (this.rdoFeeType1.Checked)
            {
                lblArrow.Text = StringTable.umiMnrVVBZ(65626);
            }
            else
            {
                lblArrow.Text = StringTable.umiMnrVVBZ(65644);
            }
            txtFeePayerSACTimer_Tick();
        }

        /// <summary>
        /// Warns and refocuses when both stores match but does not undo the choice;
        /// BtnCreateTask_Click blocks saving in that case.
        /// </summary>
        private void CmbCcy_TextChanged(object sender, EventArgs m)
        {
            if (cmbCcy.Text == cmbCAccount.Text)
            {
                cmbCcy.SelectAll();
                cmbCcy.Focus();
                MessageBox.Show(StringTable.umiMnrVVBZ(65550), StringTable.umiMnrVVBZ(50282));
            }
            txtFeePayerSACTimer_Tick();
        }

        private void CmbCAccount_TextChanged(object sender, EventArgs m)
        {
            if (cmbCcy.Text == cmbCAccount.Text)
            {
                cmbCAccount.SelectAll();
                cmbCAccount.Focus();
                MessageBox.Show(StringTable.umiMnrVVBZ(65550), StringTable.umiMnrVVBZ(50282));
            }
            txtFeePayerSACTimer_Tick();
        }

        /// <summary>
        /// Frees the designer components container before the base dialog's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Both store lists are drop-down lists, so their text is always one of
        /// their items. rdoFeeType1 starts checked, and Enter triggers the confirm button through
        /// AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnExit = new Button();
            this.btnCreateTask = new Button();
            this.dtValueDate = new DateTimePicker();
            this.lblValueDate = new Label();
            this.rdoFeeType2 = new RadioButton();
            this.rdoFeeType1 = new RadioButton();
            this.lblArrow = new Label();
            this.grpCcy = new GroupBox();
            this.cmbCcy = new ComboBox();
            this.grpCAccount = new GroupBox();
            this.cmbCAccount = new ComboBox();
            this.lblAmt = new Label();
            this.txtAmt = new TextBox();
            this.txtRemark = new TextBox();
            this.lblRemark = new Label();
            this.grpCcy.SuspendLayout();
            this.grpCAccount.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnExit
            // 
            this.btnExit.Location = new Point(263, 225);
            this.btnExit.Name = StringTable.umiMnrVVBZ(8414);
            this.btnExit.Size = new Size(75, 23);
            this.btnExit.TabIndex = 9;
            this.btnExit.Text = StringTable.umiMnrVVBZ(50442);
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // btnCreateTask
            // 
            this.btnCreateTask.Location = new Point(96, 225);
            this.btnCreateTask.Name = StringTable.umiMnrVVBZ(50450);
            this.btnCreateTask.Size = new Size(75, 23);
            this.btnCreateTask.TabIndex = 8;
            this.btnCreateTask.Text = StringTable.umiMnrVVBZ(50470);
            this.btnCreateTask.UseVisualStyleBackColor = true;
            this.btnCreateTask.Click += new EventHandler(this.BtnCreateTask_Click);
            // 
            // dtValueDate
            // 
            this.dtValueDate.CustomFormat = StringTable.umiMnrVVBZ(50504);
            this.dtValueDate.Format = DateTimePickerFormat.Custom;
            this.dtValueDate.Location = new Point(91, 126);
            this.dtValueDate.Name = StringTable.umiMnrVVBZ(53482);
            this.dtValueDate.Size = new Size(130, 20);
            this.dtValueDate.TabIndex = 5;
            // 
            // lblValueDate
            // 
            this.lblValueDate.AutoSize = true;
            this.lblValueDate.Location = new Point(28, 129);
            this.lblValueDate.Name = StringTable.umiMnrVVBZ(8288);
            this.lblValueDate.Size = new Size(55, 13);
            this.lblValueDate.TabIndex = 26;
            this.lblValueDate.Text = StringTable.umiMnrVVBZ(65662);
            // 
            // rdoFeeType2
            // 
            this.rdoFeeType2.AutoSize = true;
            this.rdoFeeType2.Location = new Point(187, 80);
            this.rdoFeeType2.Name = StringTable.umiMnrVVBZ(65364);
            this.rdoFeeType2.Size = new Size(49, 17);
            this.rdoFeeType2.TabIndex = 3;
            this.rdoFeeType2.Text = StringTable.umiMnrVVBZ(41230);
            this.rdoFeeType2.UseVisualStyleBackColor = true;
            // 
            // rdoFeeType1
            // 
            this.rdoFeeType1.AutoSize = true;
            this.rdoFeeType1.Checked = true;
            this.rdoFeeType1.Location = new Point(187, 32);
            this.rdoFeeType1.Name = StringTable.umiMnrVVBZ(65394);
            this.rdoFeeType1.Size = new Size(49, 17);
            this.rdoFeeType1.TabIndex = 2;
            this.rdoFeeType1.TabStop = true;
            this.rdoFeeType1.Text = StringTable.umiMnrVVBZ(65618);
            this.rdoFeeType1.UseVisualStyleBackColor = true;
            this.rdoFeeType1.CheckedChanged += new EventHandler(this.RdoFeeType1_CheckedChanged);
            // 
            // lblArrow
            // 
            this.lblArrow.AutoSize = true;
            this.lblArrow.Font = new Font(StringTable.umiMnrVVBZ(8244), 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblArrow.Location = new Point(154, 52);
            this.lblArrow.Name = StringTable.umiMnrVVBZ(65674);
            this.lblArrow.Size = new Size(103, 25);
            this.lblArrow.TabIndex = 32;
            this.lblArrow.Text = StringTable.umiMnrVVBZ(65626);
            // 
            // grpCcy
            // 
            this.grpCcy.Controls.Add(this.cmbCcy);
            this.grpCcy.Location = new Point(24, 32);
            this.grpCcy.Name = StringTable.umiMnrVVBZ(62748);
            this.grpCcy.Size = new Size(124, 65);
            this.grpCcy.TabIndex = 1;
            this.grpCcy.TabStop = false;
            this.grpCcy.Text = StringTable.umiMnrVVBZ(65698);
            // 
            // cmbCcy
            // 
            this.cmbCcy.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCcy.FormattingEnabled = true;
            this.cmbCcy.Location = new Point(6, 24);
            this.cmbCcy.Name = StringTable.umiMnrVVBZ(65714);
            this.cmbCcy.Size = new Size(112, 21);
            this.cmbCcy.TabIndex = 34;
            this.cmbCcy.TextChanged += new EventHandler(this.CmbCcy_TextChanged);
            // 
            // grpCAccount
            // 
            this.grpCAccount.Controls.Add(this.cmbCAccount);
            this.grpCAccount.Location = new Point(263, 32);
            this.grpCAccount.Name = StringTable.umiMnrVVBZ(62846);
            this.grpCAccount.Size = new Size(124, 65);
            this.grpCAccount.TabIndex = 4;
            this.grpCAccount.TabStop = false;
            this.grpCAccount.Text = StringTable.umiMnrVVBZ(65760);
            // 
            // cmbCAccount
            // 
            this.cmbCAccount.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCAccount.FormattingEnabled = true;
            this.cmbCAccount.Location = new Point(6, 24);
            this.cmbCAccount.Name = StringTable.umiMnrVVBZ(65776);
            this.cmbCAccount.Size = new Size(112, 21);
            this.cmbCAccount.TabIndex = 34;
            this.cmbCAccount.TextChanged += new EventHandler(this.CmbCAccount_TextChanged);
            // 
            // lblAmt
            // 
            this.lblAmt.AutoSize = true;
            this.lblAmt.Location = new Point(243, 129);
            this.lblAmt.Name = StringTable.umiMnrVVBZ(8344);
            this.lblAmt.Size = new Size(55, 13);
            this.lblAmt.TabIndex = 26;
            this.lblAmt.Text = StringTable.umiMnrVVBZ(65606);
            // 
            // txtAmt
            // 
            this.txtAmt.ImeMode = ImeMode.Disable;
            this.txtAmt.Location = new Point(304, 126);
            this.txtAmt.Name = StringTable.umiMnrVVBZ(65824);
            this.txtAmt.Size = new Size(83, 20);
            this.txtAmt.TabIndex = 6;
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new Point(65, 171);
            this.txtRemark.Name = StringTable.umiMnrVVBZ(65314);
            this.txtRemark.Size = new Size(322, 20);
            this.txtRemark.TabIndex = 7;
            // 
            // lblRemark
            // 
            this.lblRemark.AutoSize = true;
            this.lblRemark.Location = new Point(28, 174);
            this.lblRemark.Name = StringTable.umiMnrVVBZ(50650);
            this.lblRemark.Size = new Size(31, 13);
            this.lblRemark.TabIndex = 36;
            this.lblRemark.Text = StringTable.umiMnrVVBZ(20656);
            // 
            // FormCashTransfer
            // 
            this.AcceptButton = this.btnCreateTask;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(420, 273);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.lblRemark);
            this.Controls.Add(this.txtAmt);
            this.Controls.Add(this.grpCAccount);
            this.Controls.Add(this.grpCcy);
            this.Controls.Add(this.rdoFeeType2);
            this.Controls.Add(this.rdoFeeType1);
            this.Controls.Add(this.lblArrow);
            this.Controls.Add(this.dtValueDate);
            this.Controls.Add(this.lblAmt);
            this.Controls.Add(this.lblValueDate);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnCreateTask);
            this.Name = StringTable.umiMnrVVBZ(65852);
            this.Text = StringTable.umiMnrVVBZ(55782);
            this.Load += new EventHandler(this.FormImport_Load);
            this.grpCcy.ResumeLayout(false);
            this.grpCAccount.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
