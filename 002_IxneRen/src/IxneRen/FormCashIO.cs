/*
 * Edits one cash-book entry as either income or expense: on load, edit mode fills the fields from
 * the stored row and new mode starts at today's date. On OK, the fields are gathered into a
 * column-keyed dictionary and either updated or inserted, and then the cash-book window is told to
 * select that entry before closing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace IxneRen
{
    public partial class FormCashIO : FormDialog
    {
        /// <summary>
        /// docID must be set before Load runs in edit mode.
        /// </summary>
        string docID; string docNO;

        /// <summary>
        /// The entry docID of the cash account docNO.
        /// </summary>
        public FormCashIO(OpType opType, string id, string sumId)
        {
            InitializeComponent();
            this.opType = opType;
            docID = id;
            docNO = sumId;
        }

        void FormCashIOLoad(object sender, EventArgs e)
        {
            if (opType == OpType.OT_UP)
            {
                DataRow dr = DatabaseUpdater.DatabaseMigrator.CashBook.GetRow(docID);
                // A non-empty IOMODE marks an income row, and its amount sits in IOMODE; expense
                // rows keep their amount in AMOUNT instead, matching how BOK_Click writes them.
                if (dr[DocHead.IOMODE].ToString().Length > 0)
                {
                    rbIn.Checked = true;
                    tbMoney.Text = dr[DocHead.IOMODE].ToString();
                }
                else
                {
                    rbOut.Checked = true;
                    tbMoney.Text = dr[DocHead.AMOUNT].ToString();
                }
                // Parse throws if the stored TRANSDATE text is not a readable date.
                dtpDate.Value = DateTime.Parse(dr[DocHead.TRANSDATE].ToString());
                tbNote.Text = dr[DocHead.NOTE].ToString();
            }
            else dtpDate.Value = DateTime.Today;
        }
        void BOK_Click(object sender, EventArgs e)
        {
            // Returning here leaves the dialog open so the amount can be corrected.
            if (!FormBase.ValidMoneyWithEmptyError(tbMoney, Str.InvalidMoney)) return;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic[DocHead.ACCOUNTID] = docID;
            dic[DocHead.ACCOUNTDATE] = docNO;
            dic[DocHead.TRANSDATE] = dtpDate.Value.ToString(DatabaseUpdater.DatabaseMigrator.DateFormat);
            dic[DocHead.NOTE] = tbNote.Text.Trim();
            if (rbIn.Checked)
            {
                // TYPE stores the radio button's caption text, so changing that caption changes
                // what gets saved.
                dic[DocHead.TYPE] = rbIn.Text;
                dic[DocHead.IOMODE] = tbMoney.Text.Trim();
            }
            else
            {
                dic[DocHead.TYPE] = rbOut.Text;
                dic[DocHead.AMOUNT] = tbMoney.Text.Trim();
            }
            Accounting.BalanceCalculator records = DatabaseUpdater.DatabaseMigrator.CashBook;
            if (opType == OpType.OT_UP)
            {
                // Nulling the other column on update clears a stale amount when an entry switches
                // between income and expense.
                if (rbIn.Checked) dic[DocHead.AMOUNT] = null; else dic[DocHead.IOMODE] = null;
                records.UpdateEntry(dic);
            }
            else
            {
                // Only new entries get a REMARKDATE timestamp; updates leave it untouched.
                dic[DocHead.REMARKDATE] = DateTime.Now.ToString(DatabaseUpdater.DatabaseMigrator.DateTimeFormat);
                records.InsertEntry(dic);
            }
            ((FormChild)MdiWorkspace.WorkspaceLauncher.CashBookForm).SetDetailSelection(docNO, docID);
            // Cancel sets only customerTriggered, so acted is what tells a saved close apart from
            // a cancelled one.
            acted = true;
            customerTriggered = true;
            this.Close();
        }
        void BCancel_Click(object sender, EventArgs e) { customerTriggered = true; this.Close(); }
    }
}
