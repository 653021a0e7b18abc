/*
 * Loads the book's settings from the shared configuration dictionary into the dialog's controls,
 * lets the user edit them, and writes them back. Load copies each entry into its control. OK first
 * runs ValidateInput, then writes every control back under the same string-table keys, saves, and
 * calls refresh steps only for the entries whose stored text changed. The other button closes
 * without writing anything. Load and OK must read and write each setting under the same key, or a
 * value will not round-trip.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Configuration;
using DatabaseUpdater;
using MdiWorkspace;
using StartupMaintenance;

namespace IxneRen
{
    public partial class FormBookParams : FormDialog
    {
        /// <summary>
        /// Builds the controls. Their values from the configuration are filled in later, by the
        /// Load handler.
        /// </summary>
        public FormBookParams()
        {
            // Must run first: it creates every control and attaches the Load, OK, second-button
            // and draft-box handlers, so without it no settings are read.
            InitializeComponent();
        }

        /// <summary>
        /// Uses the dictionary indexer, so a missing key throws instead of falling back to a
        /// default. bool.Parse accepts the "True"/"False" text that bool.ToString writes on OK.
        /// Setting numericDraftLimit.Value throws if the stored number is below the designer
        /// Minimum of 1. Setting checkBoxDraft.Checked to true raises CheckedChanged, which enables
        /// the limit box. Any page-mode text other than the one compared value selects the second
        /// radio button.
        /// </summary>
        private void FormBookParams_Load(object sender, EventArgs e){Dictionary<string,string> up=((ConfigDictionaryProvider)DatabaseMigrator.BookFile).GetAll();textBoxName.Text=up[Resources.StringTable.Get(49362)];textBoxSecondValue.Text=up[Resources.StringTable.Get(49374)];textBoxFirstValue.Text=up[Resources.StringTable.Get(49402)];checkBoxFlowCategory.Checked=bool.Parse(up[Resources.StringTable.Get(49426)]);checkBoxStockCategory.Checked=bool.Parse(up[Resources.StringTable.Get(49446)]);checkBoxCashCategory.Checked=bool.Parse(up[Resources.StringTable.Get(42454)]);checkBoxFeeCategory.Checked=bool.Parse(up[Resources.StringTable.Get(42636)]);checkBoxRestartSetting.Checked=bool.Parse(up[Resources.StringTable.Get(42952)]);checkBoxStockWarning.Checked=bool.Parse(up[Resources.StringTable.Get(43460)]);checkBoxDraft.Checked=bool.Parse(up[Resources.StringTable.Get(44874)]);numericDraftLimit.Value=decimal.Parse(up[Resources.StringTable.Get(44886)]);checkBoxOption1.Checked=bool.Parse(up[Resources.StringTable.Get(48628)]);checkBoxOption2.Checked=bool.Parse(up[Resources.StringTable.Get(48662)]);checkBoxOption3.Checked=bool.Parse(up[Resources.StringTable.Get(48714)]);if(up[Resources.StringTable.Get(48842)]==Resources.StringTable.Get(48862))radioPageModeFirst.Checked=true;else radioPageModeSecond.Checked=true;}
        /// <summary>
        /// Old values are read into locals before any entry is overwritten, because the change
        /// checks after Save compare against them. If the draft box is cleared while CashBook
        /// is not ready, the box is checked again and nothing is saved. The restart setting is
        /// written under two keys with the same value, but only the first key is compared
        /// afterwards. Save runs before the restart check, so a restart keeps the new values, and
        /// the refresh steps after it are skipped. A name change moves the installer key from the
        /// old name to the new one. Turning draft on resets tags to default, and turning it off
        /// clears the tag selection.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e){if(!ValidateInput()){return;}Dictionary<string,string> op=((ConfigDictionaryProvider)DatabaseMigrator.BookFile).GetAll();string ss=op[Resources.StringTable.Get(49362)];string firstValue=op[Resources.StringTable.Get(49402)];string secondValue=op[Resources.StringTable.Get(49374)];string flowCategory=op[Resources.StringTable.Get(49426)];string stockCategory=op[Resources.StringTable.Get(49446)];string cashCategory=op[Resources.StringTable.Get(42454)];string feeCategory=op[Resources.StringTable.Get(42636)];string restartSetting=op[Resources.StringTable.Get(42952)];string stockWarning=op[Resources.StringTable.Get(43460)];string draft=op[Resources.StringTable.Get(44874)];string draftLimit=op[Resources.StringTable.Get(44886)];string pageMode=op[Resources.StringTable.Get(48842)];if(!checkBoxDraft.Checked&&!DatabaseMigrator.CashBook.IsReady()){MessageBox.Show(Resources.StringTable.Get(61372),Resources.StringTable.Get(41568));checkBoxDraft.Checked=true;checkBoxDraft.Focus();return;}op[Resources.StringTable.Get(49362)]=textBoxName.Text.Trim();op[Resources.StringTable.Get(49402)]=textBoxFirstValue.Text.Trim();op[Resources.StringTable.Get(49374)]=textBoxSecondValue.Text.Trim();op[Resources.StringTable.Get(49426)]=checkBoxFlowCategory.Checked.ToString();op[Resources.StringTable.Get(49446)]=checkBoxStockCategory.Checked.ToString();op[Resources.StringTable.Get(42454)]=checkBoxCashCategory.Checked.ToString();op[Resources.StringTable.Get(42636)]=checkBoxFeeCategory.Checked.ToString();op[Resources.StringTable.Get(42952)]=checkBoxRestartSetting.Checked.ToString();op[Resources.StringTable.Get(42932)]=checkBoxRestartSetting.Checked.ToString();op[Resources.StringTable.Get(43460)]=checkBoxStockWarning.Checked.ToString();op[Resources.StringTable.Get(44874)]=checkBoxDraft.Checked.ToString();op[Resources.StringTable.Get(44886)]=numericDraftLimit.Value.ToString();op[Resources.StringTable.Get(48628)]=checkBoxOption1.Checked.ToString();op[Resources.StringTable.Get(48662)]=checkBoxOption2.Checked.ToString();op[Resources.StringTable.Get(48714)]=checkBoxOption3.Checked.ToString();op[Resources.StringTable.Get(48842)]=radioPageModeFirst.Checked?Resources.StringTable.Get(48862):Resources.StringTable.Get(61412);((ConfigDictionaryProvider)DatabaseMigrator.BookFile).Save();if(restartSetting!=op[Resources.StringTable.Get(42952)]){MessageBox.Show(Resources.StringTable.Get(61424),Resources.StringTable.Get(41568));Application.Restart();AppMaintenance.KillCurrentProcess();}if(op[Resources.StringTable.Get(49362)]!=ss){AppMaintenance.Installer.RenameKey(ss,op[Resources.StringTable.Get(49362)]);}if(secondValue!=op[Resources.StringTable.Get(49374)]||firstValue!=op[Resources.StringTable.Get(49402)]){WorkspaceLauncher.StockBookForm.RefreshDetailGridColumns();}if(flowCategory!=op[Resources.StringTable.Get(49426)]){WorkspaceLauncher.FlowBookForm.RefreshCatUI();}if(stockCategory!=op[Resources.StringTable.Get(49446)]){WorkspaceLauncher.StockBookForm.RefreshCatUI();}if(cashCategory!=op[Resources.StringTable.Get(42454)]){WorkspaceLauncher.CashBookForm.RefreshCatUI();}if(feeCategory!=op[Resources.StringTable.Get(42636)]){WorkspaceLauncher.FeeBookForm.RefreshCatUI();}if(stockWarning!=op[Resources.StringTable.Get(43460)]){DatabaseMigrator.StockBook.ResetItemList();WorkspaceLauncher.StockBookForm.RefreshStockWarningFlags();WorkspaceLauncher.MdiParentForm.TrigTimer();}if(draft!=op[Resources.StringTable.Get(44874)]){if(checkBoxDraft.Checked){DatabaseMigrator.Stores.ResetTagsToDefault();}else{DatabaseMigrator.Stores.ClearTagSelection();}}if(draftLimit!=op[Resources.StringTable.Get(44886)]){WorkspaceLauncher.CashBookForm.RefreshDraftStatusAndUI();}if(pageMode!=op[Resources.StringTable.Get(48842)]){DatabaseMigrator.Stores.ReloadPageStore();}customerTriggered=true;Close();}
        /// <summary>
        /// Returns false at the first failure, so OK stops before anything is read or written. The
        /// control array and the caption-key array are paired by position: the first value box goes
        /// with the first key, as in Load and OK. Keep both arrays in the same order when adding a
        /// field.
        /// </summary>
        private bool ValidateInput(){if(!FormBase.TrimNotEmpty(textBoxName,Resources.StringTable.Get(49362))){return false;}Control[] controls=new Control[]{textBoxFirstValue,textBoxSecondValue};string[] names=new string[]{Resources.StringTable.Get(49402),Resources.StringTable.Get(49374)};return FormBase.NonNegInt(controls,names);}
        /// <summary>
        /// Sets the same flag as the end of the OK path, then closes without touching the
        /// dictionary or calling Save. Edits made in the dialog are dropped.
        /// </summary>
        private void buttonCustom_Click(object e,EventArgs m){customerTriggered=true;Close();}
        /// <summary>
        /// The limit box starts disabled in the designer, so it is enabled only while the draft box
        /// is checked, whether the user ticks it, Load sets it, or OK rechecks it. Because of this,
        /// a stored draft value of false leaves the limit box disabled without the event firing.
        /// </summary>
        private void checkBoxDraft_CheckedChanged(object e,EventArgs m){if(checkBoxDraft.Checked){numericDraftLimit.Enabled=true;}else{numericDraftLimit.Enabled=false;}}
    }
}
