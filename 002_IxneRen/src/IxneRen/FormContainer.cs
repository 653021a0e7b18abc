/*
 * The main window's menu and toolbar handlers, and its startup and shutdown. Book transfer and
 * data reset both sit behind a password dialog, and the reset also needs two confirmations and
 * makes a timestamped copy of the book before it runs. Each query menu asks for a range only when
 * its result window is not already open, then shows that window. A timer and the client's callback
 * work together: a tick turns the timer off and starts watching, and a failed run turns it back
 * on.
 */
namespace IxneRen
{
    using System;
    using System.Windows.Forms;
    using global::Configuration;
    using global::DatabaseUpdater;
    using global::MdiWorkspace;
    using global::Resources;
    using global::StartupMaintenance;



    public partial class FormContainer : FormBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MenuBookTransfer_Click(object sender, EventArgs e)
        {
            // The notice is shown on every click, before the password prompt.
            ShowMessage(StringTable.Get(67196), StringTable.Get(41568));
            // The expected password is read from the book file's configuration values by a
            // string-table key and handed to the dialog. The cast requires the book file to be a
            // ConfigDictionaryProvider.
            FormVerifyPwd verifyForm = new FormVerifyPwd(((ConfigDictionaryProvider)DatabaseMigrator.BookFile).GetValues()[StringTable.Get(61074)]);
            ShowModal(verifyForm);
            // A cancelled or failed check ends the handler with nothing else done.
            if (IsDialogOk(verifyForm))
            {
                ShowModal(new FormBookTransfer());
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MenuResetData_Click(object sender, EventArgs e)
        {
            ShowMessage(StringTable.Get(67314), StringTable.Get(41568));
            // The password gate is the same as for book transfer.
            FormVerifyPwd verifyForm = new FormVerifyPwd(((ConfigDictionaryProvider)DatabaseMigrator.BookFile).GetValues()[StringTable.Get(61074)]);
            ShowModal(verifyForm);
            if (!IsDialogOk(verifyForm))
            {
                return;
            }
            // There are two separate confirmations after the password. Choosing Cancel on either
            // one leaves before any file is copied or changed.
            if (AskUser(StringTable.Get(67500), StringTable.Get(67558), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            if (AskUser(StringTable.Get(67570), StringTable.Get(66756), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            // The backup name is built from the startup path, the book's source name and the
            // current time in a string-table format. The time part keeps backups from different
            // runs apart, down to the precision of that format.
            string backupPath = (string)ConcatStrings(new string[]
            {
                (string)AppMaintenance.StartupPath,
                StringTable.Get(67698),
                (string)GetSourceName(DatabaseMigrator.BookFile),
                StringTable.Get(67718),
                GetNow().ToString(StringTable.Get(66332)),
                StringTable.Get(61062)
            });
            // The backup comes before the reset. If the copy throws, the reset is never reached.
            CopyFile(GetSourcePath(DatabaseMigrator.BookFile), backupPath, true);
            // The reset: DatabaseMigrator.ExecuteUpdateScripts, through IsAvailable.
            IsAvailable();
            // After the reset, the user is told, a new process of this executable is started, and
            // then RunInitialization is called.
            ShowMessage(StringTable.Get(67740), StringTable.Get(41568));
            StartProcess(GetExecutablePath());
            RunInitialization();
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MenuQueryStock_Click(object sender, EventArgs e)
        {
            // If the result window is already open, the input dialog is skipped and the window is
            // only brought forward. It keeps its earlier range.
            if (!IsFormOpen(WorkspaceLauncher.StockResultForm))
            {
                FormQueryInputStock inputForm = new FormQueryInputStock();
                ShowModal(inputForm);
                if (!IsDialogOk(inputForm))
                {
                    return;
                }
                ((FormQueryResultBase)WorkspaceLauncher.StockResultForm).SetOptionRange(GetQueryStartDate(inputForm), GetQueryEndDate(inputForm), inputForm.GetSelectedItems());
            }
            // Every handler that shows a child calls PrepareWorkspace(null) first.
            PrepareWorkspace(null);
            ShowChildForm((FormChild)WorkspaceLauncher.StockResultForm);
        }


        /// <summary>
        /// This follows the same steps as the stock query, for the cash result window.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MenuQueryCash_Click(object sender, EventArgs e)
        {
            if (!IsFormOpen(WorkspaceLauncher.CashResultForm))
            {
                FormQueryInputCash inputForm = new FormQueryInputCash();
                ShowModal(inputForm);
                if (!IsDialogOk(inputForm))
                {
                    return;
                }
                ((FormQueryResultBase)WorkspaceLauncher.CashResultForm).SetOptionRange(GetQueryStartDate(inputForm), GetQueryEndDate(inputForm), inputForm.GetSelectedItems());
            }
            PrepareWorkspace(null);
            ShowChildForm((FormChild)WorkspaceLauncher.CashResultForm);
        }


        /// <summary>
        /// This follows the same steps as the stock query, for the fee result window.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MenuQueryFee_Click(object sender, EventArgs e)
        {
            if (!IsFormOpen(WorkspaceLauncher.FeeResultForm))
            {
                FormQueryInputFee inputForm = new FormQueryInputFee();
                ShowModal(inputForm);
                if (!IsDialogOk(inputForm))
                {
                    return;
                }
                ((FormQueryResultBase)WorkspaceLauncher.FeeResultForm).SetOptionRange(GetQueryStartDate(inputForm), GetQueryEndDate(inputForm), inputForm.GetSelectedItems());
            }
            PrepareWorkspace(null);
            ShowChildForm((FormChild)WorkspaceLauncher.FeeResultForm);
        }


        /// <summary>
        /// The flow query window loads its lists from a query, so the first time it is asked
        /// for a range; after that it keeps its lists and is queried again from its own button.
        /// </summary>
        private void MenuQueryFlow_Click(object sender, EventArgs e)
        {
            FormQueryFlow flowForm = (FormQueryFlow)WorkspaceLauncher.FlowQueryForm;
            // This checks the form's Created flag rather than IsFormOpen. The range and margin are
            // taken only on the first show.
            if (!flowForm.Created)
            {
                FormQueryFlowInput inputForm = new FormQueryFlowInput();
                ShowModal(inputForm);
                if (!IsDialogOk(inputForm))
                {
                    return;
                }
                // Unlike the other queries, this form also gets the margin from the input dialog.
                flowForm.SetOptionRange(inputForm.GetStartDate(), inputForm.GetEndDate(), inputForm.GetSelectedUnits(), inputForm.QueryMargin());
            }
            PrepareWorkspace(null);
            ShowChildForm(flowForm);
        }


        /// <summary>
        /// The start, once the window shows: opens the program's settings file, lists the books,
        /// opens the first one with the status strip's bar showing its load, then opens the child
        /// windows and shows the book's first one.
        /// </summary>
        private void FormContainer_Shown(object sender, EventArgs e)
        {
            // The startup path is joined to the file name with no separator, so it must already
            // end with one. The store is opened here and closed in FormContainer_FormClosed.
            AppMaintenance.Worker = new DatabaseAccess.SettingsStore(AppMaintenance.StartupPath + "settings.db");
            AppMaintenance.Worker.Open();
            AppMaintenance.Installer = new SettingsLoader.SettingsStore();
            AppMaintenance.Installer.LoadFiles();
            // The first value from the loaded settings files picks the book to synchronize.
            DatabaseMigrator.RunSynchronization(AppMaintenance.Installer.GetFirstValue(), progressBar.ProgressBar, 100);
            WorkspaceLauncher.OpenAllForms();
            PrepareWorkspace(null);
            ShowChildForm(WorkspaceLauncher.MainBookForm);
            ((Brarafen.WxApi)AppMaintenance.WxClient).DogWatchingCb += OnClientFinished;
            // The timer starts only after the callback is subscribed, so the first watching run
            // can already report back.
            TrigTimer();
        }


        /// <summary>
        /// Closing the main window closes the child windows, then the book, which keeps the day's
        /// backup, and the program's settings file.
        /// </summary>
        private void FormContainer_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Child windows close before the book and the settings store they may still use.
            WorkspaceLauncher.CloseAllForms();
            DatabaseMigrator.ReleaseResources();
            AppMaintenance.Worker.Close();
        }


        private void ToolShowChild_Click(object sender, EventArgs e)
        {
            PrepareWorkspace(null);
            // Each toolbar item's Tag must hold a Func<object> that returns the child form, or the
            // cast throws. The delegate is called on each click, so the form is looked up at click
            // time.
            ShowChildForm(((Func<object>)((ToolStripItem)sender).Tag)());
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Timer_Tick(object sender, EventArgs e)
        {
            // The timer is switched off first, so each tick starts one watching run. It stays off
            // until OnClientFinished or TrigTimer turns it back on.
            SetTimerEnabled(timer, false);
            StartWatching(AppMaintenance.WxClient);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void TrigTimer()
        {
            // TrigTimer is public, so code outside this class can restart the watch cycle, as well
            // as FormContainer_Shown.
            SetTimerEnabled(timer, true);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnClientFinished(bool success, string message)
        {
            // Only a failed run turns the timer back on to retry. After a success it stays off
            // until TrigTimer is called.
            if (!success)
            {
                SetTimerEnabled(timer, true);
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it exists and only on explicit disposal, not from a
            // finalizer.
            if (disposing && components != null)
            {
                DisposeContainer(components);
            }
            base.Dispose(disposing);
        }
    }
}
