/*
 * Shows a dialog for adding or editing one occurrence of a recurring event. The constructor keeps
 * the operation type and both ids, and Load reads them to fill the fields. An opType of zero takes
 * the add path; any other value loads the stored row for editing. btnNext_Click checks the title,
 * writes the fields to the event store and nudges the MDI parent's timer, while Skip closes
 * without saving.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace IxneRen
{
    public partial class FormExpandAffairInfo : FormDialog
    {
        string affairIdGenerated, affairCustomerId;
        public FormExpandAffairInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds (OT_ADD) or edits (OT_UP) the occurrence affairId of the reminder event eventId.
        /// </summary>
        public FormExpandAffairInfo(OpType opType, string eventId, string affairId) : this()
        {
            // Load and btnNext_Click read these values: eventId fills the 客户 column and affairId
            // fills the 编号 column.
            this.opType = opType;
            affairCustomerId = eventId;
            affairIdGenerated = affairId;
        }
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Returns without saving when the title check fails.
            if (!FormBase.TrimNotEmpty(txtTitle, "标题"))
                return;
            Dictionary<string, string> d = new Dictionary<string, string>();
            d["客户"] = affairCustomerId;
            d["编号"] = affairIdGenerated;
            d["标题"] = (string)txtTitle.Text.Trim();
            // The date is saved as text in the migrator's DateTimeFormat, and Load reads it back
            // with DateTime.Parse.
            d["需求时间"] = dtpDone.Value.ToString(DatabaseUpdater.DatabaseMigrator.DateTimeFormat);
            d["等待后续流程"] = txtWait.Text.Trim();
            RecurringEventStorage.RecurringEventStore store = (RecurringEventStorage.RecurringEventStore)DatabaseUpdater.DatabaseMigrator.EventStore;
            if (opType == 0)
            {
                // Only inserts set 状态; the replace call gets no status key.
                d["状态"] = "待办";
                store.InsertShiftedOccurrence(d);
            }
            else
            {
                store.ReplaceShiftedOccurrence(d);
            }
            ((FormContainer)MdiWorkspace.WorkspaceLauncher.MdiParentForm).TrigTimer();
            // Skip sets only customerTriggered, so acted tells a save apart from a skip.
            acted = true;
            customerTriggered = true;
            this.Close();
        }
        private void btnSkip_Click(object sender, EventArgs e)
        {
            customerTriggered = true;
            this.Close();
        }


        private void FormExpandAffairInfo_Load(object sender, EventArgs e)
        {
            if (opType == 0)
            {
                this.Text = "新增事项";
                dtpDone.Value = DateTime.Today;
                return;
            }
            this.Text = "修改事项";
            // In edit mode the stored 需求时间 text must parse as a DateTime, or Load throws.
            DataRow row = (DataRow)((RecurringEventStorage.RecurringEventStore)DatabaseUpdater.DatabaseMigrator.EventStore).GetOccurrenceRow(affairIdGenerated);
            txtTitle.Text = row["标题"].ToString();
            dtpDone.Value = DateTime.Parse(row["需求时间"].ToString());
            txtWait.Text = row["等待后续流程"].ToString();
            if (row["状态"].ToString() == "已完成")
            {
                // Every control is disabled, then Skip is re-enabled, so Skip is the only active
                // button on a finished item.
                foreach (Control c in this.Controls)
                    c.Enabled = false;
                btnSkip.Enabled = true;
                this.Text = "事项已完成，不可修改";
            }
        }
    }
}
