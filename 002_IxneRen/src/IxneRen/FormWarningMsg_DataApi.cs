/*
 * Builds a warning dialog when it loads. The top list shows item codes from StockBook, then
 * CashBook shortages, then CashBook exceptions, with a blank line between sections. The bottom
 * list is bound to due events from EventStore. The finish and delay buttons both open
 * FormFinishBizReminder for the selected reminder. Only when that dialog reports Acted do they
 * rebind the list and call TrigTimer on the MDI parent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DatabaseUpdater;
using RecurringEventStorage;
using MdiWorkspace;

namespace IxneRen
{

    public partial class FormWarningMsg : FormDialog
    {
        #region//Data API

        private void FormWarningMsg_Load(object sender, EventArgs e)
        {
            // Adds a notice and today's date, for example 2024-03-05, to the caption set by the
            // designer.
            this.Text = this.Text + "最近业务及内容改变提示..." + DateTime.Today.ToString("yyyy-MM-dd");

            foreach (string itemCode in DatabaseMigrator.StockBook.GetItemCodes())
            {
                this.sndWarmsgFailedItems.Items.Add(itemCode);
            }

            List<string> shortageList = DatabaseMigrator.CashBook.GetShortageList();
            // A blank separator is added only when earlier lines exist and this section has
            // entries. For example, 2 codes and 0 shortages add no blank line, while 2 codes and 3
            // shortages give the codes, "", then the shortages.
            if (this.sndWarmsgFailedItems.Items.Count > 0 && shortageList.Count > 0)
                this.sndWarmsgFailedItems.Items.Add("");
            foreach (string shortage in shortageList)
            {
                this.sndWarmsgFailedItems.Items.Add(shortage);
            }

            List<string> exceptionList = DatabaseMigrator.CashBook.GetExceptionList();
            // Items.Count includes earlier separators. If both earlier sections are empty, the
            // exceptions start at the top with no blank line.
            if (this.sndWarmsgFailedItems.Items.Count > 0 && exceptionList.Count > 0)
                this.sndWarmsgFailedItems.Items.Add("");
            foreach (string exception in exceptionList)
            {
                this.sndWarmsgFailedItems.Items.Add(exception);
            }

            this.sndWarmsgReminders.DataSource = DatabaseMigrator.EventStore.CreateDueEventsBindingSource();
            this.sndWarmsgReminders.DisplayMember = "Value";
            // The due reminders are pairs of the occurrence id and its text. ValueMember makes
            // SelectedValue return the id, which the task handlers pass to FormFinishBizReminder.
            this.sndWarmsgReminders.ValueMember = "Key";
            // Starts with the first reminder selected, so the finish and delay buttons act on it
            // unless the user picks another.
            if (this.sndWarmsgReminders.Items.Count > 0)
                this.sndWarmsgReminders.SelectedIndex = 0;

            // Disabling a group disables its child controls. Since groupBox2 holds the finish and
            // delay buttons, they can't be clicked when there are no reminders.
            if (0 == this.sndWarmsgFailedItems.Items.Count)
                this.groupBox1.Enabled = false;
            if (0 == this.sndWarmsgReminders.Items.Count)
                this.groupBox2.Enabled = false;
        }

        #endregion

        #region//JobMgmt API

        //完成工作
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FinishTask_Click(object sender, EventArgs e)
        {
            // With no reminders there is no SelectedValue to pass on, so the handler returns
            // early.
            if (0 == this.sndWarmsgReminders.Items.Count)
                return;

            string calendarId = this.sndWarmsgReminders.SelectedValue.ToString();
            FormFinishBizReminder frmReminder = new FormFinishBizReminder(ReminderHandleType.RHT_FINISH, calendarId);
            frmReminder.ShowDialog();
            // If the dialog closed without acting, the list and the selection stay as they were
            // and the timer is not triggered.
            if (!frmReminder.Acted) return;

            // Rebinding reads the due events again so the list shows the change made in the
            // dialog. DisplayMember and ValueMember are set again for the new source.
            this.sndWarmsgReminders.DataSource = DatabaseMigrator.EventStore.CreateDueEventsBindingSource();
            this.sndWarmsgReminders.DisplayMember = "Value";
            this.sndWarmsgReminders.ValueMember = "Key";
            if (this.sndWarmsgReminders.Items.Count > 0)
                this.sndWarmsgReminders.SelectedIndex = 0;
            ((FormContainer)WorkspaceLauncher.MdiParentForm).TrigTimer();
        }       //推迟工作
        /// <summary>
        /// Same flow as FinishTask_Click, but it opens the reminder dialog in RHT_DELAY mode.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DelayTask_Click(object sender, EventArgs e)
        {
            if (0 == this.sndWarmsgReminders.Items.Count)
                return;

            string calendarId = this.sndWarmsgReminders.SelectedValue.ToString();
            FormFinishBizReminder frmReminder = new FormFinishBizReminder(ReminderHandleType.RHT_DELAY, calendarId);
            frmReminder.ShowDialog();
            if (!frmReminder.Acted) return;

            // The cast below throws InvalidCastException if the MDI parent is not a FormContainer.
            this.sndWarmsgReminders.DataSource = DatabaseMigrator.EventStore.CreateDueEventsBindingSource();
            this.sndWarmsgReminders.DisplayMember = "Value";
            this.sndWarmsgReminders.ValueMember = "Key";
            if (this.sndWarmsgReminders.Items.Count > 0)
                this.sndWarmsgReminders.SelectedIndex = 0;
            ((FormContainer)WorkspaceLauncher.MdiParentForm).TrigTimer();
        }

        #endregion
    }
}
