/*
 * Edits four end-user settings held by the configuration provider behind AppMaintenance.Worker.
 * The fields are filled from the provider's values on load. If the bootstrapper reports a valid
 * config, the first two fields are locked. Confirm checks the four fields together, writes their
 * trimmed text back by key and saves. Both buttons set customerTriggered before closing, but only
 * confirm sets acted.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using StartupMaintenance;

namespace IxneRen
{
    public partial class FormEndUser : FormDialog
    {
        Dictionary<string, Control> s_controls;

        /// <summary>
        /// Each setting of the end user and the field that shows it: the four that the confirm
        /// button requires, in its order.
        /// </summary>
        public FormEndUser()
        {
            InitializeComponent();
            // Indexer assignment overwrites on a repeated key, so two equal resource strings would
            // leave fewer than four entries.
            s_controls = new Dictionary<string, Control>();
            s_controls[ResourceStrings.StringTable.GetString(66102)] = edtEndUserName;
            s_controls[ResourceStrings.StringTable.GetString(66914)] = edtEndUserZip;
            s_controls[ResourceStrings.StringTable.GetString(71082)] = edtEndUserFirstAdd;
            s_controls[ResourceStrings.StringTable.GetString(71058)] = edtEndUserPersonIC;
        }

        private void FormEndUser_Load(object sender, EventArgs e)
        {
            var settings = ((Configuration.ConfigDictionaryProvider)AppMaintenance.Worker).GetValues();
            // Fields are filled before the validity check, so locked fields still show their
            // stored values.
            foreach (var entry in s_controls)
            {
                entry.Value.Text = settings[entry.Key];
            }

            // The early return keeps the two title suffixes exclusive: exactly one is appended per
            // load.
            if (SignedLauncher.Bootstrapper.IsConfigValid())
            {
                s_controls[ResourceStrings.StringTable.GetString(66102)].Enabled = false;
                s_controls[ResourceStrings.StringTable.GetString(66914)].Enabled = false;
                Text = Text + ResourceStrings.StringTable.GetString(71172);
                return;
            }

            Text = Text + ResourceStrings.StringTable.GetString(71186);
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Kept in the same order as the control array below, so each key lines up with its
            // field by position.
            var keys = new[] {
                ResourceStrings.StringTable.GetString(66102),
                ResourceStrings.StringTable.GetString(66914),
                ResourceStrings.StringTable.GetString(71082),
                ResourceStrings.StringTable.GetString(71058)
            };

            if (FormBase.TrimNotEmpty(new Control[] {
                edtEndUserName, edtEndUserZip, edtEndUserFirstAdd, edtEndUserPersonIC
            }, keys))
            {
                var values = ((Configuration.ConfigDictionaryProvider)AppMaintenance.Worker).GetValues();

                foreach (var entry in s_controls)
                {
                    // Each value is trimmed before storing, so padding typed around an entry is
                    // not saved.
                    values[entry.Key] = entry.Value.Text.Trim();
                }

                ((Configuration.ConfigDictionaryProvider)AppMaintenance.Worker).Save();

                // Cancel leaves acted unset, so acted alone tells a confirmed close from a
                // cancelled one.
                acted = true;
                customerTriggered = true;
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            customerTriggered = true;
            Close();
        }

        private void btnGenerateCrmId_Click(object sender, EventArgs e)
        {
            // Modal, so this form waits until the other dialog closes; its result is not read.
            new FormGathering().ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
